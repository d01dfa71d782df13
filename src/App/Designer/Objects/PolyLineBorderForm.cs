using App.Connections;
using FastReport;
using FastReport.Utils;

namespace App.Designer.Objects
{
    /// <summary>
    /// Edits the border of a polyline in a property grid; OK records the change for undo.
    /// </summary>
    internal class PolyLineBorderForm : ObjectEditorDialog
    {
        private readonly DesignComponent designer;

        public PolyLineBorderForm(DesignComponent designer) : base(((ReportComponentBase)designer.GetComponent()).Border, Res.Get("PolyLineBorderForm,PolyLineBorder"))
        {
            this.designer = designer;
        }

        protected override void Apply()
        {
            designer.GetBounds().SetModified(Text);
        }
    }
}
