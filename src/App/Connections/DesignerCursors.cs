using System.Windows.Forms;

namespace App.Connections
{
    /// <summary>
    /// Cursors of the designer tools.
    /// </summary>
    static class DesignerCursors
    {
        public static Cursor GetPanCursor() => Cursors.Hand;
    }
}
