/*
 * A toolbar and menu tool that lets the shared drawing-tool base supply the drawn rectangle and
 * creates a shape object from it in TryCreate. TryCreate builds a shape designer for the active
 * surface's current band, lets ApplyMinimumSize adjust the rectangle, adds the object to the band,
 * and then opens the shape editor as a modal dialog. OK resets the designer's hit mask and reports
 * success; any other result calls band.Intersects with the designer and reports failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using App.Designer.Objects;
using FastReport;
using FastReport.Utils;
using Resources;

namespace ColumnDesigner;

internal class ShapeTool : DrawingToolBase
{
	public ShapeTool()
	{
		Bitmap image = Res.GetImage(UiStrings.ShapeToolImage());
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
		Bitmap image2 = Res.GetImage(UiStrings.ShapeMenuImage());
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

	/// <summary>
	/// Returns false with nothing created when no surface is active; size adjustment happens before
	/// the object's bounds are set.
	/// </summary>
	protected override bool TryCreate(float left, float top, float width, float height)
	{
		DesignSurface surface = SnapHelper.GetActiveSurface();
		if (surface == null)
		{
			return false;
		}
		BandNode band = surface.GetCurrentBand();
		ShapeObjectDesigner designer = new ShapeObjectDesigner(band);
		ShapeObject shape = (ShapeObject)designer.GetComponent();
		ApplyMinimumSize(designer, ref left, ref top, ref width, ref height);
		shape.Left = left;
		shape.Top = top;
		shape.Width = width;
		shape.Height = height;
		// The object is added before the dialog opens, so the editor works on an object already in
		// the band.
		band.AddObject(designer, false, true);
		using (ShapeEditorDialog dialog = new ShapeEditorDialog(designer))
		{
			DialogResult result = dialog.ShowDialog(SnapHelper.GetMainWindow());
			if (result == DialogResult.OK)
			{
				designer.ResetHitMask();
				return true;
			}
			// Runs for any result other than OK, including a dialog closed without choosing.
			band.Intersects(designer);
		}
		return false;
	}

	public override string GetHelpText()
	{
		return UiStrings.ShapeToolHelp();
	}
}
