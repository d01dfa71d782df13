using System.Drawing;
using System.Drawing.Drawing2D;
using App.Designer.Objects;
using App.Export;
using FastReport.Table;

namespace App.Designer
{
  /// <summary>
  /// Designer wrapper for a table cell: a text item whose parent is its row. The table draws the
  /// cells itself, so the cell draws only its selection, and mouse work goes to the table's tool.
  /// </summary>
  class TableCellView : TextElementFactory
  {
    public TableCellView(IDesignObject row, TableCell cell)
      : base(row, cell)
    {
      this.childPainter = new ChildSelectionTool(this);
    }

    public override string GetDisplayName() => FastReport.Utils.Res.Get("TableCellView,Cell");

    public override void Render(Matrix matrix, Graphics graphics) => this.childPainter.Draw(matrix, graphics);

    /// <summary>
    /// The cell never takes a mouse press itself; the table's tool selects it.
    /// </summary>
    public bool CanSelect(TaggedMouseEventArgs args) => false;
  }
}
