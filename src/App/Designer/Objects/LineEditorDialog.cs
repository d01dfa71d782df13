using App.Export;
using FastReport.Utils;

namespace App.Designer.Objects
{
    /// <summary>
    /// Edits a line object in a property grid; OK records the change for undo.
    /// </summary>
    internal class LineEditorDialog : ObjectEditorDialog
    {
        public LineEditorDialog(IReportComponent component) : base(component, Res.Get("LineEditorDialog,LineEditor"))
        {
        }
    }
}
