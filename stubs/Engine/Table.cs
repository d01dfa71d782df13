// Stand-in for the report engine (tables: columns, rows, cells, spans), written from the designer's calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using FastReport.Utils;

namespace FastReport.Table
{
    public enum TableLayout
    {
        AcrossThenDown,
        DownThenAcross,
        Wrapped
    }

    /// The columns or rows of a table, in order; the table keeps the list.
    public class TableItemCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> List = new List<T>();

        public int Count
        {
            get { return List.Count; }
        }

        public T this[int index]
        {
            get { return List[index]; }
        }

        public int IndexOf(T item)
        {
            return List.IndexOf(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class TableColumnCollection : TableItemCollection<TableColumn>
    {
    }

    public class TableRowCollection : TableItemCollection<TableRow>
    {
    }

    public class TableColumn : ComponentBase
    {
        public TableColumn()
        {
            Width = 64;
            MaxWidth = 1000;
            Visible = true;
            Printable = true;
            VisibleExpression = "";
            PrintableExpression = "";
            Tag = "";
        }

        public bool AutoSize { get; set; }

        public float MinWidth { get; set; }

        public float MaxWidth { get; set; }

        public bool Visible { get; set; }

        public string VisibleExpression { get; set; }

        public bool Printable { get; set; }

        public string PrintableExpression { get; set; }

        public string Tag { get; set; }


        /// Columns sit side by side: the left edge follows from the widths before this one.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Left
        {
            get
            {
                TableBase table = Parent as TableBase;
                if (table == null)
                    return 0;
                float x = 0;
                foreach (TableColumn c in table.Columns)
                {
                    if (c == this)
                        break;
                    x += c.Width;
                }
                return x;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Top
        {
            get { return 0; }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Height
        {
            get
            {
                TableBase table = Parent as TableBase;
                return table != null ? table.Height : 0;
            }
            set
            {
            }
        }
    }

    public class TableRow : ComponentBase
    {
        private readonly List<TableCell> cells = new List<TableCell>();

        public TableRow()
        {
            Height = 20;
            MaxHeight = 1000;
            Visible = true;
            Printable = true;
            VisibleExpression = "";
            PrintableExpression = "";
            Tag = "";
        }

        public bool AutoSize { get; set; }

        public bool CanBreak { get; set; }

        public float MinHeight { get; set; }

        public float MaxHeight { get; set; }

        public bool Visible { get; set; }

        public string VisibleExpression { get; set; }

        public bool Printable { get; set; }

        public string PrintableExpression { get; set; }

        public string Tag { get; set; }


        /// The cell in the given column; missing cells are created.
        public TableCell this[int col]
        {
            get
            {
                while (cells.Count <= col)
                {
                    TableCell cell = new TableCell();
                    cell.Parent = this;
                    cell.CreateUniqueName();
                }
                return cells[col];
            }
        }

        internal int CellCount
        {
            get { return cells.Count; }
        }

        internal int IndexOfCell(TableCell cell)
        {
            return cells.IndexOf(cell);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Left
        {
            get { return 0; }
            set
            {
            }
        }

        /// Rows sit one under another: the top edge follows from the heights before this one.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Top
        {
            get
            {
                TableBase table = Parent as TableBase;
                if (table == null)
                    return 0;
                float y = 0;
                foreach (TableRow r in table.Rows)
                {
                    if (r == this)
                        break;
                    y += r.Height;
                }
                return y;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Width
        {
            get
            {
                TableBase table = Parent as TableBase;
                return table != null ? table.Width : 0;
            }
            set
            {
            }
        }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            foreach (TableCell c in cells)
                yield return c;
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is TableCell && !cells.Contains((TableCell)child))
                cells.Add((TableCell)child);
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is TableCell)
                cells.Remove((TableCell)child);
        }

        internal void SetCellCount(int count)
        {
            while (cells.Count > count)
                cells[cells.Count - 1].Parent = null;
            while (cells.Count < count)
            {
                TableCell cell = new TableCell();
                cell.Parent = this;
                cell.CreateUniqueName();
            }
        }
    }

    public class TableCell : TextObject
    {
        public TableCell()
        {
            ColSpan = 1;
            RowSpan = 1;
            Border.Lines = BorderLines.All;
        }

        public int ColSpan { get; set; }

        public int RowSpan { get; set; }

        internal TableBase Table
        {
            get { return Parent != null ? Parent.Parent as TableBase : null; }
        }

        internal int Address
        {
            get
            {
                TableRow row = Parent as TableRow;
                return row != null ? row.IndexOfCell(this) : -1;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Left
        {
            get
            {
                TableBase table = Table;
                int col = Address;
                return table != null && col >= 0 && col < table.Columns.Count ? table.Columns[col].Left : 0;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Top
        {
            get { return 0; }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Width
        {
            get
            {
                TableBase table = Table;
                int col = Address;
                if (table == null || col < 0)
                    return 0;
                float w = 0;
                for (int i = col; i < col + ColSpan && i < table.Columns.Count; i++)
                    w += table.Columns[i].Width;
                return w;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override float Height
        {
            get
            {
                TableBase table = Table;
                TableRow row = Parent as TableRow;
                if (table == null || row == null)
                    return 0;
                int r0 = table.Rows.IndexOf(row);
                float h = 0;
                for (int i = r0; i < r0 + RowSpan && i < table.Rows.Count; i++)
                    h += table.Rows[i].Height;
                return h;
            }
            set
            {
            }
        }
    }

    public class TableBase : BreakableComponent
    {
        private readonly TableColumnCollection columns = new TableColumnCollection();
        private readonly TableRowCollection rows = new TableRowCollection();

        public TableBase()
        {
            Border.Lines = BorderLines.None;
        }

        [Browsable(false)]
        public TableColumnCollection Columns
        {
            get { return columns; }
        }

        [Browsable(false)]
        public TableRowCollection Rows
        {
            get { return rows; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnCount
        {
            get { return columns.Count; }
            set
            {
                while (columns.Count > value && columns.Count > 0)
                    columns[columns.Count - 1].Parent = null;
                while (columns.Count < value)
                {
                    TableColumn c = new TableColumn();
                    c.Parent = this;
                    c.CreateUniqueName();
                }
                foreach (TableRow r in rows)
                    r.SetCellCount(columns.Count);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowCount
        {
            get { return rows.Count; }
            set
            {
                while (rows.Count > value && rows.Count > 0)
                    rows[rows.Count - 1].Parent = null;
                while (rows.Count < value)
                {
                    TableRow r = new TableRow();
                    r.Parent = this;
                    r.CreateUniqueName();
                    r.SetCellCount(columns.Count);
                }
            }
        }

        /// <summary>
        /// Always false in this stub, while in FastReport the flag is true while the table is being
        /// printed.
        /// </summary>
        [Browsable(false)]
        public bool IsPrinting
        {
            get { return false; }
        }

        public TableCell this[int col, int row]
        {
            get { return rows[row][col]; }
        }

        /// The size follows the columns and rows when there are any.
        public override float Width
        {
            get
            {
                if (columns.Count == 0)
                    return base.Width;
                float w = 0;
                foreach (TableColumn c in columns)
                    w += c.Width;
                return w;
            }
            set { base.Width = value; }
        }

        public override float Height
        {
            get
            {
                if (rows.Count == 0)
                    return base.Height;
                float h = 0;
                foreach (TableRow r in rows)
                    h += r.Height;
                return h;
            }
            set { base.Height = value; }
        }

        /// True if the cell is covered by the span of another cell.
        public bool IsInsideSpan(TableCell cell)
        {
            TableRow cellRow = cell.Parent as TableRow;
            int cx = cell.Address;
            int cy = cellRow != null ? rows.IndexOf(cellRow) : -1;
            if (cx < 0 || cy < 0)
                return false;
            for (int y = 0; y <= cy; y++)
            {
                TableRow r = rows[y];
                for (int x = 0; x <= cx && x < r.CellCount; x++)
                {
                    TableCell c = r[x];
                    if (c == cell)
                        continue;
                    if (cx < x + c.ColSpan && cy < y + c.RowSpan)
                        return true;
                }
            }
            return false;
        }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            foreach (TableColumn c in columns)
                yield return c;
            foreach (TableRow r in rows)
                yield return r;
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is TableColumn && !columns.List.Contains((TableColumn)child))
                columns.List.Add((TableColumn)child);
            else if (child is TableRow && !rows.List.Contains((TableRow)child))
                rows.List.Add((TableRow)child);
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is TableColumn)
                columns.List.Remove((TableColumn)child);
            else if (child is TableRow)
                rows.List.Remove((TableRow)child);
        }

        public override void Draw(FRPaintEventArgs e)
        {
            DrawBackground(e);
            for (int y = 0; y < rows.Count; y++)
            {
                for (int x = 0; x < columns.Count; x++)
                {
                    TableCell cell = this[x, y];
                    if (!IsInsideSpan(cell))
                        cell.Draw(e);
                }
            }
            DrawBorder(e);
        }
    }

    /// <summary>
    /// Holds only the layout settings, while FastReport's TableObject also has the ManualBuild
    /// event and the ManualBuildEvent script property used to build the table in code.
    /// </summary>
    public class TableObject : TableBase
    {
        public TableObject()
        {
            WrappedGap = 0;
        }

        public int FixedRows { get; set; }

        public int FixedColumns { get; set; }

        public bool RepeatHeaders { get; set; }

        public bool PrintOnParent { get; set; }

        public bool AdjustSpannedCellsWidth { get; set; }

        public TableLayout Layout { get; set; }

        public float WrappedGap { get; set; }
    }
}
