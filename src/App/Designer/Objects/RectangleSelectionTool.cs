/*
 * Hit-tests, resizes and draws rectangular components on a band. Moving is left to the base class.
 * ResizeTo moves one or two edges by the pointer offset from the drag start, measured from the
 * Start* values. It obeys the fixed-width and fixed-height flags, an optional minimum size,
 * snapping and the band limits. Draw outlines the box and adds handles that depend on the
 * selection and on those flags.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.ComponentModel;
using App.Connections;
using App.Export;

namespace App.Designer.Objects
{
	/// <summary>
	/// Selection tool for rectangular objects.
	/// </summary>
	internal class RectangleSelectionTool : SelectionTool
	{
		public RectangleSelectionTool(IReportComponent component)
		{
			DesignObject = component;
		}

		#region Public methods

		/// <summary>
		/// An inclusive test inside the transformed box, with no 5-unit margin unlike the line
		/// tool.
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

			PointF[] points = new PointF[] { 
				new PointF(left, top),
				new PointF(left + width, top + height)
			};

			if (!noRotation)
			{
				Matrix disp = page.GetMatrix(DesignObject.GetNode(), DesignObject.GetParent(), false);
				disp.TransformPoints(points);
			}

			if (x >= points[0].X && x <= points[1].X &&
				y >= points[0].Y && y <= points[1].Y)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Edges moved per handle: TopLeft moves left and top, Right moves right and top, RightEdge
		/// moves left and bottom, and Top moves right and bottom. TopEdge moves only left, Bottom
		/// only top, BottomEdge only right, and Center only bottom.
		/// </summary>
		public override void ResizeTo(ResizeHandle a, float poxX, float posY, bool noRotation)
		{
			DesignSurface page = DesignObject.GetBounds();
			PointF[] points = new PointF[] {
				new PointF(DragStartX, DragStartY),
				new PointF(poxX, posY)
			};

			if (!noRotation)
			{
				Matrix matr = page.GetMatrix(DesignObject.GetNode(), false);
				matr.Invert();
				matr.TransformPoints(points);
			}

			bool snap = false;
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				snap = true;

			float dx = points[1].X - points[0].X;
			float dy = points[1].Y - points[0].Y;
			// A throwaway value, so a single-edge snap leaves the other coordinate alone.
			float none = 0f;

			// Minimum-size clamp: the sign is -1 for handles that move the left or top edge,
			// because dragging those inward shrinks the box. Example: StartWidth 50, GetScale 20,
			// TopLeft and dx 40 give 10, under 20, so dx becomes 30 and the width stays 20.
			if (IsDirty())
			{
				float signX = 1f;
				float signY = 1f;
				if (a == ResizeHandle.TopLeft || a == ResizeHandle.RightEdge || a == ResizeHandle.TopEdge)
					signX = -1f;
				if (a == ResizeHandle.TopLeft || a == ResizeHandle.Right || a == ResizeHandle.Bottom)
					signY = -1f;
				if (StartWidth + dx * signX < GetScale())
					dx = (GetScale() - StartWidth) * signX;
				if (StartHeight + dy * signY < GetMinimumWidth())
					dy = (GetMinimumWidth() - StartHeight) * signY;
			}

			// Edges the handle does not move keep their current place.
			float left = DesignObject.GetBandLeft();
			float top = DesignObject.GetBandTop();
			float right = DesignObject.GetBandLeft() + DesignObject.GetComponent().Width;
			float bottom = DesignObject.GetBandTop() + DesignObject.GetComponent().Height;
			// Corner handles need both flags clear. A single-edge handle needs only the flag for
			// its axis.
			bool fixedWidth = DesignObject.IsExportable();
			bool fixedHeight = DesignObject.IsSelectable();

			if (a == ResizeHandle.TopLeft && !fixedWidth && !fixedHeight)
			{
				left = StartLeft + dx;
				top = StartTop + dy;
				SnapHelper.GetInstance().Snap(page, snap, ref left, ref top);
			}
			else if (a == ResizeHandle.Right && !fixedWidth && !fixedHeight)
			{
				right = StartLeft + StartWidth + dx;
				top = StartTop + dy;
				SnapHelper.GetInstance().Snap(page, snap, ref right, ref top);
			}
			else if (a == ResizeHandle.RightEdge && !fixedWidth && !fixedHeight)
			{
				left = StartLeft + dx;
				bottom = StartTop + StartHeight + dy;
				SnapHelper.GetInstance().Snap(page, snap, ref left, ref bottom);
			}
			else if (a == ResizeHandle.Top && !fixedWidth && !fixedHeight)
			{
				right = StartLeft + StartWidth + dx;
				bottom = StartTop + StartHeight + dy;
				SnapHelper.GetInstance().Snap(page, snap, ref right, ref bottom);
			}
			else if (a == ResizeHandle.TopEdge && !fixedWidth)
			{
				left = StartLeft + dx;
				SnapHelper.GetInstance().Snap(page, snap, ref left, ref none);
			}
			else if (a == ResizeHandle.Bottom && !fixedHeight)
			{
				top = StartTop + dy;
				SnapHelper.GetInstance().Snap(page, snap, ref none, ref top);
			}
			else if (a == ResizeHandle.BottomEdge && !fixedWidth)
			{
				right = StartLeft + StartWidth + dx;
				SnapHelper.GetInstance().Snap(page, snap, ref right, ref none);
			}
			else if (a == ResizeHandle.Center && !fixedHeight)
			{
				bottom = StartTop + StartHeight + dy;
				SnapHelper.GetInstance().Snap(page, snap, ref none, ref bottom);
			}

			BandNode node = DesignObject.GetNode();
			// Only top and bottom are clamped to the band. Left and right are not.
			if (top < 0f)
			{
				top = 0f;
			}

			if (bottom > node.GetBand().Height)
			{
				bottom = node.GetBand().Height;
			}

			DesignObject.SetBandLeft(left);
			DesignObject.SetBandTop(top);
			DesignObject.GetComponent().Width = right - left;
			DesignObject.GetComponent().Height = bottom - top;
		}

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

			// The selected object has a solid black outline. Others have a dashed light-grey
			// outline, or orange when IsWordWrap is set.
			Pen pen;
			ReadOnlyCollection<IReportComponent> selected = page.GetSelectedObjects();
			if (page.GetSelectedObject() == DesignObject || selected.Contains(DesignObject))
				pen = Pens.Black;
			else
			{
				Color color = Color.LightGray;
				if (DesignObject.IsWordWrap())
					color = Color.Orange;
				pen = new Pen(color, 1);
				pen.DashStyle = DashStyle.DashDotDot;
			}

			graphics.DrawRectangle(pen, (int)(left * zoomX), (int)(top * zoomY), (int)(width * zoomX), (int)(height * zoomY));

			// Primary selection with either flag set: DrawHandles, plus middle squares on the left
			// and right sides when IsExportable is false, and on the top and bottom when
			// IsSelectable is false. With neither flag set, eight squares mark the corners and the
			// middle of each side.
			if (selected != null && selected.Count > 0 && selected[0] == DesignObject)
			{
				if (DesignObject.IsExportable() || DesignObject.IsSelectable())
				{
					DrawHandles(graphics, left, top, width, height, zoomX, zoomY);

					if (!DesignObject.IsExportable())
					{
						graphics.FillRectangle(Brushes.Black, (int)(left * zoomX) - 5, (int)((top + height * 0.5f) * zoomY) - 5, 10, 10);
						graphics.FillRectangle(Brushes.Black, (int)((left + width) * zoomX) - 5, (int)((top + height * 0.5f) * zoomY) - 5, 10, 10);
					}

					if (!DesignObject.IsSelectable())
					{
						graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * zoomX) - 5, (int)(top * zoomY) - 5, 10, 10);
						graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * zoomX) - 5, (int)((top + height) * zoomY) - 5, 10, 10);
					}
				}
				else
				{
					graphics.FillRectangle(Brushes.Black, (int)(left * zoomX) - 5, (int)(top * zoomY) - 5, 10, 10);
					graphics.FillRectangle(Brushes.Black, (int)((left + width) * zoomX) - 5, (int)(top * zoomY) - 5, 10, 10);
					graphics.FillRectangle(Brushes.Black, (int)(left * zoomX) - 5, (int)((top + height) * zoomY) - 5, 10, 10);
					graphics.FillRectangle(Brushes.Black, (int)((left + width) * zoomX) - 5, (int)((top + height) * zoomY) - 5, 10, 10);

					graphics.FillRectangle(Brushes.Black, (int)(left * zoomX) - 5, (int)((top + height * 0.5f) * zoomY) - 5, 10, 10);
					graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * zoomX) - 5, (int)(top * zoomY) - 5, 10, 10);
					graphics.FillRectangle(Brushes.Black, (int)((left + width) * zoomX) - 5, (int)((top + height * 0.5f) * zoomY) - 5, 10, 10);
					graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * zoomX) - 5, (int)((top + height) * zoomY) - 5, 10, 10);
				}
			}
			else if (selected != null && selected.Count > 0 && selected.Contains(DesignObject))
			{
				// Other selected objects get only the DrawHandles markers.
				DrawHandles(graphics, left, top, width, height, zoomX, zoomY);
			}
		}

		#endregion
	}
}
