/*
 * Loads the invoicing configuration from a key/value table through the database driver at
 * construction. Stored passwords are decrypted, and optional keys fall back to defaults; every
 * loaded value is then exposed as a property. GetValue reads one key by its hex-style id, and save
 * inserts or updates one key. save never changes the in-memory fields, so callers also set the
 * matching property. RefreshPresicions derives the number and currency format strings from the
 * decimal precision, and both the constructor and the PresicionDecimales setter run it.
 * Certificate and key paths that start with an @AppData token are expanded against the process
 * working directory when they are read.
 */
using System;
using Welviza.Driver;
using Welviza.Driver.Core;

namespace welviza.engine.fael
{
    //La siguiente configuracion mantiene los parametros para Facturar por este medio
    public class GlobalConfig
    {
        public string SeriePredeterminadaIngreso { get; set; }

        public string SeriePredeterminadaEgreso { get; set; }

        public string SeriePredeterminadaPago { get; set; }

        private Welviza.Driver.Driver driver;
        private int _VersionDB;
        public bool CancelacionConfirmacion = true;
        /// <summary>
        /// Holds the message of the last exception caught by save. It is never cleared on success,
        /// so it is only meaningful right after save returns false.
        /// </summary>
        private string _stLastError = "";


        #region VALUES

        private int _Emisor;
        /// <summary>
        /// Config ids are strings used as keys in the configuration table, and they match the ids
        /// listed in ValuesConfig.
        /// </summary>
        public const string Code_Version = "0x0004";
        private string _Version;
        
        public const string Code_ISH = "0x0005";
        private decimal _ISH;
        public const string Code_Host = "0x0006";
        public const string Code_Port = "0x0007";
        public const string Code_User = "0x0008";
        public const string Code_PWD = "0x0009";
        public const string Code_EnableSSL = "0x0010";
        public const string Code_Asunto = "0x0011";
        public const string Code_Mensaje = "0x0012";
        public const string Code_AsuntoC = "0x0028";
        public const string Code_MensajeC = "0x0029";

        /// <summary>
        /// Digits after the decimal point, kept as a string of zeros that RefreshPresicions appends
        /// to the patterns. The default "00" gives two decimals.
        /// </summary>
        private string _precisiondecimales = "00";
        private string _formatoDecimales = "#,#.00";
        private string _formatoMoneda = "$ #,#.00";
        /// <summary>
        /// A composite format meant for string.Format. For example, string.Format("{0:#,###0.00}",
        /// 1234.5) gives "1,234.50" under an en-US culture.
        /// </summary>
        private string _formatoMonedaEspecial = "{0:#,###0.00}";
        private string _formatoDecimalEspecial = "{0:#,###0.00}";
        /// <summary>
        /// Three sections for positive, negative and zero values. The escaped percent sign is a
        /// literal, so the value is not multiplied by 100: 12.5 gives "12.50%" and 0 gives "0%".
        /// </summary>
        private string _formatoPorcentajeEspecial = "{0:.00\\%;.00\\%;0\\%}";
        private string _formatoFecha = "{0:d}"; //Fecha Humana
        /// <summary>
        /// The escaped percent sign is a literal with no scaling, so 12 formats as "12%".
        /// </summary>
        private string _formatoPorcentaje = @"#\%";


        private string _host = "";
        private int _port;
        private string _user = "";
        private string _pwd = "";
        private bool _enablessl;
        private string _Asunto = "";
        private string _Mensaje = "";


        public const string Code_TimbreUsuario = "0x0013";
        public const string Code_TimbrePWD = "0x0014";
        public const string Code_TimbreSucursal = "0x0015";
        public const string Code_NoCertificado = "0x0016";
        public const string Code_RutaCertificado = "0x0017";
        public const string Code_RutaKEY = "0x0018";
        public const string Code_RutaFacturas = "0x0019";
        public const string Code_RutaPFX = "0x0020";
        public const string Code_ContraseniaPrivateKey = "0x0021";

        private string _timbreusuario = "";
        private string _timbrepwd = "";
        private string _timbresucursal = "";

