// Stand-in for the report engine (bands and their collections), written from the designer's calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using FastReport.Data;
using FastReport.Utils;

namespace FastReport
{
    public class BandCollection : IEnumerable<BandBase>
    {
        private readonly Base owner;
        private readonly List<BandBase> list = new List<BandBase>();

        public BandCollection(Base owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public BandBase this[int index]
        {
            get { return list[index]; }
        }

        public void Add(BandBase band)
        {
            if (band.Parent != owner)
                band.Parent = owner;
            else
                owner.AddChildObject(band);
        }

        public void Remove(BandBase band)
        {
            if (band.Parent == owner)
                band.Parent = null;
            list.Remove(band);
        }

        public bool Contains(BandBase band)
        {
            return list.Contains(band);
        }

        public int IndexOf(BandBase band)
        {
            return list.IndexOf(band);
        }

        internal void AddInternal(BandBase band)
        {
            if (!list.Contains(band))
                list.Add(band);
        }

        internal void RemoveInternal(BandBase band)
        {
            list.Remove(band);
        }

        public IEnumerator<BandBase> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// Columns of a data band.
    public class BandColumns
    {
        private readonly BandBase band;

        private BandColumns()
        {
            Count = 1;
        }

        public BandColumns(BandBase band) : this()
        {
            this.band = band;
        }

        public int Count { get; set; }

        public float Width { get; set; }

        public void Assign(BandColumns source)
        {
            Count = source.Count;
            Width = source.Width;
        }
    }

    public class SortCollection : IEnumerable<Sort>
    {
        private readonly List<Sort> list = new List<Sort>();

        public int Count
        {
            get { return list.Count; }
        }

        public Sort this[int index]
        {
            get { return list[index]; }
        }

        public void Add(Sort value)
        {
            list.Add(value);
        }

        public void Remove(Sort value)
        {
            list.Remove(value);
        }

        public void Clear()
        {
            list.Clear();
        }

        public IEnumerator<Sort> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class BandBase : BreakableComponent, IParent
    {
        private readonly ObjectCollection objects;
        private ChildBand child;
        private bool updatingLayout;

        public BandBase()
        {
            objects = new ObjectCollection(this);
            RepeatBandNTimes = 1;
            OutlineExpression = "";
        }

        [Browsable(false)]
        public ObjectCollection Objects
        {
            get { return objects; }
        }

        [Browsable(false)]
        public ChildBand Child
        {
            get { return child; }
        }

        public bool StartNewPage { get; set; }

        public bool FirstRowStartsNewPage { get; set; }

        public bool PrintOnBottom { get; set; }

        public bool KeepChild { get; set; }

        public int RepeatBandNTimes { get; set; }

        public string OutlineExpression { get; set; }

        /// Bands are placed by the designer: their position is their own.
        public override float AbsLeft
        {
            get { return Left; }
        }

        public override float AbsTop
        {
            get { return Top; }
        }

        /// Display name of a band: its name, with its data source or group condition.
        public static string GetInfoString(BandBase band)
        {
            if (band == null)
                return "";
            DataBand data = band as DataBand;
            if (data != null && data.DataSource != null)
                return band.Name + ": " + data.DataSource.Name;
            GroupHeaderBand group = band as GroupHeaderBand;
            if (group != null && !string.IsNullOrEmpty(group.Condition))
                return band.Name + ": " + group.Condition;
            return band.Name;
        }

        /// Printable width of the page the band is on.
        public float GetPageWidth()
        {
            ReportPage page = Page as ReportPage;
            if (page == null)
                return Width;
            return (page.PaperWidth - page.LeftMargin - page.RightMargin) * Units.Millimeters;
        }

        public virtual bool IsColumnDependentBandDesginer()
        {
            return false;
        }

        public void SetDesignerUpdatingLayout(bool value)
        {
            updatingLayout = value;
        }

        public virtual bool CanContain(ComponentBase obj)
        {
            return obj != null && !(obj is PageBase) && (!(obj is BandBase) || obj is ChildBand);
        }

        public void AddChild(Base obj)
        {
            obj.Parent = this;
        }

        public void RemoveChild(Base obj)
        {
            if (obj.Parent == this)
                obj.Parent = null;
        }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            foreach (Base b in objects)
                yield return b;
            foreach (Base b in GetChildBands())
                yield return b;
            if (child != null)
                yield return child;
        }

        /// Bands held by this band besides its child band.
        protected virtual IEnumerable<BandBase> GetChildBands()
        {
            yield break;
        }

        /// Places a band held by this band; returns false if this band does not hold that kind.
        protected virtual bool AddBand(BandBase band)
        {
            return false;
        }

        protected virtual void RemoveBand(BandBase band)
        {
        }

        protected internal override void AddChildObject(Base obj)
        {
            if (obj is ChildBand)
            {
                ChildBand old = child;
                child = (ChildBand)obj;
                if (old != null && old != obj)
                    old.Parent = null;
            }
            else if (obj is BandBase)
                AddBand((BandBase)obj);
            else if (obj is ComponentBase)
                objects.AddInternal(obj);
        }

        protected internal override void RemoveChildObject(Base obj)
        {
            if (obj == child)
                child = null;
            else if (obj is BandBase)
                RemoveBand((BandBase)obj);
            else
                objects.RemoveInternal(obj);
        }

        /// Replaces the band held in a slot: the old one is detached.
        protected static void SetSlot<T>(ref T slot, T value) where T : BandBase
        {
            T old = slot;
            slot = value;
            if (old != null && old != value)
                old.Parent = null;
        }

        public override void Draw(FRPaintEventArgs e)
        {
            DrawBackground(e);
            DrawBorder(e);
        }
    }

    public class HeaderFooterBandBase : BandBase
    {
        public bool KeepWithData { get; set; }

        public bool RepeatOnEveryPage { get; set; }

        public override bool IsColumnDependentBandDesginer()
        {
            return true;
        }
    }

    public class ReportTitleBand : BandBase
    {
    }

    public class ReportSummaryBand : BandBase
    {
    }

    public class PageHeaderBand : BandBase
    {
    }

    public class PageFooterBand : BandBase
    {
    }

    public class ColumnHeaderBand : BandBase
    {
    }

    public class ColumnFooterBand : BandBase
    {
    }

    public class OverlayBand : BandBase
    {
    }

    public class DataHeaderBand : HeaderFooterBandBase
    {
    }

    public class DataFooterBand : HeaderFooterBandBase
    {
    }

    public class GroupFooterBand : HeaderFooterBandBase
    {
    }

    public class ChildBand : BandBase
    {
        public bool FillUnusedSpace { get; set; }

        public int CompleteToNRows { get; set; }

        public bool PrintIfDatabandEmpty { get; set; }

        public override bool IsColumnDependentBandDesginer()
        {
            BandBase parent = Parent as BandBase;
            return parent != null && parent.IsColumnDependentBandDesginer();
        }
    }

    public class DataBand : BandBase
    {
        private DataHeaderBand header;
        private DataFooterBand footer;
        private readonly BandCollection bands;
        private readonly SortCollection sort = new SortCollection();
        private readonly BandColumns columns;

        public DataBand()
        {
            bands = new BandCollection(this);
            columns = new BandColumns(this);
            Filter = "";
            IdColumn = "";
            ParentIdColumn = "";
        }

        public DataSourceBase DataSource { get; set; }

        public Relation Relation { get; set; }

        public string Filter { get; set; }

        public SortCollection Sort
        {
            get { return sort; }
        }

        public BandColumns Columns
        {
            get { return columns; }
        }

        /// With more than one column, the edges between the columns are drawn across the band.
        public override void Draw(FRPaintEventArgs e)
        {
            base.Draw(e);
            float width = Columns.Width > 0 ? Columns.Width : Width / Columns.Count;
            using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
            {
                for (int i = 1; i < Columns.Count; i++)
                {
                    float x = (AbsLeft + width * i) * e.ScaleX;
                    e.Graphics.DrawLine(pen, x, AbsTop * e.ScaleY, x, (AbsTop + Height) * e.ScaleY);
                }
            }
        }

        [Browsable(false)]
        public DataHeaderBand Header
        {
            get { return header; }
        }

        [Browsable(false)]
        public DataFooterBand Footer
        {
            get { return footer; }
        }

        [Browsable(false)]
        public BandCollection Bands
        {
            get { return bands; }
        }

        public int RowCount { get; set; }

        public int MaxRows { get; set; }

        public string IdColumn { get; set; }

        public string ParentIdColumn { get; set; }

        public float Indent { get; set; }

        public bool PrintIfDatasourceEmpty { get; set; }

        public bool PrintIfDetailEmpty { get; set; }

        public bool KeepTogether { get; set; }

        public bool KeepDetail { get; set; }

        public bool CollectChildRows { get; set; }

        public bool ResetPageNumber { get; set; }

        public override bool IsColumnDependentBandDesginer()
        {
            return true;
        }

        protected override IEnumerable<BandBase> GetChildBands()
        {
            if (header != null)
                yield return header;
            foreach (BandBase b in bands)
                yield return b;
            if (footer != null)
                yield return footer;
        }

        protected override bool AddBand(BandBase band)
        {
            if (band is DataHeaderBand)
                SetSlot(ref header, (DataHeaderBand)band);
            else if (band is DataFooterBand)
                SetSlot(ref footer, (DataFooterBand)band);
            else if (band is DataBand || band is GroupHeaderBand)
                bands.AddInternal(band);
            else
                return false;
            return true;
        }

        protected override void RemoveBand(BandBase band)
        {
            if (band == header)
                header = null;
            else if (band == footer)
                footer = null;
            else
                bands.RemoveInternal(band);
        }
    }

    public class GroupHeaderBand : HeaderFooterBandBase
    {
        private BandBase header;
        private BandBase footer;
        private GroupHeaderBand nestedGroup;
        private DataBand data;
        private GroupFooterBand groupFooter;

        public GroupHeaderBand()
        {
            Condition = "";
            SortOrder = SortOrder.Ascending;
        }

        public string Condition { get; set; }

        public SortOrder SortOrder { get; set; }

        public bool KeepTogether { get; set; }

        public bool ResetPageNumber { get; set; }

        [Browsable(false)]
        public BandBase Header
        {
            get { return header; }
        }

        [Browsable(false)]
        public BandBase Footer
        {
            get { return footer; }
        }

        [Browsable(false)]
        public GroupHeaderBand NestedGroup
        {
            get { return nestedGroup; }
        }

        [Browsable(false)]
        public DataBand Data
        {
            get { return data; }
        }

        [Browsable(false)]
        public GroupFooterBand GroupFooter
        {
            get { return groupFooter; }
        }

        protected override IEnumerable<BandBase> GetChildBands()
        {
            if (header != null)
                yield return header;
            if (nestedGroup != null)
                yield return nestedGroup;
            if (data != null)
                yield return data;
            if (groupFooter != null)
                yield return groupFooter;
            if (footer != null)
                yield return footer;
        }

        protected override bool AddBand(BandBase band)
        {
            if (band is DataHeaderBand)
                SetSlot(ref header, band);
            else if (band is DataFooterBand)
                SetSlot(ref footer, band);
            else if (band is GroupHeaderBand)
                SetSlot(ref nestedGroup, (GroupHeaderBand)band);
            else if (band is DataBand)
                SetSlot(ref data, (DataBand)band);
            else if (band is GroupFooterBand)
                SetSlot(ref groupFooter, (GroupFooterBand)band);
            else
                return false;
            return true;
        }

        protected override void RemoveBand(BandBase band)
        {
            if (band == header)
                header = null;
            else if (band == footer)
                footer = null;
            else if (band == nestedGroup)
                nestedGroup = null;
            else if (band == data)
                data = null;
            else if (band == groupFooter)
                groupFooter = null;
        }
    }
}
