using App.Designer;
using FastReport;
using FastReport.Utils;

namespace App.Connections
{
    /// <summary>
    /// Edits a copy of a fill in a property grid; read the result from GetFill after OK.
    /// </summary>
    internal class FillEditorDialog : ObjectEditorDialog
    {
        public FillEditorDialog(FillBase fill) : base(fill.Clone(), Res.Get("FillEditorDialog,FillEditor"))
        {
        }

        public FillBase Fill => (FillBase)grid.SelectedObject;

        public FillBase GetFill() => Fill;
    }
}
