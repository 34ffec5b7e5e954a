/*
 * Uploads local concept and client records to a web API, one POST per row, with each table enabled
 * by its own checkbox. GlobalConfig supplies the API account name and password, and Driver returns
 * the rows as DataTables from named queries. Sincronizar runs entirely on the UI thread. It blocks
 * on each request and calls Application.DoEvents so the progress bar and status label repaint.
 * Rows the server rejects are gathered into one warning, and btnProcess_Click turns any exception
 * into an error box.
 */
using fael.WebApi;
using welviza.engine;
using welviza.engine.fael;
using Welviza.Driver;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace fael.ui
{
    public partial class dlgSincro : Form
    {
        /// <summary>
        /// Both are supplied by the caller and used only inside Sincronizar.
        /// </summary>
        private GlobalConfig global;
        private Driver driver;

        public dlgSincro(GlobalConfig global, Driver drv)
        {
            InitializeComponent();
            this.global = global;
            driver = drv;
        }

        /// <summary>
        /// Any exception from Sincronizar reaches the user only as an error message box.
        /// Sincronizar puts one generic text before every error message.
        /// </summary>
        private void btnProcess_Click(object sender,EventArgs e)
        {
            try
            {
                Sincronizar();
            }
            catch (Exception ex)
            {
                cFunctions.msg(ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the inputs, then processes concepts and clients in that order. Both use the same
        /// pattern: query, build an HttpClient with the account header, post each row as JSON, and
        /// read the status.
        /// </summary>
        private void Sincronizar()
        {
            // Set to true here; both the client step and the closing "Proceso finalizado" message
            // depend on it.
            bool cerrar = true;

            try
            {
                // Validation throws before any UI change. The catch below adds the generic text to
                // these messages.
                if (!chkConcepto.Checked && !chkCliente.Checked)
                {
                    throw new ArgumentException("Por favor seleccione una opción a sincronizar.");
                }
                if (string.IsNullOrWhiteSpace(global.TimbreUsuario))
                {
                    throw new Exception("No se ha indicado la cuenta de usuario.");
                }
                if (string.IsNullOrWhiteSpace(global.TimbrePWD))
                {
                    throw new Exception("No se ha indicado la contraseña de usuario.");
                }

                lblinfo.Text = "Proceso iniciado, obteniendo información de conceptos";
                Application.DoEvents();

                pgb.Value = 0;
                // One counter covers both tables, since it is not reset between the concept and
                // client steps.
                int procesados=0;
                // Server error texts, separated by "\r\n" as they arrive.
                string slistErrors="";

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                DataTable dt = null;
                if (chkConcepto.Checked)
                {
                    dt = driver.DataTable("qryConceptos2");
                    // A failed concept query only updates the label; the client step still runs.
                    if (dt == null)
                    {
                        lblinfo.Text = "No fue posible consultar información de conceptos.";
                        Application.DoEvents();
                    }
                    else
                    {
                    
                        // One step per row, although rows answered with 401 or 404 do not advance
                        // the bar.
                        pgb.Maximum=dt.Rows.Count;

                        HttpClient client = new HttpClient();
                        // The relative paths "guardarconcepto" and "guardarcliente" resolve
                        // against this base from the API_FaelWeb app setting.
                        client.BaseAddress = new Uri(ConfigurationManager.AppSettings["API_FaelWeb"].ToString());
                        client.DefaultRequestHeaders.Clear();
                        // The account is sent as "user:password" in UTF-8 and then Base64. For
                        // example "u" and "p" give "u:p", which becomes "dTpw", sent under the
                        // scheme name written below.
                        string pair = global.TimbreUsuario + ":" + global.TimbrePWD;
                        string base64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(pair));
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("BasicAuthenticacion", base64String);

                        foreach (DataRow dr in dt.Rows)
                        {
                            // ClaveSat removes the "code - " prefix from the description. For
                            // example code "01010101" and description "01010101 - Producto" give
                            // "Producto". An empty IEPS rate is sent as "0".
                            HttpContent content = new StringContent(JsonConvert.SerializeObject(new
                            {
                                SysGuid = dr["sys_guid"].ToString(),
                                Clave = dr["clvcodigosat2"].ToString(),
                                ClaveSat= dr["descodigosat"].ToString().Replace(dr["clvcodigosat2"].ToString() + " - ", ""),
                                Codigo = dr["codigo"].ToString(),
                                Descripcion = dr["descripcion"].ToString(),
                                ClaveUnidad = dr["clvunidad1"].ToString(),
                                Unidad = dr["unidad1"].ToString(),
                                Precio = dr["precio"].ToString(),
                                ClaveTasaIVA = dr["dtasaiva"].ToString(),
                                ClaveTasaIEPS = string.IsNullOrWhiteSpace(dr["dtasaieps"].ToString()) ? "0" : dr["dtasaieps"].ToString(),
                                ClaveObjetoImp = dr["C_ObjetoImp"].ToString(),
                                ObjetoImpuesto = dr["c_ObjetoImpDesc"].ToString()
                            }
                            ), Encoding.UTF8, "application/json");
                           
                            // Wait blocks the UI thread. A transport failure surfaces here as an
                            // exception that the outer catch wraps with the generic text.
                            Task<HttpResponseMessage> task = client.PostAsync("guardarconcepto", content);
                            task.Wait();
                            // A 401 or 404 only rewrites the label. The row is neither counted nor
                            // listed as an error, and the loop continues with the next row.
                            if (task.Result.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                lblinfo.Text = "No tiene permisos para sincronizar datos a Suite.";
                                Application.DoEvents();
                            }
                            else if (task.Result.StatusCode == HttpStatusCode.NotFound)
                            {
                                lblinfo.Text = "No se recibieron los datos del concepto a actualizar.";
                                Application.DoEvents();
                            }
                            else
                            {
                                // Any other status besides 200 advances the bar without counting
                                // the row or recording an error.
                                if (task.Result.StatusCode == HttpStatusCode.OK)
                                {
                                    // A 200 reply carries an FW_Response; HasError decides whether
                                    // the row counts or adds its friendly message to the list.
                                    FW_Response result = JsonConvert.DeserializeObject<FW_Response>(task.Result.Content.ReadAsStringAsync().Result);
                                    if (result.HasError)
                                    {
                                        if (!string.IsNullOrWhiteSpace(slistErrors)) { slistErrors += "\r\n"; }
                                        slistErrors += result.MessageErrorFriendly;
                                    }
                                    else
                                    {
                                        procesados++;
                                    }
                                }
                                // With 10 rows that all return 200, the label moves from "1 de 10"
                                // to "10 de 10".
                                pgb.Value += 1;
                                lblinfo.Text = "Procesando concepto " + pgb.Value.ToString() + " de " + pgb.Maximum.ToString();
                                Application.DoEvents();
                            }
                        }
                        client.Dispose();
                    }
                }
                if (chkCliente.Checked && cerrar)
                {
                    lblinfo.Text = "Procesando clientes...";
                    // The DataTable variable is reused; the concept table is no longer needed
                    // here.
                    dt = driver.DataTable("qryClientes");
                    if (dt == null)
                    {
                        lblinfo.Text = "No fue posible consultar información de clientes.";
                        Application.DoEvents();
                    }
                    else
                    {
                        // The bar restarts for clients, but procesados keeps the concept count.
                        pgb.Value = 0;
                        pgb.Maximum = dt.Rows.Count;

                        HttpClient client = new HttpClient();
                        client.BaseAddress = new Uri(ConfigurationManager.AppSettings["API_FaelWeb"].ToString());
                        client.DefaultRequestHeaders.Clear();
                        string pair = global.TimbreUsuario + ":" + global.TimbrePWD;
                        string base64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(pair));
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("BasicAuthenticacion", base64String);

                        foreach (DataRow dr in dt.Rows)
                        {
                            // Client rows map fields straight across with no defaults or trimming,
                            // unlike the IEPS and ClaveSat handling for concepts.
                            HttpContent content = new StringContent(JsonConvert.SerializeObject(new
                            {
                                SysGuid = dr["sys_guid"].ToString(),
                                Codigo = dr["codigo"].ToString(),
                                RazonSocial = dr["nombre"].ToString(),
                                Mail = dr["email"].ToString(),
                                Telefono = dr["telefono1"].ToString(),
                                RFC = dr["rfc"].ToString(),
                                ClaveUsoCFDI = dr["clv_usocfdi"].ToString(),
                                UsoCFDI = dr["desc_usocfdi"].ToString(),
                                CodigoPais = dr["codigoPais"].ToString(),
                                Pais = dr["pais"].ToString(),
                                ClaveRegimenFiscal = dr["clvRegimenFiscal"].ToString(),
                                RegimenFiscal = dr["RegimenFiscal"].ToString(),
                                DireccionFiscalCP = dr["CodigoPostal"].ToString()
                            }
                            ), Encoding.UTF8, "application/json");

                            // Same blocking post and status handling as for concepts, sent to a
                            // different endpoint.
                            Task<HttpResponseMessage> task = client.PostAsync("guardarcliente", content);
                            task.Wait();
                            if (task.Result.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                lblinfo.Text = "No tiene permisos para sincronizar datos a Suite.";
                                Application.DoEvents();
                            }
                            else if (task.Result.StatusCode == HttpStatusCode.NotFound)
                            {
                                lblinfo.Text = "No se recibieron los datos del cliente a actualizar.";
                                Application.DoEvents();
                            }
                            else
                            {
                                if (task.Result.StatusCode == HttpStatusCode.OK)
                                {
                                    FW_Response result = JsonConvert.DeserializeObject<FW_Response>(task.Result.Content.ReadAsStringAsync().Result);
                                    if (result.HasError)
                                    {
                                        if (!string.IsNullOrWhiteSpace(slistErrors)) { slistErrors += "\r\n"; }
                                        slistErrors += result.MessageErrorFriendly;
                                    }
                                    else
                                    {
                                        procesados++;
                                    }
                                }
                                pgb.Value += 1;
                                lblinfo.Text = "Procesando cliente " + pgb.Value.ToString() + " de " + pgb.Maximum.ToString();
                                Application.DoEvents();
                            }
                        }
                        client.Dispose();
                    }
                }
                Cursor.Current = Cursors.Default;
                dt = null;
                // Rows the server rejected are listed with the count of those it accepted.
                if (!string.IsNullOrWhiteSpace(slistErrors))
                {
                    cFunctions.msg("Registros procesados: " + procesados.ToString() + "\r\n" + slistErrors, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // The cursor is restored on the error path too. The original message follows the
                // generic text.
                Cursor.Current = Cursors.Default;
                throw new Exception("Error inesperado, por favor inténtelo mas tarde.\r\n" + ex.Message);
            }
            // Shown after the warning when errors were collected, and also on a run where no row
            // was accepted.
            if (cerrar)
            {
                cFunctions.msg("Proceso finalizado.", MessageBoxIcon.Information);
            }
        }

    

    }
}
