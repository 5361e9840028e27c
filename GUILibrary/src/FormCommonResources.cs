/*
 * The images shared by the forms. The tree nodes choose their picture by these keys; until the art
 * exists each key holds a blank 16x16 placeholder.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GUILibrary
{
    public static class FormCommonResources
    {
        static readonly string[] treeImageKeys =
        {
            "network port.png",         // channel
            "N.png",                    // network
            "device.png",
            "router.png",
            "routerDevice.png",
            "unknownNodeType.png",
            "object.png",
            "property.png",
            "at_sign-t.gif",            // route leaf
            "network.png",              // Accessible Networks
            "Table_32x.png",            // Router Table
        };

        public static ImageList GetCommonImageList()
        {
            ImageList il = new ImageList();
            il.ImageSize = new Size(16, 16);
            foreach (string key in treeImageKeys)
                il.Images.Add(key, new Bitmap(16, 16));
            return il;
        }
    }
}
