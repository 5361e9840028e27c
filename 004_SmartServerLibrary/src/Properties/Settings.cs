namespace SmartServer_Library.Properties {
    
    // Mono's settings provider writes every string setting that was not assigned in this run as
    // an empty value, so after the first Save the defaults would read back empty. Assigning each
    // value to itself before saving makes it write the values actually in use.
    internal sealed partial class Settings {
        
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
