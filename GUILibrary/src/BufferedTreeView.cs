/*
 * The main form's device tree: a TreeView drawn double-buffered so that the frequent updates from
 * the packet queue do not flicker. In the global namespace, where the form's designer names it.
 */
using System.Windows.Forms;

public class BufferedTreeView : TreeView
{
    public BufferedTreeView()
    {
        DoubleBuffered = true;
    }
}
