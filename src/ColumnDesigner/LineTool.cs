/*
 * Registers a line tool and overrides the drag handling so that a line keeps its direction.
 * EndInteraction passes the first point as left and top. It passes the signed distance to the
 * second point as width and height, rather than a normalized rectangle. Paint previews a dotted
 * line instead of a rectangle. UpdateInteraction accepts moves without checking which button is
 * pressed. Toolbar and menu registration follow the same pattern as the other drawing tools.
 */
using App.Connections;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using FastReport;
using FastReport.Utils;
using Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ColumnDesigner
{
    internal class LineTool : DrawingToolBase
    {
        public LineTool()
        {
            TaggedToolStripButton button = new TaggedToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Image = (Image)Res.GetImage(UiStrings.adI());
            button.ImageScaling = ToolStripItemImageScaling.None;
            // Name and Text come from GetHelpText, and the button is tagged with this instance
            // just like the other tools' buttons.
            button.Name = UiStrings.BV() + this.GetHelpText();
            button.Size = new Size(34, 36);
            button.Text = this.GetHelpText();
            button.Click += new System.EventHandler(this.OnToolClick);
            button.CheckOnClick = true;
            button.SetTagValue((object)this);
            button.Checked = false;
            SnapHelper.GetToolStrip().Items.Add((ToolStripItem)button);
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Name = UiStrings.wW() + this.GetHelpText();
            menuItem.Image = (Image)Res.GetImage(UiStrings.adi());
            menuItem.Text = this.GetHelpText();
            menuItem.Click += new System.EventHandler(this.OnToolClick);
            ((ToolStripDropDownItem)SnapHelper.GetToolsMenuItem()).DropDownItems.Add((ToolStripItem)menuItem);
        }

        private void OnToolClick(object sender, System.EventArgs args)
        {
            SnapHelper.SelectTool(this);
        }

        /// <summary>
        /// Same decisions as the base version: Space or the middle button pans, the left button
        /// records the start, and a missing band or surface ignores the press.
        /// </summary>
        public override void BeginInteraction(TaggedMouseEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            if (surface.GetCurrentBand() == null)
                return;
            if (this.isSpaceHeld || args.Button == MouseButtons.Middle)
            {
                this.isPanning = true;
                this.dragStartX = args.X;
                this.dragStartY = args.Y;
                this.dragEndX = args.X;
                this.dragEndY = args.Y;
                // The pan cursor is named with its full namespace here; it is the same cursor
                // helper the base class uses.
                surface.SetCursor(App.Connections.DesignerCursors.GetPanCursor());
            }
            else
            {
                if (args.Button != MouseButtons.Left)
                    return;
                this.isCreating = true;
                this.dragStartX = args.X;
                this.dragStartY = args.Y;
                this.firstX = args.Row;
                this.firstY = args.Column;
            }
        }

        public override void EndInteraction(TaggedMouseEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            // Panning stops on any button release.
            this.isPanning = false;
            if (this.isSpaceHeld || args.Button == MouseButtons.Middle)
                surface.SetCursor(System.Windows.Forms.Cursors.Cross);
            // Only a left release can finish a line; other buttons leave isCreating as it is.
            if (args.Button != MouseButtons.Left)
                return;
            if (this.isCreating)
            {
                // No Min/Max is applied: first (50, 40) and second (20, 70) give left 50, top 40,
                // width -30 and height 30, so the line runs from the press point toward the
                // release point and its sizes may be negative.
                System.Drawing.PointF[] points = new System.Drawing.PointF[2]
                {
                    new System.Drawing.PointF((float)this.firstX, (float)this.firstY),
                    new System.Drawing.PointF((float)this.secondX, (float)this.secondY)
                };
                this.TryCreate(points[0].X, points[0].Y, points[1].X - points[0].X, points[1].Y - points[0].Y);
                // NotifyChanged runs after every creating release, without checking TryCreate's
                // result.
                SnapHelper.NotifyChanged();
            }
            // Clearing the flag and redrawing removes the preview line.
            this.isCreating = false;
            surface.Redraw();
        }

        protected override bool TryCreate(float left, float top, float width, float height)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return false;
            BandNode band = surface.GetCurrentBand();
            // The line item is parented to the current band, which BeginInteraction required to
            // exist.
            LineDesignItem item = new LineDesignItem((IDesignObject)band);
            LineObject component = (LineObject)item.GetComponent();
            // ApplyMinimumSize sees the signed sizes; on a dirty canvas a negative width is below
            // GetScale() and is replaced by it, and a negative height is likewise raised to
            // GetZoom().
            this.ApplyMinimumSize((IReportComponent)item, ref left, ref top, ref width, ref height);
            component.Left = left;
            component.Top = top;
            component.Width = width;
            component.Height = height;
            // No angle is set; the direction comes only from the signs of width and height.
            band.AddObject((IReportComponent)item, false, true);
            surface.SetModified(UiStrings.adJ());
            // Marks the surface modified and reports success whenever a surface exists.
            return true;
        }

        public override void Paint(Matrix matrix, System.Drawing.Graphics graphics)
        {
            if (!this.isCreating)
                return;
            // The preview runs from the press point to the current point in screen coordinates, so
            // it shows the direction the line will take.
            System.Drawing.PointF[] points = new System.Drawing.PointF[2]
            {
                new System.Drawing.PointF((float) this.dragStartX, (float) this.dragStartY),
                new System.Drawing.PointF((float) this.dragEndX, (float) this.dragEndY)
            };
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Gray, 1f);
            pen.DashStyle = DashStyle.Dot;
            graphics.DrawLine(pen, points[0], points[1]);
        }

        public override void UpdateInteraction(TaggedMouseEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            if (this.isPanning)
            {
                // Scrolls by the delta since the last event and then re-anchors, as in the base
                // class.
                surface.SetScrollX(surface.GetScrollX() + args.X - this.dragStartX);
                surface.SetScrollY(surface.GetScrollY() + args.Y - this.dragStartY);
                this.dragStartX = args.X;
                this.dragStartY = args.Y;
                surface.Redraw();
            }
            else
            {
                // Unlike the base class, moves with any button update the end point, as long as
                // Space is not held and a creation is active.
                if (this.isSpaceHeld || !this.isCreating)
                    return;
                this.dragEndX = args.X;
                this.dragEndY = args.Y;
                // These Row/Column values become the line's far end in EndInteraction.
                this.secondX = args.Row;
                this.secondY = args.Column;
                surface.Redraw();
            }
        }

        public override string GetHelpText()
        {
            return UiStrings.cj();
        }
    }
}
