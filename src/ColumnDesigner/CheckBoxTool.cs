/*
 * Registers a tool that creates a check box object by dragging on the current band. The
 * constructor adds a checkable toolbar button and a Tools menu entry, and both select this
 * instance through SnapHelper.SelectTool. When the drag ends, the base class calls TryCreate with
 * the normalized rectangle.
 */
using App.Connections;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using FastReport;
using FastReport.Utils;
using Resources;
using System.Drawing;
using System.Windows.Forms;

namespace ColumnDesigner
{
    internal class CheckBoxTool : DrawingToolBase
    {
        public CheckBoxTool()
        {
            TaggedToolStripButton button = new TaggedToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Image = (Image)Res.GetImage(UiStrings.ade());
            button.ImageScaling = ToolStripItemImageScaling.None;
            // The button's Name is a UiStrings prefix plus GetHelpText, and its Text is the help
            // text itself.
            button.Name = UiStrings.BV() + this.GetHelpText();
            button.Size = new Size(34, 36);
            button.Text = this.GetHelpText();
            button.Click += new System.EventHandler(this.OnToolClick);
            button.CheckOnClick = true;
            // Tagging the button with this instance ties the toolbar entry to the tool.
            button.SetTagValue((object)this);
            button.Checked = false;
            SnapHelper.GetToolStrip().Items.Add((ToolStripItem)button);
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Name = UiStrings.wW() + this.GetHelpText();
            menuItem.Image = (Image)Res.GetImage(UiStrings.MI());
            menuItem.Text = this.GetHelpText();
            menuItem.Click += new System.EventHandler(this.OnToolClick);
            ((ToolStripDropDownItem)SnapHelper.GetToolsMenuItem()).DropDownItems.Add((ToolStripItem)menuItem);
        }

        private void OnToolClick(object sender, System.EventArgs args)
        {
            SnapHelper.SelectTool(this);
        }

        protected override bool TryCreate(float left, float top, float width, float height)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return false;
            BandNode band = surface.GetCurrentBand();
            // The item is parented to the current band, which BeginInteraction already checked for
            // null.
            CheckBoxDesignItem item = new CheckBoxDesignItem((IDesignObject)band);
            CheckBoxObject component = (CheckBoxObject)item.GetComponent();
            // The bounds may grow to the canvas minimums before they are copied into the
            // component.
            this.ApplyMinimumSize((IReportComponent)item, ref left, ref top, ref width, ref height);
            component.Left = left;
            component.Top = top;
            component.Width = width;
            component.Height = height;
            // Unlike the text and picture tools, no angle is set, so the check box keeps its
            // default rotation.
            band.AddObject((IReportComponent)item, false, true);
            surface.SetModified(UiStrings.adF());
            // Reports success whenever a surface exists, which lets EndInteraction call
            // NotifyChanged.
            return true;
        }

        public override string GetHelpText()
        {
            return UiStrings.adf();
        }
    }
}
