/*
 * The renderer the program's tool strips use: the system look without the line that the system
 * renderer draws along a tool strip's bottom edge.
 */
using System.Windows.Forms;

namespace GUILibrary
{
    public class MySR : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
