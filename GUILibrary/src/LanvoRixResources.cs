/*
 * The images of the main window's User and Page Browser buttons. The artwork is not part of the
 * project, so each is a blank (transparent) placeholder image made in code.
 */
using System.Drawing;

namespace GUILibrary
{
    public static class LanvoRixResources
    {
        static Image _iconUser, _iconPageBrowser;

        public static Image iconUser { get { return _iconUser ?? (_iconUser = new Bitmap(16, 16)); } }
        public static Image iconPageBrowser { get { return _iconPageBrowser ?? (_iconPageBrowser = new Bitmap(16, 16)); } }
    }
}
