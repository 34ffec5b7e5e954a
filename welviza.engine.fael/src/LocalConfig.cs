/*
 * Keeps per-machine settings in the registry under the application's Config node. The constructor
 * reads four values, and Save writes all four back, so property changes persist only after Save.
 */
using System;

namespace welviza.engine.fael
{
    public class LocalConfig
    {
        private int _iTipoCambio;
        private int _ShowEmail;
        private int _ViewReport;
        private string _TipoCambio = "";

        public LocalConfig(password pwd)
        {
            // Each read supplies a default, so missing entries become "" or "0". Non-numeric text
            // in the three integer entries makes Convert.ToInt32 throw from the constructor.
            _TipoCambio = Registry.getValue(cConfig.ApplicationName,cConfig.Node_LocalConfig,"TipoCambio","");
            _iTipoCambio = Convert.ToInt32(Registry.getValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "iTipoCambio","0"));
            _ShowEmail = Convert.ToInt32(Registry.getValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "MostrarCorreos", "0"));
            _ViewReport = Convert.ToInt32(Registry.getValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "ViewReportPanel", "0"));
        }

        public string TipoCambio
        {
            get { return _TipoCambio; }
            set { _TipoCambio = value; }
        }

        public int iTipoCambio
        {
            get { return _iTipoCambio; }
            set { _iTipoCambio = value; }
        }

        public int ShowEmail
        {
            get { return _ShowEmail; }
            set { _ShowEmail = value; }
        }

        public int ViewReport
        {
            get { return _ViewReport; }
            set { _ViewReport = value; }
        }

        /// <summary>
        /// Writes every value, changed or not. Integers are stored as decimal text, so the
        /// constructor can parse them back.
        /// </summary>
        public void Save()
        {
            Registry.setValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "TipoCambio", _TipoCambio);
            Registry.setValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "iTipoCambio", _iTipoCambio.ToString());
            Registry.setValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "MostrarCorreos", _ShowEmail.ToString());
            Registry.setValue(cConfig.ApplicationName, cConfig.Node_LocalConfig, "ViewReportPanel", _ViewReport.ToString());
        }
    }
}
