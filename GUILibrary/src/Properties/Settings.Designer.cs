//------------------------------------------------------------------------------
// GUILibrary's user settings: the interface the listeners use, the folder last used, the licence
// server the login asks (this machine unless changed) and whether the legal warning was accepted.
//------------------------------------------------------------------------------

namespace GUILibrary.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
    internal sealed partial class Settings : global::BaseLibrary.SettingsSavedWhole {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Any")]
        public string interfaceToUse {
            get {
                return ((string)(this["interfaceToUse"]));
            }
            set {
                this["interfaceToUse"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastDirectoryUsed {
            get {
                return ((string)(this["lastDirectoryUsed"]));
            }
            set {
                this["lastDirectoryUsed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string licenseServerName {
            get {
                return ((string)(this["licenseServerName"]));
            }
            set {
                this["licenseServerName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("48100")]
        public int licenseServerPort {
            get {
                return ((int)(this["licenseServerPort"]));
            }
            set {
                this["licenseServerPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool legalWarningAccepted {
            get {
                return ((bool)(this["legalWarningAccepted"]));
            }
            set {
                this["legalWarningAccepted"] = value;
            }
        }
    }
}
