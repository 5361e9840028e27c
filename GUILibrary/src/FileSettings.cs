/*
 * The file choices FileOperations remembers. The folder last used is kept in the user settings
 * (Settings.lastDirectoryUsed); nothing else is kept yet.
 */
namespace GUILibrary
{
    public class FileSettings
    {
    }
}
