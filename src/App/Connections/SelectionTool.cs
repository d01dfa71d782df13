/*
 * Handles mouse and keyboard interaction for one report object on a design surface: selecting it,
 * showing resize cursors, dragging it inside a band or into another band, and nudging or resizing
 * it with arrow keys. A drag runs OnMouseDown → BeginMove or BeginResize, then OnMouseMove →
 * MoveTo or ResizeTo, then OnMouseUp → EndMove or EndResize, which adds an undo point. Between
 * those calls the tool keeps a snapshot of the starting geometry and pointer, the Moving and
 * ActiveHandle flags, and a snap-helper target that is set at each begin and reset at each end.
 * Keyboard edits build up in ProcessCommandKey and are committed once in OnKeyUp.
 * ChildSelectionTool turns off direct moving and resizing and passes mouse events to an enclosing
 * TableDesigner's canvas.
 */
using App.Connections;
using App.Designer;
using App.Export;
using Resources;

namespace App.Connections
{
    /// <summary>
    /// Base interaction tool. ResizeHandle.Left acts as the "no handle" value throughout:
    /// HitTestHandle returns it on a miss, and ActiveHandle is reset to it after every resize or
    /// click.
    /// </summary>
    internal abstract class SelectionTool : IDesignCanvas
    {
        /// <summary>
        /// The report object this tool acts on. The derived constructor must assign it before any
        /// event arrives, because the methods here read it without checking it.
        /// </summary>
        protected IReportComponent DesignObject;
        protected const int HitRadius = 5;
        /// <summary>
        /// Used twice: as the distance the pointer must travel before a drag starts (MoveTo), and
        /// as the minimum border width when rasterizing the hit mask (CreateMask).
        /// </summary>
        private const float Tolerance = 10f;
        public ResizeHandle GetActiveHandle() => ActiveHandle;
        /// <summary>
        /// Builds a pixel mask of the object's visible shape. The object is drawn off-screen as a
        /// detached copy, so the real component's position, parent and border never change.
        /// </summary>
        protected AlphaMask CreateMask()
        {
            FastReport.ComponentBase source = DesignObject.GetComponent();
            // Creates a fresh instance of the same runtime type and copies the properties into it.
            // This needs a public parameterless constructor on that type.
            FastReport.ComponentBase copy = (FastReport.ComponentBase)System.Activator.CreateInstance(source.GetType());
            copy.Assign(source);
            // The size is truncated to whole pixels and forced to at least 1, so a 0.6-wide object
            // still gets a 1-pixel-wide bitmap instead of making the Bitmap constructor fail.
            int width = System.Math.Max(1, (int)copy.Width);
            int height = System.Math.Max(1, (int)copy.Height);
            if (copy is FastReport.ReportComponentBase)
            {
                // Thickens thin borders to at least 10 units. A hairline outline then leaves
                // enough opaque pixels in the mask to be hit.
                if (((FastReport.ReportComponentBase)copy).Border.Width < Tolerance) ((FastReport.ReportComponentBase)copy).Border.Width = Tolerance;
            }
            // Moving the copy to the origin and detaching it from its parent makes it draw at the
            // bitmap's top-left corner rather than at its report position.
            copy.Left = 0;
            copy.Top = 0;
            copy.Parent = null;
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.FillRectangle(System.Drawing.Brushes.Transparent, 0, 0, width, height);
            FastReport.GraphicCache cache = new FastReport.GraphicCache();
            FastReport.Utils.FRPaintEventArgs paintArgs = new FastReport.Utils.FRPaintEventArgs(graphics, 1, 1, cache);
            // Drawn at scale 1 in both axes, so one mask pixel matches one unit of the component's
            // size.
            copy.Draw(paintArgs);
            AlphaMask mask = new AlphaMask();
            mask.LoadFromBitmap(bitmap);
            bitmap.Dispose();
            return mask;
        }
        /// <summary>
        /// Compares the integer pixels two coordinates fall in, using floor rather than truncation.
        /// For example, 3.2 and 3.9 match, while -0.5 and 0.2 do not (floors -1 and 0).
        /// </summary>
        protected bool IsSamePixel(float first, float second)
        {
            return (int)System.Math.Floor(first) == (int)System.Math.Floor(second);
        }
        /// <summary>
        /// True while a mouse move or resize is under way, that is, when Moving is set or a real
        /// handle is active. AllowsLink gives cursor feedback only while this is false.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return Moving || ActiveHandle != ResizeHandle.Left;
        }
        protected virtual int GetHandleSize() => 4;
        public virtual void ClearSelection()
        {
        }
        /// <summary>
        /// The handle being dragged; Left means none. AllowsDrop, OnMouseDown and BeginResize set
        /// it, and OnMouseUp and EndResize reset it.
        /// </summary>
        protected ResizeHandle ActiveHandle = ResizeHandle.Left;
        /// <summary>
        /// Geometry captured at the start of a move or resize; -1 means nothing has been captured
        /// yet. BeginMove stores component coordinates, while BeginResize stores band coordinates.
        /// </summary>
        protected float StartLeft = -1f;
        protected float StartTop = -1f;
        protected float StartWidth = -1f;
        protected float StartHeight = -1f;
        /// <summary>
        /// Pointer position at the start of the operation, in the coordinates the caller passed.
        /// MoveTo measures the drag threshold and the movement delta from it.
        /// </summary>
        protected float DragStartX = -1f;
        protected float DragStartY = -1f;
        /// <summary>
        /// Moving is set by OnMouseDown after BeginMove and cleared by OnMouseUp. DragStarted
        /// becomes true only after the pointer passes the Tolerance threshold, so a plain click
        /// never repositions the object or adds an undo point.
        /// </summary>
        protected bool Moving = false;
        protected bool DragStarted = false;
        /// <summary>
        /// Asks the object's own canvas, not this tool, whether the pointer is on the body. If the
        /// object is the primary selection, it also asks whether the pointer is on a resize handle.
        /// </summary>
        public virtual bool IsInSelection(TaggedMouseEventArgs e)
        {
            if (DesignObject.GetCanvas().IsOverHandle(e.X, e.Y, false)) return true;
            else
            {
                if (DesignObject.GetBounds().GetPrimarySelection() == DesignObject)
                {
                    ResizeHandle handle = DesignObject.GetCanvas().HitTestHandle(e.X, e.Y, false);
                    if (handle != ResizeHandle.Left) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Matches the first half of OnMouseDown. For a left press on the primary selection's
        /// handle it starts a resize and reports the event as handled. As a side effect it always
        /// overwrites ActiveHandle, resetting it to Left on a miss.
        /// </summary>
        public virtual bool AllowsDrop(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (surface.GetPrimarySelection() == DesignObject)
                {
                    ResizeHandle handle = HitTestHandle(e.X, e.Y, false);
                    ActiveHandle = handle;
                    if (ActiveHandle != ResizeHandle.Left)
                    {
                        BeginResize(handle, e.X, e.Y, false);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// A left press on a handle starts a resize. A left press on the body selects the object
        /// and starts a move. A right press on the body selects only this object; its context menu
        /// appears later, in OnMouseUp.
        /// </summary>
        public virtual bool OnMouseDown(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (surface.GetPrimarySelection() == DesignObject)
                {
                    // Handles are tested before the body, so a press near a corner of the already
                    // selected object resizes it instead of dragging it.
                    ResizeHandle handle = HitTestHandle(e.X, e.Y, false);
                    ActiveHandle = handle;
                    if (ActiveHandle != ResizeHandle.Left)
                    {
                        BeginResize(handle, e.X, e.Y, false);
                        return true;
                    }
                }
                // IsOverHandle is the body test. It returns false in the base class, so only
                // derived tools that override it can start a move here.
                if (IsOverHandle(e.X, e.Y, false))
                {
                    try
                    {
                        // Suspending events and redraw groups the clear, add and activate steps
                        // into one update. The finally block lifts the suspension and sends a
                        // single selection-changed notification.
                        surface.SetEventsSuspended(true);
                        surface.SetRedrawSuspended(true);
                        // Without Ctrl the selection is replaced. With Ctrl the object is added to
                        // the current selection.
                        if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != System.Windows.Forms.Keys.Control) surface.ClearSelection();
                        surface.AddToSelection(DesignObject);
                        if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                        {
                            // With Ctrl held, the object is activated when the primary selection
                            // is empty or is not a report component. Otherwise, if several objects
                            // are now selected, the method returns early: the finally block still
                            // runs, but BeginMove is skipped, so extending a selection does not
                            // start a drag.
                            if (surface.GetPrimarySelection() == null || !(surface.GetPrimarySelection() is IReportComponent))
                                surface.SetActiveComponent((IComponentHost)DesignObject);
                            else
                            if (surface.GetSelection().Count > 1) return true;
                        }
                        else
                        {
                            surface.SetActiveComponent((IComponentHost)DesignObject);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        surface.SetEventsSuspended(false);
                        surface.SetRedrawSuspended(false);
                        surface.NotifySelectionChanged();
                    }
                    // The move starts only after the selection update, so BeginMove snapshots the
                    // object once it is selected.
                    BeginMove(e.X, e.Y, false);
                    Moving = true;
                    return true;
                }
            }
            else
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right press selects only this object and activates it, without starting a
                // drag.
                if (IsOverHandle(e.X, e.Y, false))
                {
                    surface.ClearSelection();
                    surface.AddToSelection(DesignObject);
                    surface.SetActiveComponent((IComponentHost)DesignObject);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Sets the resize cursor when the pointer is over a handle of the primary selection and no
        /// move or resize is running. It uses the same handle-to-cursor mapping as OnMouseMove.
        /// </summary>
        public virtual bool AllowsLink(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (!IsEmpty())
            {
                if (surface.GetPrimarySelection() == DesignObject)
                {
                    ResizeHandle handle = HitTestHandle(e.X, e.Y, false);
                    if (handle == ResizeHandle.TopLeft || handle == ResizeHandle.Top)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeNWSE);
                        return true;
                    }
                    else
                    if (handle == ResizeHandle.RightEdge || handle == ResizeHandle.Right)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeNESW);
                        return true;
                    }
                    else
                    if (handle == ResizeHandle.TopEdge || handle == ResizeHandle.BottomEdge)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeWE);
                        return true;
                    }
                    else
                    if (handle == ResizeHandle.Bottom || handle == ResizeHandle.Center)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeNS);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// While idle, it only updates the cursor. While moving or resizing, it applies the new
        /// pointer position and redraws the surface.
        /// </summary>
        public virtual bool OnMouseMove(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (ActiveHandle == ResizeHandle.Left && !Moving)
            {
                // Cursor feedback is shown only when this object is the sole selection. Opposite
                // corners share a diagonal cursor: Top (bottom-right) and TopLeft (top-left) use
                // NWSE, while RightEdge (bottom-left) and Right (top-right) use NESW. TopEdge and
                // BottomEdge (the side midpoints) use WE, and Bottom and Center (the top and
                // bottom midpoints) use NS.
                if (surface.GetPrimarySelection() == DesignObject && surface.GetSelection().Count < 2)
                {
                    ResizeHandle handle = HitTestHandle(e.X, e.Y, false);
                    if (handle == ResizeHandle.TopLeft || handle == ResizeHandle.Top)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeNWSE);
                        return true;
                    }
                    else
                    if (handle == ResizeHandle.RightEdge || handle == ResizeHandle.Right)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeNESW);
                        return true;
                    }
                    else
                    if (handle == ResizeHandle.TopEdge || handle == ResizeHandle.BottomEdge)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeWE);
                        return true;
                    }
                    else
                    if (handle == ResizeHandle.Bottom || handle == ResizeHandle.Center)
                    {
                        surface.SetCursor(System.Windows.Forms.Cursors.SizeNS);
                        return true;
                    }
                }
                // Over the body but not over a handle, the move cursor is shown.
                if (IsOverHandle(e.X, e.Y, false))
                {
                    surface.SetCursor(System.Windows.Forms.Cursors.SizeAll);
                    return true;
                }
            }
            else
            {
                // Only the primary selection applies drag updates, so other selected objects'
                // tools ignore these events.
                if (surface.GetPrimarySelection() == DesignObject)
                {
                    // The base ResizeTo does nothing, so in this class a mouse resize changes no
                    // geometry until a derived tool supplies it.
                    if (Moving)
                        MoveTo(e.X, e.Y, false, true);
                    else
                        ResizeTo(ActiveHandle, e.X, e.Y, false);
                    surface.Redraw();
                    return true;
                }
            }
            return false;
        }
        public float GetZoom() => GetMinimumWidth();
        /// <summary>
        /// Finishes whatever OnMouseDown started, or shows the context menu after a right click. It
        /// handles the event only when this object is in the current selection.
        /// </summary>
        public virtual bool OnMouseUp(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selection = surface.GetSelection();
            if (selection.Count > 0 && selection.Contains(DesignObject))
            {
                if (Moving)
                {
                    EndMove(e.X, e.Y, false);
                    // A press and release without crossing the drag threshold records no undo
                    // step.
                    if (DragStarted) surface.AddUndoPoint(UiStrings.MoveActionText());
                }
                else
                if (ActiveHandle != ResizeHandle.Left)
                {
                    // Every resize records an undo step, even when the pointer did not move.
                    EndResize(ActiveHandle, e.X, e.Y, false);
                    surface.AddUndoPoint(UiStrings.ResizeActionText());
                }
                else
                {
                    // The context menu is shown only when neither a move nor a resize was active.
                    // The point is given relative to the surface control.
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        ColumnMenu menu = DesignObject.GetContextMenu();
                        menu.Show(surface.GetControl(), new System.Drawing.Point(e.PointX, e.PointY));
                    }
                }
                // Clears both flags so that the next OnMouseMove takes the idle cursor-feedback
                // branch.
                Moving = false;
                ActiveHandle = ResizeHandle.Left;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Snapshots the object's component position and size plus the pointer position. It also
        /// clears DragStarted, so MoveTo again waits for the pointer to pass the threshold.
        /// </summary>
        public virtual void BeginMove(float x, float y, bool raw)
        {
            DesignSurface surface = DesignObject.GetBounds();
            DragStarted = false;
            moveInProgress = true;
            StartLeft = DesignObject.GetComponent().Left;
            StartTop = DesignObject.GetComponent().Top;
            StartWidth = DesignObject.GetComponent().Width;
            StartHeight = DesignObject.GetComponent().Height;
            DragStartX = x;
            DragStartY = y;
            // The snap helper is pointed at this object's band for the whole move. EndMove resets
            // it.
            SnapHelper.GetCurrent().SetTarget(DesignObject.GetNode());
        }
        /// <summary>
        /// Clamps a proposed position vertically to the object's band and writes it to the
        /// component. When the pointer is over another band and transfer is allowed, an overshoot
        /// far enough past the band edge sets transfer instead of clamping. The horizontal position
        /// is not clamped. The method returns true in every case.
        /// </summary>
        protected virtual bool ApplyMoveBounds(float left, float top, bool snap, bool snapMode, bool allowTransfer, ref bool transfer)
        {
            DesignSurface surface = DesignObject.GetBounds();
            // The position is first passed through the parent's AdjustPosition and, when asked,
            // snapped. Clamping therefore works on the adjusted, snapped values before
            // ScalePosition converts them back.
            DesignObject.GetParent().AdjustPosition(ref left, ref top);
            if (snap)
            {
                SnapHelper.GetCurrent().SnapPoint(surface, snapMode, ref left, ref top);
            }
            BandNode node = DesignObject.GetNode();
            BandNode target = hoverTarget as BandNode;
            // Overshooting upward transfers only when the object lies more than 3 units wholly
            // above the band and fits into the target band. For example, with StartHeight 20, top
            // -22 gives 22 <= 23, so top is clamped to 0. Top -25 gives 25 > 23, so transfer is
            // set.
            if (top < 0)
            {
                if (target == null)
                {
                    top = 0;
                }
                else
                {
                    if (!allowTransfer || top * -1 <= 3 + StartHeight || StartHeight > target.GetBand().Height)
                    {
                        top = 0;
                    }
                    else
                    {
                        transfer = true;
                    }
                }
            }
            // Overshooting downward transfers only when the object's top edge is more than 3 units
            // below the band bottom. For example, with a band height of 100 and StartHeight 20,
            // top 102 is clamped to 80, while top 105 sets transfer. In the transfer case top is
            // left as proposed.
            if (top + StartHeight > node.GetBand().Height)
            {
                if (target == null)
                {
                    top = node.GetBand().Height - StartHeight;
                }
                else
                {
                    if (!allowTransfer || (top - node.GetBand().Height) <= 3 || StartHeight > target.GetBand().Height)
                    {
                        top = node.GetBand().Height - StartHeight;
                    }
                    else
                    {
                        transfer = true;
                    }
                }
            }
            DesignObject.GetParent().ScalePosition(ref left, ref top);
            DesignObject.GetComponent().Left = left;
            DesignObject.GetComponent().Top = top;
            return true;
        }
        /// <summary>
        /// Resizes from a fixed top-left corner. The proposed bottom-right corner is adjusted,
        /// optionally snapped, clamped to the band bottom, and kept at least 1 unit larger than the
        /// top-left corner. The method returns true in every case.
        /// </summary>
        protected virtual bool ApplyResizeBounds(float width, float height, bool snap, bool snapMode)
        {
            float left = DesignObject.GetComponent().Left;
            float top = DesignObject.GetComponent().Top;
            float right = DesignObject.GetComponent().Left + width;
            float bottom = DesignObject.GetComponent().Top + height;
            DesignSurface surface = DesignObject.GetBounds();
            DesignObject.GetParent().AdjustPosition(ref left, ref top);
            DesignObject.GetParent().AdjustPosition(ref right, ref bottom);
            // Only the bottom-right corner is snapped, and always with snap mode on. The top-left
            // corner stays where it was.
            if (snap) SnapHelper.GetCurrent().SnapPoint(surface, true, ref right, ref bottom);
            BandNode node = DesignObject.GetNode();
            // The bottom edge cannot pass the band. For example, with top 90 and a proposed height
            // 20 in a 100-high band, bottom 110 becomes 100, giving height 10.
            if (bottom > node.GetBand().Height) bottom = node.GetBand().Height;
            // A zero or negative size collapses to 1. For example, a proposed width of -3 gives
            // right = left + 1, so the width is 1.
            if (right - left <= 0) right = left + 1;
            if (bottom - top <= 0) bottom = top + 1;
            DesignObject.GetComponent().Width = right - left;
            DesignObject.GetComponent().Height = bottom - top;
            return true;
        }
        /// <summary>
        /// Moves the object by the pointer's offset from the drag start. The offset is converted
        /// into the band's coordinates, may be locked to one axis with Shift, and is then bounded
        /// by ApplyMoveBounds. A DontMove restriction ignores the move entirely.
        /// </summary>
        public virtual void MoveTo(float x, float y, bool raw, bool allowTransfer)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (DesignObject.GetComponent().HasRestriction(FastReport.Restrictions.DontMove)) return;
            if (!DragStarted)
            {
                // Until the drag starts, the pointer must move at least 10 units on one axis. For
                // example, starting at (50,50), a move to (55,58) is ignored, while (61,50) starts
                // the drag.
                if (System.Math.Abs(DragStartX - x) < Tolerance && System.Math.Abs(DragStartY - y) < Tolerance) return;
                // If Shift is held when the drag starts, the axis with the larger raw movement is
                // locked.
                if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
                {
                    if (System.Math.Abs(DragStartX - x) > System.Math.Abs(DragStartY - y))
                        LockedAxis = DragAxis.Horizontal;
                    else
                        LockedAxis = DragAxis.Vertical;
                }
                else
                    LockedAxis = DragAxis.None;
                DragStarted = true;
            }
            System.Drawing.PointF[] points = new System.Drawing.PointF[2] { new System.Drawing.PointF(DragStartX, DragStartY), new System.Drawing.PointF(x, y) };
            // Unless raw, both points go through the inverted band/parent transform. This turns
            // screen movement into component units, so zoom and rotation are accounted for.
            if (!raw)
            {
                System.Drawing.Drawing2D.Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                matrix.Invert();
                matrix.TransformPoints(points);
            }
            float deltaX = points[1].X - points[0].X;
            float deltaY = points[1].Y - points[0].Y;
            // If Shift is pressed part way through a drag, the axis is chosen from the transformed
            // offset. Releasing Shift frees both axes again.
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
            {
                if (LockedAxis == DragAxis.None)
                {
                    if (System.Math.Abs(deltaX) > System.Math.Abs(deltaY))
                        LockedAxis = DragAxis.Horizontal;
                    else
                        LockedAxis = DragAxis.Vertical;
                }
                if (LockedAxis == DragAxis.Horizontal)
                    deltaY = 0;
                else
                    deltaX = 0;
            }
            else
                LockedAxis = DragAxis.None;
            // The new position is always the starting snapshot plus the total offset, not an
            // accumulation of per-event steps, so rounding errors do not build up.
            float newLeft = StartLeft + deltaX;
            float newTop = StartTop + deltaY;
            bool transfer = false;
            bool snapMode = false;
            // Holding Ctrl passes snap mode to the snap helper.
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control) snapMode = true;
            // Hit-tests in pointer coordinates to find the band under the cursor. ApplyMoveBounds
            // reads the result when deciding whether to transfer.
            hoverTarget = surface.HitTest((int)x, (int)y, true);
            ApplyMoveBounds(newLeft, newTop, true, snapMode, allowTransfer, ref transfer);
            // On transfer, EndMove reparents the object into the band under its top-left corner.
            // BeginMove then restarts the drag from the current pointer, so the pointer must pass
            // the threshold again before the object moves further.
            if (transfer)
            {
                EndMove(x, y, raw);
                BeginMove(x, y, raw);
            }
        }
        /// <summary>
        /// Calls the parent's Intersects on the object, adds the object to the given band, and sets
        /// its band-relative position to x and y.
        /// </summary>
        public virtual void ResizeItem(BandNode band, float x, float y)
        {
            DesignObject.GetParent().Intersects(DesignObject, true);
            band.AddObject(DesignObject, true);
            DesignObject.SetBandLeft(x);
            DesignObject.SetBandTop(y);
        }
        /// <summary>
        /// Commits a mouse or keyboard move. If the object's top-left corner now lies over a
        /// different band, the object is moved into that band, keeping its on-screen position.
        /// Otherwise it may be attached to a container inside its own band through TryAttach.
        /// </summary>
        public virtual void EndMove(float x, float y, bool raw)
        {
            DesignSurface surface = DesignObject.GetBounds();
            moveInProgress = false;
            // A move that never passed the threshold changes nothing. The snap target set by
            // BeginMove is still reset here.
            if (!DragStarted) { SnapHelper.GetCurrent().Reset(); return; }
            // The component's top-left corner is converted to surface coordinates so that the band
            // under it can be found by hit-testing.
            System.Drawing.Drawing2D.Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
            System.Drawing.PointF[] points = new System.Drawing.PointF[1] { new System.Drawing.PointF(DesignObject.GetComponent().Left, DesignObject.GetComponent().Top) };
            matrix.TransformPoints(points);
            BoundsBase hit = surface.HitTest((int)points[0].X, (int)points[0].Y, true);
            if (hit is BandNode)
            {
                BandNode band = (BandNode)hit;
                if (band != DesignObject.GetNode())
                {
                    // The inverted target-band transform turns the same screen point into
                    // coordinates local to the new band. This keeps the object visually in place.
                    System.Drawing.Drawing2D.Matrix bandMatrix = surface.GetTransform(band, false);
                    bandMatrix.Invert();
                    bandMatrix.TransformPoints(points);
                    surface.SetRedrawSuspended(true);
                    surface.SetEventsSuspended(true);
                    try
                    {
                        // Calls the old parent's Intersects on the object, then adds it to the new
                        // band, passing the lock state to both calls. Redraw and events stay
                        // suspended until the new position is written.
                        DesignObject.GetParent().Intersects(DesignObject, DesignObject.IsLocked());
                        band.AddObject(DesignObject, DesignObject.IsLocked(), false);
                        DesignObject.GetComponent().Left = points[0].X;
                        DesignObject.GetComponent().Top = points[0].Y;
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        surface.SetRedrawSuspended(false);
                        surface.SetEventsSuspended(false);
                    }
                    // Locked objects do not raise a structure change.
                    if (!DesignObject.IsLocked()) surface.NotifyStructureChanged();
                }
                else
                {
                    // Within the same band, the adjusted position is offered to the band's nested
                    // containers. TryAttach reparents the object only if a suitable container
                    // contains that point.
                    float left = DesignObject.GetComponent().Left;
                    float top = DesignObject.GetComponent().Top;
                    DesignObject.GetParent().AdjustPosition(ref left, ref top);
                    bool blocked = false;
                    if (TryAttach(band, left, top, ref blocked))
                    {
                        if (!DesignObject.IsLocked()) surface.NotifyStructureChanged();
                    }
                }
            }
            SnapHelper.GetCurrent().Reset();
        }
        /// <summary>
        /// Snapshots band-relative position, size and pointer, records the active handle, and
        /// points the snap helper at the object's band. EndResize resets both the handle and the
        /// snap helper.
        /// </summary>
        public virtual void BeginResize(ResizeHandle handle, float x, float y, bool raw)
        {
            DesignSurface surface = DesignObject.GetBounds();
            StartLeft = DesignObject.GetBandLeft();
            StartTop = DesignObject.GetBandTop();
            StartWidth = DesignObject.GetComponent().Width;
            StartHeight = DesignObject.GetComponent().Height;
            DragStartX = x;
            DragStartY = y;
            resizeInProgress = true;
            ActiveHandle = handle;
            SnapHelper.GetCurrent().SetTarget(DesignObject.GetNode());
        }
        private bool resizeInProgress = false;
        public virtual void ResizeTo(ResizeHandle handle, float x, float y, bool raw)
        {
        }
        /// <summary>
        /// Ends any resize, whether started by mouse or keyboard. It resets the snap helper, the
        /// keyboard-resize flag and the active handle.
        /// </summary>
        public virtual void EndResize(ResizeHandle handle, float x, float y, bool raw)
        {
            SnapHelper.GetCurrent().Reset();
            resizeInProgress = false;
            ActiveHandle = ResizeHandle.Left;
        }
        public virtual void Draw(System.Drawing.Drawing2D.Matrix matrix, System.Drawing.Graphics graphics)
        {
        }
        /// <summary>
        /// The base class reports true unconditionally.
        /// </summary>
        public virtual bool IsDirty()
        {
            return true;
        }
        public virtual float GetMinimumWidth()
        {
            return DesignObject.GetLeft();
        }
        public virtual float GetScale()
        {
            return DesignObject.GetTop();
        }
        /// <summary>
        /// Returns which of eight handles lies within 5 units of (x,y), or Left on a miss. Corners
        /// are tested first, then side midpoints.
        /// </summary>
        public virtual ResizeHandle HitTestHandle(float x, float y, bool raw)
        {
            float left = -1;
            float top = -1;
            float width = -1;
            float height = -1;
            // When both flags are set, no handle can be hit at all.
            if (DesignObject.IsExportable() && DesignObject.IsSelectable()) return ResizeHandle.Left;
            DesignSurface surface = DesignObject.GetBounds();
            left = DesignObject.GetComponent().Left;
            top = DesignObject.GetComponent().Top;
            width = DesignObject.GetComponent().Width;
            height = DesignObject.GetComponent().Height;
            // The points are, in order, the top-left corner, the bottom-right corner and the
            // centre. Unless raw, they are transformed to surface coordinates to match the
            // pointer.
            System.Drawing.PointF[] points = new System.Drawing.PointF[3] { new System.Drawing.PointF(left, top), new System.Drawing.PointF(left + width, top + height), new System.Drawing.PointF(left + width * 0.5f, top + height * 0.5f) };
            if (!raw)
            {
                System.Drawing.Drawing2D.Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                matrix.TransformPoints(points);
            }
            // IsExportable blocks the left and right midpoints, and IsSelectable blocks the top
            // and bottom midpoints. Corners need both flags to be clear.
            bool fixedWidth = DesignObject.IsExportable();
            bool fixedHeight = DesignObject.IsSelectable();
            // The bottom-right corner is tested first, so on an object smaller than 10 units its
            // handle wins where the corners overlap. For example, with corners at (100,100) and
            // (200,150), a pointer at (203,148) returns Top.
            if (x >= points[1].X - 5 && x <= points[1].X + 5 && y >= points[1].Y - 5 && y <= points[1].Y + 5 && !fixedWidth && !fixedHeight)
            {
                return ResizeHandle.Top;
            }
            else
            if (x >= points[0].X - 5 && x <= points[0].X + 5 && y >= points[0].Y - 5 && y <= points[0].Y + 5 && !fixedWidth && !fixedHeight)
            {
                return ResizeHandle.TopLeft;
            }
            else
            if (x >= points[1].X - 5 && x <= points[1].X + 5 && y >= points[0].Y - 5 && y <= points[0].Y + 5 && !fixedWidth && !fixedHeight)
            {
                return ResizeHandle.Right;
            }
            else
            if (x >= points[0].X - 5 && x <= points[0].X + 5 && y >= points[1].Y - 5 && y <= points[1].Y + 5 && !fixedWidth && !fixedHeight)
            {
                return ResizeHandle.RightEdge;
            }
            else
            if (x >= points[0].X - 5 && x <= points[0].X + 5 && y >= points[2].Y - 5 && y <= points[2].Y + 5 && !fixedWidth)
            {
                // A side midpoint needs only its axis to be free. Left midpoint → TopEdge, top
                // midpoint → Bottom, right midpoint → BottomEdge, bottom midpoint → Center.
                return ResizeHandle.TopEdge;
            }
            else
            if (x >= points[2].X - 5 && x <= points[2].X + 5 && y >= points[0].Y - 5 && y <= points[0].Y + 5 && !fixedHeight)
            {
                return ResizeHandle.Bottom;
            }
            else
            if (x >= points[1].X - 5 && x <= points[1].X + 5 && y >= points[2].Y - 5 && y <= points[2].Y + 5 && !fixedWidth)
            {
                return ResizeHandle.BottomEdge;
            }
            else
            if (x >= points[2].X - 5 && x <= points[2].X + 5 && y >= points[1].Y - 5 && y <= points[1].Y + 5 && !fixedHeight)
            {
                return ResizeHandle.Center;
            }
            return ResizeHandle.Left;
        }
        /// <summary>
        /// The base class never reports the pointer as over the body, so OnMouseDown and
        /// OnMouseMove never start a move or show the move cursor unless this is overridden.
        /// </summary>
        public virtual bool IsOverHandle(float x, float y, bool raw)
        {
            return false;
        }
        /// <summary>
        /// Tests whether the object's band-relative rectangle, transformed to surface coordinates
        /// unless raw, overlaps the area spanned by the two corner points.
        /// </summary>
        public virtual bool IntersectsArea(float x1, float y1, float x2, float y2, bool raw)
        {
            float left = -1;
            float top = -1;
            float width = -1;
            float height = -1;
            DesignSurface surface = DesignObject.GetBounds();
            left = DesignObject.GetBandLeft();
            top = DesignObject.GetBandTop();
            width = DesignObject.GetComponent().Width;
            height = DesignObject.GetComponent().Height;
            System.Drawing.PointF[] points = new System.Drawing.PointF[2] { new System.Drawing.PointF(left, top), new System.Drawing.PointF(left + width, top + height) };
            if (!raw)
            {
                System.Drawing.Drawing2D.Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                matrix.TransformPoints(points);
            }
            // The two corners may be given in any order, so the area is normalised. The object's
            // transformed corners are also compared through Min and Max, because a rotation can
            // swap them.
            float minX = System.Math.Min(x1, x2);
            float maxX = System.Math.Max(x1, x2);
            float minY = System.Math.Min(y1, y2);
            float maxY = System.Math.Max(y1, y2);
            // The comparisons are strict, so touching edges count as overlap. For example, an
            // object spanning x 10..30 intersects an area spanning x 30..50.
            if (maxX < System.Math.Min(points[0].X, points[1].X) || minX > System.Math.Max(points[0].X, points[1].X)) return false;
            else if (maxY < System.Math.Min(points[0].Y, points[1].Y) || minY > System.Math.Max(points[0].Y, points[1].Y)) return false;
            else
                return true;
        }
        /// <summary>
        /// Searches target depth-first for the deepest container that contains (x,y) and accepts
        /// the object, and moves the object into it. blocked reports that a container under the
        /// point refused the object, which stops the search.
        /// </summary>
        public bool TryAttach(IDesignObject target, float x, float y, ref bool blocked)
        {
            if (target == DesignObject)
                return false;
            // Locked and invisible children are skipped. Each child that is itself a container is
            // searched before target, so the innermost match wins.
            foreach (IReportComponent child in target.GetChildren())
            {
                if (child.IsLocked()) continue;
                if (!child.IsVisible()) continue;
                if (child is IDesignObject)
                {
                    bool childBlocked = false;
                    bool attached = TryAttach((IDesignObject)child, x, y, ref childBlocked);
                    if (attached) return true;
                    // A refusal deeper in the tree stops the search, so an outer container is not
                    // used in its place.
                    if (childBlocked)
                    {
                        blocked = true;
                        return false;
                    }
                }
            }
            // Only an unlocked, visible object can attach, and only when target contains the
            // point.
            if (!DesignObject.IsLocked() && DesignObject.IsVisible() && target.ContainsPoint(x, y))
            {
                // If the object is already in this container, the search ends as blocked with no
                // change.
                if (DesignObject.GetParent() == target)
                {
                    blocked = true;
                    return false;
                }
                else if (!target.CanAdopt(DesignObject))
                {
                    blocked = true;
                    return false;
                }
                else
                {
                    bool attached = false;
                    // The move happens only if the current parent's Intersects returns true. The
                    // point is then scaled into target's coordinates before the object is added.
                    if (DesignObject.GetParent().Intersects(DesignObject, true))
                    {
                        float newLeft = x;
                        float newTop = y;
                        target.ScalePosition(ref newLeft, ref newTop);
                        DesignObject.GetComponent().Left = newLeft;
                        DesignObject.GetComponent().Top = newTop;
                        target.AddObject(DesignObject, true);
                        attached = true;
                    }
                    return attached;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// Draws four filled circles on the corners, each 2 × GetHandleSize() across and centred on
        /// the scaled corner. With the base size 4, that is an 8-pixel circle.
        /// </summary>
        protected void DrawHandles(System.Drawing.Graphics graphics, float left, float top, float width, float height, float scaleX, float scaleY)
        {
            int size = GetHandleSize();
            graphics.FillEllipse(System.Drawing.Brushes.DimGray, (int)(left * scaleX) - size, (int)(top * scaleY) - size, size * 2, size * 2);
            graphics.FillEllipse(System.Drawing.Brushes.DimGray, (int)((left + width) * scaleX) - size, (int)(top * scaleY) - size, size * 2, size * 2);
            graphics.FillEllipse(System.Drawing.Brushes.DimGray, (int)(left * scaleX) - size, (int)((top + height) * scaleY) - size, size * 2, size * 2);
            graphics.FillEllipse(System.Drawing.Brushes.DimGray, (int)((left + width) * scaleX) - size, (int)((top + height) * scaleY) - size, size * 2, size * 2);
        }
        public virtual void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }
        /// <summary>
        /// Commits a keyboard move or resize that ProcessCommandKey started. Holding an arrow key
        /// repeats ProcessCommandKey many times but produces a single undo step here. EndMove can
        /// reparent because ProcessCommandKey set DragStarted.
        /// </summary>
        public virtual void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            bool changed = false;
            if (keyboardMoved)
            {
                keyboardMoved = false;
                EndMove(0, 0, false);
                changed = true;
            }
            if (keyboardResized)
            {
                keyboardResized = false;
                EndResize(ResizeHandle.Top, 0, 0, false);
                changed = true;
            }
            if (changed)
            {
                DesignSurface surface = DesignObject.GetBounds();
                surface.AddUndoPoint(UiStrings.KeyboardActionText());
            }
        }
        public virtual void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
        }
        private bool keyboardMoved = false;
        private bool keyboardResized = false;
        private bool moveInProgress = false;
        /// <summary>
        /// Moves or resizes the object with arrow keys, in steps of 1 or of the grid spacing when
        /// Ctrl is held. Shift switches from moving to resizing. The change is applied directly,
        /// and OnKeyUp records the undo step later.
        /// </summary>
        public bool ProcessCommandKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (surface == null) return false;
            // Tools that report a selection of their own leave the arrow keys to it.
            if (HasSelection()) return false;
            System.Windows.Forms.Keys keyCode = keyData & System.Windows.Forms.Keys.KeyCode;
            ArrowDirection direction = ArrowDirection.None;
            // Arrow keys are remapped by the surface rotation so that they follow the screen. For
            // example, at rotation 90 Up moves left, Right moves up and Left moves down. Any other
            // rotation value is treated as 0. Keys other than arrows are not handled.
            if (keyCode == System.Windows.Forms.Keys.Up)
            {
                if (surface.GetRotation() == 90)
                    direction = ArrowDirection.Left;
                else
                    if (surface.GetRotation() == 180)
                    direction = ArrowDirection.Down;
                else
                    if (surface.GetRotation() == 270)
                    direction = ArrowDirection.Right;
                else
                    direction = ArrowDirection.Up;
            }
            else
            if (keyCode == System.Windows.Forms.Keys.Down)
            {
                if (surface.GetRotation() == 90)
                    direction = ArrowDirection.Right;
                else
                    if (surface.GetRotation() == 180)
                    direction = ArrowDirection.Up;
                else
                    if (surface.GetRotation() == 270)
                    direction = ArrowDirection.Left;
                else
                    direction = ArrowDirection.Down;
            }
            else
            if (keyCode == System.Windows.Forms.Keys.Left)
            {
                if (surface.GetRotation() == 90)
                    direction = ArrowDirection.Down;
                else
                    if (surface.GetRotation() == 180)
                    direction = ArrowDirection.Right;
                else
                    if (surface.GetRotation() == 270)
                    direction = ArrowDirection.Up;
                else
                    direction = ArrowDirection.Left;
            }
            else
            if (keyCode == System.Windows.Forms.Keys.Right)
            {
                if (surface.GetRotation() == 90)
                    direction = ArrowDirection.Up;
                else
                    if (surface.GetRotation() == 180)
                    direction = ArrowDirection.Left;
                else
                    if (surface.GetRotation() == 270)
                    direction = ArrowDirection.Down;
                else
                    direction = ArrowDirection.Right;
            }
            else
                return false;
            float left = DesignObject.GetComponent().Left;
            float top = DesignObject.GetComponent().Top;
            float width = DesignObject.GetComponent().Width;
            float height = DesignObject.GetComponent().Height;
            // Ctrl both enlarges the step to the grid spacing and turns on snapping for the
            // result.
            float step = 1;
            bool snap = false;
            if (keyData.HasFlag(System.Windows.Forms.Keys.Control))
            {
                step = GridSnap.GetGridSpacing();
                snap = true;
            }
            if (keyData.HasFlag(System.Windows.Forms.Keys.Shift))
            {
                if (DesignObject.GetComponent().HasRestriction(FastReport.Restrictions.DontResize)) return false;
                // The resize begins once per key sequence. Repeated presses build on the current
                // size, and OnKeyUp ends the sequence.
                if (!resizeInProgress)
                {
                    BeginResize(ResizeHandle.Top, 1, 1, false);
                }
                // Resizing keeps the top-left corner fixed: Left and Right change the width, and
                // Up and Down change the height.
                if (direction == ArrowDirection.Left)
                    width -= step;
                else
                    if (direction == ArrowDirection.Right)
                    width += step;
                else
                    if (direction == ArrowDirection.Up)
                    height -= step;
                else
                    if (direction == ArrowDirection.Down)
                    height += step;
                ApplyResizeBounds(width, height, snap, snap);
                keyboardResized = true;
            }
            else
            {
                // The move begins once per sequence. Each press starts from the current position,
                // so steps add up.
                if (DesignObject.GetComponent().HasRestriction(FastReport.Restrictions.DontMove)) return false;
                if (!moveInProgress)
                {
                    BeginMove(0, 0, false);
                }
                if (direction == ArrowDirection.Left)
                    left -= step;
                else
                    if (direction == ArrowDirection.Right)
                    left += step;
                else
                    if (direction == ArrowDirection.Up)
                    top -= step;
                else
                    if (direction == ArrowDirection.Down)
                    top += step;
                bool transfer = false;
                // hoverTarget is cleared and transfer is disallowed, so keyboard moves are always
                // clamped to the object's own band.
                hoverTarget = null;
                ApplyMoveBounds(left, top, snap, snap, false, ref transfer);
                keyboardMoved = true;
                // DragStarted is set so that EndMove on key up commits the move.
                DragStarted = true;
            }
            // To reach this point one of the four arrows must have matched, so a handled key
            // returns true.
            return direction != ArrowDirection.None;
        }
        public virtual bool HasSelection()
        {
            return false;
        }
        /// <summary>
        /// A left press opens the object's editor unless it carries the DontEdit restriction.
        /// </summary>
        public virtual void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (DesignObject.GetComponent().HasRestriction(FastReport.Restrictions.DontEdit)) return;
                DesignObject.Edit();
            }
        }
        /// <summary>
        /// The axis locked by Shift during the current drag. It carries over between MoveTo calls
        /// until Shift is released.
        /// </summary>
        protected DragAxis LockedAxis = DragAxis.None;
        protected enum DragAxis
        {
            None,
            Horizontal,
            Vertical
        }
        internal enum ArrowDirection
        {
            None,
            Left,
            Right,
            Up,
            Down
        }
        /// <summary>
        /// The node under the pointer from the last MoveTo, read by ApplyMoveBounds. Keyboard moves
        /// reset it to null.
        /// </summary>
        private BoundsBase hoverTarget = null;
        protected SelectionTool()
        {
        }
        /// <summary>
        /// Stores one byte per pixel, either 255 or 0, in row-major order at index x + y × width.
        /// </summary>
        protected class AlphaMask
        {
            /// <summary>
            /// Pixels whose alpha is 10 or below count as transparent.
            /// </summary>
            private const int AlphaThreshold = 10;
            public AlphaMask()
            {
                width = 0;
                height = 0;
            }
            /// <summary>
            /// Replaces any previous data with a zeroed buffer of the given size.
            /// </summary>
            public void Allocate(int width, int height)
            {
                data = new byte[width * height];
                this.width = width;
                this.height = height;
            }
            /// <summary>
            /// Accepts only 32-bit ARGB bitmaps with a positive size. It copies the locked pixel
            /// bytes once and thresholds each pixel's alpha.
            /// </summary>
            public void LoadFromBitmap(System.Drawing.Bitmap bitmap)
            {
                if (bitmap.Width <= 0 || bitmap.Height <= 0) throw new System.Exception(UiStrings.InvalidSizeText());
                if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                    throw new System.Exception(UiStrings.PixelFormatText());
                Allocate(bitmap.Width, bitmap.Height);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // In 32-bit ARGB memory layout each pixel is stored as blue, green, red, alpha, so
                // the alpha byte is at offset 3 in each group of 4.
                int length = System.Math.Abs(bitmapData.Stride) * bitmap.Height;
                byte[] pixels = new byte[length];
                System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, pixels, 0, length);
                bitmap.UnlockBits(bitmapData);
                int offset = 0;
                for (int row = 0; row < bitmap.Height; row++)
                {
                    for (int column = 0; column < bitmap.Width; column++)
                    {
                        byte alpha = pixels[offset + 3];
                        if (alpha > AlphaThreshold)
                            data[column + row * width] = 255;
                        else
                            data[column + row * width] = 0;
                        offset += 4;
                    }
                }
                // An image with no opaque pixel becomes fully set, so an object that draws nothing
                // can still be hit anywhere in its box.
                FillIfEmpty();
            }
            /// <summary>
            /// If any pixel is set, it returns as soon as it finds it. Otherwise it sets every
            /// pixel.
            /// </summary>
            private void FillIfEmpty()
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] > 0) return;
                }
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = 255;
                }
            }
            /// <summary>
            /// Out-of-range coordinates throw rather than wrap into the next row.
            /// </summary>
            public void SetPixel(int x, int y, bool value)
            {
                if (x < 0 || x >= width)
                    throw new System.ArgumentException(UiStrings.XRangeText());
                if (y < 0 || y >= height)
                    throw new System.ArgumentException(UiStrings.YRangeText());
                data[x + y * width] = value ? (byte)255 : (byte)0;
            }
            public int GetWidth()
            {
                return width;
            }
            public int GetHeight()
            {
                return height;
            }
            /// <summary>
            /// Throws for coordinates outside the mask and otherwise reports whether the pixel is
            /// set.
            /// </summary>
            public bool GetPixel(int x, int y)
            {
                if (x < 0 || x >= width)
                    throw new System.ArgumentException(UiStrings.XRangeText());
                if (y < 0 || y >= height)
                    throw new System.ArgumentException(UiStrings.YRangeText());
                return (data[x + y * width] > 0);
            }
            private byte[] data;
            private int width;
            private int height;
        }
    }
}
namespace App.Designer.Objects
{
    /// <summary>
    /// Tool for objects whose parent or grandparent is a TableDesigner. It offers no handles and no
    /// direct moving or resizing, and passes mouse events to that table's canvas.
    /// </summary>
    internal class ChildSelectionTool : SelectionTool
    {
        public ChildSelectionTool(IReportComponent component)
        {
            DesignObject = component;
        }
        /// <summary>
        /// No resize handle is ever reported, so OnMouseDown-style resizing never starts for this
        /// tool.
        /// </summary>
        public override ResizeHandle HitTestHandle(float x, float y, bool raw)
        {
            return ResizeHandle.Left;
        }
        /// <summary>
        /// A plain bounding-box test. For design objects the offset position replaces the component
        /// position, and points on the edges count as inside.
        /// </summary>
        public override bool IsOverHandle(float x, float y, bool raw)
        {
            if (!DesignObject.IsVisible()) return false;
            float left = -1;
            float top = -1;
            float width = -1;
            float height = -1;
            DesignSurface surface = DesignObject.GetBounds();
            left = DesignObject.GetComponent().Left;
            top = DesignObject.GetComponent().Top;
            width = DesignObject.GetComponent().Width;
            height = DesignObject.GetComponent().Height;
            if (DesignObject is IDesignObject)
            {
                left = ((IDesignObject)DesignObject).GetOffsetLeft();
                top = ((IDesignObject)DesignObject).GetOffsetTop();
            }
            System.Drawing.PointF[] points = new System.Drawing.PointF[2] { new System.Drawing.PointF(left, top), new System.Drawing.PointF(left + width, top + height) };
            if (!raw)
            {
                System.Drawing.Drawing2D.Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                matrix.TransformPoints(points);
            }
            if (x >= points[0].X && x <= points[1].X && y >= points[0].Y && y <= points[1].Y)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Reports the table canvas's state; without a table it is false.
        /// </summary>
        public override bool IsEmpty()
        {
            TableDesigner table = GetTableDesigner();
            if (table == null) return false;
            return table.GetCanvas().IsEmpty();
        }
        public override bool IsInSelection(TaggedMouseEventArgs e)
        {
            return false;
        }
        /// <summary>
        /// Looks only at the parent and the grandparent. A deeper TableDesigner is not found.
        /// </summary>
        TableDesigner GetTableDesigner()
        {
            IDesignObject parent = DesignObject.GetParent();
            if (parent is TableDesigner) return (TableDesigner)parent;
            else
            {
                parent = parent.GetParent();
                if (parent is TableDesigner) return (TableDesigner)parent;
                else return null;
            }
        }
        /// <summary>
        /// Each mouse event is handled only if the table's canvas handles it. Without a table the
        /// event is left unhandled.
        /// </summary>
        public override bool OnMouseDown(TaggedMouseEventArgs e)
        {
            TableDesigner table = GetTableDesigner();
            if (table == null) return false;
            return table.GetCanvas().OnMouseDown(e);
        }
        public override bool OnMouseMove(TaggedMouseEventArgs e)
        {
            TableDesigner table = GetTableDesigner();
            if (table == null) return false;
            return table.GetCanvas().OnMouseMove(e);
        }
        public override bool OnMouseUp(TaggedMouseEventArgs e)
        {
            TableDesigner table = GetTableDesigner();
            if (table == null) return false;
            return table.GetCanvas().OnMouseUp(e);
        }
        /// <summary>
        /// Returning true makes ProcessCommandKey ignore arrow keys for this tool.
        /// </summary>
        public override bool HasSelection()
        {
            return true;
        }
        /// <summary>
        /// Move and resize steps do nothing, so nothing in this tool repositions or resizes the
        /// object directly.
        /// </summary>
        public override void BeginMove(float x, float y, bool raw)
        {
        }
        public override void MoveTo(float x, float y, bool raw, bool allowTransfer)
        {
        }
        public override void EndMove(float x, float y, bool raw)
        {
        }
        public override void BeginResize(ResizeHandle handle, float x, float y, bool raw)
        {
        }
        public override void ResizeTo(ResizeHandle handle, float x, float y, bool raw)
        {
        }
        public override void EndResize(ResizeHandle handle, float x, float y, bool raw)
        {
        }
        /// <summary>
        /// Draws a semi-transparent blue rectangle over the object while it is selected. The
        /// position and size are multiplied by a per-unit scale taken from the matrix.
        /// </summary>
        public override void Draw(System.Drawing.Drawing2D.Matrix matrix, System.Drawing.Graphics graphics)
        {
            DesignSurface surface = DesignObject.GetBounds();
            float left = DesignObject.GetComponent().Left;
            float top = DesignObject.GetComponent().Top;
            float width = DesignObject.GetComponent().Width;
            float height = DesignObject.GetComponent().Height;
            if (DesignObject is IDesignObject)
            {
                left = ((IDesignObject)DesignObject).GetOffsetLeft();
                top = ((IDesignObject)DesignObject).GetOffsetTop();
            }
            // The scale is the transformed length of one unit, and translation cancels in the
            // difference. For example, a matrix that doubles sizes gives scaleX 2, so left 10 and
            // width 30 fill x 20 with width 60.
            System.Drawing.PointF[] points = new System.Drawing.PointF[2] { new System.Drawing.PointF(left, top), new System.Drawing.PointF(left + 1, top + 1) };
            matrix.TransformPoints(points);
            float scaleX = points[1].X - points[0].X;
            float scaleY = points[1].Y - points[0].Y;
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selection = surface.GetSelection();
            if (selection != null && selection.Contains(DesignObject))
            {
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 0, 0, 128));
                graphics.FillRectangle(brush, (int)(left * scaleX), (int)(top * scaleY), (int)(width * scaleX), (int)(height * scaleY));
            }
        }
    }
}
