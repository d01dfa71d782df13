/*
 * A ToolStrip subclass that adds no members or behavior of its own.
 */
using System.Windows.Forms;

namespace App.Designer
{
    class CustomToolStrip : System.Windows.Forms.ToolStrip
    {
    }
}
