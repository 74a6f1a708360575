namespace BradeLio.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AlbumFolder {
            get {
                return ((string)(this["AlbumFolder"]));
            }
            set {
                this["AlbumFolder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StandardFolder {
            get {
                return ((bool)(this["StandardFolder"]));
            }
            set {
                this["StandardFolder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int StandardVolume {
            get {
                return ((int)(this["StandardVolume"]));
            }
            set {
                this["StandardVolume"] = value;
            }
        }
    }
}
