using System.Configuration;

namespace welviza.ui.fael.catalogs
{
    /// <summary>Preferencias del usuario de la lista de comprobantes (la agrupación de la cuadrícula).</summary>
    public sealed class Config : ApplicationSettingsBase
    {
        private static readonly Config defaultInstance = (Config)Synchronized(new Config());

        public static Config Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string groups
        {
            get { return (string)this["groups"]; }
            set { this["groups"] = value; }
        }
    }
}
