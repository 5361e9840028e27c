/*
 * Lets the user pick a file through an open dialog seeded from a combo box's text, and keeps the
 * last directory used in the application settings, where every assignment is saved straight away.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using BaseLibrary;
using GUILibrary.Properties;

namespace GUILibrary
{
    public class FileOperations
    {
        static FileSettings fileSettings;

        static public string lastDirectoryUsed
        {
            get
            {
                // When no directory is stored yet, the application path is assigned through the
                // setter, so it is saved before it is returned.
                if (String.IsNullOrEmpty(Settings.Default.lastDirectoryUsed))
                {
                    lastDirectoryUsed = FileHandling.EstablishApplicationPath();
                }
                return Settings.Default.lastDirectoryUsed;
            }
            set
            {
                Settings.Default.lastDirectoryUsed = value;
                Settings.Default.Save();
            }
        }

        static public string ChooseFileDropdownHistory(ComboBox comboBox, string fileSettings, string extension)
        {
            try
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    // The same text serves as description and pattern; "*.csv" gives "*.csv |
                    // *.csv".
                    fileDialog.Filter = extension + " | " + extension;
                    // If the combo text isn't a usable path, the exception is ignored and the
                    // dialog opens with its defaults.
                    try
                    {
                        fileDialog.InitialDirectory = Path.GetDirectoryName(comboBox.Text);
                        fileDialog.FileName = Path.GetFileName(comboBox.Text);
                    }
                    catch (Exception)
                    {
                    }
                    // On OK the chosen file's directory is remembered and the path is written back
                    // to the combo box. Cancel or any exception returns null instead.
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        FileOperations.lastDirectoryUsed = Path.GetDirectoryName(fileDialog.FileName);
                        comboBox.Text = fileDialog.FileName;
                        return fileDialog.FileName;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
