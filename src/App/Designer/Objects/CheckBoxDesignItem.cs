/*
 * Wraps a report check-box object for the designer, marks it as outlined, and opens the check-box
 * editor dialog from Edit or from a context-menu edit entry. Both constructors follow the same
 * rules as the other design items: a fresh object is parented and uniquely named only when a
 * designer is given.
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
  class CheckBoxDesignItem : DesignComponent
  {
    public CheckBoxDesignItem(IDesignObject designer)
      : base(designer)
    {
      this.component = new CheckBoxObject();
      this.childPainter = new RectangleSelectionTool(this);
      if (designer == null)
        return;
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    /// <summary>
    /// The passed object is kept as is, with no parent or name set.
    /// </summary>
    public CheckBoxDesignItem(IDesignObject designer, CheckBoxObject cbox)
      : base(designer)
    {
      this.component = cbox;
      this.childPainter = new RectangleSelectionTool(this);
    }

    public override string GetDisplayName() => UiStrings.CheckBoxDisplayName();

    public override bool IsOutlined() => true;

    public override bool Edit()
    {
      // Modal over the main window; whatever the dialog returns, Edit reports true.
      using (CheckBoxEditorDialog dialog = new CheckBoxEditorDialog((IReportComponent) this))
      {
        dialog.ShowDialog(SnapHelper.GetMainWindow());
      }
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
      // The owning item is resolved from the hosting menu when the click happens, not captured in
      // advance.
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
      // In multi-selection only the multi-select entry is hidden; the edit entry is neither added
      // nor updated.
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
        ToolStripItem[] objArray = toolStrip.Items.Find(UiStrings.CheckBoxEditItemName(), true);
        if (objArray == null || objArray.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = UiStrings.CheckBoxEditItemName();
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          // The entry starts disabled when the component has the DontEdit restriction.
          editItem.Click += new EventHandler(CheckBoxDesignItem.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          // On later calls the existing entry is re-enabled or disabled from the current
          // restriction and made visible again.
          objArray[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray[0].Visible = true;
        }
      }
      return toolStrip;
    }
  }
}
