/*
 * Lets the user edit the vertices and Bezier handles of a polyline or polygon on the designer
 * surface, and falls back to the base selection tool's frame and resize handling while no editing
 * mode is active. The mode field drives everything: the mouse, key and context-menu handlers
 * switch between Idle, Move, Add and Curve, and each handler branches on it. The mouse handlers
 * share the current selection (selectedPoint and selectedCurve), the drag anchor and the Add
 * preview position, so a press must come before the move and release that use them. Vertex and
 * handle positions are kept relative to the polyline's center point. Draw reads the same state to
 * paint the markers, and ClearSelection leaves editing, drops handles that were only shown,
 * recalculates bounds and rebuilds the hit mask.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using FastReport;
using static FastReport.PolyLineObject;
using App.Connections;
using App.Export;
using App.Designer;
using Resources;

namespace App.Designer.Objects
{
    /// <summary>
    /// Adds a per-point editing layer on top of SelectionTool. The closed flag decides whether the
    /// first and last points count as neighbours for curve handles, insertion and previews.
    /// </summary>
    class PolyLineEditTool : SelectionTool
    {
        /// <summary>
        /// Pixel mask of the object's area that IsOverHandle tests against. It is rebuilt when the
        /// component's size no longer matches the mask's size.
        /// </summary>
        private AlphaMask mask = null;
        /// <summary>
        /// Idle uses the base selection behaviour. Move drags vertices, Add inserts vertices, and
        /// Curve drags the two Bezier handles of the selected vertex.
        /// </summary>
        internal enum EditMode { Idle, Move, Add, Curve }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EditMode mode = EditMode.Idle;
        /// <summary>
        /// Hit radius in screen pixels. FindPointAt divides it by the zoom, so at zoom 2 a point is
        /// hit within 5 units. The same value is the pixel distance a press must travel before a
        /// drag counts.
        /// </summary>
        private const float PointHitSize = 10;
        private bool closed;
        /// <summary>
        /// Vertex drawn in red and used as the anchor for deleting, curve handles and Add
        /// insertion. It is compared by reference against the items in the polyline's point
        /// collection.
        /// </summary>
        private PolyPoint selectedPoint = null;
        /// <summary>
        /// One of selectedPoint's LeftCurve or RightCurve objects while a handle is being picked or
        /// dragged. Null means the vertex itself is the target.
        /// </summary>
        private PolyPoint selectedCurve = null;
        /// <summary>
        /// Snapshot of the points taken in BeginResize. ResizePoints scales a fresh clone of it
        /// each time, so repeated resize steps never compound the scaling.
        /// </summary>
        private PolyLineObject.PolyPointCollection savedPoints;
        private float savedCenterX;
        private float savedCenterY;
        /// <summary>
        /// Preview position for a new vertex in Add mode, in page units after snapping. OnMouseMove
        /// sets it, and Draw and OnMouseUp read it.
        /// </summary>
        private float newPointX;
        private float newPointY;
        /// <summary>
        /// False while the selected vertex shows a handle that CreateCurveHandles made up only for
        /// display. DropTemporaryCurves removes such handles, and dragging a handle sets its flag
        /// back to true so the handle stays.
        /// </summary>
        private bool leftCurveKept = true;
        private bool rightCurveKept = true;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem doneItem;
        private ToolStripMenuItem movePointsItem;
        private ToolStripMenuItem addPointsItem;
        private ToolStripMenuItem curveItem;
        private ToolStripMenuItem deleteItem;
        /// <summary>
        /// Counts presses in an editing mode that hit no point. The second one ends editing, and
        /// the idle OnMouseDown overload only starts editing while it is zero.
        /// </summary>
        private int clickCount = 0;

        public EditMode GetMode() => mode;

        public void SetMode(EditMode value) => mode = value;

        /// <summary>
        /// Builds the context menu once with all five items. UpdateContextMenu later changes only
        /// their visibility and text for the current mode.
        /// </summary>
        public PolyLineEditTool(IReportComponent designObject, bool isClosed)
            : base()
        {
            DesignObject = designObject;
            closed = isClosed;
            mask = new AlphaMask();
            contextMenu = new ContextMenuStrip();
            doneItem = new ToolStripMenuItem();
            doneItem.Text = UiStrings.PolyEditDone();
            doneItem.Click += OnDoneClick;
            movePointsItem = new ToolStripMenuItem();
            movePointsItem.Text = UiStrings.PolyEditMovePoints();
            movePointsItem.Click += OnMovePointsClick;
            addPointsItem = new ToolStripMenuItem();
            addPointsItem.Text = UiStrings.PolyEditAddPoints();
            addPointsItem.Click += OnAddPointsClick;
            curveItem = new ToolStripMenuItem();
            curveItem.Text = UiStrings.PolyEditBezier();
            curveItem.Click += OnCurveClick;
            deleteItem = new ToolStripMenuItem();
            deleteItem.Text = UiStrings.PolyEditDeletePoint();
            deleteItem.Click += OnDeleteClick;
            contextMenu.Items.Add(doneItem);
            contextMenu.Items.Add(movePointsItem);
            contextMenu.Items.Add(addPointsItem);
            contextMenu.Items.Add(curveItem);
            contextMenu.Items.Add(deleteItem);
        }

        /// <summary>
        /// Replaces the hit mask with a new one from CreateMask. ClearSelection calls it after
        /// editing, when the outline may have changed.
        /// </summary>
        public void ResetHitMask()
        {
            mask = CreateMask();
        }

        /// <summary>
        /// Returns true whenever any editing mode is active, a move is in progress, or the active
        /// handle is anything other than ResizeHandle.Left. ClearSelection sets all three back to
        /// the values that make this false.
        /// </summary>
        public override bool IsEmpty()
        {
            return GetMode() != EditMode.Idle || Moving || ActiveHandle != ResizeHandle.Left;
        }

        public void SetSelectedPoint(PolyPoint point)
        {
            selectedPoint = point;
        }

        /// <summary>
        /// Sets which items show for the current mode before the menu opens. The item for the mode
        /// already active is hidden. In Idle nothing is changed, so the items keep their previous
        /// state.
        /// </summary>
        private void UpdateContextMenu()
        {
            if (GetMode() == EditMode.Add)
            {
                doneItem.Text = UiStrings.PolyEditDone();
                doneItem.Visible = true;
                movePointsItem.Visible = true;
                addPointsItem.Visible = false;
                curveItem.Visible = true;
                deleteItem.Visible = false;
            }
            else if (GetMode() == EditMode.Move)
            {
                doneItem.Text = UiStrings.PolyEditDone();
                doneItem.Visible = true;
                movePointsItem.Visible = false;
                addPointsItem.Visible = true;
                curveItem.Visible = true;
                deleteItem.Text = UiStrings.PolyEditDeletePoint();
                // Delete only makes sense in Move mode when a vertex is selected.
                deleteItem.Visible = (selectedPoint != null);
            }
            else if (GetMode() == EditMode.Curve)
            {
                doneItem.Text = UiStrings.PolyEditDone();
                doneItem.Visible = true;
                movePointsItem.Visible = true;
                addPointsItem.Visible = true;
                curveItem.Visible = false;
                // The same Delete item either removes the selected handle or deletes the vertex,
                // and its text follows which one RemoveCurve or DeletePoint would act on.
                if (selectedCurve == null)
                {
                    deleteItem.Text = UiStrings.PolyEditDeletePoint();
                }
                else
                {
                    deleteItem.Text = UiStrings.PolyEditRemoveCurve();
                }
                if (selectedCurve == null && selectedPoint == null) deleteItem.Visible = false;
                else deleteItem.Visible = true;
            }
        }

        private void OnDoneClick(object sender, EventArgs e)
        {
            // Ends editing through ClearSelection, which also drops any temporary handles and
            // recalculates the bounds.
            if (GetMode() != EditMode.Idle) this.ClearSelection();
        }

        private void OnMovePointsClick(object sender, EventArgs e)
        {
            this.ClearSelection();
            this.SetMode(EditMode.Move);
        }

        private void OnAddPointsClick(object sender, EventArgs e)
        {
            this.ClearSelection();
            this.SetMode(EditMode.Add);
        }

        /// <summary>
        /// Curve mode needs handles on the selected vertex right away. The mode must be set before
        /// CreateCurveHandles, which does nothing outside Curve mode.
        /// </summary>
        private void OnCurveClick(object sender, EventArgs e)
        {
            this.ClearSelection();
            this.SetMode(EditMode.Curve);
            CreateCurveHandles();
        }

        /// <summary>
        /// Performs the same action as the Delete key in Move and Curve mode. In Curve mode a
        /// selected handle takes priority over the vertex.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (GetMode() == EditMode.Move)
            {
                if (selectedPoint != null)
                {
                    this.DeletePoint(selectedPoint);
                }
            }
            else if (GetMode() == EditMode.Curve)
            {
                if (selectedCurve != null)
                {
                    this.RemoveCurve(selectedPoint, selectedCurve);
                }
                else if (selectedPoint != null)
                {
                    this.DeletePoint(selectedPoint);
                }
            }
        }

        /// <summary>
        /// Hit-tests a page position against the selected vertex's two handles first and then
        /// against every vertex in order, returning the first match. isCurve tells whether a handle
        /// or a vertex was hit. Positions are made relative to the polyline center, and handles are
        /// stored as offsets from their vertex, so a handle sits at vertex plus offset. Because
        /// handles are tested first, a handle lying on top of a vertex wins.
        /// </summary>
        private PolyPoint FindPointAt(float x, float y, ref bool isCurve)
        {
            DesignSurface surface = DesignObject.GetBounds();
            ComponentBase component = DesignObject.GetComponent();
            if (component is PolyLineObject)
            {
                PolyLineObject polyLine = (PolyLineObject)component;
                float localX = x - DesignObject.GetBandLeft() - polyLine.CenterX;
                float localY = y - DesignObject.GetBandTop() - polyLine.CenterY;
                // Converts the screen-pixel radius to document units so the hit area looks the
                // same at every zoom.
                float tolerance = PointHitSize / surface.GetZoom();
                if (GetMode() == EditMode.Curve && selectedPoint != null)
                {
                    PolyPoint curve = selectedPoint.LeftCurve;
                    if (curve != null)
                    {
                        if (Math.Abs(selectedPoint.X + curve.X - localX) < tolerance && Math.Abs(selectedPoint.Y + curve.Y - localY) < tolerance)
                        {
                            isCurve = true;
                            return curve;
                        }
                    }
                    curve = selectedPoint.RightCurve;
                    if (curve != null)
                    {
                        if (Math.Abs(selectedPoint.X + curve.X - localX) < tolerance && Math.Abs(selectedPoint.Y + curve.Y - localY) < tolerance)
                        {
                            isCurve = true;
                            return curve;
                        }
                    }
                }
                foreach (PolyPoint point in polyLine.Points)
                {
                    if (Math.Abs(point.X - localX) < tolerance && Math.Abs(point.Y - localY) < tolerance)
                    {
                        isCurve = false;
                        return point;
                    }
                }
            }
            // Returns null when nothing is within tolerance or the component is not a polyline. In
            // that case isCurve keeps whatever value the caller passed in.
            return null;
        }

        /// <summary>
        /// In Curve mode, gives the selected vertex default handles where it has none. Each new
        /// handle points 30% of the way toward the neighbouring vertex and is marked as not kept.
        /// Example: vertex (0,0) with previous vertex (10,20) gets LeftCurve (3,6). An open line's
        /// first vertex gets no left handle and its last vertex gets no right handle.
        /// </summary>
        private void CreateCurveHandles()
        {
            ComponentBase component = DesignObject.GetComponent();
            if (component is PolyLineObject)
            {
                PolyLineObject polyLine = (PolyLineObject)component;
                if (selectedPoint != null)
                {
                    if (GetMode() == EditMode.Curve)
                    {
                        int index = this.IndexOfPoint(selectedPoint);
                        int count = polyLine.Points.Count;
                        if (selectedPoint.LeftCurve == null && (closed || index > 0))
                        {
                            // Adding count before the modulo wraps index 0 to the last point on
                            // closed shapes. With count 4, index 0 gives previous 3.
                            int previous = (index - 1 + count) % count;
                            float dx = (float)(polyLine.Points[previous].X - selectedPoint.X) * 0.3f;
                            float dy = (float)(polyLine.Points[previous].Y - selectedPoint.Y) * 0.3f;
                            selectedPoint.LeftCurve = new PolyPoint(dx, dy);
                            leftCurveKept = false;
                        }
                        else
                        {
                            leftCurveKept = true;
                        }
                        // An existing handle is marked kept, so DropTemporaryCurves never removes
                        // a handle the shape already had.
                        if (selectedPoint.RightCurve == null && (closed || index < polyLine.Points.Count - 1))
                        {
                            int next = (index + 1) % count;
                            float dx = (float)(polyLine.Points[next].X - selectedPoint.X) * 0.3f;
                            float dy = (float)(polyLine.Points[next].Y - selectedPoint.Y) * 0.3f;
                            selectedPoint.RightCurve = new PolyPoint(dx, dy);
                            rightCurveKept = false;
                        }
                        else
                        {
                            rightCurveKept = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the handles CreateCurveHandles made up for display and that the user never
        /// dragged. It must run before selectedPoint changes, otherwise the wrong vertex would be
        /// cleared.
        /// </summary>
        private void DropTemporaryCurves()
        {
            if (selectedPoint != null)
            {
                if (!leftCurveKept)
                {
                    selectedPoint.LeftCurve = null;
                }
                if (!rightCurveKept)
                {
                    selectedPoint.RightCurve = null;
                }
            }
        }

        private PolyPoint Direction(PolyPoint to, PolyPoint from)
        {
            return this.Direction(to.X, to.Y, from);
        }

        /// <summary>
        /// Returns the unit vector from `from` toward (x,y). Coincident points give (0,0) rather
        /// than dividing by zero.
        /// </summary>
        private PolyPoint Direction(float x, float y, PolyPoint from)
        {
            float dx = x - from.X;
            float dy = y - from.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            if (length == 0) return new PolyPoint(0, 0);
            dx /= length;
            dy /= length;
            return new PolyPoint(dx, dy);
        }

        private float Dot(PolyPoint first, PolyPoint second)
        {
            return this.Dot(first.X, first.Y, second);
        }

        private float Dot(float x, float y, PolyPoint vector)
        {
            return x * vector.X + y * vector.Y;
        }

        private float Cross(PolyPoint first, PolyPoint second)
        {
            return this.Cross(first.X, first.Y, second);
        }

        /// <summary>
        /// Gives the z component of the 2D cross product of (x,y) and vector, which is positive
        /// when vector lies counter-clockwise of (x,y).
        /// </summary>
        private float Cross(float x, float y, PolyPoint vector)
        {
            return x * vector.Y - vector.X * y;
        }

        /// <summary>
        /// Picks the neighbour whose direction from center is closer to the direction of the
        /// cursor, by comparing dot products of unit vectors. Example: center (0,0), previous
        /// (-10,0), next (10,0), cursor (5,1) give dots of about -0.98 and 0.98, so next is chosen.
        /// Ties go to next.
        /// </summary>
        private PolyPoint ChooseNeighbor(float x, float y, PolyPoint center, PolyPoint previous, PolyPoint next)
        {
            PolyPoint toCursor = this.Direction(x, y, center);
            PolyPoint toPrevious = this.Direction(previous, center);
            PolyPoint toNext = this.Direction(next, center);
            float previousDot = this.Dot(toPrevious, toCursor);
            float nextDot = this.Dot(toNext, toCursor);
            if (previousDot > nextDot) return previous;
            else return next;
        }

        /// <summary>
        /// Converts surface pixels to page units by removing the band node's offset and dividing by
        /// zoom. For example, e.X 250 with band.Left 50 at zoom 2 gives 100.
        /// </summary>
        private PointF ToPagePoint(TaggedMouseEventArgs e)
        {
            BandNode band = DesignObject.GetNode();
            DesignSurface surface = DesignObject.GetBounds();
            return new PointF((e.X - band.Left) / surface.GetZoom(), (e.Y - band.Top) / surface.GetZoom());
        }

        /// <summary>
        /// In Idle mode, resets the miss counter and defers to the base tool. In editing modes,
        /// left and right presses select a vertex or handle and, for left presses, arm a drag that
        /// OnMouseMove carries out. Editing presses are always consumed, and other buttons return
        /// false.
        /// </summary>
        public override bool OnMouseDown(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (GetMode() == EditMode.Idle)
            {
                clickCount = 0;
                return base.OnMouseDown(e);
            }
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                if (GetMode() == EditMode.Move || GetMode() == EditMode.Curve || GetMode() == EditMode.Add)
                {
                    PointF location = ToPagePoint(e);
                    ComponentBase component = DesignObject.GetComponent();
                    if (component is PolyLineObject)
                    {
                        PolyLineObject polyLine = (PolyLineObject)component;
                        bool isCurve = false;
                        PolyPoint hit = this.FindPointAt(location.X, location.Y, ref isCurve);
                        if (isCurve)
                        {
                            // When a handle is hit, selectedPoint is left unchanged because the
                            // handle belongs to it, and its temporary handles must stay.
                            if (hit != null) selectedCurve = hit;
                        }
                        else
                        {
                            // Handles of the previous vertex are discarded before the selection
                            // can move to another vertex. A miss keeps the current vertex
                            // selected.
                            DropTemporaryCurves();
                            if (hit != null)
                            {
                                if (GetMode() == EditMode.Add && hit != null) selectedPoint = hit;
                                else selectedPoint = hit;
                            }
                            selectedCurve = null;
                        }
                        // Add mode only records the press position, and the vertex is inserted on
                        // release. A press on a vertex resets DragStarted, so the drag threshold
                        // applies again for the next preview.
                        if (GetMode() == EditMode.Add)
                        {
                            DragStartX = e.X;
                            DragStartY = e.Y;
                            if (hit != null) DragStarted = false;
                            Moving = false;
                            return true;
                        }
                        // Handle hit-testing is repeated here against the possibly new
                        // selectedPoint. When both handles overlap the cursor, the right handle
                        // wins because it is tested last.
                        float localX = location.X - DesignObject.GetBandLeft() - polyLine.CenterX;
                        float localY = location.Y - DesignObject.GetBandTop() - polyLine.CenterY;
                        float tolerance = PointHitSize / surface.GetZoom();
                        selectedCurve = null;
                        if (GetMode() == EditMode.Curve && selectedPoint != null)
                        {
                            PolyPoint curve = selectedPoint.LeftCurve;
                            if (curve != null)
                            {
                                if (Math.Abs(selectedPoint.X + curve.X - localX) < tolerance && Math.Abs(selectedPoint.Y + curve.Y - localY) < tolerance)
                                {
                                    selectedCurve = curve;
                                }
                            }
                            curve = selectedPoint.RightCurve;
                            if (curve != null)
                            {
                                if (Math.Abs(selectedPoint.X + curve.X - localX) < tolerance && Math.Abs(selectedPoint.Y + curve.Y - localY) < tolerance)
                                {
                                    selectedCurve = curve;
                                }
                            }
                        }
                        // StartLeft and StartTop keep the target's position at the press, and
                        // OnMouseMove adds the transformed pointer delta to them. A handle stores
                        // its offset and a vertex stores its center-relative position.
                        if (e.Button == MouseButtons.Left)
                        {
                            if (selectedCurve != null)
                            {
                                DragStarted = false;
                                Moving = true;
                                StartLeft = selectedCurve.X;
                                StartTop = selectedCurve.Y;
                                DragStartX = e.X;
                                DragStartY = e.Y;
                            }
                            else if (selectedPoint != null)
                            {
                                DragStarted = false;
                                Moving = true;
                                StartLeft = selectedPoint.X;
                                StartTop = selectedPoint.Y;
                                DragStartX = e.X;
                                DragStartY = e.Y;
                            }
                            // A press that hits nothing counts as a miss, and two misses in a row
                            // leave editing. A hit resets the count.
                            if (hit == null)
                            {
                                clickCount++;
                                if (clickCount == 2) this.ClearSelection();
                                return true;
                            }
                            clickCount = 0;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// With the left button held in Move or Curve mode, drags the selected vertex or handle.
        /// Without the button, updates the hover cursor or, in Add mode, the snapped preview
        /// position for the next vertex. Every event in an editing mode is consumed, and only Idle
        /// mode reaches the base tool.
        /// </summary>
        public override bool OnMouseMove(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (GetMode() != EditMode.Idle)
            {
                bool controlDown = false;
                // Holding Ctrl is passed to the snapper, which uses it to change how snapping
                // behaves.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control) controlDown = true;
                if (e.Button == MouseButtons.Left)
                {
                    if (GetMode() == EditMode.Move || GetMode() == EditMode.Curve)
                    {
                        ComponentBase component = DesignObject.GetComponent();
                        if (Moving && selectedPoint != null && component is PolyLineObject)
                        {
                            PolyLineObject polyLine = (PolyLineObject)component;
                            if (!DragStarted)
                            {
                                // Movement below PointHitSize pixels on both axes is ignored until
                                // the drag has started, so a click does not nudge the point. Once
                                // past the threshold, DragStarted keeps every later event live.
                                if (Math.Abs(DragStartX - e.X) < PointHitSize && Math.Abs(DragStartY - e.Y) < PointHitSize) return true;
                                DragStarted = true;
                            }
                            // Both the press position and the current position go through the
                            // inverted surface transform, so their difference is in object units
                            // whatever the zoom or rotation.
                            PointF[] points = new PointF[] { new PointF(DragStartX, DragStartY), new PointF(e.X, e.Y) };
                            System.Drawing.Drawing2D.Matrix transform = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                            transform.Invert();
                            transform.TransformPoints(points);
                            BandNode band = DesignObject.GetNode();
                            float dx = points[1].X - points[0].X;
                            float dy = points[1].Y - points[0].Y;
                            float newX = StartLeft + dx;
                            float newY = StartTop + dy;
                            // Only vertices are snapped. The center-relative value is moved to
                            // page coordinates, snapped, clamped vertically to the band height,
                            // and then moved back. Handles are offsets and are neither snapped nor
                            // clamped.
                            if (selectedCurve == null)
                            {
                                newX += polyLine.CenterX;
                                newY += polyLine.CenterY;
                                newX += DesignObject.GetBandLeft();
                                newY += DesignObject.GetBandTop();
                                SnapHelper.GetInstance().Snap(surface, controlDown, ref newX, ref newY);
                                if (newY < 0) newY = 0;
                                if (newY > band.GetBand().Height) newY = band.GetBand().Height;
                                newX -= DesignObject.GetBandLeft();
                                newY -= DesignObject.GetBandTop();
                                newX -= polyLine.CenterX;
                                newY -= polyLine.CenterY;
                            }
                            if (selectedCurve != null)
                            {
                                // Dragging a handle makes it permanent, so DropTemporaryCurves
                                // will keep it.
                                if (selectedPoint.LeftCurve == selectedCurve)
                                {
                                    leftCurveKept = true;
                                }
                                else
                                {
                                    rightCurveKept = true;
                                }
                                selectedCurve.X = newX;
                                selectedCurve.Y = newY;
                            }
                            else
                            {
                                selectedPoint.X = newX;
                                selectedPoint.Y = newY;
                            }
                        }
                    }
                }
                else
                {
                    PointF location = ToPagePoint(e);
                    if (GetMode() == EditMode.Move || GetMode() == EditMode.Curve)
                    {
                        bool isCurve = false;
                        PolyPoint hit = this.FindPointAt(location.X, location.Y, ref isCurve);
                        if (hit == null)
                        {
                            surface.SetCursor(Cursors.Default);
                        }
                        else
                        {
                            surface.SetCursor(Cursors.Cross);
                        }
                    }
                    else if (GetMode() == EditMode.Add)
                    {
                        // The Add preview uses the same start threshold as a drag. Until
                        // DragStarted is set, newPointX and newPointY keep their last values.
                        if (!DragStarted)
                        {
                            if (Math.Abs(DragStartX - e.X) < PointHitSize && Math.Abs(DragStartY - e.Y) < PointHitSize) return true;
                            DragStarted = true;
                        }
                        newPointX = location.X;
                        newPointY = location.Y;
                        SnapHelper.GetInstance().Snap(surface, controlDown, ref newPointX, ref newPointY);
                        BandNode band = DesignObject.GetNode();
                        if (newPointY < 0) newPointY = 0;
                        if (newPointY > band.GetBand().Height) newPointY = band.GetBand().Height;
                        surface.SetCursor(Cursors.Cross);
                    }
                }
                return true;
            }
            return base.OnMouseMove(e);
        }

        /// <summary>
        /// Finishes the action the press began. In Add mode it inserts a vertex at the preview
        /// position. In Move and Curve mode it ends the drag. A right release selects a vertex or
        /// opens the context menu. Idle mode goes to the base tool.
        /// </summary>
        public override bool OnMouseUp(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (GetMode() == EditMode.Idle)
            {
                return base.OnMouseUp(e);
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (GetMode() == EditMode.Add)
                    {
                        // Without movement past the threshold there is no preview position, so no
                        // vertex is inserted.
                        if (!DragStarted) return true;
                        ComponentBase component = DesignObject.GetComponent();
                        if (component is PolyLineObject)
                        {
                            PolyLineObject polyLine = (PolyLineObject)component;
                            float x, y;
                            bool controlDown = false;
                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control) controlDown = true;
                            // Snapping happens again on release. The Add preview already snapped
                            // these values in OnMouseMove, so with snapping on this is normally a
                            // no-op.
                            SnapHelper.GetInstance().Snap(surface, controlDown, ref newPointX, ref newPointY);
                            // Converts the page-unit preview into the center-relative coordinates
                            // the points are stored in. This mirrors what FindPointAt does when
                            // hit-testing.
                            x = newPointX - polyLine.CenterX;
                            y = newPointY - polyLine.CenterY;
                            x -= DesignObject.GetBandLeft();
                            y -= DesignObject.GetBandTop();
                            int selectedIndex = -1;
                            if (selectedPoint != null) selectedIndex = this.IndexOfPoint(selectedPoint);
                            int previousIndex = -1;
                            int nextIndex = -1;
                            // Works out the two vertices next to the selected one. Ends of an open
                            // line, or no selection (index -1), leave both at -1, and the new
                            // vertex is then appended at the end.
                            if (selectedIndex > 0 && selectedIndex < polyLine.Points.Count - 1)
                            {
                                previousIndex = selectedIndex - 1;
                                nextIndex = selectedIndex + 1;
                            }
                            else if (closed && selectedIndex == 0)
                            {
                                previousIndex = polyLine.Points.Count - 1;
                                nextIndex = selectedIndex + 1;
                            }
                            else if (closed && selectedIndex == polyLine.Points.Count - 1)
                            {
                                previousIndex = selectedIndex - 1;
                                nextIndex = 0;
                            }
                            PolyPoint neighbor = null;
                            // previousIndex equal to nextIndex happens on a closed shape with two
                            // points, where both neighbours are the same vertex. It is treated
                            // like having no neighbours.
                            if (previousIndex != -1 && nextIndex != -1 && previousIndex != nextIndex)
                            {
                                neighbor = this.ChooseNeighbor(x, y, polyLine.Points[selectedIndex], polyLine.Points[previousIndex], polyLine.Points[nextIndex]);
                            }
                            PolyPoint newPoint = new PolyPoint(x, y);
                            // The new vertex becomes the selection, so successive releases keep
                            // extending from the latest point.
                            selectedPoint = newPoint;
                            if (neighbor != null)
                            {
                                // Insertion goes on the side of the chosen neighbour. With
                                // [A,B,C], B selected and the cursor toward A, the new point goes
                                // to index 1, giving [A,new,B,C].
                                if (neighbor == polyLine.Points[previousIndex])
                                {
                                    polyLine.Points.Insert(selectedIndex, newPoint);
                                }
                                else
                                {
                                    polyLine.Points.Insert(selectedIndex + 1, newPoint);
                                }
                            }
                            else
                            {
                                polyLine.Points.Add(newPoint);
                            }
                        }
                        return true;
                    }
                    else if (GetMode() == EditMode.Move || GetMode() == EditMode.Curve)
                    {
                        Moving = false;
                        // A press that started point editing (a double-click) began an object move
                        // whose end never comes: its snap guides go with it.
                        SnapHelper.GetCurrent().Reset();
                        // After a vertex (not a handle) was pressed or dragged, handles are
                        // prepared for the vertex that is now selected. In Move mode
                        // CreateCurveHandles does nothing.
                        if (selectedCurve == null)
                        {
                            CreateCurveHandles();
                        }
                        return true;
                    }
                }
                else if (GetMode() != EditMode.Idle && e.Button == MouseButtons.Right)
                {
                    // In Add mode a right click on a vertex only moves the insertion anchor to it
                    // and does not open the menu.
                    if (GetMode() == EditMode.Add)
                    {
                        bool isCurve = false;
                        PointF location = ToPagePoint(e);
                        PolyPoint hit = this.FindPointAt(location.X, location.Y, ref isCurve);
                        if (!isCurve && hit != null)
                        {
                            selectedPoint = hit;
                            selectedCurve = null;
                            return true;
                        }
                    }
                    // The drag state is reset so that the next left press starts a fresh threshold
                    // check.
                    UpdateContextMenu();
                    DragStartX = e.X;
                    DragStartY = e.Y;
                    DragStarted = false;
                    Moving = false;
                    contextMenu.Show(surface.GetControl(), new Point(e.PointX, e.PointY));
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Finds the position of a point by reference identity, not by coordinates. Returns -1 when
        /// the point is absent or the component is not a polyline.
        /// </summary>
        private int IndexOfPoint(PolyPoint point)
        {
            ComponentBase component = DesignObject.GetComponent();
            if (!(component is PolyLineObject)) return -1;
            PolyLineObject polyLine = (PolyLineObject)component;
            int index = 0;
            foreach (PolyPoint item in polyLine.Points)
            {
                if (item == point) return index;
                index++;
            }
            return -1;
        }

        public override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Removes a vertex by index. When it is the first or the last vertex, its neighbour
        /// becomes the new end, so that neighbour's now-outward handle is cleared first. Example:
        /// deleting index 0 clears LeftCurve on the old index 1. Clears the selection if the
        /// deleted vertex was selected.
        /// </summary>
        private void DeletePoint(PolyPoint point)
        {
            ComponentBase component = DesignObject.GetComponent();
            if (!(component is PolyLineObject)) return;
            PolyLineObject polyLine = (PolyLineObject)component;
            int index = this.IndexOfPoint(point);
            if (index == 0 && polyLine.Points.Count > 1)
            {
                polyLine.Points[1].LeftCurve = null;
            }
            else if (index == polyLine.Points.Count - 1 && polyLine.Points.Count > 1)
            {
                polyLine.Points[polyLine.Points.Count - 2].RightCurve = null;
            }
            polyLine.Points.Remove(index);
            if (point == selectedPoint) selectedPoint = null;
        }

        /// <summary>
        /// Clears whichever handle of the point is the given handle object, matched by reference.
        /// If it matches neither, nothing changes.
        /// </summary>
        private void RemoveCurve(PolyPoint point, PolyPoint curve)
        {
            if (point.LeftCurve == curve)
            {
                point.LeftCurve = null;
            }
            else if (point.RightCurve == curve)
            {
                point.RightCurve = null;
            }
        }

        /// <summary>
        /// The base tool handles keys first, and anything it marks handled is skipped. Enter
        /// switches between editing and Add mode, Escape leaves editing, and Delete removes the
        /// current target. DontEdit blocks entering Add mode and DontDelete blocks Delete.
        /// </summary>
        public override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Handled) return;
            ComponentBase component = DesignObject.GetComponent();
            if (!(component is PolyLineObject)) return;
            PolyLineObject polyLine = (PolyLineObject)component;
            if (e.KeyCode == Keys.Enter)
            {
                if (GetMode() != EditMode.Idle)
                {
                    this.ClearSelection();
                }
                else
                {
                    if (DesignObject.GetComponent().HasRestriction(Restrictions.DontEdit)) return;
                    this.SetMode(EditMode.Add);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (GetMode() != EditMode.Idle)
                {
                    this.ClearSelection();
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (DesignObject.GetComponent().HasRestriction(Restrictions.DontDelete)) return;
                // In Add mode Delete does not remove anything and leaves editing instead. Setting
                // Handled makes the key count as used.
                if (GetMode() == EditMode.Add)
                {
                    this.ClearSelection();
                    e.Handled = true;
                }
                else if (GetMode() == EditMode.Move)
                {
                    if (selectedPoint != null)
                    {
                        this.DeletePoint(selectedPoint);
                        e.Handled = true;
                    }
                }
                else if (GetMode() == EditMode.Curve)
                {
                    if (selectedCurve != null)
                    {
                        this.RemoveCurve(selectedPoint, selectedCurve);
                        e.Handled = true;
                    }
                    else if (selectedPoint != null)
                    {
                        this.DeletePoint(selectedPoint);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Enters Move mode with the last vertex selected, unless the component carries the
        /// DontEdit restriction. The miss counter starts again from zero.
        /// </summary>
        public void StartEditing()
        {
            if (DesignObject.GetComponent().HasRestriction(Restrictions.DontEdit)) return;
            this.SetMode(EditMode.Move);
            clickCount = 0;
            ComponentBase component = DesignObject.GetComponent();
            if (component is PolyLineObject)
            {
                PolyLineObject polyLine = (PolyLineObject)component;
                selectedPoint = polyLine.Points.Last();
            }
        }

        /// <summary>
        /// Leaves editing and puts the tool back into its idle state. Temporary handles are dropped
        /// while the mode is still Curve and the kept flags still apply, and only then are the
        /// flags reset. The bounds are recalculated from the edited points, and the hit mask is
        /// rebuilt to match.
        /// </summary>
        public override void ClearSelection()
        {
            base.ClearSelection();
            if (GetMode() == EditMode.Curve) DropTemporaryCurves();
            leftCurveKept = true;
            rightCurveKept = true;
            this.SetMode(EditMode.Idle);
            ActiveHandle = ResizeHandle.Left;
            Moving = false;
            ComponentBase component = DesignObject.GetComponent();
            if (component is PolyLineObject)
            {
                PolyLineObject polyLine = (PolyLineObject)component;
                polyLine.RecalculateBounds();
            }
            ResetHitMask();
            DesignObject.GetBounds().SetStatusText(UiStrings.PolyEditStatus());
        }

        /// <summary>
        /// Returns true when the point, after the inverse surface transform unless untransformed is
        /// set, falls on an opaque pixel of the mask. Positions left of or above the object, or at
        /// or past its floored width and height, are misses. The mask is rebuilt first if the
        /// component's size has changed.
        /// </summary>
        public override bool IsOverHandle(float x, float y, bool untransformed)
        {
            float left = -1;
            float top = -1;
            float width = -1;
            float height = -1;
            DesignSurface surface = DesignObject.GetBounds();
            if (surface == null) return false;
            left = DesignObject.GetComponent().Left;
            top = DesignObject.GetComponent().Top;
            width = DesignObject.GetComponent().Width;
            height = DesignObject.GetComponent().Height;
            if (!base.IsSamePixel(mask.GetWidth(), width) || !base.IsSamePixel(mask.GetHeight(), height)) mask = CreateMask();
            PointF[] points = new PointF[] { new PointF(x, y) };
            float localX, localY;
            if (!untransformed)
            {
                System.Drawing.Drawing2D.Matrix transform = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                transform.Invert();
                transform.TransformPoints(points);
            }
            localX = points[0].X;
            localY = points[0].Y;
            localX -= left;
            localY -= top;
            if (localX < 0 || localY < 0) return false;
            if (Math.Floor(localX) >= Math.Floor(width) || Math.Floor(localY) >= Math.Floor(height)) return false;
            if (mask.GetPixel((int)Math.Floor(localX), (int)Math.Floor(localY))) return true;

            return false;
        }

        /// <summary>
        /// Takes a snapshot of the points and center at the start of a resize. Each ResizeTo step
        /// scales from this snapshot, not from the already-scaled points.
        /// </summary>
        public override void BeginResize(ResizeHandle handle, float x, float y, bool untransformed)
        {
            base.BeginResize(handle, x, y, untransformed);
            ComponentBase component = DesignObject.GetComponent();
            if (!(component is PolyLineObject)) return;
            PolyLineObject polyLine = (PolyLineObject)component;
            savedPoints = polyLine.Points.Clone();
            savedCenterX = polyLine.CenterX;
            savedCenterY = polyLine.CenterY;
        }

        /// <summary>
        /// Moves the edges named by the handle by the transformed pointer delta from DragStartX and
        /// DragStartY, snaps them, and clamps top and bottom to the band height. If an edge crosses
        /// its opposite, the two are swapped. The object is then placed at the new top-left corner
        /// and its points are rescaled to the new size.
        /// </summary>
        public override void ResizeTo(ResizeHandle handle, float x, float y, bool untransformed)
        {
            DesignSurface surface = DesignObject.GetBounds();
            ComponentBase component = DesignObject.GetComponent();
            if (!(component is PolyLineObject)) return;
            PolyLineObject polyLine = (PolyLineObject)component;
            PointF[] points = new PointF[] { new PointF(DragStartX, DragStartY), new PointF(x, y) };
            float dx, dy, zero, left, top, right, bottom;
            BandNode band;
            if (!untransformed)
            {
                System.Drawing.Drawing2D.Matrix transform = surface.GetTransform(DesignObject.GetNode(), false);
                transform.Invert();
                transform.TransformPoints(points);
            }
            dx = points[1].X - points[0].X;
            dy = points[1].Y - points[0].Y;
            // zero takes the snapper's output for the axis the handle does not move, so the real
            // edges on that axis stay as they are.
            zero = 0;
            left = StartLeft;
            top = StartTop;
            right = StartLeft + StartWidth;
            bottom = StartTop + StartHeight;
            if (handle == ResizeHandle.TopLeft)
            {
                left += dx;
                top += dy;
                SnapHelper.GetInstance().Snap(surface, ref left, ref top);
            }
            else if (handle == ResizeHandle.Right)
            {
                // The Right handle moves the right and top edges together.
                right += dx;
                top += dy;
                SnapHelper.GetInstance().Snap(surface, ref right, ref top);
            }
            else if (handle == ResizeHandle.RightEdge)
            {
                // RightEdge moves the left and bottom edges.
                left += dx;
                bottom += dy;
                SnapHelper.GetInstance().Snap(surface, ref left, ref bottom);
            }
            else if (handle == ResizeHandle.Top)
            {
                // The Top handle moves the right and bottom edges.
                right += dx;
                bottom += dy;
                SnapHelper.GetInstance().Snap(surface, ref right, ref bottom);
            }
            else if (handle == ResizeHandle.TopEdge)
            {
                left += dx;
                SnapHelper.GetInstance().Snap(surface, ref left, ref zero);
            }
            else if (handle == ResizeHandle.Bottom)
            {
                top += dy;
                SnapHelper.GetInstance().Snap(surface, ref zero, ref top);
            }
            else if (handle == ResizeHandle.BottomEdge)
            {
                right += dx;
                SnapHelper.GetInstance().Snap(surface, ref right, ref zero);
            }
            else if (handle == ResizeHandle.Center)
            {
                bottom += dy;
                SnapHelper.GetInstance().Snap(surface, ref zero, ref bottom);
            }
            band = DesignObject.GetNode();
            if (top < 0) top = 0;
            if (bottom < 0) bottom = 0;
            if (top > band.GetBand().Height) top = band.GetBand().Height;
            if (bottom > band.GetBand().Height) bottom = band.GetBand().Height;
            // Swapping keeps the width and height non-negative when the user drags an edge past
            // its opposite one.
            if (left > right)
            {
                float swap = right;
                right = left;
                left = swap;
            }
            if (top > bottom)
            {
                float swap = bottom;
                bottom = top;
                top = swap;
            }
            DesignObject.SetBandLeft(left);
            DesignObject.SetBandTop(top);
            this.ResizePoints(right - left, bottom - top);
        }

        /// <summary>
        /// Scales the saved center and every saved point by the ratio of the new size to the start
        /// size, then sets the component's size. Example: StartWidth 100 resized to 150 gives
        /// scaleX 1.5, so center 50 becomes 75 and a point at -20 becomes -30. The loop count comes
        /// from the live collection, and the values come from a new clone of the snapshot.
        /// </summary>
        private void ResizePoints(float width, float height)
        {
            DesignSurface surface = DesignObject.GetBounds();
            ComponentBase component = DesignObject.GetComponent();
            if (!(component is PolyLineObject)) return;
            PolyLineObject polyLine = (PolyLineObject)component;
            float scaleX = width / StartWidth;
            float scaleY = height / StartHeight;
            polyLine.CenterX = savedCenterX * scaleX;
            polyLine.CenterY = savedCenterY * scaleY;
            PolyPointCollection points = savedPoints.Clone();
            for (int index = 0; index < polyLine.Points.Count; index++)
            {
                PolyPoint point = points[index];
                point.ScaleX(scaleX);
                point.ScaleY(scaleY);
                polyLine.Points[index] = point;
            }
            DesignObject.GetComponent().Width = width;
            DesignObject.GetComponent().Height = height;
        }

        /// <summary>
        /// After the resize, rebuilds the hit mask only when the component's final size differs
        /// from the mask's size.
        /// </summary>
        public override void EndResize(ResizeHandle handle, float x, float y, bool untransformed)
        {
            base.EndResize(handle, x, y, untransformed);
            float width = DesignObject.GetComponent().Width;
            float height = DesignObject.GetComponent().Height;
            if (!base.IsSamePixel(mask.GetWidth(), width) || !base.IsSamePixel(mask.GetHeight(), height)) mask = CreateMask();
        }

        /// <summary>
        /// A left click on an idle tool starts editing. The clickCount check prevents this when the
        /// click that just left editing also reaches this handler.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (GetMode() == EditMode.Idle && clickCount == 0) StartEditing();
            }
        }

        /// <summary>
        /// Paints the edit overlay. The transform's scale is measured by mapping a one-unit step
        /// from the object's corner, and every document coordinate is then multiplied by that
        /// scale. Editing modes draw vertex markers, handles and the Add preview, and Idle mode
        /// draws the frame and resize handles.
        /// </summary>
        public override void Draw(System.Drawing.Drawing2D.Matrix matrix, Graphics graphics)
        {
            base.Draw(matrix, graphics);
            DesignSurface surface = DesignObject.GetBounds();
            float left = DesignObject.GetComponent().Left;
            float top = DesignObject.GetComponent().Top;
            float width = DesignObject.GetComponent().Width;
            float height = DesignObject.GetComponent().Height;
            PointF[] corners = new PointF[] { new PointF(left, top), new PointF(left + 1, top + 1) };
            matrix.TransformPoints(corners);
            float scaleX = corners[1].X - corners[0].X;
            float scaleY = corners[1].Y - corners[0].Y;
            if (GetMode() != EditMode.Idle)
            {
                ComponentBase component = DesignObject.GetComponent();
                if (component is PolyLineObject)
                {
                    PolyLineObject polyLine = (PolyLineObject)component;
                    int selectedIndex = -1;
                    if (selectedPoint != null) selectedIndex = this.IndexOfPoint(selectedPoint);
                    int index = 0;
                    foreach (PolyPoint point in polyLine.Points)
                    {
                        // Points are relative to the polyline center, so both the object's
                        // position and its center are added before scaling.
                        float offsetX = left + polyLine.CenterX;
                        float offsetY = top + polyLine.CenterY;
                        float pointX = point.X + offsetX;
                        float pointY = point.Y + offsetY;
                        pointX *= scaleX;
                        pointY *= scaleY;
                        Brush brush = Brushes.Black;
                        if (GetMode() == EditMode.Move || GetMode() == EditMode.Curve || GetMode() == EditMode.Add)
                        {
                            if (point == selectedPoint)
                            {
                                brush = Brushes.Red;
                            }
                        }
                        // Each vertex is a 10-pixel dot centered on its position, red when
                        // selected and black otherwise.
                        graphics.FillEllipse(brush, (int)pointX - 5, (int)pointY - 5, 10, 10);
                        Pen pen = new Pen(Color.LightGray, 1);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        // Only the selected vertex shows its handles. They are blue, green when
                        // selected, and joined to the vertex by a dotted gray line.
                        if (GetMode() == EditMode.Curve && point == selectedPoint)
                        {
                            Brush curveBrush = Brushes.Blue;
                            if (point.LeftCurve != null)
                            {
                                float curveX = point.X + offsetX + point.LeftCurve.X;
                                float curveY = point.Y + offsetY + point.LeftCurve.Y;
                                curveX *= scaleX;
                                curveY *= scaleY;
                                if (point.LeftCurve == selectedCurve) curveBrush = Brushes.Green;
                                graphics.FillEllipse(curveBrush, (int)curveX - 5, (int)curveY - 5, 10, 10);
                                graphics.DrawLine(pen, pointX, pointY, curveX, curveY);
                            }
                            curveBrush = Brushes.Blue;
                            if (point.RightCurve != null)
                            {
                                float curveX = point.X + offsetX + point.RightCurve.X;
                                float curveY = point.Y + offsetY + point.RightCurve.Y;
                                curveX *= scaleX;
                                curveY *= scaleY;
                                if (point.RightCurve == selectedCurve) curveBrush = Brushes.Green;
                                graphics.FillEllipse(curveBrush, (int)curveX - 5, (int)curveY - 5, 10, 10);
                                graphics.DrawLine(pen, pointX, pointY, curveX, curveY);
                            }
                        }
                        // The Add preview uses the same neighbour rules as OnMouseUp, but works in
                        // scaled screen coordinates. The dotted lines show where the new vertex
                        // would join the outline.
                        if (GetMode() == EditMode.Add && index == selectedIndex)
                        {
                            float cursorX = newPointX;
                            float cursorY = newPointY;
                            // newPointX and newPointY are page units, so the parent's
                            // ScalePosition converts them before the same scale factor is applied.
                            DesignObject.GetParent().ScalePosition(ref cursorX, ref cursorY);
                            cursorX *= scaleX;
                            cursorY *= scaleY;
                            PolyPoint neighbor = null;
                            int previousIndex = -1;
                            int nextIndex = -1;
                            if (index > 0 && index < polyLine.Points.Count - 1)
                            {
                                previousIndex = index - 1;
                                nextIndex = index + 1;
                            }
                            else if (closed && index == 0)
                            {
                                previousIndex = polyLine.Points.Count - 1;
                                nextIndex = index + 1;
                            }
                            else if (closed && index == polyLine.Points.Count - 1)
                            {
                                previousIndex = index - 1;
                                nextIndex = 0;
                            }
                            if (previousIndex != -1 && nextIndex != -1 && previousIndex != nextIndex)
                            {
                                float centerX = polyLine.Points[index].X + offsetX;
                                float centerY = polyLine.Points[index].Y + offsetY;
                                centerX *= scaleX;
                                centerY *= scaleY;
                                float previousX = polyLine.Points[previousIndex].X + offsetX;
                                float previousY = polyLine.Points[previousIndex].Y + offsetY;
                                previousX *= scaleX;
                                previousY *= scaleY;
                                float nextX = polyLine.Points[nextIndex].X + offsetX;
                                float nextY = polyLine.Points[nextIndex].Y + offsetY;
                                nextX *= scaleX;
                                nextY *= scaleY;
                                neighbor = this.ChooseNeighbor(cursorX, cursorY, new PolyPoint(centerX, centerY), new PolyPoint(previousX, previousY), new PolyPoint(nextX, nextY));
                            }
                            if (neighbor != null)
                            {
                                graphics.DrawLine(pen, cursorX, cursorY, neighbor.X, neighbor.Y);
                            }
                            else if (closed && index == polyLine.Points.Count - 1)
                            {
                                float firstX = polyLine.Points[0].X + offsetX;
                                float firstY = polyLine.Points[0].Y + offsetY;
                                firstX *= scaleX;
                                firstY *= scaleY;
                                graphics.DrawLine(pen, cursorX, cursorY, firstX, firstY);
                            }
                            graphics.DrawLine(pen, pointX, pointY, cursorX, cursorY);
                        }
                        index++;
                    }
                }
            }
            else
            {
                // In Idle mode the frame is solid black for the primary or any selected object,
                // and dashed light gray otherwise.
                Pen framePen;
                System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selection = surface.GetSelectedObjects();
                if (surface.GetPrimaryObject() == DesignObject || selection.Contains(DesignObject))
                {
                    framePen = Pens.Black;
                }
                else
                {
                    framePen = new Pen(Color.LightGray, 1);
                    framePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                }
                graphics.DrawRectangle(framePen, (int)(left * scaleX), (int)(top * scaleY), (int)(width * scaleX), (int)(height * scaleY));
                System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selected = surface.GetSelectedObjects();
                // The first selected object gets eight square handles at the corners and edge
                // midpoints. Other selected objects get them from DrawHandles.
                if (selected != null && selected.Count > 0 && selected[0] == DesignObject)
                {
                    graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)((top + height * 0.5f) * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)((top + height * 0.5f) * scaleY) - 5, 10, 10);
                    graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
                }
                else if (selected != null && selected.Count > 0 && selected.Contains(DesignObject))
                {
                    this.DrawHandles(graphics, left, top, width, height, scaleX, scaleY);
                }
            }
        }

        /// <summary>
        /// Resizes to the given width and height from the component's current left and top. Only
        /// the right and bottom corner is snapped, with the snapper's flag always true, and bottom
        /// is clamped to the band height. Each side is kept at least one unit long before the
        /// points are rescaled through ResizePoints, so a width of 0 becomes 1.
        /// </summary>
        protected override bool ApplyResizeBounds(float width, float height, bool snap, bool untransformed)
        {
            float left = DesignObject.GetComponent().Left;
            float top = DesignObject.GetComponent().Top;
            float right = DesignObject.GetComponent().Left + width;
            float bottom = DesignObject.GetComponent().Top + height;
            DesignSurface surface = DesignObject.GetBounds();
            DesignObject.GetParent().AdjustPosition(ref left, ref top);
            DesignObject.GetParent().AdjustPosition(ref right, ref bottom);
            if (snap) SnapHelper.GetInstance().Snap(surface, true, ref right, ref bottom);
            BandNode band = DesignObject.GetNode();
            if (bottom > band.GetBand().Height) bottom = band.GetBand().Height;
            if (right - left <= 0) right = left + 1;
            if (bottom - top <= 0) bottom = top + 1;
            this.ResizePoints(right - left, bottom - top);
            return true;
        }
    }
}
