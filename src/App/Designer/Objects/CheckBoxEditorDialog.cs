using App.Export;
using FastReport.Utils;

namespace App.Designer.Objects
{
    /// <summary>
    /// Edits a check box object in a property grid; OK records the change for undo.
    /// </summary>
    internal class CheckBoxEditorDialog : ObjectEditorDialog
    {
        public CheckBoxEditorDialog(IReportComponent component) : base(component, Res.Get("CheckBoxEditorDialog,CheckBoxEditor"))
        {
        }
    }
}
