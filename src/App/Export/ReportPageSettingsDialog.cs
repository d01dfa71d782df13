using App.Designer;
using FastReport;
using FastReport.Utils;

namespace App.Export
{
    /// <summary>
    /// Page settings dialog: edits a report page in a property grid; OK records the change for
    /// undo in the active designer.
    /// </summary>
    internal class ReportPageSettingsDialog : ObjectEditorDialog
    {
        public ReportPageSettingsDialog(ReportPage page) : base(page, Res.Get("ReportPageSettingsDialog,PageSettings"))
        {
        }

        protected override void Apply()
        {
            SnapHelper.GetActiveSurface()?.SetModified(Text);
        }
    }
}
