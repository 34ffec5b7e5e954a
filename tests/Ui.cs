/*
 * Runs interface test actions on one background STA thread fed by a queue, and answers the modal
 * forms that open while they run. Ejecutar queues an action and waits up to 60 seconds for it to
 * finish. While the action is blocked in a modal dialog, a WinForms timer on the same thread calls
 * Atender. Atender records each MessageBox's text in Mensajes and presses a button on it; for any
 * other form, it runs the first registered Cuando answer that matches. Each answer is used once,
 * and all answers are dropped when Ejecutar's action ends. Because all of this state is static,
 * the assembly attribute turns off parallel tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace fael.Tests
{
    /// <summary>
    /// Corre las pruebas de ventanas en un solo hilo de interfaz y contesta los diálogos modales
    /// (formularios y MessageBox) que se abren mientras tanto.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Actions waiting for the interface thread, consumed one at a time in order.
        /// </summary>
        private static readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();
        /// <summary>
        /// Registered answers in the order they were added; each is a form predicate paired with
        /// the action to run on the matching form.
        /// </summary>
        private static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> respuestas = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        /// <summary>
        /// Forms already answered in their current showing, so no form is handled twice.
        /// </summary>
        private static readonly HashSet<Form> atendidos = new HashSet<Form>();
        /// <summary>
        /// Text of every MessageBox seen; nothing shown here clears it, so it builds up across
        /// tests and checks use Contains.
        /// </summary>
        public static readonly List<string> Mensajes = new List<string>();
        /// <summary>Botón con el que se contestan los MessageBox (Sí, Aceptar…).</summary>
        public static DialogResult RespuestaMensaje = DialogResult.Yes;

        /// <summary>
        /// The timer is created on the interface thread, so its ticks arrive only while that thread
        /// runs a message loop, that is while an action has a modal dialog open; between actions
        /// the thread blocks on the queue.
        /// </summary>
        static Ui()
        {
            Thread hilo = new Thread(() =>
            {
                System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 100 };
                reloj.Tick += (s, e) => Atender();
                reloj.Start();
                foreach (Action a in cola.GetConsumingEnumerable())
                    a();
            });
            hilo.IsBackground = true;
            // STA is required for WinForms forms and common dialogs.
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
        }

        public static void Ejecutar(Action accion)
        {
            Exception error = null;
            ManualResetEventSlim hecho = new ManualResetEventSlim();
            cola.Add(() =>
            {
                try { accion(); }
                catch (Exception e) { error = e; }
                finally { lock (respuestas) respuestas.Clear(); hecho.Set(); }
            });
            // On timeout the action keeps running on the interface thread; the exception message
            // lists the open forms and the messages so far.
            if (!hecho.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("La ventana no terminó. Abiertas: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + "(" + f.Visible + ")")) + ". Mensajes: " + string.Join(" | ", Mensajes));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>La próxima vez que se abra un formulario T, corre la acción sobre él.</summary>
        public static void Cuando<T>(Action<T> accion) where T : Form
        {
            // Matches with "is", so a subclass of T also matches.
            lock (respuestas)
                respuestas.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => accion((T)f)));
        }

        /// <summary>
        /// Matches the exact runtime type name, which allows forms whose type the tests cannot name
        /// directly.
        /// </summary>
        public static void Cuando(string tipo, Action<Form> accion)
        {
            lock (respuestas)
                respuestas.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == tipo, accion));
        }

        private static void Atender()
        {
            // Works on a copy, because answers can open or close forms while the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || atendidos.Contains(f))
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    atendidos.Add(f);
                    // Reads the message text from the MessageBox's private field, falling back to
                    // the window title when that field is missing.
                    FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    lock (Mensajes) Mensajes.Add(texto == null ? f.Text : Convert.ToString(texto.GetValue(f)));
                    // Chooses the button whose DialogResult equals RespuestaMensaje, otherwise the
                    // first button; with no button the form is closed.
                    Button boton = Controles<Button>(f).FirstOrDefault(b => b.DialogResult == RespuestaMensaje) ?? Controles<Button>(f).FirstOrDefault();
                    // BeginInvoke runs the answer as a separate message after this tick. An answer
                    // that opens another modal dialog therefore does not block the loop over the
                    // remaining forms.
                    f.BeginInvoke((Action)(() => { if (boton != null) boton.PerformClick(); else f.Close(); }));
                    continue;
                }
                KeyValuePair<Func<Form, bool>, Action<Form>> r;
                lock (respuestas)
                {
                    // The first matching answer is taken and removed, so it runs only once.
                    r = respuestas.FirstOrDefault(x => x.Key(f));
                    if (r.Key == null)
                        continue;
                    respuestas.Remove(r);
                }
                atendidos.Add(f);
                // Watching visibility lets a form that is hidden and shown again be answered
                // again.
                f.VisibleChanged += Oculto;
                f.BeginInvoke((Action)(() => r.Value(f)));
            }
        }

        /// <summary>Un formulario que se oculta puede volver a mostrarse y contestarse otra vez.</summary>
        private static void Oculto(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            if (!f.Visible)
            {
                atendidos.Remove(f);
                f.VisibleChanged -= Oculto;
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and yields matches at every level.
        /// </summary>
        public static IEnumerable<T> Controles<T>(Control c) where T : Control
        {
            foreach (Control h in c.Controls)
            {
                if (h is T)
                    yield return (T)h;
                foreach (T n in Controles<T>(h))
                    yield return n;
            }
        }

        public static T Control<T>(Control c, string nombre) where T : Control
        {
            // First throws if no control of that type has the name.
            return Controles<T>(c).First(x => x.Name == nombre);
        }

        /// <summary>Oprime el botón; si está en una pestaña que no se ve, primero la elige.</summary>
        public static void Clic(Control c, string boton)
        {
            Button b = Control<Button>(c, boton);
            // Selects every enclosing tab page, from the innermost outward, so the button is on a
            // visible page before it is clicked.
            for (Control p = b.Parent; p != null; p = p.Parent)
                if (p is TabPage)
                    ((TabControl)p.Parent).SelectedTab = (TabPage)p;
            b.PerformClick();
        }

        /// <summary>Un botón o menú de las barras (ToolStrip) del control, por nombre.</summary>
        public static ToolStripItem Item(Control c, string nombre)
        {
            // Searches every ToolStrip in the control tree, including nested drop-down items, and
            // throws when the name is not found.
            foreach (ToolStrip barra in Controles<ToolStrip>(c))
            {
                ToolStripItem i = Buscar(barra.Items, nombre);
                if (i != null)
                    return i;
            }
            throw new ArgumentException("No existe " + nombre);
        }

        private static ToolStripItem Buscar(ToolStripItemCollection items, string nombre)
        {
            foreach (ToolStripItem i in items)
            {
                if (i.Name == nombre)
                    return i;
                ToolStripDropDownItem d = i as ToolStripDropDownItem;
                ToolStripItem h = d == null ? null : Buscar(d.DropDownItems, nombre);
                if (h != null)
                    return h;
            }
            return null;
        }

        public static void Menu(Control c, string nombre)
        {
            Item(c, nombre).PerformClick();
        }

        /// <summary>Un campo privado del objeto.</summary>
        public static T Campo<T>(object o, string nombre)
        {
            // GetField looks only at the object's runtime type, so a private field declared in a
            // base class is not found and GetValue then fails on null.
            return (T)o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Corre un método privado del formulario (un manejador de menú, por ejemplo).</summary>
        public static object Llamar(object o, string metodo, params object[] args)
        {
            return o.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }
}

namespace fael.Tests
{
    public static class UiDialogos
    {
        /// <summary>Contesta el próximo diálogo de archivo o carpeta con la ruta dada.</summary>
        public static void ElegirRuta(string ruta)
        {
            // Matches the common dialog form by type name and reaches the dialog object through
            // its private owner field.
            Ui.Cuando("DialogForm", f =>
            {
                object dueno = f.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
                System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // For a color dialog the path string is read as an integer ARGB value. A folder
                // dialog gets SelectedPath. A file dialog gets the path typed into its file-name
                // box, and then its open/save button is pressed.
                if (dueno is ColorDialog)
                {
                    ((ColorDialog)dueno).Color = System.Drawing.Color.FromArgb(Convert.ToInt32(ruta));
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                if (dueno is FolderBrowserDialog)
                {
                    ((FolderBrowserDialog)dueno).SelectedPath = ruta;
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(dueno)).Text = ruta;
                ((Button)typeof(FileDialog).GetField("openSaveButton", bf).GetValue(dueno)).PerformClick();
            });
        }
    }
}
