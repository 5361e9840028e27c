//------------------------------------------------------------------------------
// The SmartServer library's user settings: the working folders and file names of the LNS tools,
// the last LonMaker export opened, the plug-in window's size, and the SmartServer's FTP address
// and login, the downloads web site of the app images, and the LNS server the test bench reads.
// Addresses default to this machine. LNSconfigFileDirectory has no default, so it reads null until
// SmartServerGlobals sets it.
//------------------------------------------------------------------------------

namespace SmartServer_Library.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string configFileDirectory {
            get {
                return ((string)(this["configFileDirectory"]));
            }
            set {
                this["configFileDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LNSconfigFileDirectory {
            get {
                return ((string)(this["LNSconfigFileDirectory"]));
            }
            set {
                this["LNSconfigFileDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string transferDirectory {
            get {
                return ((string)(this["transferDirectory"]));
            }
            set {
                this["transferDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"TransferList.csv")]
        public string transferFilename {
            get {
                return ((string)(this["transferFilename"]));
            }
            set {
                this["transferFilename"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"DeviceList.csv")]
        public string outputFilename {
            get {
                return ((string)(this["outputFilename"]));
            }
            set {
                this["outputFilename"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"127.0.0.1")]
        public string transferIPAddress {
            get {
                return ((string)(this["transferIPAddress"]));
            }
            set {
                this["transferIPAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string lastUsedLnsConfig {
            get {
                return ((string)(this["lastUsedLnsConfig"]));
            }
            set {
                this["lastUsedLnsConfig"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"127.0.0.1")]
        public string FTPaddress {
            get {
                return ((string)(this["FTPaddress"]));
            }
            set {
                this["FTPaddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"ilon")]
        public string FTPusername {
            get {
                return ((string)(this["FTPusername"]));
            }
            set {
                this["FTPusername"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string FTPpassword {
            get {
                return ((string)(this["FTPpassword"]));
            }
            set {
                this["FTPpassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0, 0")]
        public global::System.Drawing.Size FormLnsPluginSize {
            get {
                return ((global::System.Drawing.Size)(this["FormLnsPluginSize"]));
            }
            set {
                this["FormLnsPluginSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"http://127.0.0.1:8931/")]
        public string downloadsAddress {
            get {
                return ((string)(this["downloadsAddress"]));
            }
            set {
                this["downloadsAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"127.0.0.1")]
        public string testBenchIPAddress {
            get {
                return ((string)(this["testBenchIPAddress"]));
            }
            set {
                this["testBenchIPAddress"] = value;
            }
        }
    }
}
