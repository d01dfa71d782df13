/*
 * Wraps a report line object for the designer. Newly created lines are marked diagonal, and the
 * line's direction and size decide the IsExportable, IsSelectable and IsResizable answers. The
 * context menu hides one named entry and adds an edit entry that opens the line editor dialog.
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
  class LineDesignItem : DesignComponent
  {
    public LineDesignItem(IDesignObject designer)
      : base(designer)
    {
      // A fresh line starts as diagonal, so IsResizable returns false until that flag is cleared.
      this.component = new LineObject();
      ((LineObject) this.component).Diagonal = true;
      this.childPainter = new LineSelectionTool(this);
      if (designer == null)
        return;
      // Parenting and naming also need a non-null surface from GetBounds, in addition to a
      // non-null designer.
      DesignSurface surface = this.GetBounds();
      if (surface == null)
        return;
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    public LineDesignItem(IDesignObject designer, LineObject line)
      : base(designer)
    {
      this.component = line;
      this.childPainter = new LineSelectionTool(this);
    }

    public override string GetDisplayName() => UiStrings.LineDisplayName();

    /// <summary>
    /// With DontResize this and IsSelectable both return true. Otherwise the two are complements
    /// for a non-diagonal line: for width 100 and height 0, 0 &gt; 100 is false here, and 0 &lt;=
    /// 100 makes IsSelectable true. Absolute values make a negative size count by its magnitude.
    /// </summary>
    public override bool IsExportable()
    {
      if (((Base) this.GetComponent()).HasRestriction(Restrictions.DontResize))
        return true;
      LineObject line = (LineObject) this.component;
      return !line.Diagonal && Math.Abs(((ComponentBase) line).Height) > Math.Abs(((ComponentBase) line).Width);
    }

    public override bool IsSelectable()
    {
      if (((Base) this.GetComponent()).HasRestriction(Restrictions.DontResize))
        return true;
      LineObject line = (LineObject) this.component;
      return !line.Diagonal && Math.Abs(((ComponentBase) line).Height) <= Math.Abs(((ComponentBase) line).Width);
    }

    /// <summary>
    /// Depends only on the Diagonal flag; the DontResize restriction is not checked here.
    /// </summary>
    public override bool IsResizable()
    {
      LineObject line = (LineObject) this.component;
      return !line.Diagonal;
    }

    public override bool Edit()
    {
      using (LineEditorDialog dialog = new LineEditorDialog((IReportComponent) this))
      {
        dialog.ShowDialog(SnapHelper.GetMainWindow());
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
      // Multi-selection hides only the multi-select entry and returns the menu unchanged
      // otherwise.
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
        // For a single selection the excluded entry is hidden before the edit entry is added or
        // refreshed.
        ToolStripItem[] objArray1 = toolStrip.Items.Find(UiStrings.LineExcludedItemName(), true);
        if (objArray1 != null && objArray1.Length != 0)
          objArray1[0].Visible = false;
        ToolStripItem[] objArray2 = toolStrip.Items.Find(UiStrings.LineEditItemName(), true);
        if (objArray2 == null || objArray2.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = UiStrings.LineEditItemName();
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(LineDesignItem.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          objArray2[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray2[0].Visible = true;
        }
      }
      return toolStrip;
    }
  }
}
