using System.Windows.Forms;

namespace App.Designer
{
    /// <summary>
    /// Scrollable panel hosting the canvas and wizard pages.
    /// </summary>
    class ThemedPanel : Panel
    {
    }
}
