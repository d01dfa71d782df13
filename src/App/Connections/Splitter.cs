/*
 * A thin draggable bar that resizes its target, either a band node's height or the band tree's
 * width. Selecting the bar starts a drag and records the start point. Each later move updates the
 * current point and redraws a dotted preview. Finishing the drag applies the distance moved to the
 * target.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using App.Designer;
using App.Export;
using Resources;

namespace App.Connections
{
	internal class Splitter : BoundsBase
	{
		private DesignSurface surface;
		private BoundsBase target;
		private SplitDirection direction;

		/// <summary>
		/// The bar is three units thick across the split direction.
		/// </summary>
		public const float DefaultSize = 3;
		private int startX = 0;
		private int startY = 0;
		private int currentX = 0;
		private int currentY = 0;
		/// <summary>
		/// Set once the pointer has moved at least 10 pixels on either axis from where the drag
		/// began.
		/// </summary>
		private bool moved = false;
		private bool dragging = false;

		/// <summary>
		/// The length is taken from the surface's view size once, at construction.
		/// </summary>
		public Splitter(DesignSurface surface, BoundsBase target, SplitDirection direction)
		{
			this.surface = surface;
			this.target = target;
			this.direction = direction;

			if (this.direction == SplitDirection.Horizontal)
			{
				Width = surface.GetViewWidth();
				Height = DefaultSize;
			}
			else
			{
				Width = DefaultSize;
				Height = surface.GetViewHeight();
			}
		}

		public override bool Visible
		{
			get
			{
				return target.Visible;
			}
			set
			{
			}
		}

		public BoundsBase GetTarget()
		{
			return target;
		}

		public SplitDirection GetDirection()
		{
			return direction;
		}

		internal enum SplitDirection
		{
			Horizontal,
			Vertical
		}

		public void DrawHandle(Matrix matrix, Graphics graphics)
		{
			if (!Visible)
			{
				return;
			}

			// During a drag a dotted outline follows the pointer along one axis only, while the
			// solid bar stays at its real position until the drag ends.
			if (dragging)
			{
				Pen pen = new Pen(Color.LightGray, 1);
				pen.DashStyle = DashStyle.Dot;
				float x = Left;
				float y = Top;

				if (direction == SplitDirection.Horizontal)
				{
					y = currentY;
				}
				else
				{
					x = currentX;
				}

				graphics.DrawRectangle(pen, x, y, Width, Height);
			}

			if (direction == SplitDirection.Horizontal)
			{
				using (Brush horizontalBrush = new SolidBrush(Color.Gainsboro))
				{
					graphics.FillRectangle(horizontalBrush, Left, Top, Width, Height);
				}
			}
			else
			{
				using (Brush verticalBrush = new SolidBrush(Color.Gainsboro))
				{
					graphics.FillRectangle(verticalBrush, Left, Top, Width, Height);
				}
			}
		}

		/// <summary>
		/// Starts a drag: it clears moved, sets the start and current points to the pointer, and
		/// redraws so the preview appears.
		/// </summary>
		public override bool CanSelect2(TaggedMouseEventArgs e)
		{
			moved = false;
			dragging = true;
			startX = e.X;
			startY = e.Y;
			currentX = e.X;
			currentY = e.Y;
			surface.Redraw();
			return true;
		}

		/// <summary>
		/// Returns true in both branches, and always sets the split cursor. Only during a drag does
		/// it also track the pointer and redraw.
		/// </summary>
		public override bool CanStart(TaggedMouseEventArgs e)
		{
			if (dragging)
			{
				currentX = e.X;
				currentY = e.Y;

				if (!moved)
				{
					if (Math.Abs(startX - currentX) >= 10 || Math.Abs(startY - currentY) >= 10)
						moved = true;
				}

				if (direction == SplitDirection.Horizontal)
					surface.SetCursor(Cursors.HSplit);
				else
					surface.SetCursor(Cursors.VSplit);

				surface.Redraw();
				return true;
			}
			else
			{
				if (direction == SplitDirection.Horizontal)
					surface.SetCursor(Cursors.HSplit);
				else
					surface.SetCursor(Cursors.VSplit);

				return true;
			}
		}

		/// <summary>
		/// Ends the drag and applies the offset between the start and current points to the target.
		/// Any other target type throws.
		/// </summary>
		public override bool CanEdit(TaggedMouseEventArgs e)
		{
			PointF[] points = new PointF[2]
                {
                    new PointF(startX, startY),
                    new PointF(currentX, currentY)
                };

			dragging = false;

			if (GetTarget() is BandNode)
			{
				BandNode node = GetTarget() as BandNode;
				Matrix matrix = node.GetMatrix(false);
				// The inverted matrix turns screen points into band coordinates, so deltaY is in
				// band units rather than pixels.
				matrix.Invert();
				matrix.TransformPoints(points);

				float deltaY = points[1].Y - points[0].Y;
				float newHeight = node.GetBand().Height + deltaY;
				// The band can't shrink below its content. For example, height 50 dragged by 20
				// gives 70, but if the content height is 80 the result is 80.
				newHeight = Math.Max(node.GetContentHeight(), newHeight);

				node.GetBand().Height = newHeight;

				surface.Redraw();
				surface.SetModified(UiStrings.ResizeBandAction());
			}
			else if (target is BandTreeRenderer)
			{
				BandTreeRenderer renderer = target as BandTreeRenderer;
				// This delta is measured in raw screen pixels, with no matrix applied.
				float deltaX = points[1].X - points[0].X;
				float newWidth = renderer.Width + deltaX;
				// Tree width is kept between BandTreeRenderer.Top as the lower bound and
				// BandTreeRenderer.Left as the upper bound.
				newWidth = Math.Max(BandTreeRenderer.Top, newWidth);
				newWidth = Math.Min(BandTreeRenderer.Left, newWidth);

				renderer.Width = newWidth;

				surface.Redraw();
			}
			else
			{
				throw new Exception(UiStrings.InvalidSplitterTarget());
			}

			return true;
		}
	}
}
