/*
 * Lets the designer hit-test, drag, resize and draw a line component whose two ends are (Left,
 * Top) and (Left + Width, Top + Height). For hit tests, the ends are mapped through the surface
 * matrix into pointer coordinates. For drags, the pointer points are mapped back through the
 * inverted matrix. OnMouseMove routes events. While ActiveHandle is Left and no move is running,
 * it only picks a cursor from HitTestHandle and IsOverHandle. Otherwise it hands the pointer to
 * MoveTo or ResizeTo, which measure from the DragStartX/DragStartY and Start* values held in the
 * base class.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.ComponentModel;
using FastReport;
using App.Connections;
using App.Export;

namespace App.Designer.Objects
{
	/// <summary>
	/// Selection tool for line objects.
	/// </summary>
	internal class LineSelectionTool : SelectionTool
	{
		public LineSelectionTool(IReportComponent component)
		{
			DesignObject = component;
		}

		#region Public methods

		/// <summary>
		/// Returns TopLeft when the pointer is within 5 units of the start point on both axes, and
		/// Top when it is near the end point. Otherwise it returns Left, which OnMouseMove treats
		/// as no handle. Example: start point at (100, 50) and pointer (104, 47) gives TopLeft.
		/// </summary>
		public override ResizeHandle HitTestHandle(float x, float y, bool noRotation)
		{
			float left = -1f;
			float top = -1f;
			float width = -1f;
			float height = -1f;

			// With both flags set, the endpoint handles are switched off and Left comes back at
			// once.
			if (DesignObject.IsExportable() && DesignObject.IsSelectable()) return ResizeHandle.Left;

			DesignSurface page = DesignObject.GetBounds();


			left = DesignObject.GetComponent().Left;
			top = DesignObject.GetComponent().Top;
			width = DesignObject.GetComponent().Width;
			height = DesignObject.GetComponent().Height;

			PointF[] points = new PointF[] {
				new PointF(left, top),
				new PointF(left + width, top + height)
			};

			// When noRotation is true, the pointer is compared with the component's own
			// coordinates unchanged.
			if (!noRotation)
			{
				Matrix disp = page.GetMatrix(DesignObject.GetNode(), DesignObject.GetParent(), false);
				disp.TransformPoints(points);
			}

			// The start point is tested first, so on a line shorter than the 5-unit zone that end
			// wins.
			if (x >= points[0].X - 5 && x <= points[0].X + 5 &&
				y >= points[0].Y - 5 && y <= points[0].Y + 5)
			{
				return ResizeHandle.TopLeft;
			}

			if (x >= points[1].X - 5 && x <= points[1].X + 5 &&
				y >= points[1].Y - 5 && y <= points[1].Y + 5)
			{
				return ResizeHandle.Top;
			}

			return ResizeHandle.Left;
		}

		/// <summary>
		/// Tests whether the pointer lies within 5 units of the line. It first checks the box
		/// around the two ends, padded by 5 units. It then measures the distance from the line
		/// along the line's shorter axis.
		/// </summary>
		public override bool IsOverHandle(float x, float y, bool noRotation)
		{
			float left = -1f;
			float top = -1f;
			float width = -1f;
			float height = -1f;

			DesignSurface page = DesignObject.GetBounds();


			left = DesignObject.GetComponent().Left;
			top = DesignObject.GetComponent().Top;
			width = DesignObject.GetComponent().Width;
			height = DesignObject.GetComponent().Height;

			// A resizable line is treated as straight: the smaller extent is zeroed. Example:
			// width 100 and height 3 becomes height 0, a horizontal line.
			if (DesignObject.IsResizable())
			{
				if (Math.Abs(width) > Math.Abs(height))
					height = 0;
				else
					width = 0;
			}

			PointF[] points = new PointF[] { 
				new PointF(left, top),
				new PointF(left + width, top + height)
			};

			if (!noRotation)
			{
				Matrix disp = page.GetMatrix(DesignObject.GetNode(), DesignObject.GetParent(), false);
				disp.TransformPoints(points);
			}

			float lineMinX = Math.Min(points[0].X, points[1].X) - 5;
			float lineMaxX = Math.Max(points[0].X, points[1].X) + 5;
			float lineMinY = Math.Min(points[0].Y, points[1].Y) - 5;
			float lineMaxY = Math.Max(points[0].Y, points[1].Y) + 5;

			if (x < lineMinX || x > lineMaxX) return false;
			if (y < lineMinY || y > lineMaxY) return false;

			//Exact line coordinates
			float dx = points[1].X - points[0].X; //bounding rectangle width
			float dy = points[1].Y - points[0].Y; //bouding rectangle height
			// The division is by the larger difference, so a steep line is tested by x at the
			// pointer's y rather than by y at x.
			if (Math.Abs(dx) > Math.Abs(dy)) // horizontal line
			{
				// Finds the line's y at the pointer's x. Example: ends (0, 0) and (100, 20) with x
				// = 50 give 10, so y from 5 to 15 is a hit.
				float lineZoneY = (points[1].Y - points[0].Y) * ((x - points[0].X) / dx);
				lineZoneY = points[0].Y + lineZoneY;
				if (y >= lineZoneY - 5 && y <= lineZoneY + 5)
				{
					return true;
				}
			}
			else
			{
				float lineZoneX = (points[1].X - points[0].X) * ((y - points[0].Y) / dy);
				lineZoneX = points[0].X + lineZoneX;
				if (x >= lineZoneX - 5 && x <= lineZoneX + 5)
				{
					return true;
				}
			}
			return false;
		}

		public override bool OnMouseMove(TaggedMouseEventArgs e)
		{
			DesignSurface page = DesignObject.GetBounds();
			// Idle hover: the cross cursor over an end only when this object is the surface's
			// selected object, and the size-all cursor anywhere on the line.
			if (ActiveHandle == ResizeHandle.Left && !Moving)
			{
				if (page.GetSelectedObject() == DesignObject)
				{
					ResizeHandle handle = HitTestHandle(e.X, e.Y, false);
					if (handle == ResizeHandle.TopLeft || handle == ResizeHandle.Top)
					{
						page.SetCursor(Cursors.Cross);
						return true;
					}
				}
				if (IsOverHandle(e.X, e.Y, false))
				{
					page.SetCursor(Cursors.SizeAll);
					return true;
				}
			}
			else
			{
				// A drag is running: Moving chooses a translation, otherwise the active handle is
				// resized, then the view is repainted.
				if (page.GetSelectedObject() == DesignObject)
				{
					if (Moving)
						MoveTo(e.X, e.Y, false, true);
					else
						ResizeTo(ActiveHandle, e.X, e.Y, false);
					page.RefreshView();
					return true;
				}
			}
			return false;
		}

		public override void MoveTo(float posX, float posY, bool noRotation, bool moving)
		{
			DesignSurface page = DesignObject.GetBounds();
			if (DesignObject.GetComponent().HasRestriction(Restrictions.DontMove))
				return;

			if (!DragStarted)
			{
				// No movement until the pointer is at least 10 units from the drag start on some
				// axis. Example: start (100, 100) and pointer (105, 108) is ignored.
				if (Math.Abs(DragStartX - posX) < 10f && Math.Abs(DragStartY - posY) < 10f)
					return;
				// Holding Shift as the drag starts locks the axis that moved most.
				if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
				{
					if (Math.Abs(DragStartX - posX) > Math.Abs(DragStartY - posY))
						LockedAxis = DragAxis.Horizontal;
					else
						LockedAxis = DragAxis.Vertical;
				}
				else
					LockedAxis = DragAxis.None;
				DragStarted = true;
			}

			PointF[] points = new PointF[] {
				new PointF(DragStartX, DragStartY),
				new PointF(posX, posY)
			};

			// Maps both pointer points back into component coordinates, so dx and dy are in the
			// same units as Left and Top.
			if (!noRotation)
			{
				Matrix matr = page.GetMatrix(DesignObject.GetNode(), DesignObject.GetParent(), false);
				matr.Invert();
				matr.TransformPoints(points);
			}

			bool inverted = DesignObject.GetComponent().Height < 0f;
			float dx = points[1].X - points[0].X;
			float dy = points[1].Y - points[0].Y;

			// Shift pressed later still locks an axis. Releasing Shift clears the lock.
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				if (LockedAxis == DragAxis.None)
				{
					if (Math.Abs(dx) > Math.Abs(dy))
						LockedAxis = DragAxis.Horizontal;
					else
						LockedAxis = DragAxis.Vertical;
				}
				if (LockedAxis == DragAxis.Horizontal)
					dy = 0f;
				else
					dx = 0f;
			}
			else
				LockedAxis = DragAxis.None;

			float left = StartLeft + dx;
			float top = StartTop + dy;
			float height = StartHeight;
			// For an upward line (negative height), the band checks use its upper end and a
			// positive height. Example: StartTop 50 and StartHeight -20 give top 30 + dy and
			// height 20. The step after ScalePosition restores Top to 50 + dy.
			if (inverted)
			{
				top = StartTop + StartHeight + dy;
				height = -StartHeight;
			}

			// AdjustPosition runs before snapping, and ScalePosition runs after the band clamps;
			// the steps depend on this order.
			DesignObject.GetParent().AdjustPosition(ref left, ref top);

			bool snap = false;
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				snap = true;
			SnapHelper.GetInstance().Snap(page, snap, ref left, ref top);

			BandNode node = DesignObject.GetNode();
			BandNode previous = node.GetPreviousSibling();
			BandNode next = node.GetNextSibling();
			bool leaveBand = false;

			// Above the band: with no previous sibling, the line clamps to 0. An overshoot up to 3
			// + height also clamps. Anything further sets leaveBand.
			if (top < 0f)
			{
				if (previous == null)
				{
					top = 0f;
				}
				else
				{
					if (-top <= 3f + height)
						top = 0f;
					else
						leaveBand = true;
				}
			}

			// Below the band: with no next sibling, the lower end clamps to the band height.
			// Otherwise, clamping applies only while top is at most 3 units past the band height,
			// and beyond that leaveBand is set.
			if (top + height > node.GetBand().Height)
			{
				if (next == null)
				{
					top = node.GetBand().Height - height;
				}
				else
				{
					if (top - node.GetBand().Height <= 3f)
						top = node.GetBand().Height - height;
					else
						leaveBand = true;
				}
			}

			DesignObject.GetParent().ScalePosition(ref left, ref top);
			if (inverted)
			{
				top -= StartHeight;
			}

			DesignObject.GetComponent().Left = left;
			DesignObject.GetComponent().Top = top;

			// The drag is ended and begun again at the current pointer position.
			if (leaveBand)
			{
				EndMove(posX, posY, noRotation);
				BeginMove(posX, posY, noRotation);
			}
		}

		public override void BeginResize(ResizeHandle handle, float posX, float posY, bool noRotation)
		{
			base.BeginResize(handle, posX, posY, noRotation);
		}

		/// <summary>
		/// Moves one end by the pointer offset: TopLeft moves (left, top) and Top moves (right,
		/// bottom). Only the moved end is snapped.
		/// </summary>
		public override void ResizeTo(ResizeHandle handle, float posX, float posY, bool noRotation)
		{
			DesignSurface page = DesignObject.GetBounds();
			PointF[] points = new PointF[] {
				new PointF(DragStartX, DragStartY),
				new PointF(posX, posY)
			};

			if (!noRotation)
			{
				// This overload is given no parent, unlike the matrix used in MoveTo.
				Matrix matr = page.GetMatrix(DesignObject.GetNode(), false);
				matr.Invert();
				matr.TransformPoints(points);
			}

			float dx = points[1].X - points[0].X;
			float dy = points[1].Y - points[0].Y;

			float left = StartLeft;
			float top = StartTop;
			float right = StartWidth + StartLeft;
			float bottom = StartHeight + StartTop;

			bool snap = false;
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				snap = true;

			if (handle == ResizeHandle.TopLeft)
			{
				left += dx;
				top += dy;
				SnapHelper.GetInstance().Snap(page, snap, ref left, ref top);
			}
			else if (handle == ResizeHandle.Top)
			{
				right += dx;
				bottom += dy;
				SnapHelper.GetInstance().Snap(page, snap, ref right, ref bottom);
			}

			BandNode node = DesignObject.GetNode();
			// Only the vertical ends are kept within the band height. Left and right are not
			// limited.
			if (top < 0f) top = 0f;
			if (bottom < 0f) bottom = 0f;
			if (top > node.GetBand().Height) top = node.GetBand().Height;
			if (bottom > node.GetBand().Height) bottom = node.GetBand().Height;

			// Keeps a resizable line straight along its longer axis. The moved end takes the fixed
			// end's other coordinate. Example: TopLeft with left 0, top 10, right 100, bottom 14
			// sets top to 14.
			if (DesignObject.IsResizable())
			{
				if (Math.Abs(right - left) > Math.Abs(bottom - top))
				{
					if (handle == ResizeHandle.TopLeft)
						top = bottom;
					else
						bottom = top;
				}
				else
				{
					if (handle == ResizeHandle.TopLeft)
						left = right;
					else
						right = left;
				}
			}

			// Width and height become negative when the moved end passes the other end; MoveTo
			// handles that sign.
			DesignObject.SetBandLeft(left);
			DesignObject.SetBandTop(top);
			DesignObject.GetComponent().Width = right - left;
			DesignObject.GetComponent().Height = bottom - top;
		}

		/// <summary>
		/// The zoom comes from transforming a one-unit step. Handles are drawn at scaled
		/// coordinates as 10-unit squares centred on each end. Example: a 2× matrix and left 10
		/// give a square from 15 to 25.
		/// </summary>
		public override void Draw(System.Drawing.Drawing2D.Matrix disp, System.Drawing.Graphics graphics)
		{
			base.Draw(disp, graphics);

			DesignSurface page = DesignObject.GetBounds();

			float left = DesignObject.GetComponent().Left;
			float top = DesignObject.GetComponent().Top;
			float width = DesignObject.GetComponent().Width;
			float height = DesignObject.GetComponent().Height;

			PointF[] points = new PointF[] {
				new PointF(left, top),
				new PointF(left + 1, top + 1)
			};

			disp.TransformPoints(points);
			float zoomX = points[1].X - points[0].X;
			float zoomY = points[1].Y - points[0].Y;

			ReadOnlyCollection<IReportComponent> list = page.GetSelectedObjects();
			// The first selected object gets black squares at both ends. Other selected objects
			// get grey dots of GetHandleSize radius.
			if (list != null && list.Count > 0 && list[0] == DesignObject)
			{
				graphics.FillRectangle(Brushes.Black, (int)(left * zoomX) - 5, (int)(top * zoomY) - 5, 10, 10);
				graphics.FillRectangle(Brushes.Black, (int)((left + width) * zoomX) - 5, (int)((top + height) * zoomY) - 5, 10, 10);
			}
			else if (list != null && list.Count > 0 && list.Contains(DesignObject))
			{
				int rad = GetHandleSize();
				graphics.FillEllipse(Brushes.DimGray, (int)(left * zoomX) - rad, (int)(top * zoomY) - rad, rad * 2, rad * 2);
				graphics.FillEllipse(Brushes.DimGray, (int)((left + width) * zoomX) - rad, (int)((top + height) * zoomY) - rad, rad * 2, rad * 2);
			}
		}

		/// <summary>
		/// The line's ResizeTo reads none of these three values.
		/// </summary>
		public override bool IsDirty()
		{
			return false;
		}

		public override float GetScale()
		{
			return -1;
		}

		public override float GetMinimumWidth()
		{
			return -1;
		}
		#endregion
	}
}
