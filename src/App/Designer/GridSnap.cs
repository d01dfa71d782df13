/*
 * Snaps design coordinates to a grid whose spacing depends on the measure unit and scroll step. It
 * also draws that grid as dots, plus guide lines at the last snapped point. SetTarget picks the
 * band node that owns the guides, and Reset clears them.
 */
using System;
using FastReport;
using FastReport.Utils;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using FastReport.Data;
using System.Diagnostics;
using App.Connections;
using Microsoft.Win32;
using System.Xml.Linq;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace App.Designer
{
	internal class GridSnap
	{
		private const float UnitScale = 1;

		private const float SnapTolerance = 7;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
		}

		public void SetEnabledState(bool value)
		{
			enabled = value;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool enabled = true;

		private bool active = false;
		private BandNode target = null;
		/// <summary>
		/// A value of -1 means no guide was recorded on that axis.
		/// </summary>
		private float guideX = -1;
		private float guideY = -1;

		public GridSnap()
		{
		}

		/// <summary>
		/// Snaps after this call record guide positions, and DrawGrid draws them only on this node.
		/// </summary>
		public void SetTarget(BandNode node)
		{
			active = true;
			target = node;
		}

		public void Reset()
		{
			active = false;
			guideX = -1;
			guideY = -1;
			target = null;
		}

		/// <summary>
		/// Metric units use one millimetre scaled by ScrollStep / 5, so a step of 5 gives exactly 1
		/// mm. Inch units divide one inch by 32, 16, 8, 4 or 2 as the step rises; for example, a
		/// step of 10 gives 1/8 inch. For pixels the step itself is the spacing, except 2.5, which
		/// becomes 5.
		/// </summary>
		public static float GetGridSpacing()
		{
			float spacing = DesignerSettings.ScrollStep;

			if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Centimeters || DesignerSettings.Units == DesignerSettings.MeasureUnit.Millimeters)
			{
				spacing = DesignerSettings.UnitToPixels(1f, DesignerSettings.MeasureUnit.Millimeters, DesignerSettings.Dpi) * (DesignerSettings.ScrollStep / 5);
			}
			else if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Inches || DesignerSettings.Units == DesignerSettings.MeasureUnit.Hundredths)
			{
				spacing = DesignerSettings.UnitToPixels(1, DesignerSettings.MeasureUnit.Inches, DesignerSettings.Dpi);

				if (DesignerSettings.ScrollStep == 2.5f)
					spacing /= 32;
				else if (DesignerSettings.ScrollStep == 5f)
					spacing /= 16;
				else if (DesignerSettings.ScrollStep == 10f)
					spacing /= 8;
				else if (DesignerSettings.ScrollStep == 25f)
					spacing /= 4;
				else
					spacing /= 2;
			}
			else if (DesignerSettings.Units == DesignerSettings.MeasureUnit.Pixels)
			{
				if (DesignerSettings.ScrollStep == 2.5f)
					spacing = 5;
			}

			return spacing;
		}

		public bool Snap(DesignSurface surface, ref float x, ref float y)
		{
			return SnapPoint(surface, false, ref x, ref y);
		}

		public bool Snap(DesignSurface surface, bool force, ref float x, ref float y) => SnapPoint(surface, force, ref x, ref y);

		public bool SnapPoint(DesignSurface surface, bool force, ref float x, ref float y)
		{
			if (DesignerSettings.ShowGuides)
			{
				// When guides are shown the meaning of force is inverted: a plain call forces the
				// snap and a forced call doesn't.
				force = !force;
			}

			if (!Enabled && !force)
			{
				return false;
			}

			bool snapped = false;
			float scale = surface.GetScale();
			float spacing = GetGridSpacing();
			float step = spacing;
			// The 7-pixel screen tolerance is converted to design units. For example, at scale 2
			// it becomes 3.5.
			float tolerance = 7 / scale;
			bool skipX = false;
			bool skipY = false;
			guideX = -1;
			guideY = -1;

			if (DesignerSettings.ShowRulers)
			{
				if (!skipX)
				{
					// The remainder is truncated to an int. With spacing 10 and tolerance 7, x =
					// 23 gives remainder 3 and snaps to 20. x = 27 gives remainder 7, fails the
					// first test, but 10 - 7 = 3 passes the second, so it snaps to 30.
					int offsetX = (int)Math.Abs(x % step);

					if (force || offsetX < tolerance || spacing - offsetX < tolerance)
					{
						float cellX = (float)Math.Round(x / step, MidpointRounding.ToEven);
						x = cellX * step;
						if (active)
							guideX = x;
						snapped = true;
					}
				}

				if (!skipY)
				{
					int offsetY = (int)Math.Abs(y % step);

					if (force || offsetY < tolerance || spacing - offsetY < tolerance)
					{
						float cellY = (float)Math.Round(y / step, MidpointRounding.ToEven);
						y = cellY * step;
						if (active)
							guideY = y;
						snapped = true;
					}
				}
			}

			return snapped;
		}

		/// <summary>
		/// Widens on-screen steps under 5 pixels by ceil(5 / step) so the dots stay at least 5
		/// pixels apart. For example, step 2 uses factor 3 and gives 6.
		/// </summary>
		private float GetVisibleStep(float step)
		{
			int factor = 1;

			if (step >= 5)
				return step;

			factor = (int)Math.Ceiling(1f / (step / 5));

			return step * factor;
		}

		public void DrawGrid(BandNode node, Graphics graphics)
		{
			if (!Enabled)
			{
				return;
			}

			DesignSurface surface = node.GetBounds();
			SolidBrush brush = new SolidBrush(Color.FromArgb(96, 128, 128, 128));

			float spacing = GetGridSpacing();
			// Maps the grid origin, one cell, and the last guide position into screen space
			// through the node's matrix.
			PointF[] points = new PointF[3]
                {
                    new PointF(0, 0),
                    new PointF(spacing,spacing),
                    new PointF(guideX,guideY)
                };
			Matrix matrix = node.GetMatrix(false);
			matrix.TransformPoints(points);

			if (DesignerSettings.ShowRulers)
			{
				float stepX = GetVisibleStep(points[1].X - points[0].X);
				float stepY = GetVisibleStep(points[1].Y - points[0].Y);
				float right = node.Left + node.Width;
				float bottom = node.Top + node.Height;

				for (float dotX = points[0].X; dotX < right; dotX += stepX)
				{
					for (float dotY = points[0].Y; dotY < bottom; dotY += stepY)
					{
						graphics.FillRectangle(brush, dotX - 1, dotY - 1, 2, 2);
					}
				}
			}

			// Guides span the whole view, not just the node, and are drawn only for the node set
			// by SetTarget.
			if (target == node)
			{
				if (guideX != -1)
				{
					graphics.FillRectangle(brush, points[2].X, 0, 2, surface.GetViewHeight());
				}

				if (guideY != -1)
				{
					graphics.FillRectangle(brush, 0, points[2].Y, surface.GetViewWidth(), 2);
				}
			}
		}
	}
}
