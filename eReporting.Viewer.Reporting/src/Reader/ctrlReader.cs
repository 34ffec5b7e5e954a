/*
 * Builds report pages from an XML layout and CFDI invoice data, then shows them on screen, prints
 * them or saves them as PDF. Initialize loads the parameters into a case-insensitive dictionary
 * and parses the CFDI twice: as an XmlDocument for XPath and through cLoad for typed fields. It
 * then parses the layout and calls Armar, which stacks blocks and tables downward in millimetres
 * and opens a new Pagina when the bottom margin is reached. Placeholders are resolved while the
 * pages are built, so each Elemento keeps final text and colours. Pintar and SaveToPdf only replay
 * those elements, and the toolbar pages through them using actual and Mostrar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using welviza.engine.cfd.tools;

namespace eReporting.Viewer.Reporting.Reader
{
    /// <summary>
    /// Lector de reportes: arma las páginas de reporte.xml con los datos del CFDI (leído con cLoad)
    /// y los parámetros, y las muestra, las imprime o las guarda en PDF.
    /// </summary>
    /// <remarks>
    /// Formato de reporte.xml (medidas en milímetros):
    /// &lt;Reporte Ancho Alto Margen&gt; con hijos que se acomodan uno debajo del otro:
    /// &lt;Bloque Alto&gt; con Texto, Rectangulo y Linea en X, Y, W, H relativos al bloque;
    /// &lt;Tabla Filas AltoFila Fondo ColorTexto&gt; con &lt;Columna W Encabezado Valor Alinear/&gt;.
    /// Texto: Valor, Tamano, Negrita, Color, Fondo, Alinear (Izquierda, Centro, Derecha), Ajustar.
    /// Cualquier elemento con Si="{p}" se dibuja solo si el valor no es vacío, 0 ni false ("!" lo niega).
    /// En los valores, {nombre} es un parámetro o Titulo, Titulo2, Subtitulo, Subtitulo2, Pie,
    /// Usuario, Reporte; [campo] es un dato del CFDI (Serie, total, UUID…, con |formato opcional)
    /// o, si empieza con / o @, una expresión XPath (prefijos cfdi, tfd, pago20).
    /// Filas de una tabla: "Detalle" (los conceptos) o una expresión XPath.
    /// </remarks>
    public class ctrlReader : UserControl
    {
        #region Modelo de páginas
        /// <summary>
        /// One drawable item. Rect is in millimetres from the page's top-left corner, and Tamano is
        /// a font size in points. Color.Empty in Fondo or Borde skips the fill or border, and empty
        /// Texto draws no text.
        /// </summary>
        internal class Elemento
        {
            public RectangleF Rect;
            public string Texto;
            public float Tamano = 8;
            public bool Negrita;
            public Color Color = Color.Black;
            public Color Fondo = Color.Empty;
            public Color Borde = Color.Empty;
            public StringAlignment Alinear = StringAlignment.Near;
        }

        /// <summary>
        /// Elements are drawn in list order, so a later element's fill paints over anything already
        /// drawn beneath it.
        /// </summary>
        internal class Pagina
        {
            public List<Elemento> Elementos = new List<Elemento>();
        }
        #endregion

        /// <summary>
        /// Built-in names are stored before the parameters, so a parameter with the same name, in
        /// any letter case, replaces the built-in value.
        /// </summary>
        private readonly Dictionary<string, string> valores = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// When xmlContent is blank, cfdi, ns and datos stay null. Every [field] then resolves to
        /// "", and every table has no rows.
        /// </summary>
        private XmlDocument cfdi;
        private XmlNamespaceManager ns;
        private xmlValues datos;
        private XmlElement reporte;
        private string reportName;
        /// <summary>
        /// Replaced as a whole by each Armar run. It stays empty until Initialize, so painting
        /// before that draws a blank sheet.
        /// </summary>
        internal List<Pagina> Paginas = new List<Pagina>();
        /// <summary>
        /// Page size in millimetres. The default, 215.9 × 279.4, is 8.5 × 11 inches. Armar
        /// overwrites it from the Ancho and Alto attributes.
        /// </summary>
        internal SizeF Hoja = new SizeF(215.9f, 279.4f);
        /// <summary>
        /// Index of the page shown on screen; Mover keeps it within 0..Paginas.Count-1.
        /// </summary>
        private int actual;

        private readonly ToolStrip barra = new ToolStrip();
        private readonly Panel vista = new Panel();
        private readonly ToolStripLabel lblPagina = new ToolStripLabel();

        /// <summary>
        /// The sheet is the only control in vista, which is why Mostrar can reach it as
        /// vista.Controls[0]. The toolbar is added after the panel, so WinForms docks it first at
        /// the top and the Fill panel takes the space below.
        /// </summary>
        public ctrlReader()
        {
            vista.Dock = DockStyle.Fill;
            vista.AutoScroll = true;
            vista.BackColor = SystemColors.AppWorkspace;
            PanelPagina hoja = new PanelPagina(this);
            vista.Controls.Add(hoja);
            // Rescales the sheet whenever the viewing area changes width.
            vista.Resize += (s, e) => hoja.Ajustar();
            barra.Items.Add(new ToolStripButton("Imprimir", null, (s, e) => Imprimir()) { Name = "btnImprimir" });
            barra.Items.Add(new ToolStripButton("Guardar PDF", null, (s, e) => GuardarComo()) { Name = "btnPdf" });
            barra.Items.Add(new ToolStripSeparator());
            barra.Items.Add(new ToolStripButton("<", null, (s, e) => Mover(-1)) { Name = "btnAnterior" });
            barra.Items.Add(lblPagina);
            barra.Items.Add(new ToolStripButton(">", null, (s, e) => Mover(1)) { Name = "btnSiguiente" });
            Controls.Add(vista);
            Controls.Add(barra);
        }

        /// <summary>Prepara el reporte: lee el CFDI y arma las páginas.</summary>
        public bool Initialize(string Source, Welviza.Driver.Driver driver, Welviza.Driver.Core.Parameters parameters, string UserID, string UserName,
            List<Control> controls, string Titulo, string Titulo2, string Subtitulo, string Subtitulo2, string Pie, string ReportName, string xmlContent)
        {
            reportName = ReportName;
            valores["Titulo"] = Titulo; valores["Titulo2"] = Titulo2; valores["Subtitulo"] = Subtitulo; valores["Subtitulo2"] = Subtitulo2;
            valores["Pie"] = Pie; valores["Usuario"] = UserName; valores["Reporte"] = ReportName;
            // Each parameter is read by reflection through its Name and Value properties, and the
            // value is converted with the current culture.
            if (parameters != null)
                foreach (object p in parameters)
                {
                    Type t = p.GetType();
                    valores[Convert.ToString(t.GetProperty("Name").GetValue(p))] = Convert.ToString(t.GetProperty("Value").GetValue(p), CultureInfo.CurrentCulture);
                }
            if (!string.IsNullOrWhiteSpace(xmlContent))
            {
                cfdi = new XmlDocument();
                // With no resolver, DTDs and external entities are not fetched while loading.
                cfdi.XmlResolver = null;
                cfdi.LoadXml(xmlContent);
                ns = new XmlNamespaceManager(cfdi.NameTable);
                // The cfdi prefix is bound to whatever namespace the root element uses, so the
                // same layout expressions work for any root namespace.
                ns.AddNamespace("cfdi", cfdi.DocumentElement.NamespaceURI);
                ns.AddNamespace("tfd", "http://www.sat.gob.mx/TimbreFiscalDigital");
                ns.AddNamespace("pago20", "http://www.sat.gob.mx/Pagos20");
                // The typed copy from cLoad is what [campo] and the "Detalle" table rows read.
                datos = new cLoad().readXML(xmlContent, false, false);
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(Source);
            reporte = doc.DocumentElement;
            Armar();
            // Resets the view to the first page and refreshes the page label. Errors in either XML
            // surface as exceptions from LoadXml, so the method only ever returns true.
            Mostrar(0);
            return true;
        }

        #region Armado
        /// <summary>
        /// Attributes are parsed with the invariant culture, so "10.5" is read as expected but
        /// "10,5" is not. A missing or unparsable attribute yields omision.
        /// </summary>
        private static float Num(XmlElement e, string atributo, float omision)
        {
            float v;
            return e.HasAttribute(atributo) && float.TryParse(e.GetAttribute(atributo), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : omision;
        }

        private void Armar()
        {
            // limite is the lowest y content may reach. For example, Alto 279.4 with Margen 10
            // gives limite 269.4.
            Hoja = new SizeF(Num(reporte, "Ancho", 215.9f), Num(reporte, "Alto", 279.4f));
            float margen = Num(reporte, "Margen", 10);
            float limite = Hoja.Height - margen;
            // One page exists from the start, so Paginas.Last() always has a target.
            Paginas = new List<Pagina> { new Pagina() };
            float y = margen;
            foreach (XmlElement parte in reporte.ChildNodes.OfType<XmlElement>())
            {
                // Top-level Si conditions are evaluated with no row, so they can only use
                // parameters or document-level data.
                if (!Visible(parte, null))
                    continue;
                if (parte.Name == "Bloque")
                {
                    float alto = Num(parte, "Alto", 10);
                    // A block that would cross limite moves to a new page unless it is already at
                    // the top. This keeps a block taller than the page from opening pages
                    // endlessly. For example, y 260 with Alto 20 and limite 269.4 moves the block
                    // to a new page at y 10.
                    if (y + alto > limite && y > margen)
                    {
                        Paginas.Add(new Pagina());
                        y = margen;
                    }
                    foreach (XmlElement e in parte.ChildNodes.OfType<XmlElement>())
                        Dibujar(e, null, margen, y);
                    y += alto;
                }
                else if (parte.Name == "Tabla")
                    y = Tabla(parte, margen, y, limite);
            }
        }

        /// <summary>
        /// Draws a header row, then one row per item. When a row would cross limite, a new page is
        /// opened and the header is repeated. The lambda captures y, so drawing the header advances
        /// the same cursor the rows use. The return value leaves a 2 mm gap after the table.
        /// </summary>
        private float Tabla(XmlElement tabla, float margen, float y, float limite)
        {
            float alto = Num(tabla, "AltoFila", 5);
            // Only Columna children count, each defaulting to 20 mm wide, laid left to right from
            // the margin.
            List<XmlElement> columnas = tabla.ChildNodes.OfType<XmlElement>().Where(c => c.Name == "Columna").ToList();
            List<object> filas = Filas(tabla.GetAttribute("Filas"));
            // Table colours are resolved once with no row, so they cannot vary per row.
            Color fondo = Colorear(Texto(tabla.GetAttribute("Fondo"), null), Color.LightGray);
            Color colorTexto = Colorear(Texto(tabla.GetAttribute("ColorTexto"), null), Color.Black);
            Action encabezado = () =>
            {
                float x = margen;
                foreach (XmlElement c in columnas)
                {
                    float w = Num(c, "W", 20);
                    Paginas.Last().Elementos.Add(new Elemento { Rect = new RectangleF(x, y, w, alto), Texto = Texto(c.GetAttribute("Encabezado"), null), Negrita = true, Color = colorTexto, Fondo = fondo, Alinear = Alineacion(c) });
                    x += w;
                }
                y += alto;
            };
            encabezado();
            foreach (object fila in filas)
            {
                // For example, with AltoFila 5 and limite 269.4, a row at y 266 would end at 271.
                // A new page opens, its header sits at y 10 and the row at y 15.
                if (y + alto > limite)
                {
                    Paginas.Add(new Pagina());
                    y = margen;
                    encabezado();
                }
                float x = margen;
                foreach (XmlElement c in columnas)
                {
                    float w = Num(c, "W", 20);
                    // Valor is resolved against the current row, so [campo] reads that detail item
                    // or XPath node.
                    Paginas.Last().Elementos.Add(new Elemento { Rect = new RectangleF(x, y, w, alto), Texto = Texto(c.GetAttribute("Valor"), fila), Alinear = Alineacion(c), Tamano = Num(c, "Tamano", 8) });
                    x += w;
                }
                y += alto;
            }
            return y + 2;
        }

        /// <summary>
        /// "Detalle" yields the typed concept items, read later by member name. Any other value is
        /// an XPath over the CFDI that yields XmlNodes, read later with expressions starting with
        /// "." or "@".
        /// </summary>
        private List<object> Filas(string filas)
        {
            if (filas == "Detalle")
                return datos == null || datos.Detalle == null ? new List<object>() : datos.Detalle.Cast<object>().ToList();
            return cfdi == null ? new List<object>() : cfdi.SelectNodes(filas, ns).Cast<object>().ToList();
        }

        /// <summary>
        /// Offsets X and Y by the block origin, with W defaulting to 50 and H to 5. Negrita is on
        /// only for the exact text "true". Any element name other than the three handled keeps just
        /// its fill.
        /// </summary>
        private void Dibujar(XmlElement e, object fila, float x0, float y0)
        {
            if (!Visible(e, fila))
                return;
            RectangleF r = new RectangleF(x0 + Num(e, "X", 0), y0 + Num(e, "Y", 0), Num(e, "W", 50), Num(e, "H", 5));
            Elemento el = new Elemento { Rect = r, Tamano = Num(e, "Tamano", 8), Negrita = e.GetAttribute("Negrita") == "true", Alinear = Alineacion(e) };
            el.Color = Colorear(Texto(e.GetAttribute("Color"), fila), Color.Black);
            el.Fondo = Colorear(Texto(e.GetAttribute("Fondo"), fila), Color.Empty);
            if (e.Name == "Rectangulo")
                el.Borde = Colorear(Texto(e.GetAttribute("Borde"), fila), Color.Empty);
            else if (e.Name == "Linea")
            {
                // A line becomes a filled bar 0.3 mm high in its Color.
                el.Fondo = el.Color;
                el.Rect.Height = 0.3f;
            }
            else if (e.Name == "Texto")
            {
                string texto = Texto(e.GetAttribute("Valor"), fila);
                // Wrapped text is split into one Elemento per line, stacked downward. Those lines
                // carry no fill and ignore H.
                if (e.GetAttribute("Ajustar") == "true")
                {
                    List<string> lineas = Ajustar(texto, r.Width, el.Tamano);
                    // 0.3528 is millimetres per point (25.4/72), and 1.25 adds line spacing. At 8
                    // pt each line is about 3.53 mm tall.
                    float altoLinea = el.Tamano * 0.3528f * 1.25f;
                    for (int i = 0; i < lineas.Count; i++)
                        Paginas.Last().Elementos.Add(new Elemento { Rect = new RectangleF(r.X, r.Y + i * altoLinea, r.Width, altoLinea), Texto = lineas[i], Tamano = el.Tamano, Negrita = el.Negrita, Color = el.Color, Alinear = el.Alinear });
                    return;
                }
                el.Texto = texto;
            }
            Paginas.Last().Elementos.Add(el);
        }

        /// <summary>Parte el texto en líneas del ancho dado (una estimación del ancho de cada letra).</summary>
        private static List<string> Ajustar(string texto, float ancho, float tamano)
        {
            // Estimates how many characters fit, taking an average glyph width as 0.64 of the font
            // size. For example, 50 mm at 8 pt: 8 × 0.3528 × 0.64 ≈ 1.81 mm per character, so 27
            // characters. The result is at least 1.
            int porLinea = Math.Max(1, (int)(ancho / (tamano * 0.3528f * 0.64f)));
            List<string> lineas = new List<string>();
            // Each "\n" starts a new line. An empty paragraph still adds an empty line, so blank
            // lines are kept.
            foreach (string parrafo in texto.Split('\n'))
            {
                string resto = parrafo;
                while (resto.Length > porLinea)
                {
                    // Searches backward from index porLinea for a space and breaks there. With no
                    // usable space it cuts at exactly porLinea characters. Leading spaces of the
                    // remainder are trimmed.
                    int corte = resto.LastIndexOf(' ', porLinea);
                    if (corte <= 0) corte = porLinea;
                    lineas.Add(resto.Substring(0, corte));
                    resto = resto.Substring(corte).TrimStart();
                }
                lineas.Add(resto);
            }
            return lineas;
        }

        /// <summary>
        /// A missing or unrecognised Alinear value aligns left.
        /// </summary>
        private static StringAlignment Alineacion(XmlElement e)
        {
            switch (e.GetAttribute("Alinear"))
            {
                case "Derecha": return StringAlignment.Far;
                case "Centro": return StringAlignment.Center;
                default: return StringAlignment.Near;
            }
        }

        /// <summary>
        /// The condition is resolved like any text, with the current row, so it may hold
        /// {parameters} or [fields]. Only "", the exact "0" and "false" count as false, so "0.00"
        /// counts as true. For example, Si="![Descuento]" with Descuento "0" is visible.
        /// </summary>
        private bool Visible(XmlElement e, object fila)
        {
            if (!e.HasAttribute("Si"))
                return true;
            string condicion = e.GetAttribute("Si").Trim();
            bool negar = condicion.StartsWith("!");
            string v = Texto(negar ? condicion.Substring(1) : condicion, fila).Trim();
            bool verdadero = v != "" && v != "0" && !v.Equals("false", StringComparison.OrdinalIgnoreCase);
            return verdadero != negar;
        }

        /// <summary>Un color ARGB en número (como pBG) o por nombre.</summary>
        private static Color Colorear(string texto, Color omision)
        {
            // A whole number is taken as a packed ARGB value; for example, -16777216 is opaque
            // black. Otherwise the text is looked up as a known colour name, and unknown names
            // fall back to omision.
            int argb;
            if (string.IsNullOrWhiteSpace(texto))
                return omision;
            if (int.TryParse(texto, out argb))
                return Color.FromArgb(argb);
            Color c = Color.FromName(texto);
            return c.IsKnownColor ? c : omision;
        }

        /// <summary>Sustituye {parámetros} y [datos del CFDI] en el texto.</summary>
        internal string Texto(string plantilla, object fila)
        {
            if (string.IsNullOrEmpty(plantilla))
                return "";
            // Parameters are replaced first, so a parameter whose value contains [field] is
            // resolved by the second pass. Unknown parameters become "".
            string texto = Regex.Replace(plantilla, "\\{(\\w+)\\}", m => { string v; return valores.TryGetValue(m.Groups[1].Value, out v) ? v : ""; });
            // Matches [name] or [name|format]; the name cannot contain "]" or "|". For example,
            // "[total|N2]" gives name "total" and format "N2".
            return Regex.Replace(texto, "\\[([^\\]|]+)(?:\\|([^\\]]*))?\\]", m => Dato(m.Groups[1].Value.Trim(), m.Groups[2].Success ? m.Groups[2].Value : null, fila));
        }

        private string Dato(string campo, string formato, object fila)
        {
            object valor = null;
            XmlNode nodo = fila as XmlNode;
            // XPath fields are evaluated from the current row node when there is one, otherwise
            // from the whole document. They are wrapped in string(), so the result is the text of
            // the first matching node, or "".
            if (campo.StartsWith("/") || campo.StartsWith("@") || campo.StartsWith("."))
            {
                XPathNavigator nav = (nodo ?? (XmlNode)cfdi)?.CreateNavigator();
                valor = nav == null ? null : nav.Evaluate("string(" + campo + ")", ns);
            }
            else
            {
                // Detail items are read directly. When the row is an XmlNode, or there is no row,
                // plain field names are looked up on datos instead, by public property or field,
                // ignoring case.
                object origen = fila != null && !(fila is XmlNode) ? fila : datos;
                MemberInfo m = origen?.GetType().GetMember(campo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).FirstOrDefault();
                valor = m is PropertyInfo ? ((PropertyInfo)m).GetValue(origen) : m is FieldInfo ? ((FieldInfo)m).GetValue(origen) : null;
            }
            if (valor == null)
                return "";
            // Decimals and dates are formatted directly. Other values, including XPath strings
            // such as "1234.5", are formatted only if they parse as invariant numbers. Otherwise
            // the format is ignored and the value is converted with the current culture.
            if (formato != null)
            {
                decimal numero;
                if (valor is decimal) return ((decimal)valor).ToString(formato, CultureInfo.CurrentCulture);
                if (valor is DateTime) return ((DateTime)valor).ToString(formato, CultureInfo.CurrentCulture);
                if (decimal.TryParse(Convert.ToString(valor, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out numero))
                    return numero.ToString(formato, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(valor, CultureInfo.CurrentCulture);
        }
        #endregion

        #region Pintado
        /// <summary>
        /// The same family name is used for screen, printer and PDF, so the outputs match.
        /// </summary>
        private static readonly string Familia = "DejaVu Sans";

        /// <summary>
        /// Pinta una página en milímetros (pantalla e impresora): una escala de milímetros a pixeles,
        /// porque con PageUnit en milímetros el System.Drawing de Mono no dibuja el texto.
        /// </summary>
        internal void Pintar(Graphics g, int pagina)
        {
            // Converts millimetres to device pixels; at 96 DPI, 1 mm is about 3.78 px.
            // ScaleTransform multiplies with any existing transform, so the preview's zoom is
            // kept. The transform is set before the range check, so an invalid index leaves a
            // blank page.
            g.PageUnit = GraphicsUnit.Pixel;
            g.ScaleTransform(g.DpiX / 25.4f, g.DpiY / 25.4f);
            if (pagina < 0 || pagina >= Paginas.Count)
                return;
            foreach (Elemento e in Paginas[pagina].Elementos)
            {
                if (e.Fondo != Color.Empty)
                    using (Brush b = new SolidBrush(e.Fondo)) g.FillRectangle(b, e.Rect);
                if (e.Borde != Color.Empty)
                    using (Pen p = new Pen(e.Borde, 0.2f)) g.DrawRectangle(p, e.Rect.X, e.Rect.Y, e.Rect.Width, e.Rect.Height);
                if (string.IsNullOrEmpty(e.Texto))
                    continue;
                // The font is sized in world units, now millimetres, so 8 pt becomes 8 × 25.4 / 72
                // ≈ 2.82 mm. Text is centred vertically and trimmed with an ellipsis.
                using (Font f = new Font(Familia, e.Tamano * 25.4f / 72, e.Negrita ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World))
                using (Brush b = new SolidBrush(e.Color))
                using (StringFormat sf = new StringFormat { Alignment = e.Alinear, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                    g.DrawString(e.Texto, f, b, e.Rect, sf);
            }
        }

        /// <summary>Guarda el reporte como PDF en folderPath + reportName + ".pdf".</summary>
        public void SaveToPdf(string folderPath, string reportName)
        {
            // Points per millimetre, about 2.835. A 215.9 mm page becomes 612 pt. Tamano is passed
            // to XFont unchanged because it is already in points.
            const double pt = 72 / 25.4;
            using (PdfSharpCore.Pdf.PdfDocument pdf = new PdfSharpCore.Pdf.PdfDocument())
            {
                pdf.Info.Title = reportName;
                foreach (Pagina p in Paginas)
                {
                    PdfSharpCore.Pdf.PdfPage hoja = pdf.AddPage();
                    hoja.Width = Hoja.Width * pt;
                    hoja.Height = Hoja.Height * pt;
                    using (PdfSharpCore.Drawing.XGraphics g = PdfSharpCore.Drawing.XGraphics.FromPdfPage(hoja))
                    {
                        foreach (Elemento e in p.Elementos)
                        {
                            PdfSharpCore.Drawing.XRect r = new PdfSharpCore.Drawing.XRect(e.Rect.X * pt, e.Rect.Y * pt, e.Rect.Width * pt, e.Rect.Height * pt);
                            if (e.Fondo != Color.Empty)
                                g.DrawRectangle(new PdfSharpCore.Drawing.XSolidBrush(PdfSharpCore.Drawing.XColor.FromArgb(e.Fondo.ToArgb())), r);
                            if (e.Borde != Color.Empty)
                                g.DrawRectangle(new PdfSharpCore.Drawing.XPen(PdfSharpCore.Drawing.XColor.FromArgb(e.Borde.ToArgb()), 0.5), r);
                            if (string.IsNullOrEmpty(e.Texto))
                                continue;
                            PdfSharpCore.Drawing.XFont f = new PdfSharpCore.Drawing.XFont(Familia, e.Tamano, e.Negrita ? PdfSharpCore.Drawing.XFontStyle.Bold : PdfSharpCore.Drawing.XFontStyle.Regular);
                            PdfSharpCore.Drawing.XStringFormat sf = e.Alinear == StringAlignment.Far ? PdfSharpCore.Drawing.XStringFormats.CenterRight
                                : e.Alinear == StringAlignment.Center ? PdfSharpCore.Drawing.XStringFormats.Center : PdfSharpCore.Drawing.XStringFormats.CenterLeft;
                            g.DrawString(e.Texto, f, new PdfSharpCore.Drawing.XSolidBrush(PdfSharpCore.Drawing.XColor.FromArgb(e.Color.ToArgb())), r, sf);
                        }
                    }
                }
                // The path is built by concatenation, so folderPath must end with a directory
                // separator.
                pdf.Save(folderPath + reportName + ".pdf");
            }
        }

        /// <summary>Imprime todas las páginas; un nombre vacío es la impresora predeterminada.</summary>
        public void Print(string printerName)
        {
            using (PrintDocument doc = new PrintDocument())
            {
                doc.DocumentName = reportName;
                if (!string.IsNullOrWhiteSpace(printerName))
                    doc.PrinterSettings.PrinterName = printerName;
                // A printer name that does not exist throws here. Imprimir shows the error, but
                // direct callers receive the exception.
                if (!doc.PrinterSettings.IsValid)
                    throw new InvalidOperationException("No se encontró la impresora '" + doc.PrinterSettings.PrinterName + "'.");
                int pagina = 0;
                // The handler closes over the counter. Each PrintPage event draws the next page
                // and asks for another until the last one has been printed.
                doc.PrintPage += (s, e) =>
                {
                    Pintar(e.Graphics, pagina++);
                    e.HasMorePages = pagina < Paginas.Count;
                };
                doc.Print();
            }
        }

        private void Imprimir()
        {
            try
            {
                using (PrintDialog dlg = new PrintDialog())
                    if (dlg.ShowDialog() == DialogResult.OK)
                        Print(dlg.PrinterSettings.PrinterName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al imprimir." + Environment.NewLine + ex.Message, reportName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void GuardarComo()
        {
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "Documento PDF (*.pdf)|*.pdf", FileName = reportName })
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Removes ".pdf" because SaveToPdf appends it again. For example,
                        // "C:\out\fact.pdf" becomes folder "C:\out\" and name "fact".
                        string archivo = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dlg.FileName.Substring(0, dlg.FileName.Length - 4) : dlg.FileName;
                        SaveToPdf(System.IO.Path.GetDirectoryName(archivo) + System.IO.Path.DirectorySeparatorChar, System.IO.Path.GetFileName(archivo));
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al guardar el PDF." + Environment.NewLine + ex.Message, reportName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void Mover(int paso)
        {
            // Clamps the index at both ends; pressing "<" on the first page stays there.
            Mostrar(Math.Max(0, Math.Min(Paginas.Count - 1, actual + paso)));
        }

        private void Mostrar(int pagina)
        {
            actual = pagina;
            // The label is 1-based for the user.
            lblPagina.Text = "Página " + (pagina + 1) + " de " + Paginas.Count;
            vista.Controls[0].Invalidate();
        }

        /// <summary>La hoja en pantalla, escalada al ancho disponible.</summary>
        private class PanelPagina : Panel
        {
            private readonly ctrlReader lector;

            public PanelPagina(ctrlReader lector)
            {
                this.lector = lector;
                BackColor = Color.White;
                DoubleBuffered = true;
            }

            public void Ajustar()
            {
                // Fills the panel width less 40 px, never below 200 px, and keeps the page
                // proportions. For example, 840 px wide on letter size gives a height of 1087 px.
                int ancho = Math.Max(200, Parent.ClientSize.Width - 40);
                Size = new Size(ancho, (int)(ancho * lector.Hoja.Height / lector.Hoja.Width));
                Location = new Point(20, 10);
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // Panel width divided by the page width in device pixels. At 96 DPI a letter page
                // is 816 px wide, so an 840 px panel gives a scale of about 1.03. Pintar then adds
                // the millimetre scale on top of it.
                float escala = Width / (lector.Hoja.Width / 25.4f * e.Graphics.DpiX);
                e.Graphics.ScaleTransform(escala, escala);
                lector.Pintar(e.Graphics, lector.actual);
            }
        }
        #endregion
    }

    /// <summary>Ventana de vista previa del reporte.</summary>
    public class dlgReader : Form
    {
        /// <summary>
        /// Plain host window; the caller adds the reader control.
        /// </summary>
        public dlgReader()
        {
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
