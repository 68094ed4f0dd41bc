namespace Prod_FT1128Debugger.Properties
{
    /// <summary>
    /// User settings kept between runs (Settings.settings): the auto/manual mode, the chip type,
    /// the last config file and the last write-bin file.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte CurrentMode
        {
            get
            {
                return ((byte)(this["CurrentMode"]));
            }
            set
            {
                this["CurrentMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte CurrentChipType
        {
            get
            {
                return ((byte)(this["CurrentChipType"]));
            }
            set
            {
                this["CurrentChipType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentConfig
        {
            get
            {
                return ((string)(this["CurrentConfig"]));
            }
            set
            {
                this["CurrentConfig"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string strWriteBinFile
        {
            get
            {
                return ((string)(this["strWriteBinFile"]));
            }
            set
            {
                this["strWriteBinFile"] = value;
            }
        }
    }
}
