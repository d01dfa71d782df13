using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using App.Designer.Objects;
using App.Export;
using ColumnDesigner;
using FastReport;
using FastReport.Table;
using Resources;

namespace App.Designer
{
  /// <summary>
  /// Designer wrapper for a TableObject. Its children are its columns first and then its rows
  /// (row i at index ColumnCount + i); the TableEditor is its selection tool.
  /// </summary>
  class TableDesigner : DesignComponent, IDesignObject
  {
    private ComponentContainer children;

    /// <summary>
    /// Wraps an existing table without changing its parent or name.
    /// </summary>
    public TableDesigner(IDesignObject designer, TableObject table)
      : base(designer)
    {
      this.component = table;
      this.childPainter = new TableEditor(this);
      this.children = new ComponentContainer(this);
      this.Rebuild();
    }

    /// <summary>
    /// Makes the column and row items again from the table's columns and rows.
    /// </summary>
    private void Rebuild()
    {
      TableObject table = (TableObject) this.component;
      this.children.Children().Clear();
      foreach (TableColumn column in table.Columns)
        this.children.AddUnique(new TableColumnDesigner(this, column));
      foreach (TableRow row in table.Rows)
        this.children.AddUnique(new TableRowObject(this, row));
    }

    /// <summary>
    /// The table that owns a column, row or cell item, or null.
    /// </summary>
    public static TableDesigner FromChild(IReportComponent item)
    {
      for (IDesignObject parent = item?.GetParent(); parent != null; parent = parent.GetParent())
      {
        if (parent is TableDesigner table)
          return table;
      }
      return null;
    }

    public static TableDesigner FromColumn(TableColumnDesigner column) => FromChild(column);

    public override string GetDisplayName() => FastReport.Utils.Res.Get("TableDesigner,Table");

    public bool IsReadOnly() => this.IsLocked();

    /// <summary>
    /// True for the table's own columns, rows and cells.
    /// </summary>
    public override bool CanContain(IReportComponent other) => FromChild(other) == this;

    /// <summary>
    /// Sizes the table by scaling its columns and rows.
    /// </summary>
    public void SetSize(float width, float height)
    {
      TableObject table = (TableObject) this.component;
      float scaleX = table.Width > 0 ? width / table.Width : 1f;
      float scaleY = table.Height > 0 ? height / table.Height : 1f;
      foreach (TableColumn column in table.Columns)
        column.Width *= scaleX;
      foreach (TableRow row in table.Rows)
        row.Height *= scaleY;
    }

    /// <summary>
    /// Fits the row's height to the text of its cells.
    /// </summary>
    public bool ResizeRow(IReportComponent item, bool update)
    {
      TableRow row = item.GetComponent() as TableRow;
      TableObject table = (TableObject) this.component;
      if (row == null)
        return false;
      float height = 0;
      for (int i = 0; i < table.ColumnCount; i++)
      {
        TableCell cell = row[i];
        if (cell.RowSpan == 1 && !table.IsInsideSpan(cell))
          height = Math.Max(height, MeasureCell(cell, true).Height);
      }
      row.Height = Math.Max(height, 1);
      return true;
    }

    /// <summary>
    /// Fits the column's width to the text of its cells.
    /// </summary>
    public bool ResizeColumn(IReportComponent item, bool update)
    {
      TableColumn column = item.GetComponent() as TableColumn;
      TableObject table = (TableObject) this.component;
      if (column == null)
        return false;
      int index = table.Columns.IndexOf(column);
      float width = 0;
      foreach (TableRow row in table.Rows)
      {
        TableCell cell = row[index];
        if (cell.ColSpan == 1 && !table.IsInsideSpan(cell))
          width = Math.Max(width, MeasureCell(cell, false).Width);
      }
      column.Width = Math.Max(width, 1);
      return true;
    }

