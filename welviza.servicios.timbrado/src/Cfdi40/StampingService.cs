/*
 * Wraps a docfd engine object and forwards CFDI 4.0 stamping, cancellation and XML lookup calls to
 * it, copying what the engine reports into this object's own fields. Create it with the
 * path-taking constructor so the engine exists before any call. Each operation returns the
 * engine's outcome and copies the engine's stLastError on failure. Results stay in properties that
 * later calls overwrite, so read them right after the call that filled them.
 */
using System;
using welviza.servicios.timbrado;

namespace welviza.servicios.timbrado.Cfdi40
{
    public class  StampingService
    {
        #region propiedades
        /// <summary>
        /// Filled from the engine only when stamping or cancellation fails. It is never cleared, so
        /// a later success leaves an earlier message in place.
        /// </summary>
        public string stLastError { set; get; }
        #endregion


        #region membervariables
        /// <summary>
        /// The engine that does all the work. It is set only by the path-taking constructor and set
        /// to null by Dispose.
        /// </summary>
        welviza.engine.cfdv40.docfd cfdv40;

        #region resultset
        /// <summary>
        /// These read-only properties expose fields copied by GetXMLCFDIInfo, except
        /// CadenaOriginalTFD, which Timbrar fills.
        /// </summary>
        public System.DateTime FechaTimbrado
        {
            get { return _FechaTimbrado; }
        }
        public string noCertificadoSAT
        {
            get
            { return _noCertificadoSAT; }
        }
        public string selloCFD
        {
            get
            { return _selloCFD; }
        }
        public string selloSAT
        {
            get
            { return _selloSAT; }
        }
        public string UUID
        {
            get
            { return _UUID; }
        }
        public string Version
        {
            get { return _Version; }
        }
        public string Sello
        {
            get { return _sello; }
        }
        public string CadenaOriginal
        { get { return _cadenaoriginal; } }
        public string CadenaOriginalTFD
        {
            get { return _cadenaoriginalTFD; }
        }
        #endregion
        /// <summary>
        /// Until a lookup succeeds, this is DateTime.MinValue and the string fields without
        /// initializers are null, while the last three start empty.
        /// </summary>
        System.DateTime _FechaTimbrado;
        string _noCertificadoSAT;
        string _selloCFD;
        string _selloSAT;
        string _UUID;
        string _Version;
        string _sello = string.Empty;
        string _cadenaoriginal = string.Empty;
        string _cadenaoriginalTFD = string.Empty;
        /// <summary>
        /// Replaced with a new object on each cancellation call, whether it succeeded or not, and
        /// null until the first one.
        /// </summary>
        public resultCancelation resultCancelation; 

        #endregion
        #region constructors()
        public StampingService(string rutaArchivosSat,
   string rutaFacturas,
   string rutaCertificado,
   string rutaKey,
   string rutaPrivateKey,
   string pathRepository,
    string urlws, string FromApp)
        {
            cfdv40 = new welviza.engine.cfdv40.docfd(
                rutaArchivosSat,
                rutaFacturas,
                 rutaCertificado,
                 rutaKey,
                 rutaPrivateKey,
                 pathRepository, urlws, FromApp);

        }
        /// <summary>
        /// Leaves the engine null, so an instance built this way cannot stamp, cancel or read XML.
        /// </summary>
        public StampingService() { }
        #endregion
        #region Timbrar
        /// <summary>
        /// Envía una Factura electrónica al SAT
        /// </summary>
        /// <param name="fechageneracion">Fecha en que se generó el CFDI</param>
        /// <param name="rutaXML">Ruta de la factura electronica licalizada en cfdiFacturas</param>
        /// <param name="UsuarioTimbre">Usuario de timbrado proveido por el PAC</param>
        /// <param name="SucursalTimbre">Sucursal de tibrado proveido por el PAC</param>
        /// <param name="PWDTimbre">Password de tibrado proveido por el PAC</param>
        /// <returns>UUID De timbre</returns>
        public string Timbrar(DateTime fechageneracion,
      string rutaXML,
            string rfcEmisor, string rfcReceptor,
        string UsuarioTimbre,
        string SucursalTimbre,
        string PWDTimbre,
        string fileTmpSave)
        {
            // The trailing false is passed unchanged as the engine's last argument. Besides
            // CadenaOriginalTFD, the returned uuid is the caller's only result.
            string uuid = cfdv40.TimbrarCFDI(fechageneracion,
                rutaXML,
                rfcEmisor,
                rfcReceptor,
                UsuarioTimbre,
                SucursalTimbre,
                PWDTimbre, fileTmpSave, false);

            // A null, empty or whitespace UUID means the engine failed. Its error is copied and
            // the blank value returned, and CadenaOriginalTFD keeps whatever an earlier call left.
            if (string.IsNullOrWhiteSpace(uuid))
            {
                this.stLastError = cfdv40.stLastError;
                return uuid;
            }

            // Only the TFD original string is taken from a stamp, so the other result properties
            // still need GetXMLCFDIInfo.
            _cadenaoriginalTFD = cfdv40.result.cadenaoriginalTFD;


            return uuid;
        }

        #endregion
        #region Cancelaciones

        public bool CancelarTimbreSATConfirmacion(
            DateTime fechageneracion,
            string RFCEmisor,
            string uuid,
            string xml,
            string UsuarioTimbre,
            string SucursalTimbre,
            string PWDTimbre,
            string PrivateKeyPWD,
            string RutaCer,
            string RutaKey,
            string motivoCancelacion,
            string folioSustitucion)
        {
            bool result = cfdv40.CancelarTimbreSAT2022(
             fechageneracion,
             RFCEmisor,
            uuid,
            xml,
            UsuarioTimbre,
            SucursalTimbre,
            PWDTimbre,
            PrivateKeyPWD,
            RutaCer,
            RutaKey,
            motivoCancelacion,
            folioSustitucion);
            // The error is copied only on failure, yet the status below is read from the engine in
            // both cases.
            if (!result)
            {
                this.stLastError = cfdv40.stLastError;
            }

            // A fresh result object replaces any earlier one before the engine status and message
            // are copied in.
            this.resultCancelation = new resultCancelation();
            // The engine status is parsed by name into this enum, so its member names must match the
            // engine's Estatus names exactly or Enum.Parse throws.
            this.resultCancelation.estatus = (welviza.servicios.timbrado.Estatus) System.Enum.Parse(typeof(welviza.servicios.timbrado.Estatus), cfdv40.resultCancel.estatus.ToString());
            this.resultCancelation.message = cfdv40.resultCancel.message;

            return result;
        }

        #endregion

        public bool GetXMLCFDIInfo(string xml)
        {
            bool result = cfdv40.GetXMLCFDIInfo(xml,false);
            // Fields are copied only on success. On failure every property keeps its earlier
            // value, and stLastError is not updated here.
            if (result)
            {
                this._FechaTimbrado = cfdv40.FechaTimbrado;
                this._noCertificadoSAT = cfdv40.noCertificadoSAT;
                this._selloCFD = cfdv40.selloCFD;
                this._selloSAT = cfdv40.selloSAT;
                this._UUID = cfdv40.UUID;
                this._Version = cfdv40.Version;
                this._sello = cfdv40.Sello;
                this._cadenaoriginal = cfdv40.CadenaOriginal;
            }
            return result;
        }



        /// <summary>
        /// Only drops the engine reference, after which the stamping, cancellation and lookup
        /// methods on this instance cannot run.
        /// </summary>
        public void Dispose()
        {
            cfdv40 = null;
        }
    }
}
