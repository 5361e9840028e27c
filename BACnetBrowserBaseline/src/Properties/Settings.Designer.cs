//------------------------------------------------------------------------------
// The program's user settings: window places and sizes, grid layouts, the modes the Settings
// dialog switches, and the files last used.
//------------------------------------------------------------------------------

namespace BACnet_Browser_Baseline.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" />")]
        public global::System.Collections.Specialized.StringCollection mainFormGridSettings {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["mainFormGridSettings"]));
            }
            set {
                this["mainFormGridSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" />")]
        public global::System.Collections.Specialized.StringCollection pageViewGridSettings {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["pageViewGridSettings"]));
            }
            set {
                this["pageViewGridSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"00:00:00")]
        public global::System.TimeSpan timeElapsed {
            get {
                return ((global::System.TimeSpan)(this["timeElapsed"]));
            }
            set {
                this["timeElapsed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1200, 800")]
        public global::System.Drawing.Size MainFormSize {
            get {
                return ((global::System.Drawing.Size)(this["MainFormSize"]));
            }
            set {
                this["MainFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"50, 50")]
        public global::System.Drawing.Point MainFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["MainFormLocation"]));
            }
            set {
                this["MainFormLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Normal")]
        public global::System.Windows.Forms.FormWindowState mainFormWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["mainFormWindowState"]));
            }
            set {
                this["mainFormWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1000, 700")]
        public global::System.Drawing.Size pageBrowserSize {
            get {
                return ((global::System.Drawing.Size)(this["pageBrowserSize"]));
            }
            set {
                this["pageBrowserSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"100, 100")]
        public global::System.Drawing.Point pageBrowserLocation {
            get {
                return ((global::System.Drawing.Point)(this["pageBrowserLocation"]));
            }
            set {
                this["pageBrowserLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Normal")]
        public global::System.Windows.Forms.FormWindowState pageBrowserWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["pageBrowserWindowState"]));
            }
            set {
                this["pageBrowserWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"False")]
        public bool configModeOn {
            get {
                return ((bool)(this["configModeOn"]));
            }
            set {
                this["configModeOn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"False")]
        public bool demoModeOn {
            get {
                return ((bool)(this["demoModeOn"]));
            }
            set {
                this["demoModeOn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"False")]
        public bool autoLoadPageBrowser {
            get {
                return ((bool)(this["autoLoadPageBrowser"]));
            }
            set {
                this["autoLoadPageBrowser"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"10")]
        public int slideShowSpeed {
            get {
                return ((int)(this["slideShowSpeed"]));
            }
            set {
                this["slideShowSpeed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string lastUsedGridViewFile {
            get {
                return ((string)(this["lastUsedGridViewFile"]));
            }
            set {
                this["lastUsedGridViewFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string lastUsedPageViewFile {
            get {
                return ((string)(this["lastUsedPageViewFile"]));
            }
            set {
                this["lastUsedPageViewFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string lastUsedPictureDirectory {
            get {
                return ((string)(this["lastUsedPictureDirectory"]));
            }
            set {
                this["lastUsedPictureDirectory"] = value;
            }
        }
    }
}
