/*
 * Wraps a report cellular-text object for the designer and passes font, alignment, highlight
 * conditions, fill and format straight through to it. An item is either built fresh under a parent
 * design object or wrapped around an existing object. Editing goes through a modal text editor,
 * reached from Edit or from an edit entry that the context menu adds to the base menu on first use
 * and refreshes on later calls.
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
  class CellularTextDesignItem : DesignComponent
  {
    /// <summary>
    /// A null designer leaves the new object without a parent and without a unique name; otherwise
    /// the object is attached to the designer's component and named within it.
    /// </summary>
    public CellularTextDesignItem(IDesignObject designer)
      : base(designer)
    {
      this.component = new CellularTextObject();
      this.childPainter = new RectangleSelectionTool(this);
      if (designer == null)
        return;
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    /// <summary>
    /// Wraps the given object unchanged: it is neither reparented nor renamed.
    /// </summary>
    public CellularTextDesignItem(IDesignObject designer, CellularTextObject textObj)
      : base(designer)
    {
      this.component = textObj;
      this.childPainter = new RectangleSelectionTool(this);
    }

    public override string GetDisplayName() => UiStrings.CellularTextDisplayName();

    public override Font GetFont() => ((TextObject) (CellularTextObject) this.component).Font;

    public override void SetFont(Font value) => ((TextObject) (CellularTextObject) this.component).Font = value;

    public override bool IsFilled() => true;

    public override HorzAlign GetHorzAlign() => ((TextObject) (CellularTextObject) this.component).HorzAlign;

    public override VertAlign GetVertAlign() => ((TextObject) (CellularTextObject) this.component).VertAlign;

    public override void SetHorzAlign(HorzAlign value) => ((TextObject) (CellularTextObject) this.component).HorzAlign = value;

    public override void SetVertAlign(VertAlign value) => ((TextObject) (CellularTextObject) this.component).VertAlign = value;

    public override bool IsClipped() => true;

    public override void SetName(string value) => ((TextObjectBase) (CellularTextObject) this.component).Text = value;

    public override string GetText() => ((TextObjectBase) (CellularTextObject) this.component).Brackets;

    public override bool IsOutlined() => true;

    public override bool HasConditions() => true;

    public override ConditionCollection GetConditions() => ((TextObject) (CellularTextObject) this.component).Highlight;

    /// <summary>
    /// Assign fills the object's existing Highlight collection instead of replacing the reference.
    /// </summary>
    public override void SetConditions(ConditionCollection value) => ((TextObject) (CellularTextObject) this.component).Highlight.Assign(value);

    public override bool HasFill() => true;

    public override FillBase GetFill() => ((TextObject) (CellularTextObject) this.component).TextFill;

    /// <summary>
    /// Stores the Clone() result, not the passed instance; SetFormat does the same.
    /// </summary>
    public override void SetFill(FillBase value) => ((TextObject) (CellularTextObject) this.component).TextFill = value.Clone();

    public override bool HasFormat() => true;

    public override FastReport.Format.FormatBase GetFormat() => ((TextObjectBase) (CellularTextObject) this.component).Format;

    public override void SetFormat(FastReport.Format.FormatBase value) => ((TextObjectBase) (CellularTextObject) this.component).Format = value.Clone();

    /// <summary>
    /// The base step runs first. The font is then replaced by ScaleFont's result for the same
    /// factor, and the type test skips this step if the component is not a CellularTextObject.
    /// </summary>
    public override void SetRotation(float scale)
    {
      base.SetRotation(scale);
      if (!(this.component is CellularTextObject textObject))
        return;
      ((TextObject) textObject).Font = this.ScaleFont(((TextObject) textObject).Font, scale);
    }

    public override bool Edit()
    {
      // The dialog is modal over the main window and is disposed on close; its result is ignored,
      // so Edit always returns true.
      using (TextEditorDialog dialog = new TextEditorDialog((IReportComponent) this))
      {
        dialog.ShowDialog(SnapHelper.GetMainWindow());
      }
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
      // Being static, the handler finds its item at click time through the menu that hosts the
      // clicked entry and that menu's owner; any failed cast ends it with no action.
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
      // With more than one object selected, the multi-select entry is hidden and the edit entry is
      // left as it was. If that entry is not found, control falls through to the final return.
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
        // The search includes nested items, so the edit entry is created once per menu and reused
        // afterwards.
        ToolStripItem[] objArray = toolStrip.Items.Find(UiStrings.CellularTextEditItemName(), true);
        if (objArray == null || objArray.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = UiStrings.CellularTextEditItemName();
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(CellularTextDesignItem.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          // Enabled is recomputed from the DontEdit restriction on every call, and Visible is set
          // back on.
          objArray[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray[0].Visible = true;
        }
      }
      return toolStrip;
    }
  }
}
