/*
 * Wraps a FastReport text object for the designer, passing font, alignment, highlight, fill and
 * format reads and writes straight to the object. It can create a new text object, placing it
 * under the designer's component with a unique name, or wrap an existing one untouched. Edit opens
 * the text editor dialog, and for a single selection the context menu gains an Edit item bound to
 * that call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Connections;
using App.Designer.Objects;
using App.Export;
using FastReport;
using Resources;

namespace App.Designer
{
  /// <summary>
  /// Designer wrapper for a TextObject: exposes its font, alignment, text, highlight conditions,
  /// fill and format to the designer, and adds an Edit entry to its context menu.
  /// </summary>
  class TextElementFactory : DesignComponent
  {
    /// <summary>
    /// A new text object gets a parent and a unique name only when a designer is given.
    /// </summary>
    public TextElementFactory(IDesignObject designer)
      : base(designer)
    {
      this.component = new TextObject();
      // The selection tool is set before the null check, so a factory made without a designer
      // still gets a painter, with a text object that has no parent or generated name.
      this.childPainter = new RectangleSelectionTool(this);
      if (designer == null)
        return;
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    /// <summary>
    /// Wraps an existing text object without changing its parent or name.
    /// </summary>
    public TextElementFactory(IDesignObject designer, TextObject textObj)
      : base(designer)
    {
      this.component = textObj;
      this.childPainter = new RectangleSelectionTool(this);
    }

    public override string GetDisplayName() => FastReport.Utils.Res.Get("TextElementFactory,Text");

    public override Font GetFont() => ((TextObject) this.component).Font;

    public override void SetFont(Font value) => ((TextObject) this.component).Font = value;

    public override bool IsFilled() => true;

    public override HorzAlign GetHorzAlign() => ((TextObject) this.component).HorzAlign;

    public override VertAlign GetVertAlign() => ((TextObject) this.component).VertAlign;

    public override void SetHorzAlign(HorzAlign value) => ((TextObject) this.component).HorzAlign = value;

    public override void SetVertAlign(VertAlign value) => ((TextObject) this.component).VertAlign = value;

    public override bool IsWordWrap() => ((TextObject) this.component).WordWrap;

    public override bool IsClipped() => true;

    /// <summary>
    /// Writes the object's Text property; the object's own name is left unchanged.
    /// </summary>
    public override void SetName(string value) => ((TextObject) this.component).Text = value;

    /// <summary>
    /// Returns the object's Brackets setting, not its Text.
    /// </summary>
    public override string GetText() => ((TextObject) this.component).Brackets;

    public override bool IsOutlined() => true;

    public override bool HasConditions() => true;

    public override ConditionCollection GetConditions() => ((TextObject) this.component).Highlight;

    /// <summary>
    /// The object keeps its own collection, which receives the given conditions through Assign.
    /// </summary>
    public override void SetConditions(ConditionCollection value) => ((TextObject) this.component).Highlight.Assign(value);

    public override bool HasFill() => true;

    public override FillBase GetFill() => ((TextObject) this.component).TextFill;

    /// <summary>
    /// The object receives a clone of the given fill, not the instance itself; SetFormat does the
    /// same for formats.
    /// </summary>
    public override void SetFill(FillBase value) => ((TextObject) this.component).TextFill = value.Clone();

    public override bool HasFormat() => true;

    public override FastReport.Format.FormatBase GetFormat() => ((TextObject) this.component).Format;

    public override void SetFormat(FastReport.Format.FormatBase value) => ((TextObject) this.component).Format = value.Clone();

    public override void SetRotation(float scale)
    {
      // After the base step, the font is replaced by ScaleFont applied to the current font with
      // the same factor.
      base.SetRotation(scale);
      TextObject textObject = (TextObject) this.component;
      textObject.Font = this.ScaleFont(textObject.Font, scale);
    }

    /// <summary>
    /// Opens the modal text editor and always returns true, whatever the dialog result.
    /// </summary>
    public override bool Edit()
    {
      using (TextEditorDialog dialog = new TextEditorDialog((IReportComponent) this))
      {
        dialog.ShowDialog(SnapHelper.GetMainWindow());
      }
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
      // The host menu's owner is the component the menu was opened for; its Edit runs.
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
      // With more than one object selected, the multi-select item is hidden and the menu is
      // returned without touching the Edit item. If that item is absent, control falls through to
      // the final return with the menu unchanged.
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
        // Found by name, the Edit item is created once and then only re-enabled and re-shown on
        // later openings. Its enabled state follows the DontEdit restriction.
        ToolStripItem[] objArray = toolStrip.Items.Find(nameof(TextElementFactory), true);
        if (objArray == null || objArray.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = nameof(TextElementFactory);
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(TextElementFactory.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          objArray[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray[0].Visible = true;
        }
      }
      return toolStrip;
    }
  }
}
