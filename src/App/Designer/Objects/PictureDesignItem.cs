/*
 * Wraps a report picture object for the designer and reports it as clipped. Its name is routed to
 * the picture's DataColumn, and its text is a fixed resource string. Editing opens the picture
 * editor, and the design surface is redrawn only after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Connections;
using App.Export;
using FastReport;
using Resources;

namespace App.Designer.Objects
{
  class PictureDesignItem : DesignComponent
  {
    public PictureDesignItem(IDesignObject designer)
      : base(designer)
    {
      // Parent and unique name are set only when a designer is supplied.
      this.component = new PictureObject();
      this.childPainter = new RectangleSelectionTool(this);
      if (designer == null)
        return;
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    public PictureDesignItem(IDesignObject designer, PictureObject picture)
      : base(designer)
    {
      this.component = picture;
      this.childPainter = new RectangleSelectionTool(this);
    }

    public override string GetDisplayName() => UiStrings.PictureDisplayName();

    public override bool IsClipped() => true;

    /// <summary>
    /// The value goes into DataColumn on the picture object, not into a name property.
    /// </summary>
    public override void SetName(string value) => ((PictureObjectBase) (PictureObject) this.component).DataColumn = value;

    /// <summary>
    /// The same resource string is returned for every picture, whatever its content.
    /// </summary>
    public override string GetText() => UiStrings.PictureText();

    public override bool Edit()
    {
      using (PictureObjectEditor editor = new PictureObjectEditor((IReportComponent) this))
      {
        // RefreshDesign runs only on DialogResult.OK; a cancelled dialog leaves the surface as it
        // was, and Edit returns true either way.
        if (editor.ShowDialog(SnapHelper.GetMainWindow()) == DialogResult.OK)
          this.GetBounds().RefreshDesign();
      }
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
      if (!(sender is NestedToolStripMenuItem menuItem) || !(menuItem.FindOwnerHost() is ColumnMenu menu))
        return;
      DesignComponent item = menu.GetOwner() as DesignComponent;
      if (item == null)
        return;
      item.Edit();
    }

    public override ColumnMenu GetContextMenu()
    {
      ColumnMenu toolStrip = base.GetContextMenu();
      // With several objects selected, the multi-select entry is hidden and no edit entry is
      // added.
      if (this.GetBounds().GetSelectedObjects().Count > 1)
      {
        ToolStripItem[] it = toolStrip.Items.Find(UiStrings.MultiSelectItemName(), true);
        if (it != null && it.Length != 0)
        {
          it[0].Visible = false;
          return toolStrip;
        }
      }
      else
      {
        ToolStripItem[] objArray = toolStrip.Items.Find(UiStrings.PictureEditItemName(), true);
        if (objArray == null || objArray.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = UiStrings.PictureEditItemName();
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(PictureDesignItem.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          // The existing entry follows the current DontEdit restriction and is shown again.
          objArray[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray[0].Visible = true;
        }
      }
      return toolStrip;
    }
  }
}
