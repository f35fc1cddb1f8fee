namespace VALNEVIK.Huxley.Context.Licensing {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class LicenceSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static LicenceSettings defaultInstance = ((LicenceSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new LicenceSettings())));
        
        public static LicenceSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://confirmations.example/Confirmations/ConfirmationRequest.svc")]
        public string ServiceUrl {
            get {
                return ((string)(this["ServiceUrl"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int ServiceTimeout {
            get {
                return ((int)(this["ServiceTimeout"]));
            }
        }
    }
}
