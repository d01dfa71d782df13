/*
 * Finds the ColumnMenu that hosts this item by climbing from each item to its parent drop-down and
 * from each drop-down to the item that owns it. It returns null once the chain reaches anything
 * else.
 */
using System.Windows.Forms;

namespace App.Designer
{
    class NestedToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem
    {
        public ColumnMenu FindOwnerHost()
        {
            object parent = Parent;
            while (parent != null)
            {
                if (parent is ColumnMenu)
                    return parent as ColumnMenu;
                else
                    if (parent is NestedToolStripMenuItem)
                    parent = (parent as NestedToolStripMenuItem).Parent;
                else
                    if (parent is ToolStripDropDownMenu)
                    parent = (parent as ToolStripDropDownMenu).OwnerItem;
                else
                    parent = null;
            }

            return null;
        }
    }
}
