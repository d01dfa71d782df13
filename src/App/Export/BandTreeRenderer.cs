/*
 * Paints band outlines beside the design surface. Each band node of the surface's page view
 * becomes a filled, framed box with its info string, and child nodes are drawn recursively with a
 * growing indent. Width and visibility are stored in the shared DesignerSettings grid size and
 * grid flag, so changing either one here changes it for all users of those settings.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FastReport.Utils;
using FastReport;
using App.Designer;
using App.Connections;
using Resources;

namespace App.Export
{
    class BandTreeRenderer : BoundsBase
    {
        DesignSurface surface;
        private SolidBrush selectorBrush = new SolidBrush(Color.FromArgb(128, 161, 186));
        private SolidBrush backgroundBrush = new SolidBrush(System.Drawing.Color.LightBlue);
        private Pen rectanglePen = new Pen(Color.DarkBlue, 1);
        /// <summary>
        /// The font is shared by all instances and created on first use. Assigning LabelFont
        /// replaces it for every instance.
        /// </summary>
        private static Font font;

        public BandTreeRenderer(DesignSurface s)
        {
            surface = s;
            Width = DesignerSettings.GridSize;
        }

        /// <summary>
        /// Drawing uses base.Top and base.Left from BoundsBase, not these static values.
        /// </summary>
        public static new float Top => 10;

        public static new float Left => 500;

        public override float Width { get => DesignerSettings.GridSize; set => DesignerSettings.GridSize = value;}

        public override bool Visible { get => DesignerSettings.ShowGrid; set => DesignerSettings.ShowGrid = value;}

        public Font LabelFont
        {
            get
            {
                if (font == null)
                {
                    font = new Font(UiStrings.MainFontName(), 8);
                }
                return font;
            }
            set { font = value; }
        }

        public void Paint(Matrix matrix, Graphics g, int x, int width)
        {
            if (!Visible) return;

            g.FillRectangle(selectorBrush, base.Left, base.Top, Width, width);

            foreach (BandNode node in surface.GetPageView().GetBandNodes())
            {
                Draw(g, node, 0);
            }
        }

        void Draw(Graphics g, BandNode obj, float extraOffset)
        {
            // Recursion stops when the indent goes past Width or leaves less than 4 units of room.
            // For example, with Width 16 and 4 per level, indents 0, 4, 8 and 12 are drawn and
            // indent 16 is skipped.
            if (extraOffset > Width ) { return; }
            if (this.Width - extraOffset < 4) { return; }

            RectangleF rectangle = new RectangleF(base.Left + extraOffset, obj.Top, Width - extraOffset,
                obj.Height);
            // Covers the node plus its children's height so a parent box encloses its children,
            // while rectangle covers only the band itself and holds the label.
            RectangleF parentRectangle = new RectangleF(base.Left + extraOffset, obj.Top,
            Width - extraOffset, obj.Height + obj.GetChildrenHeight());
            BandNode topBand = null;

            if (obj.GetBand() is DataBand)
            {
                DataBand d = obj.GetBand() as DataBand;
                if (d.Header != null)
                {
                    topBand = (BandNode)obj.GetPage().FindByGuid(d.Header.GetObjectGUID());
                }
            }

            // For a data band with a header, the box is moved up by the header height plus 3 so it
            // starts at the header; its height stays the same.
            if (topBand != null)
            {
                parentRectangle.Y -= topBand.Height + 3;
            }

            g.FillRectangle(backgroundBrush, parentRectangle);
            g.DrawRectangle(rectanglePen, Rectangle.Round(parentRectangle));

            string infoString = BandBase.GetInfoString(obj.GetBand());
            var format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags = StringFormatFlags.NoWrap;
            g.DrawString(infoString, LabelFont, Brushes.Black, Rectangle.Round(rectangle), format);

            foreach (BandNode childTb in obj.GetNodes())
            {
                Draw(g, childTb, extraOffset + SnapHelper.Scale(4));
            }

        }
    }
}
