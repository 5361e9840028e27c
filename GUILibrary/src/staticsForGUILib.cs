/*
 * Values the GUI library's screens share: the help links shown and opened by the main window,
 * which Reports keeps.
 */
using Reporters;

namespace GUILibrary
{
    public static class staticsForGUILib
    {
        public static string helpLink { get { return Reports.helpLink; } }
        public static string helpLinkNeat { get { return Reports.helpLinkNeat; } }
    }
}