        private string _NoCertificado = "";
        private string _RutaCertificado = "";
        private string _RutaKey = "";
        private string _RutaFacturas = "";
        private string _RutaPFX = "";
        private string _ContraseniaPrivateKey = "";
        /// <summary>
        /// Prefix token that the RutaCertificado and RutaKey getters recognise and replace with a
        /// folder under the working directory.
        /// </summary>
        private const string AppData = "@AppData";
        /// <summary>
        /// The four 3.3 flags default to false and stay false when their keys are missing or blank.
        /// </summary>
        private bool _Version33Actualizada = false;
        private bool _concepto_33_ok = false;
        private bool _emisor_33_ok = false;
        private bool _cliente_33_ok = false;
        private string _condicionespago = string.Empty;
        /// <summary>
        /// Replaced by the urlws constructor argument when the stored value is missing or blank.
        /// </summary>
        private string _servidortimbrado = string.Empty;

        #endregion

        /// <summary>
        /// Keys read outside a try must exist and parse. GetValue throws on a null result, and
        /// Convert calls throw on non-numeric text, so any such failure aborts construction. Keys
        /// read inside try blocks keep their defaults instead.
        /// </summary>
        public GlobalConfig(Welviza.Driver.Driver dvr, password pwd, string urlws)
        {
            // The driver must be assigned first, because every GetValue call below goes through
            // it.
            this.driver = dvr;

            //PRECISION EN NUMEROS DECIMAL
            _precisiondecimales = GetValue("0x0001");
            //EMISOR
            _Emisor = Convert.ToInt32(GetValue("0x0003"));
            //VERSION DEL CFD
            _Version = GetValue(Code_Version);
            //ISH
            _ISH = Convert.ToDecimal(GetValue(Code_ISH));
            _host = GetValue(Code_Host);
            // Convert.ToInt16 limits the port to -32768..32767. For example, "587" gives 587,
            // while "40000" throws OverflowException and aborts construction.
            _port = Convert.ToInt16(GetValue(Code_Port));
            _user = GetValue(Code_User);
            _pwd = GetValue(Code_PWD);

            // Only a non-blank stored password goes through DecryptKey; a blank one is kept as
            // read.
            if (_pwd.Trim() != "") { _pwd = pwd.DecryptKey(_pwd); }
            // Only the exact text "1" enables SSL; "true" or " 1" leave it false.
            _enablessl = GetValue(Code_EnableSSL) == "1";
            _Asunto = GetValue(Code_Asunto);
            _Mensaje = GetValue(Code_Mensaje);
            // Set to "" before the lookup, so a missing key leaves an empty string rather than
            // null; the exception is swallowed.
            this.AsuntoC = "";
            try
            {
                this.AsuntoC = GetValue(Code_AsuntoC);
            }
            catch (Exception) {
            }
            this.MensajeC = "";
            try
            {
                this.MensajeC = GetValue(Code_MensajeC);
            }
            catch (Exception) { 
            }

            //TIMBRADO
            _timbreusuario = GetValue(Code_TimbreUsuario);
            _timbrepwd = GetValue(Code_TimbrePWD);
            // This password goes through AppSecurity.Decriptar, while the mail password and the
            // private key password use pwd.DecryptKey.
            if (_timbrepwd.Trim() != "") { _timbrepwd = AppSecurity.Decriptar(_timbrepwd); }
            _timbresucursal = GetValue(Code_TimbreSucursal);
            _NoCertificado = GetValue(Code_NoCertificado);
            _RutaCertificado = GetValue(Code_RutaCertificado);
            _RutaFacturas = GetValue(Code_RutaFacturas);
            _RutaKey = GetValue(Code_RutaKEY);
            _RutaPFX = GetValue(Code_RutaPFX);

            _ContraseniaPrivateKey = GetValue(Code_ContraseniaPrivateKey);
            if (_ContraseniaPrivateKey.Trim() != "") { _ContraseniaPrivateKey = pwd.DecryptKey(_ContraseniaPrivateKey); }

            // Must run after _precisiondecimales is loaded, so that the format strings use the
            // stored precision instead of the field default "00".
            RefreshPresicions();
            // Cached until RefreshVersionDB reads the key again.
            _VersionDB = Convert.ToInt32(GetValue("0x0000"));

            string val = string.Empty;

            // Each flag is stored as integer text: "0" becomes false and any other integer becomes
            // true, such as "1" or "2". A missing key leaves val empty and the flag false.
            // Non-numeric text throws from Convert.ToInt32, which sits outside the try, and that
            // aborts construction.
            try
            {
                val = GetValue("0x0022");
            }
            catch (Exception) { }
            if (!string.IsNullOrWhiteSpace(val))
            {
                _Version33Actualizada = Convert.ToBoolean(Convert.ToInt32(val));
            }

            // val is cleared before each lookup, so a failed read cannot reuse the previous key's
            // value.
            val = string.Empty;
            try
            {
                val = GetValue("0x0023");
            }
            catch (Exception) { }
            if (!string.IsNullOrWhiteSpace(val))
            {
                _concepto_33_ok = Convert.ToBoolean(Convert.ToInt32(val));
            }

            val = string.Empty;
            try
            {
                val = GetValue("0x0024");
            }
            catch (Exception) { }
            if (!string.IsNullOrWhiteSpace(val))
            {
                _emisor_33_ok = Convert.ToBoolean(Convert.ToInt32(val));
            }

            val = string.Empty;
            try
            {
                val = GetValue("0x0025");
            }
            catch (Exception) { }
            if (!string.IsNullOrWhiteSpace(val))
            {
                _cliente_33_ok = Convert.ToBoolean(Convert.ToInt32(val));
            }

            try
            {
                _condicionespago = GetValue("0x0026");
            }
            catch (Exception)
            {
            }


            try
            {
                _servidortimbrado = GetValue("0x0027");
            }
            catch (Exception)
            {
            }

            // A blank value counts as missing, as does a failed lookup.
            if (string.IsNullOrWhiteSpace(_servidortimbrado))
            {
                _servidortimbrado = urlws;
            }

            try
            {
                this.ColorRepresentacionImpresa = GetValue("0x0030");
            }
            catch (Exception) {}

            // A missing or blank value is replaced with a fixed pair of numbers joined by '|'.
            if (string.IsNullOrWhiteSpace(this.ColorRepresentacionImpresa)) {
                this.ColorRepresentacionImpresa = "-12156236|-1";
            }

            try
            {
                // The conversion sits inside the try, so a missing key or non-numeric text leaves
                // the flag at its default false.
                this.ImprimeDomicilio = Convert.ToBoolean(Convert.ToInt32(GetValue("0x0031")));
            }
            catch (Exception) { }

            try
            {
                this.OcultarDesgloseImpuestos = Convert.ToBoolean(Convert.ToInt32(GetValue("0x0032")));
            }
            catch (Exception) { }

            try
            {
                // Left null when the lookup fails.
                this.PlantillaCFDIPago = GetValue("0x0033");
            }
            catch (Exception) { }

            try
            {
                // The fallback date is assigned before the lookup, so it survives both a missing
                // key and unparsable text. Convert.ToDateTime parses with the current culture.
                this.Certificado_FechaExpiracion = new DateTime(1988, 3, 1);
                string val_fexpiracion = GetValue("0x0034");
                if (!string.IsNullOrWhiteSpace(val_fexpiracion))
                {
                    this.Certificado_FechaExpiracion = Convert.ToDateTime(val_fexpiracion);
                }
            }
            catch (Exception) { }

            try
            {
                // The three default series stay null when their keys are missing.
                this.SeriePredeterminadaIngreso = GetValue("0x0035");
            }
            catch (Exception) { }

            try
            {
                this.SeriePredeterminadaEgreso = GetValue("0x0036");
            }
            catch (Exception) { }

            try
            {
                this.SeriePredeterminadaPago = GetValue("0x0037");
            }
            catch (Exception) { }
        }

