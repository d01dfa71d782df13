using App.Designer;
using FastReport;
using FastReport.Utils;

namespace App.Export
{
    /// <summary>
    /// Page settings dialog: edits a report page in a property grid; OK records the change for
    /// undo in the active designer.
    /// </summary>
    internal class Y : ObjectEditorDialog
    {
        public Y(ReportPage page) : base(page, Res.Get("Y,PageSettings"))
        {
        }

        protected override void Apply()
        {
            SnapHelper.GetActiveSurface()?.SetModified(Text);
        }
    }
}
