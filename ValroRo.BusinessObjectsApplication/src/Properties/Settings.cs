namespace ValroRo.BusinessObjectsApplication.Properties {
    
    
    /// <summary>
    ///   Settings of the news band: where the news list is read from and which news were read.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   Address of the news list (an XML newsband).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/news.xml")]
        public string NewsUrl {
            get {
                return ((string)(this["NewsUrl"]));
            }
        }
        
        /// <summary>
        ///   Ids of the news already read, comma separated.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReadNews {
            get {
                return ((string)(this["ReadNews"]));
            }
            set {
                this["ReadNews"] = value;
            }
        }
    }
}
