/*
 * A design-surface tool that turns a left-button drag into a two-point polyline object on the
 * current band, and offers a toolbar button and a Tools menu entry that select it.
 * BeginInteraction records the press, UpdateInteraction follows the pointer and redraws, Paint
 * draws a dashed preview, and EndInteraction builds and adds the object. Holding Space or pressing
 * the middle button pans instead, scrolling the surface by pointer movement. The anchor and
 * pointer fields hold e.X/e.Y for the on-screen preview, while the start and end fields hold
 * e.Row/e.Column for the object's coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using FastReport;
using FastReport.Utils;
using Resources;

namespace App.Connections;

internal class PolyLineTool : IInteractionHandler
{
	/// <summary>
	/// Drag size in screen pixels below which both spans count as a click; it is divided by the
	/// zoom to get surface units.
	/// </summary>
	private const float MinLineSize = 5f;

	private bool isDrawing = false;

	private bool isScrolling = false;

	private int anchorX = 0;

	private int anchorY = 0;

	private int pointerX = 0;

	private int pointerY = 0;

	private int startX = 0;

	private int startY = 0;

	private int endX = 0;

	private int endY = 0;

	/// <summary>
	/// Set while Space is held; while it is set, a press of any button pans, and moves no longer
	/// extend a drawing.
	/// </summary>
	protected bool isPanning = false;

	/// <summary>
	/// The button's tag holds this tool, and both the button and the menu item select it through
	/// OnToolClick.
	/// </summary>
	public PolyLineTool()
	{
		Bitmap image = Res.GetImage(UiStrings.PolyLineToolImage());
		TaggedToolStripButton button = new TaggedToolStripButton();
		button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		button.Image = image;
		button.ImageScaling = ToolStripItemImageScaling.None;
		button.Name = UiStrings.ToolButtonPrefix() + GetHelpText();
		button.Size = new Size(34, 36);
		button.Text = GetHelpText();
		button.Click += OnToolClick;
		button.CheckOnClick = true;
		button.SetTagValue(this);
		button.Checked = false;
		SnapHelper.GetToolStrip().Items.Add(button);
		Bitmap image2 = Res.GetImage(UiStrings.PolyLineMenuImage());
		ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
		toolStripMenuItem.Name = UiStrings.MenuItemPrefix() + GetHelpText();
		toolStripMenuItem.Image = image2;
		toolStripMenuItem.Text = GetHelpText();
		toolStripMenuItem.Click += OnToolClick;
		SnapHelper.GetToolsMenuItem().DropDownItems.Add(toolStripMenuItem);
	}

	private void OnToolClick(object sender, EventArgs e)
	{
		SnapHelper.SelectTool(this);
	}

	public void BeginInteraction(TaggedMouseEventArgs e)
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface == null || surface.GetCurrentBand() == null)
		{
			return;
		}
		// Panning is checked before the left button, so Space plus a left press pans rather than
		// draws.
		if (isPanning || e.Button == MouseButtons.Middle)
		{
			isScrolling = true;
			anchorX = e.X;
			anchorY = e.Y;
			pointerX = e.X;
			pointerY = e.Y;
			surface.SetCursor(DesignerCursors.GetPanCursor());
		}
		else if (e.Button == MouseButtons.Left)
		{
			isDrawing = true;
			anchorX = e.X;
			anchorY = e.Y;
			// Start and end begin equal, so a release with no movement yields a zero-span line
			// that takes the click branch below.
			startX = e.Row;
			startY = e.Column;
			endX = e.Row;
			endY = e.Column;
		}
	}

	public void EndInteraction(TaggedMouseEventArgs e)
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface == null)
		{
			return;
		}
		isScrolling = false;
		if (isPanning || e.Button == MouseButtons.Middle)
		{
			surface.SetCursor(Cursors.Cross);
		}
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		if (isDrawing)
		{
			BandNode band = surface.GetCurrentBand();
			PolyLineObjectDesigner designer = new PolyLineObjectDesigner(band);
			PolyLineObject polyLineObject = (PolyLineObject)designer.GetComponent();
			PointF[] points = new PointF[2]
			{
				new PointF(startX, startY),
				new PointF(endX, endY)
			};
			float minX = Math.Min(points[0].X, points[1].X);
			float minY = Math.Min(points[0].Y, points[1].Y);
			float maxX = Math.Max(points[0].X, points[1].X);
			float maxY = Math.Max(points[0].Y, points[1].Y);
			PolyLineObject.PolyPoint lastPoint;
			// Example: at zoom 2 the limit is 2.5, so a drag from (10,10) to (11,12) spans 1 by 2
			// and becomes a 2 by 2 object holding a single point at (0,0).
			float minSize = MinLineSize / surface.GetZoom();
			if (maxX - minX < minSize && maxY - minY < minSize)
			{
				polyLineObject.Left = minX;
				polyLineObject.Top = minY;
				polyLineObject.Width = 2f;
				polyLineObject.Height = 2f;
				lastPoint = new PolyLineObject.PolyPoint(0f, 0f);
				polyLineObject.Points.Add(lastPoint);
			}
			else
			{
				// Points are stored relative to the object's top-left, e.g. start (30,50) and end
				// (10,20) give Left 10, Top 20, size 20 by 30, and points (20,30) and (0,0).
				polyLineObject.Left = minX;
				polyLineObject.Top = minY;
				polyLineObject.Width = maxX - minX;
				polyLineObject.Height = maxY - minY;
				points[0].X -= minX;
				points[0].Y -= minY;
				points[1].X -= minX;
				points[1].Y -= minY;
				polyLineObject.Points.Add(new PolyLineObject.PolyPoint(points[0].X, points[0].Y));
				lastPoint = new PolyLineObject.PolyPoint(points[1].X, points[1].Y);
				polyLineObject.Points.Add(lastPoint);
			}
			// The finally block turns updating back off even when AddObject throws.
			try
			{
				surface.SetUpdating(true);
				band.AddObject(designer, false, true);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				surface.SetUpdating(false);
			}
			SnapHelper.NotifyChanged();
			// When the new object's canvas is a polyline edit tool, it is switched to Add mode
			// with the end point selected.
			if (designer.GetCanvas() is PolyLineEditTool)
			{
				PolyLineEditTool editTool = (PolyLineEditTool)designer.GetCanvas();
				editTool.SetMode(PolyLineEditTool.EditMode.Add);
				editTool.SetSelectedPoint(lastPoint);
			}
		}
		// Only reached on a left release; other buttons return earlier and leave isDrawing as it
		// was.
		isDrawing = false;
		surface.Redraw();
	}

	public void Paint(Matrix matrix, Graphics g)
	{
		if (isDrawing)
		{
			PointF[] points = new PointF[2]
			{
				new PointF(anchorX, anchorY),
				new PointF(pointerX, pointerY)
			};
			Pen pen = new Pen(Color.Gray, 1f);
			pen.DashStyle = DashStyle.Dash;
			g.DrawLine(pen, points[0], points[1]);
		}
	}

	public void UpdateInteraction(TaggedMouseEventArgs e)
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface == null)
		{
			return;
		}
		if (isScrolling)
		{
			// Scrolls by the move since the last event and then moves the anchor, so each step
			// applies only its own increment, e.g. anchor 100 and pointer 110 scroll by 10.
			surface.SetScrollX(surface.GetScrollX() + (e.X - anchorX));
			surface.SetScrollY(surface.GetScrollY() + (e.Y - anchorY));
			anchorX = e.X;
			anchorY = e.Y;
			surface.Redraw();
		}
		else if (!isPanning && isDrawing)
		{
			pointerX = e.X;
			pointerY = e.Y;
			endX = e.Row;
			endY = e.Column;
			surface.Redraw();
		}
	}

	public string GetHelpText()
	{
		return UiStrings.PolyLineToolHelp();
	}

	public void Cancel()
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface != null)
		{
			surface.SetCursor(Cursors.Cross);
		}
	}

	/// <summary>
	/// Space switches to panning mode until HandleKeyUp sees Space released.
	/// </summary>
	public void HandleKeyDown(KeyEventArgs e)
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface != null && e.KeyCode == Keys.Space)
		{
			surface.SetCursor(DesignerCursors.GetPanCursor());
			isPanning = true;
		}
	}

	public void HandleKeyUp(KeyEventArgs e)
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface != null && e.KeyCode == Keys.Space)
		{
			surface.SetCursor(Cursors.Cross);
			isPanning = false;
		}
	}

	public void HandleKeyPress(KeyPressEventArgs e)
	{
	}

	public void HandleMouseDown(MouseEventArgs e)
	{
	}

	public bool ProcessCommandKey(ref Message msg, Keys keyData)
	{
		return false;
	}
}