        public string stLastError
        {
            get
            {
                return this._stLastError;
            }
        }

        /// <summary>
        /// Setting the precision rebuilds the four derived format strings and overwrites anything
        /// set earlier through their own setters. It does not save the value to the database.
        /// </summary>
        public string PresicionDecimales {
            get { return this._precisiondecimales; }
            set { this._precisiondecimales = value; this.RefreshPresicions(); }
        }

        /// <summary>
        ///  Guardamos la configuración
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool save(string id, string value)
        {
            // Existence is checked first. A count of 0 inserts a new row; any other count, or a
            // null or DBNull result, falls through to the update. The update must affect at least
            // one row, otherwise the driver's LastError is thrown and caught here. Every failure
            // returns false with the message in stLastError.
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pId", id);
                object obj = driver.Scalar("qryExisteConfiguracion", ps);
                if (obj != null && obj != DBNull.Value && Convert.ToInt16(obj) == 0)
                {
                    // Single quotes are doubled before the insert text is built, so O'Brien
                    // becomes O''Brien; a null id or value becomes "".
                    string idSql = (id ?? "").Replace("'", "''");
                    string valueSql = (value ?? "").Replace("'", "''");
                    driver.Execute("INSERT INTO cfgMain VALUES ('" + idSql + "','" + valueSql + "')", Welviza.Driver.Core.Features.CommandType.CommandText);
                    return true;
                }

                ps.Clear();
                ps.Add("pID", id);
                ps.Add("pValue", value);

                if (driver.Execute("cmdUpdateValueConfig", ps) < 1) { throw new ArgumentException(driver.LastError); }

                ps = null;
                return true;
            }
            catch (Exception ex)
            {
                this._stLastError = ex.Message;
                return false;
            }
        }
        public string GetValue(string id)
        {
            // A null scalar becomes an ArgumentException carrying the driver's LastError. A DBNull
            // result is returned as an empty string through ToString. All exceptions are rethrown
            // unchanged, so callers must handle them.
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pID", id);
                object obj = driver.Scalar("qrygetValueConfig", ps);
                ps =null;
                if (obj == null) { throw new ArgumentException(driver.LastError); }
                return obj.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string formatoDecimales
        {
            get{
                return this._formatoDecimales;
            }
            set{
                this._formatoDecimales = value;
            }
        }

        /// <summary>
        /// Always six decimals, independent of the precision setting: 1234.5 gives "1,234.500000".
        /// </summary>
        public string formatoDecimales6
        {
            get
            {
                return "#,#.000000";
            }
        }

        public string formatoMoneda {
            get
            {
                return this._formatoMoneda;
            }
            set {
                this._formatoMoneda = value;
            }
        }

        public string formatoMonedaEspecial
        {
            get
            {
                return this._formatoMonedaEspecial;
            }
            set
            {
                this._formatoMonedaEspecial = value;
            }
        }

        public string formatoDecimalEspecial
        {
            get
            {
                return this._formatoDecimalEspecial;
            }
            set
            {
                this._formatoDecimalEspecial = value;
            }
        }

        public string formatoFecha
        {
            get
            {
                return this._formatoFecha;
            }
            set
            {
                this._formatoFecha = value;
            }
        }

        /// <summary>
        /// A fixed day/month/year pattern, unlike formatoFecha, which uses the current culture's
        /// short date.
        /// </summary>
        public string formatoFechaStr
        {
            get
            {
                return "dd/MM/yyyy";
            }
        }

        public string formatoFechaHora
        {
            get
            {
                return "dd/MM/yyyy HH:mm:ss";
            }
        }

        public string formatoPorcentajeEspecial
        {
            get { return this._formatoPorcentajeEspecial; }
            set { this._formatoPorcentajeEspecial = value; }
        }

        public string formatoPorcentaje
        {
            get { return this._formatoPorcentaje; }
            set { this._formatoPorcentaje = value; }
        }

        /// <summary>
        /// With precision "0000", the four strings become "#,#.0000", "$ #,#.0000" and
        /// "{0:#,###0.0000}" twice. The percent formats are left untouched.
        /// </summary>
        private void RefreshPresicions() {
            _formatoDecimales = "#,#." + _precisiondecimales;
            _formatoMoneda = "$ #,#." + _precisiondecimales;
            _formatoMonedaEspecial = "{0:#,###0." + _precisiondecimales + "}";
            _formatoDecimalEspecial = "{0:#,###0." + _precisiondecimales + "}";
        }

        /// <summary>
        /// VersionDB otherwise keeps the value read by the constructor.
        /// </summary>
        public void RefreshVersionDB()
        {
            this._VersionDB = Convert.ToInt32(GetValue("0x0000"));
        }

        public int VersionDB
        {
            get
            {
                return this._VersionDB;
            }
        }

        public int Emisor
        {
            get
            {
                return _Emisor;
            }
            set
            {
                _Emisor = value;
            }
        }

        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

        public decimal ISH
        {
            get
            {
                return _ISH;
            }
            set
            {
                _ISH = value;
            }
        }

        public string Host
        {
            get { return this._host; }
            set { this._host = value; }
        }

        public int Port
        {
            get { return this._port; }
            set { this._port = value; }
        }

        public string User
        {
            get { return this._user; }
            set { this._user = value; }
        }

        public string PWD
        {
            get { return this._pwd; }
            set { this._pwd = value; }
        }

        public bool EnableSSL
        {
            get { return this._enablessl; }
            set { this._enablessl = value; }
        }

        public string Asunto
        {
            get { return this._Asunto; }
            set { this._Asunto = value; }
        }

        public string Mensaje
        {
            get { return this._Mensaje; }
            set { this._Mensaje = value; }
        }

        public string AsuntoC {
            get;
            set;
        }

        public string MensajeC
        {
            get;
            set;
        }

        public string TimbreUsuario { 
            get{return _timbreusuario;}
            set { _timbreusuario =value;}
        }

        public string TimbrePWD
        {
            get { return _timbrepwd; }
            set { _timbrepwd = value; }
        }

        public string TimbreSucursal
        {
            get { return _timbresucursal; }
            set { _timbresucursal = value; }
        }

        public string NoCertificado
        {
            get { return _NoCertificado; }
            set { _NoCertificado = value; }
        }

        public string RutaCertificado
        {
            // A path starting with @AppData is rebuilt under the working directory's FaEl folder,
            // so "@AppData\cert.cer" becomes CurrentDirectory + "\FaEl\cert.cer". Replace removes
            // every occurrence of the token, not only the prefix. Blank or other paths come back
            // as stored. The setter keeps the raw value, so reading back gives the expanded form.
            get {
                if (!string.IsNullOrWhiteSpace(_RutaCertificado))
                {
                    if (_RutaCertificado.StartsWith(AppData, StringComparison.Ordinal))
                    {
                        return System.Environment.CurrentDirectory + "\\FaEl" + _RutaCertificado.Replace(AppData, "");
                    }
                    else
                    {
                        return _RutaCertificado;
                    }
                }
                else
                {
                    return _RutaCertificado;
                }
            }
            set { _RutaCertificado = value; }
        }

        public string RutaKey
        {
            // Expands @AppData the same way, with the folder segment written as "\Fael"; the
            // result depends on the working directory at the moment of the read.
            get {
                if (!string.IsNullOrWhiteSpace(_RutaKey))
                {
                    if (_RutaKey.StartsWith(AppData, StringComparison.Ordinal))
                    {
                        return System.Environment.CurrentDirectory + "\\Fael" + _RutaKey.Replace(AppData, "");
                    }
                    else
                    {
                        return _RutaKey;
                    }
                }
                else {
                    return _RutaKey;
                }
            }
            set { _RutaKey = value; }
        }

        public string RutaFacturas
        {
            get { return _RutaFacturas; }
            set { _RutaFacturas = value; }
        }

        public string RutaPFX
        {
            get { return _RutaPFX; }
            set { _RutaPFX = value; }
        }

        public string ContraseniaPrivateKey
        {
            get { return _ContraseniaPrivateKey; }
            set { _ContraseniaPrivateKey = value; }
        }

        public bool Version33Actualizada
        {
            get { return _Version33Actualizada; }
            set { _Version33Actualizada = value; }
        }

        public bool Concepto_33_ok {
            get { return _concepto_33_ok; }
            set { _concepto_33_ok = value; }
        }

        public bool Emisor_33_ok {
            get { return _emisor_33_ok; }
            set { _emisor_33_ok = value; }
        }

        public bool Cliente_33_ok
        {
            get { return _cliente_33_ok; }
            set { _cliente_33_ok = value; }
        }

        public string CondicionesPago
        {
            get { return _condicionespago; }
            set { _condicionespago = value; }
        }

        public string ServidorTimbrado
        {
            get { return _servidortimbrado; }
            set { _servidortimbrado = value; }
        }

        public string ColorRepresentacionImpresa {
            get;
            set;
        }

        public bool ImprimeDomicilio {
            get;
            set;
        }

        public bool OcultarDesgloseImpuestos
        {
            get;
            set;
        }

        public string PlantillaCFDIPago {
            get;
            set;
        }

        public DateTime Certificado_FechaExpiracion {
            get;
            set;
        }
    }
}
