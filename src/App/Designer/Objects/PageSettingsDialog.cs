using App.Export;
using FastReport.Utils;

namespace App.Designer.Objects
{
    /// <summary>
    /// Edits a container object in a property grid; OK records the change for undo.
    /// </summary>
    internal class PageSettingsDialog : ObjectEditorDialog
    {
        public PageSettingsDialog(IReportComponent component) : base(component, Res.Get("PageSettingsDialog,PageSettings"))
        {
        }
    }
}
