/*
 * A modal client editor opened through Agregar or Editar, which both go through Abrir. Abrir loads
 * the country list, fills the boxes from the client and its domicilio, and shows the dialog.
 * Choosing a country reloads the states, and choosing a state reloads the municipalities, both
 * through the stored driver. Guardar checks the fields in order, saves the domicilio first, then
 * links it and saves the client. Only a successful save returns true to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Welviza.Driver;
using welviza.engine.fael;
using welviza.entityframework.fael;

namespace welviza.ui.fael.catalogs.Cliente
{
    /// <summary>
    /// Editor de clientes (interfaces.ICliente): datos generales, uso del CFDI, régimen fiscal y
    /// domicilio con país, estado y municipio de los catálogos. Guarda el cliente y su domicilio.
    /// </summary>
    public class dlgCliente : Form, interfaces.ICliente
    {
        private Driver driver;
        private cliente actual;
        /// <summary>
        /// Text boxes are keyed by control name, such as "txtRFC". Fila registers each one here.
        /// </summary>
        private readonly Dictionary<string, TextBox> cajas = new Dictionary<string, TextBox>();
        private readonly ComboBox cmbUso = new ComboBox { Name = "cmbUso", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbRegimen = new ComboBox { Name = "cmbRegimen", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbPais = new ComboBox { Name = "cmbPais", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbEstado = new ComboBox { Name = "cmbEstado", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbMunicipio = new ComboBox { Name = "cmbMunicipio", DropDownStyle = ComboBoxStyle.DropDownList };

        #region "Diseño"
        /// <summary>
        /// y grows by 24 for each row, and the final ClientSize is taken from it. The cascade
        /// handlers are attached last, so no handler runs while the form is being built.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Cliente";
            ClientSize = new Size(560, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            int y = 12;
            Fila("Código:", "txtCodigo", 20, ref y);
            Fila("Nombre o razón social:", "txtNombre", 255, ref y);
            Fila("RFC:", "txtRFC", 13, ref y);
            cajas["txtRFC"].CharacterCasing = CharacterCasing.Upper;
            Fila("Correo electrónico:", "txtEmail", 100, ref y);
            Fila("Teléfono 1:", "txtTelefono1", 25, ref y);
            Fila("Teléfono 2:", "txtTelefono2", 25, ref y);
            Combo("Uso del CFDI:", cmbUso, ref y);
            Combo("Régimen fiscal:", cmbRegimen, ref y);
            Fila("Calle:", "txtCalle", 1024, ref y);
            Fila("Número exterior:", "txtExterior", 10, ref y);
            Fila("Número interior:", "txtInterior", 10, ref y);
            Fila("Colonia:", "txtColonia", 124, ref y);
            Fila("Localidad:", "txtLocalidad", 512, ref y);
            Combo("País:", cmbPais, ref y);
            Combo("Estado:", cmbEstado, ref y);
            Combo("Municipio:", cmbMunicipio, ref y);
            Fila("Código postal:", "txtCP", 5, ref y);
            Fila("Notas:", "txtNotas", 2048, ref y);
            Button aceptar = new Button { Name = "btnAceptar", Text = "&Guardar", Location = new Point(392, y + 4), Size = new Size(75, 26) };
            Button cancelar = new Button { Name = "btnCancelar", Text = "&Cancelar", Location = new Point(473, y + 4), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            aceptar.Click += (s, e) => Guardar();
            Controls.Add(aceptar);
            Controls.Add(cancelar);
            AcceptButton = aceptar;
            CancelButton = cancelar;
            ClientSize = new Size(560, y + 40);
            cmbPais.SelectedIndexChanged += (s, e) => Estados();
            cmbEstado.SelectedIndexChanged += (s, e) => Municipios();
        }

        private void Fila(string etiqueta, string nombre, int largo, ref int y)
        {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 3), AutoSize = true });
            TextBox t = new TextBox { Name = nombre, Location = new Point(170, y), Size = new Size(378, 20), MaxLength = largo };
            cajas[nombre] = t;
            Controls.Add(t);
            y += 24;
        }

        private void Combo(string etiqueta, ComboBox c, ref int y)
        {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 3), AutoSize = true });
            c.SetBounds(170, y, 378, 21);
            Controls.Add(c);
            y += 24;
        }
        #endregion

        public dlgCliente()
        {
            InitializeComponent();
            // S01 is appended after the catalog entries. Its text, "S01 - Sin efectos fiscales.",
            // follows the "key - description" shape that Guardar cuts apart.
            List<KeyValuePair<string, string>> usos = welviza.engine.sat.engine.GetCatalogo(typeof(welviza.engine.sat.v33.catalogos.e_UsoCFDI), true);
            usos.Add(new KeyValuePair<string, string>("S01", "S01 - Sin efectos fiscales."));
            cmbUso.DataSource = usos;
            cmbUso.DisplayMember = "Value";
            cmbUso.ValueMember = "Key";
            cmbRegimen.DataSource = welviza.engine.sat.engine.GetCatalogo(typeof(welviza.engine.sat.v40.RegimenFiscal), true);
            cmbRegimen.DisplayMember = "Value";
            cmbRegimen.ValueMember = "Key";
        }

        #region ICliente
        public bool Agregar(Driver driver)
        {
            return Abrir(driver, null);
        }

        public bool Editar(Driver driver, cliente c)
        {
            return Abrir(driver, c);
        }
        #endregion

        private bool Abrir(Driver driver, cliente c)
        {
            // The driver is stored first, because Estados and Municipios do nothing while it is
            // null.
            this.driver = driver;
            this.actual = c;
            // The boxes are cleared so that text from an earlier Agregar or Editar does not carry
            // over.
            foreach (TextBox t in cajas.Values)
                t.Text = "";
            cFunctions.GetPaises(driver, cmbPais);
            domicilio d = c == null ? null : c.idomicilio;
            // The country is taken from the domicilio when it has one. Otherwise the code uses the
            // sys_pk of the row whose descripcion is 'México', and 0 if there is no such row.
            cmbPais.SelectedValue = d != null && d.pais > 0 ? (long)d.pais : ((DataTable)cmbPais.DataSource).Select("descripcion = 'México'").Select(r => r["sys_pk"]).FirstOrDefault() ?? 0L;
            // This is called directly so the states load even if setting the country did not
            // change the selected index.
            Estados();
            if (c != null)
            {
                cajas["txtCodigo"].Text = c.codigo;
                cajas["txtNombre"].Text = c.nombre;
                cajas["txtRFC"].Text = c.rfc;
                cajas["txtEmail"].Text = c.email;
                cajas["txtTelefono1"].Text = c.telefono1;
                cajas["txtTelefono2"].Text = c.telefono2;
                cajas["txtNotas"].Text = c.notas;
                cmbUso.SelectedValue = c.clv_usocfdi ?? "";
                // A stored key that carries the "Item" prefix of an enum member is reduced to the
                // bare key, which is the combo's ValueMember.
                cmbRegimen.SelectedValue = (c.clvRegimenFiscal ?? "").Replace("Item", "");
                if (d != null)
                {
                    cajas["txtCalle"].Text = d.calle;
                    cajas["txtExterior"].Text = d.nExterior;
                    cajas["txtInterior"].Text = d.nInterior;
                    cajas["txtColonia"].Text = d.colonia;
                    cajas["txtLocalidad"].Text = d.localidad;
                    cajas["txtCP"].Text = d.codigopostal;
                    // The state must be selected and Municipios reloaded before the municipality
                    // can be chosen from the list for that state.
                    if (d.estado > 0) cmbEstado.SelectedValue = (long)d.estado;
                    Municipios();
                    if (d.municipio > 0) cmbMunicipio.SelectedValue = (long)d.municipio;
                }
            }
            Text = c == null ? "Nuevo cliente" : "Editar cliente";
            return ShowDialog() == DialogResult.OK;
        }

        private void Estados()
        {
            if (driver == null || Clave(cmbPais) == 0)
                return;
            cFunctions.GetEstados(driver, cmbEstado, Clave(cmbPais));
            Municipios();
        }

        private void Municipios()
        {
            if (driver == null || Clave(cmbEstado) == 0)
            {
                cmbMunicipio.DataSource = null;
                return;
            }
            cFunctions.GetMunicipios(driver, cmbMunicipio, Clave(cmbEstado));
        }

        /// <summary>
        /// This returns 0 when nothing is selected, or when a bound combo still reports a
        /// DataRowView before its ValueMember applies. Callers treat 0 as "none".
        /// </summary>
        private static int Clave(ComboBox c)
        {
            return c.SelectedValue == null || c.SelectedValue is DataRowView ? 0 : Convert.ToInt32(c.SelectedValue);
        }

        private void Guardar()
        {
            try
            {
                // Only the first failing check is reported, and the dialog stays open because
                // DialogResult is not set.
                string rfc = cajas["txtRFC"].Text.Trim();
                if (cajas["txtCodigo"].Text.Trim() == "")
                    throw new ArgumentException("Indique el código del cliente.");
                if (cajas["txtNombre"].Text.Trim() == "")
                    throw new ArgumentException("Indique el nombre o razón social del cliente.");
                // The RFC needs 3 or 4 uppercase letters, Ñ or &, then 6 digits and 3 letters or
                // digits. That gives 12 or 13 characters, which fits txtRFC's MaxLength of 13.
                if (!Regex.IsMatch(rfc, "^[A-ZÑ&]{3,4}[0-9]{6}[A-Z0-9]{3}$"))
                    throw new ArgumentException("El RFC no es válido.");
                // The email is optional and is only checked when something is typed.
                if (cajas["txtEmail"].Text.Trim() != "" && !Regex.IsMatch(cajas["txtEmail"].Text.Trim(), "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$"))
                    throw new ArgumentException("El correo electrónico no es válido.");
                if (cmbUso.SelectedValue == null || cmbRegimen.SelectedValue == null)
                    throw new ArgumentException("Indique el uso del CFDI y el régimen fiscal.");
                if (!Regex.IsMatch(cajas["txtCP"].Text.Trim(), "^[0-9]{5}$"))
                    throw new ArgumentException("El código postal debe tener 5 dígitos.");
                if (Clave(cmbPais) == 0)
                    throw new ArgumentException("Indique el país.");

                cliente c = actual ?? new cliente();
                // The existing domicilio is reused only when it already has a key. Otherwise a new
                // one is built.
                domicilio d = c.idomicilio != null && c.idomicilio.sys_pk > 0 ? c.idomicilio : new domicilio();
                d.calle = cajas["txtCalle"].Text.Trim();
                d.nExterior = cajas["txtExterior"].Text.Trim();
                d.nInterior = cajas["txtInterior"].Text.Trim();
                d.colonia = cajas["txtColonia"].Text.Trim();
                d.localidad = cajas["txtLocalidad"].Text.Trim();
                d.codigopostal = cajas["txtCP"].Text.Trim();
                d.pais = Clave(cmbPais);
                // The state and municipality are not required and are saved as 0 when nothing is
                // selected.
                d.estado = Clave(cmbEstado);
                d.municipio = Clave(cmbMunicipio);
                // The domicilio is saved before the client, so the client refers to a stored
                // domicilio.
                if (!driver.Save(d))
                    throw new ArgumentException(driver.LastError);
                c.idomicilio = d;
                c.codigo = cajas["txtCodigo"].Text.Trim();
                c.nombre = cajas["txtNombre"].Text.Trim();
                c.rfc = rfc;
                c.email = cajas["txtEmail"].Text.Trim();
                c.telefono1 = cajas["txtTelefono1"].Text.Trim();
                c.telefono2 = cajas["txtTelefono2"].Text.Trim();
                c.notas = cajas["txtNotas"].Text.Trim();
                c.clv_usocfdi = cmbUso.SelectedValue.ToString();
                // The text is cut after the key plus the three characters " - ". For "S01 - Sin
                // efectos fiscales.", this is 3 + 3 = 6, which leaves "Sin efectos fiscales.".
                c.desc_usocfdi = cmbUso.Text.Substring(c.clv_usocfdi.Length + 3);
                c.clvRegimenFiscal = cmbRegimen.SelectedValue.ToString();
                c.RegimenFiscal = cmbRegimen.Text.Substring(c.clvRegimenFiscal.Length + 3);
                if (!driver.Save(c))
                    throw new ArgumentException(driver.LastError);
                cFunctions.msg("Cliente guardado correctamente.", MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Validation messages and driver errors are all shown here, and the dialog stays
                // open.
                cFunctions.msg(ex.Message, MessageBoxIcon.Asterisk);
            }
        }
    }
}
