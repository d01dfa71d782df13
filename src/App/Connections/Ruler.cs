/*
 * Draws the designer's measurement rulers: a horizontal strip, a vertical strip, and the corner
 * square where they meet. The rulers are shown only while snap-to-grid is on. A tick spacing is
 * derived from the current measure unit and mapped through a band node's matrix into screen
 * pixels. Ticks are then drawn along the strip, thinned when they would crowd together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Designer;
using Resources;

namespace App.Connections
{
	internal class Ruler : BoundsBase
	{
		internal enum Orientation
		{
			Horizontal,
			Vertical,
			Both
		}

		public const int DefaultThickness = 30;

		private Orientation orientation;

		private DesignSurface surface;

		/// <summary>
		/// Static, so every ruler shares one font, and SetRulerFont changes it for all of them.
		/// </summary>
		private static Font rulerFont;

		public Font GetRulerFont()
		{
			if (null == rulerFont)
			{
				rulerFont = new Font(UiStrings.RulerFontName(), 8);
			}

			return rulerFont;
		}

		public void SetRulerFont(Font font)
		{
			rulerFont = font;
		}

		/// <summary>
		/// Horizontal rulers start 30 pixels right of the given point, and vertical ones 30 pixels
		/// below it, leaving room for the corner square. A Both ruler stays at the point itself.
		/// </summary>
		public Ruler(DesignSurface surface, Orientation orientation, float left, float top)
		{
			this.surface = surface;
			this.orientation = orientation;

			Width = DefaultThickness;
			Height = DefaultThickness;

			if (orientation == Orientation.Horizontal)
			{
				Left = left + 30;
				Top = top;
			}
			else if (orientation == Orientation.Vertical)
			{
				Left = left;
				Top = top + 30;
			}
		}

		/// <summary>
		/// Visibility follows the snap-to-grid setting, and assignments to it are ignored.
		/// </summary>
		public override bool Visible
		{
			get
			{
				return DesignerSettings.SnapToGrid;
			}
			set
			{
			}
		}

		/// <summary>
		/// Multiples of 10 get a long tick from offset 4 plus a label of index times step. For
		/// example, with centimetres (step 0.1) index 10 is labelled 1. Multiples of 5 start at
		/// offset 10, and all other ticks start at offset 15.
		/// </summary>
		private void DrawTick(int index, int position, Graphics graphics, float step)
		{
			if (index % 10 == 0)
			{
				if (orientation == Orientation.Horizontal)
				{
					graphics.DrawLine(Pens.Black, new Point(position, (int)Top + 4), new Point(position, (int)Top + (int)Height - 1));
					graphics.DrawString(Math.Round((double)(index * step)).ToString(), GetRulerFont(), Brushes.Gray, new Point(position + 2, (int)Top + 2));
				}
				else
				{
					graphics.DrawLine(Pens.Black, new Point((int)Left + 4, position), new Point((int)Left + (int)Width - 1, position));
					graphics.DrawString(Math.Round((double)(index * step)).ToString(), GetRulerFont(), Brushes.Gray, new Point((int)Left, position + 2));
				}
			}
			else
			{
				if (index % 5 == 0)
				{
					if (orientation == Orientation.Horizontal)
					{
						graphics.DrawLine(Pens.Black, new Point(position, (int)Top + 10), new Point(position, (int)Top + (int)Height - 1));
					}
					else
					{
						graphics.DrawLine(Pens.Black, new Point((int)Left + 10, position), new Point((int)Left + (int)Width - 1, position));
					}
				}
				else
				{
					if (orientation == Orientation.Horizontal)
					{
						graphics.DrawLine(Pens.Gray, new Point(position, (int)Top + 15), new Point(position, (int)Top + (int)Height - 1));
					}
					else
					{
						graphics.DrawLine(Pens.Black, new Point((int)Left + 15, position), new Point((int)Left + (int)Width - 1, position));
					}
				}
			}
		}

		/// <summary>
		/// The width and height arguments give the strip length. The corner case fills only its
		/// square and draws light gray lines along the ruler edges out to those limits.
		/// </summary>
		public void DrawBackground(Graphics graphics, Matrix matrix, int width, int height)
		{
			if (!Visible)
			{
				return;
			}

			SolidBrush brush = new SolidBrush(Color.White);

			if (orientation == Orientation.Horizontal)
			{
				graphics.FillRectangle(brush, new Rectangle((int)Left, (int)Top, width, (int)Height));
			}
			else if (orientation == Orientation.Vertical)
			{
				graphics.FillRectangle(brush, new Rectangle((int)Left, (int)Top, (int)Width, height));
			}
			else
			{
				graphics.FillRectangle(brush, new Rectangle((int)Left, (int)Top, (int)Width, (int)Height));
				graphics.DrawLine(Pens.LightGray, new Point((int)Left, (int)Height - 1), new Point(width, (int)Height - 1));
				graphics.DrawLine(Pens.LightGray, new Point((int)Left + (int)Width - 1, (int)Top), new Point((int)Left + (int)Width - 1, height));
			}
		}

		/// <summary>
		/// Writes the unit step into step and returns its length in pixels. For example,
		/// millimetres give step 1, and the returned value is one millimetre in pixels.
		/// </summary>
		public static float GetUnitStep(ref float step)
		{
			step = 1;

			if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Pixels)
			{
				step = 10;
			}
			else if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Centimeters)
			{
				step = 0.1f;
			}
			else if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Millimeters)
			{
				step = 1;
			}
			else if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Inches)
			{
				step = 0.1f;
			}
			else if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Hundredths)
			{
				step = 10;
			}

			return DesignerSettings.UnitToPixels(step);
		}
		
		public void DrawRuler(Graphics graphics, BandNode node)
		{
			if (!Visible)
			{
				return;
			}

			float step = 0.0f;
			float pixelStep = Ruler.GetUnitStep(ref step);
			// The three points are the origin, one step from the origin, and the band's page width
			// and height. Mapping them through the node matrix gives the start, the on-screen
			// spacing per step, and the end of the drawing.
			PointF[] points = new PointF[3]
                {
                    new PointF(0,0),
                    new PointF(pixelStep,pixelStep),
                    new PointF(node.GetBand().GetPageWidth(), node.GetBand().Height)
                };
			Matrix matrix = node.GetMatrix(false);
			matrix.TransformPoints(points);

			float maxX = points[2].X;
			float maxY = points[2].Y;
			float posX;
			float posY;

			if (orientation == Orientation.Horizontal)
			{
				float startX = points[0].X;
				float spacingX = points[1].X - points[0].X;
				int indexX = 0;
				int indexStepX = 1;
				posX = startX;

				// Later checks override earlier ones. For example, a spacing of 1.5 pixels meets
				// both the below-3 and below-2 tests and ends at 20, so every drawn tick is a
				// labelled multiple of 10.
				if (spacingX < 3) indexStepX = 5;
				if (spacingX < 2) indexStepX = 20;
				if (spacingX < 1) indexStepX = 40;
				if (spacingX < 0.5f) indexStepX = 80;

				while (posX < maxX)
				{
					// Positions at or before the ruler's own edge are skipped, so ticks never draw
					// over the corner square.
					if (posX > Left) DrawTick(indexX, (int)posX, graphics, step);
					indexX += indexStepX;
					posX += spacingX * indexStepX;
				}
			}
			else if (orientation == Orientation.Vertical)
			{
				float startY = points[0].Y;
				float spacingY = points[1].Y - points[0].Y;
				int indexY = 0;
				int indexStepY = 1;
				posY = startY;

				if (spacingY < 3) indexStepY = 5;
				if (spacingY < 2) indexStepY = 20;
				if (spacingY < 1) indexStepY = 40;
				if (spacingY < 0.5f) indexStepY = 80;

				while (posY < maxY)
				{
					if (posY > Top) DrawTick(indexY, (int)posY, graphics, step);
					indexY += indexStepY;
					posY += spacingY * indexStepY;
				}
			}
		}
	}
}
