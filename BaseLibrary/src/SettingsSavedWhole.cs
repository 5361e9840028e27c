/*
 * Base of the libraries' settings classes. Mono's settings provider writes every string setting
 * that was not assigned in this run as an empty value, so after the first Save the defaults would
 * read back empty. Assigning each value to itself before saving makes it write the values in use.
 */
using System.Configuration;

namespace BaseLibrary
{
    public abstract class SettingsSavedWhole : ApplicationSettingsBase
    {
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
