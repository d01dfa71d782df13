/*
 * Wraps one table row for the designer, keeping a view per cell so cells can be found and selected
 * by mouse, while the table itself draws the row. The constructor builds the cell views from the
 * owning table's column count. The table designer later inserts cell views into GetSelection, or
 * removes them, when columns change. The context menu carries one Edit item, found again by name
 * on later calls, which opens the row dialog through the menu's owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Connections;
using App.Designer.Objects;
using App.Export;
using FastReport;
using FastReport.Table;
using Resources;

namespace App.Designer
{
  /// <summary>
  /// Designer wrapper for a table row. Its children are the row's cells in column order; mouse
  /// work goes to the table's tool, and its Edit item opens the row dialog.
  /// </summary>
  class TableRowObject : DesignComponent, IDesignObject
  {
    /// <summary>
    /// Cell views in column order. Index i matches row[i] and column i of the table, and the
    /// table's InsertColumn and RemoveColumn rely on this.
    /// </summary>
    private ComponentContainer children;

    public TableRowObject(IDesignObject table, TableRow row)
      : base(table)
    {
      this.component = row;
      this.childPainter = new ChildSelectionTool(this);
      this.children = new ComponentContainer(this);
      // The parent must wrap a TableBase. A view is made for each column index, so a row of a
      // 3-column table gets views for row[0], row[1] and row[2].
      TableBase tableBase = (TableBase) table.GetComponent();
      for (int i = 0; i < tableBase.ColumnCount; i++)
        this.children.AddUnique(new TableCellView(this, row[i]));
    }

    public override string GetDisplayName() => FastReport.Utils.Res.Get("TableRowObject,Row");

    /// <summary>
    /// The table draws its rows, so the row draws only its selection.
    /// </summary>
    public override void Render(Matrix matrix, Graphics graphics) => this.childPainter.Draw(matrix, graphics);

    /// <summary>
    /// Shows the row dialog modally and returns true whether or not it was confirmed.
    /// </summary>
    public override bool Edit()
    {
      using (TableRowEditorForm dialog = new TableRowEditorForm((IReportComponent) this))
      {
        dialog.ShowDialog(SnapHelper.GetMainWindow());
      }
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
      // The host menu's owner is the component the menu was opened for, and that component's Edit
      // runs.
      if (!(sender is NestedToolStripMenuItem menuItem) || !(menuItem.FindOwnerHost() is ColumnMenu menu))
        return;
      DesignComponent item = menu.GetOwner() as DesignComponent;
      if (item == null)
        return;
      item.Edit();
    }

    public override ColumnMenu GetContextMenu()
    {
      ColumnMenu toolStrip = base.GetContextMenu();
      // The item is looked up by name, so later openings reuse it instead of inserting another
      // copy.
      ToolStripItem[] objArray = toolStrip.Items.Find(nameof(TableRowObject), true);
      if (objArray == null || objArray.Length == 0)
      {
        NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
        editItem.Name = nameof(TableRowObject);
        editItem.Text = UiStrings.EditItemText();
        editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
        editItem.Click += new EventHandler(TableRowObject.OnEditClick);
        // objArray is pointed at the new item so the lines below set its state in both the new and
        // the reused case.
        objArray = new ToolStripItem[] { editItem };
        toolStrip.Items.Insert(0, editItem);
      }
      // With several objects selected the item stays visible but disabled. It is also disabled
      // when the row has the DontEdit restriction.
      objArray[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit) && this.GetBounds().GetSelectedObjects().Count < 2;
      objArray[0].Visible = true;
      return toolStrip;
    }

    /// <summary>
    /// The cells of the row, by column index.
    /// </summary>
    public List<IReportComponent> GetSelection() => this.children.Children();

    public List<IReportComponent> GetChildren() => this.children.ChildrenView();

    public IReportComponent FindComponent(TaggedMouseEventArgs args) => this.children.FindMatch(args);

    public bool CanSelect(TaggedMouseEventArgs args) => this.children.ContainsMatch(args);

    public bool CanMove(TaggedMouseEventArgs args) => this.children.HasMatchOfKind(args);

    public bool CanResize(TaggedMouseEventArgs args) => this.children.HasMatchRecursive(args);

    public float GetAbsoluteLeft() => this.children.AbsoluteLeft();

    public float GetAbsoluteTop() => this.children.AbsoluteTop();

    public float GetOffsetLeft() => this.children.Left();

    public float GetOffsetTop() => this.children.Top();

    /// <summary>
    /// A row takes no other objects and gives none up: its cells belong to the table.
    /// </summary>
    public bool AddObject(IReportComponent item) => false;

    public bool AddObject(IReportComponent item, bool silent) => false;

    /// <summary>
    /// Returning false keeps any item from being taken out through the row.
    /// </summary>
    public bool Intersects(IReportComponent item) => false;

    public bool Intersects(IReportComponent item, bool silent) => false;

    public bool CanAdopt(IReportComponent item) => false;

    public void AdjustPosition(ref float x, ref float y) => this.children.AccumulateOffset(ref x, ref y);

    public void ScalePosition(ref float x, ref float y) => this.children.UnwindOffset(ref x, ref y);

    public bool ContainsPoint(float x, float y) => this.children.IsInside(x, y);

    public bool ContainsRect(float left, float top, float width, float height) => this.children.IsRectangleInside(left, top, width, height);

    public List<BandNode> GetNodes() => new List<BandNode>();

    public void AddChildBand(BandNode node)
    {
    }

    public bool RemoveNode(BandNode node) => false;
  }
}
