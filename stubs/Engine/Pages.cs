// Stand-in for the report engine (pages), written from the designer's calls.
using System.Collections.Generic;
using System.ComponentModel;
using FastReport.Utils;

namespace FastReport
{
    /// Columns of a report page (sizes in millimetres).
    public class PageColumns
    {
        private readonly FloatCollection positions = new FloatCollection();

        public PageColumns()
        {
            Count = 1;
        }

        public int Count { get; set; }

        public float Width { get; set; }

        public FloatCollection Positions
        {
            get { return positions; }
        }
    }

    public class PageBase : ComponentBase
    {
    }

    public class ReportPage : PageBase, IParent
    {
        private ReportTitleBand reportTitle;
        private PageHeaderBand pageHeader;
        private ColumnHeaderBand columnHeader;
        private ColumnFooterBand columnFooter;
        private ReportSummaryBand reportSummary;
        private PageFooterBand pageFooter;
        private OverlayBand overlay;
        private readonly BandCollection bands;
        private readonly PageColumns columns = new PageColumns();

        public ReportPage()
        {
            bands = new BandCollection(this);
            PaperWidth = 210;
            PaperHeight = 297;
            LeftMargin = 10;
            TopMargin = 10;
            RightMargin = 10;
            BottomMargin = 10;
            Columns.Width = PaperWidth - LeftMargin - RightMargin;
        }

        public float PaperWidth { get; set; }

        public float PaperHeight { get; set; }

        public float LeftMargin { get; set; }

        public float TopMargin { get; set; }

        public float RightMargin { get; set; }

        public float BottomMargin { get; set; }

        public bool TitleBeforeHeader { get; set; }

        public bool UnlimitedWidth { get; set; }

        public PageColumns Columns
        {
            get { return columns; }
        }

        [Browsable(false)]
        public BandCollection Bands
        {
            get { return bands; }
        }

        [Browsable(false)]
        public ReportTitleBand ReportTitle
        {
            get { return reportTitle; }
        }

        [Browsable(false)]
        public PageHeaderBand PageHeader
        {
            get { return pageHeader; }
        }

        [Browsable(false)]
        public ColumnHeaderBand ColumnHeader
        {
            get { return columnHeader; }
        }

        [Browsable(false)]
        public ColumnFooterBand ColumnFooter
        {
            get { return columnFooter; }
        }

        [Browsable(false)]
        public ReportSummaryBand ReportSummary
        {
            get { return reportSummary; }
        }

        [Browsable(false)]
        public PageFooterBand PageFooter
        {
            get { return pageFooter; }
        }

        [Browsable(false)]
        public OverlayBand Overlay
        {
            get { return overlay; }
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
            if (TitleBeforeHeader && reportTitle != null)
                yield return reportTitle;
            if (pageHeader != null)
                yield return pageHeader;
            if (!TitleBeforeHeader && reportTitle != null)
                yield return reportTitle;
            if (columnHeader != null)
                yield return columnHeader;
            foreach (BandBase b in bands)
                yield return b;
            if (columnFooter != null)
                yield return columnFooter;
            if (reportSummary != null)
                yield return reportSummary;
            if (pageFooter != null)
                yield return pageFooter;
            if (overlay != null)
                yield return overlay;
        }

        private static void SetSlot<T>(ref T slot, T value) where T : BandBase
        {
            T old = slot;
            slot = value;
            if (old != null && old != value)
                old.Parent = null;
        }

        protected internal override void AddChildObject(Base obj)
        {
            if (obj is ReportTitleBand)
                SetSlot(ref reportTitle, (ReportTitleBand)obj);
            else if (obj is PageHeaderBand)
                SetSlot(ref pageHeader, (PageHeaderBand)obj);
            else if (obj is ColumnHeaderBand)
                SetSlot(ref columnHeader, (ColumnHeaderBand)obj);
            else if (obj is ColumnFooterBand)
                SetSlot(ref columnFooter, (ColumnFooterBand)obj);
            else if (obj is ReportSummaryBand)
                SetSlot(ref reportSummary, (ReportSummaryBand)obj);
            else if (obj is PageFooterBand)
                SetSlot(ref pageFooter, (PageFooterBand)obj);
            else if (obj is OverlayBand)
                SetSlot(ref overlay, (OverlayBand)obj);
            else if (obj is BandBase)
                bands.AddInternal((BandBase)obj);
        }

        protected internal override void RemoveChildObject(Base obj)
        {
            if (obj == reportTitle)
                reportTitle = null;
            else if (obj == pageHeader)
                pageHeader = null;
            else if (obj == columnHeader)
                columnHeader = null;
            else if (obj == columnFooter)
                columnFooter = null;
            else if (obj == reportSummary)
                reportSummary = null;
            else if (obj == pageFooter)
                pageFooter = null;
            else if (obj == overlay)
                overlay = null;
            else if (obj is BandBase)
                bands.RemoveInternal((BandBase)obj);
        }
    }
}
