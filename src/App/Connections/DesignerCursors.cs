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

    /// <summary>
    /// DesignerCursors under its short name.
    /// </summary>
    static class F
    {
        public static Cursor B() => DesignerCursors.GetPanCursor();
    }
}
