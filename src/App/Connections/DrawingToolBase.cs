/*
 * Lets a tool drag out a new object on the current band of the active design surface, or pan that
 * surface instead. BeginInteraction picks a mode: panning when Space is held or the middle button
 * is pressed, and creating when the left button is pressed. UpdateInteraction then either scrolls
 * by the mouse delta or records the newest drag end. EndInteraction normalizes the recorded
 * corners and passes them to the subclass's TryCreate. Paint shows a dotted preview rectangle
 * while a drag is creating. Every handler fetches the surface from SnapHelper and returns early
 * when none is active.
 */
using App.Designer;
using App.Export;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Connections
{
    /// <summary>
    /// Base for tools that drag out a rectangle on the current band. Space held or the middle
    /// button pans instead, and Escape ends the tool through SnapHelper.NotifyChanged().
    /// </summary>
    internal abstract class DrawingToolBase : IInteractionHandler
    {
        /// <summary>
        /// Set by a left-button BeginInteraction and cleared at the end of EndInteraction;
        /// UpdateInteraction and Paint act on the drag only while it is true.
        /// </summary>
        protected bool isCreating = false;

        /// <summary>
        /// Set when a drag starts with Space held or the middle button, and cleared on any button
        /// release in EndInteraction.
        /// </summary>
        protected bool isPanning = false;

        /// <summary>
        /// Screen-space anchor from args.X/Y; while panning it moves to each new mouse position, so
        /// scrolling uses the delta since the previous event.
        /// </summary>
        protected int dragStartX = 0;

        protected int dragStartY = 0;

        /// <summary>
        /// Latest screen position of a creating drag; Paint reads it for the preview and nothing
        /// else.
        /// </summary>
        protected int dragEndX = 0;

        protected int dragEndY = 0;

        /// <summary>
        /// Taken from args.Row and args.Column at the press; these values, not the screen fields,
        /// become the created object's bounds.
        /// </summary>
        protected int firstX = 0;

        protected int firstY = 0;

        /// <summary>
        /// args.Row and args.Column from the latest accepted move; if no move arrives between press
        /// and release they keep the previous drag's values, or 0 at first.
        /// </summary>
        protected int secondX = 0;

        protected int secondY = 0;

        /// <summary>
        /// True between a Space KeyDown and KeyUp; while set, a new press pans and creating moves
        /// are ignored.
        /// </summary>
        protected bool isSpaceHeld = false;

        protected DrawingToolBase()
        {
        }

        public virtual void HandleKeyDown(KeyEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            if (args.KeyCode == Keys.Space)
            {
                surface.SetCursor(DesignerCursors.GetPanCursor());
                this.isSpaceHeld = true;
            }
        }

        protected abstract bool TryCreate(float left, float top, float width, float height);

        public abstract string GetHelpText();

        /// <summary>
        /// Returns the counter-rotation of the surface: rotation 90 gives 270, 270 gives 90 and 180
        /// gives 180; any other rotation, or no surface, gives 0.
        /// </summary>
        public static int GetAngle()
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return 0;
            if (surface.GetRotation() == 90)
                return 270;
            if (surface.GetRotation() == 180)
                return 180;
            if (surface.GetRotation() == 270)
                return 90;
            return 0;
        }

        public virtual void HandleKeyUp(KeyEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            if (args.KeyCode == Keys.Space)
            {
                // Releasing Space restores the cross cursor; Escape calls NotifyChanged, and any
                // other key is ignored.
                surface.SetCursor(System.Windows.Forms.Cursors.Cross);
                this.isSpaceHeld = false;
            }
            else
            {
                if (args.KeyCode != Keys.Escape)
                    return;
                SnapHelper.NotifyChanged();
            }
        }

        public virtual void HandleKeyPress(KeyPressEventArgs args)
        {
        }

        public virtual void HandleMouseDown(MouseEventArgs args)
        {
        }

        public virtual void BeginInteraction(TaggedMouseEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            // A drag needs a current band; without one the press starts neither mode, so later
            // moves and the release find both flags false.
            if (surface.GetCurrentBand() == null)
                return;
            // Panning is checked first, so Space with the left button pans rather than creates.
            if (this.isSpaceHeld || args.Button == MouseButtons.Middle)
            {
                this.isPanning = true;
                this.dragStartX = args.X;
                this.dragStartY = args.Y;
                this.dragEndX = args.X;
                this.dragEndY = args.Y;
                surface.SetCursor(DesignerCursors.GetPanCursor());
            }
            else
            {
                // Right and extra buttons start nothing.
                if (args.Button != MouseButtons.Left)
                    return;
                this.isCreating = true;
                this.dragStartX = args.X;
                this.dragStartY = args.Y;
                this.firstX = args.Row;
                this.firstY = args.Column;
            }
        }

        /// <summary>
        /// Enlarges the size only when the component's canvas reports IsDirty(): width is raised to
        /// at least GetScale() and height to at least GetZoom(). For example, width 2 with scale 10
        /// becomes 10. Left and top are never changed.
        /// </summary>
        protected virtual void ApplyMinimumSize(IReportComponent component, ref float left, ref float top, ref float width, ref float height)
        {
            IDesignCanvas canvas = component.GetCanvas();
            if (!canvas.IsDirty())
                return;
            if (width < canvas.GetScale())
                width = canvas.GetScale();
            if (height >= canvas.GetZoom())
                return;
            height = canvas.GetZoom();
        }

        public virtual void UpdateInteraction(TaggedMouseEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            if (this.isPanning)
            {
                // Adds the movement since the last event to the scroll offsets; X going from 100
                // to 112 raises ScrollX by 12, and the anchor then becomes 112.
                surface.SetScrollX(surface.GetScrollX() + args.X - this.dragStartX);
                surface.SetScrollY(surface.GetScrollY() + args.Y - this.dragStartY);
                this.dragStartX = args.X;
                this.dragStartY = args.Y;
                surface.Redraw();
            }
            else
            {
                // Only left-button moves of an active creation update the end corner.
                if (this.isSpaceHeld || args.Button != MouseButtons.Left || !this.isCreating)
                    return;
                this.dragEndX = args.X;
                this.dragEndY = args.Y;
                this.secondX = args.Row;
                this.secondY = args.Column;
                surface.Redraw();
            }
        }

        public virtual void EndInteraction(TaggedMouseEventArgs args)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            this.isPanning = false;
            if (this.isSpaceHeld || args.Button == MouseButtons.Middle)
                surface.SetCursor(System.Windows.Forms.Cursors.Cross);
            if (args.Button != MouseButtons.Left)
                return;
            if (this.isCreating)
            {
                // Min and Max accept a drag in any direction: firstX 50 and secondX 20 give left
                // 20 and width 30.
                float left = Math.Min(this.firstX, this.secondX);
                float right = Math.Max(this.firstX, this.secondX);
                float top = Math.Min(this.firstY, this.secondY);
                float bottom = Math.Max(this.firstY, this.secondY);
                float width = right - left;
                float height = bottom - top;
                // NotifyChanged runs only when the subclass reports that an object was created.
                if (this.TryCreate(left, top, width, height))
                    SnapHelper.NotifyChanged();
            }
            // Reached for left releases whether or not a creation was active; the redraw removes
            // the preview.
            this.isCreating = false;
            surface.Redraw();
        }

        public virtual void Paint(Matrix matrix, System.Drawing.Graphics graphics)
        {
            if (!this.isCreating)
                return;
            // The preview uses screen coordinates, while the created object uses the Row/Column
            // values.
            System.Drawing.PointF[] points = new System.Drawing.PointF[2]
            {
                new System.Drawing.PointF((float) this.dragStartX, (float) this.dragStartY),
                new System.Drawing.PointF((float) this.dragEndX, (float) this.dragEndY)
            };
            float x1 = Math.Min(points[0].X, points[1].X);
            float x2 = Math.Max(points[0].X, points[1].X);
            float y1 = Math.Min(points[0].Y, points[1].Y);
            float y2 = Math.Max(points[0].Y, points[1].Y);
            float width = x2 - x1;
            float height = y2 - y1;
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Gray, 1f);
            pen.DashStyle = DashStyle.Dot;
            graphics.DrawRectangle(pen, x1, y1, width, height);
        }

        public virtual bool ProcessCommandKey(ref Message message, Keys keys)
        {
            return false;
        }

        /// <summary>
        /// Restores only the cross cursor; the drag flags are left as they are.
        /// </summary>
        public virtual void Cancel()
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return;
            surface.SetCursor(System.Windows.Forms.Cursors.Cross);
        }
    }
}