    private static Size MeasureCell(TableCell cell, bool wrap)
    {
      TextFormatFlags flags = wrap && cell.WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
      int width = wrap ? Math.Max(1, (int) (cell.Width - cell.Padding.Horizontal)) : int.MaxValue;
      Size size = TextRenderer.MeasureText(cell.Text, cell.Font, new Size(width, int.MaxValue), flags | TextFormatFlags.NoPadding);
      return new Size(size.Width + cell.Padding.Horizontal, size.Height + cell.Padding.Vertical);
    }

    /// <summary>
    /// Puts a new column before or after the given column, with a new cell in every row.
    /// </summary>
    public bool InsertColumn(IReportComponent item, bool after)
    {
      TableObject table = (TableObject) this.component;
      TableColumn column = item.GetComponent() as TableColumn;
      if (column == null)
        return false;
      int count = table.ColumnCount;
      int index = table.Columns.IndexOf(column) + (after ? 1 : 0);
      TableColumn newColumn = new TableColumn();
      InsertChild(table, table.Columns, index, newColumn);
      newColumn.CreateUniqueName();
      this.children.Children().Insert(index, new TableColumnDesigner(this, newColumn));
      foreach (TableRowObject rowItem in this.children.Children().OfType<TableRowObject>())
      {
        TableRow row = (TableRow) rowItem.GetComponent();
        TableCell cell = new TableCell();
        InsertChild(row, Enumerable.Range(0, count).Select(i => row[i]), index, cell);
        cell.CreateUniqueName();
        rowItem.GetSelection().Insert(index, new TableCellView(rowItem, cell));
      }
      return true;
    }

    /// <summary>
    /// Objects keep their order by their Parent only, so the ones from index on are taken off and
    /// put back behind the new one.
    /// </summary>
    private static void InsertChild(Base parent, IEnumerable<Base> items, int index, Base item)
    {
      List<Base> tail = items.Skip(index).ToList();
      foreach (Base b in tail)
        b.Parent = null;
      item.Parent = parent;
      foreach (Base b in tail)
        b.Parent = parent;
    }

    /// <summary>
    /// Takes the column and its cell in every row out of the table.
    /// </summary>
    public void RemoveColumn(TableColumnDesigner columnItem)
    {
      TableObject table = (TableObject) this.component;
      TableColumn column = (TableColumn) columnItem.GetComponent();
      int index = table.Columns.IndexOf(column);
      foreach (TableRowObject rowItem in this.children.Children().OfType<TableRowObject>())
      {
        ((TableRow) rowItem.GetComponent())[index].Parent = null;
        rowItem.GetSelection().RemoveAt(index);
      }
      column.Parent = null;
      this.children.Children().Remove(columnItem);
    }

    /// <summary>
    /// Opens the table dialog; when it was closed with OK, the column and row items are made
    /// again, as the column and row counts may have changed.
    /// </summary>
    public override bool Edit()
    {
      using (TableEditorForm form = new TableEditorForm((IReportComponent) this))
      {
        if (form.ShowDialog(SnapHelper.GetMainWindow()) == DialogResult.OK)
        {
          this.Rebuild();
          this.GetSurface().RefreshView();
        }
      }
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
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
      if (this.GetBounds().GetSelectedObjects().Count > 1)
      {
        ToolStripItem[] it = toolStrip.Items.Find(UiStrings.MultiSelectItemName(), true);
        if (it != null && it.Length != 0)
        {
          it[0].Visible = false;
          return toolStrip;
        }
      }
      else
      {
        ToolStripItem[] objArray = toolStrip.Items.Find(nameof(TableDesigner), true);
        if (objArray == null || objArray.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = nameof(TableDesigner);
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(TableDesigner.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          objArray[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray[0].Visible = true;
        }
      }
      return toolStrip;
    }

    /// <summary>
    /// The column items, then the row items.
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
    /// A table takes no other objects; of its own items only columns are removed, through
    /// RemoveColumn.
    /// </summary>
    public bool AddObject(IReportComponent item) => false;

    public bool AddObject(IReportComponent item, bool silent) => false;

    public bool Intersects(IReportComponent item) => this.Intersects(item, false);

    public bool Intersects(IReportComponent item, bool silent) => item is TableColumnDesigner && this.children.TryDetachSilently(item, silent);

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
