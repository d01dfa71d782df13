using App.Designer;
using FastReport;
using FastReport.Utils;

namespace App.Connections
{
    /// <summary>
    /// Edits the column settings of a data band in a property grid; Cancel puts them back.
    /// </summary>
    internal class BandColumnsEditorForm : ObjectEditorDialog
    {
        public BandColumnsEditorForm(BandColumns columns) : base(columns, Res.Get("BandColumnsEditorForm,BandColumns"))
        {
        }
    }
}
