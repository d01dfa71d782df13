/*
 * Wraps a report container object so that it acts both as a selectable design item and as a design
 * object that other items can sit inside. Work on children, hit testing, positioning and sizing is
 * handed to a ComponentContainer built over this item. Band-node members return empty or false
 * results. A root container is reported as locked and not printable. Scaling first scales the
 * children, then scales the container itself while the container's own layout updating is switched
 * on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Connections;
using App.Export;
using FastReport;
using Resources;

namespace App.Designer.Objects
{
  class ContainerDesignItem : DesignComponent, IDesignObject
  {
    /// <summary>
    /// Taken from the designer's GetBounds when a designer is given; otherwise it stays null, and
    /// GetBounds and the context-menu selection count depend on it.
    /// </summary>
    private DesignSurface surface;
    /// <summary>
    /// Set only by the first constructor; the other two always store false.
    /// </summary>
    private bool isRootContainer;
    private ComponentContainer children;

    /// <summary>
    /// With a null designer the object gets no surface, parent or unique name.
    /// </summary>
    public ContainerDesignItem(IDesignObject designer, bool isRootContainer)
      : base(designer)
    {
      this.component = new ContainerObject();
      this.childPainter = new ComponentSelectionTool(this);
      this.children = new ComponentContainer(this);
      this.isRootContainer = isRootContainer;
      if (designer == null)
        return;
      this.surface = designer.GetBounds();
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    public ContainerDesignItem(IDesignObject designer)
      : base(designer)
    {
      this.component = new ContainerObject();
      this.childPainter = new ComponentSelectionTool(this);
      this.children = new ComponentContainer(this);
      this.isRootContainer = false;
      if (designer == null)
        return;
      this.surface = designer.GetBounds();
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    /// <summary>
    /// Wraps an existing container without reparenting or renaming it; a surface is still taken
    /// from a non-null designer.
    /// </summary>
    public ContainerDesignItem(IDesignObject designer, ContainerObject container)
      : base(designer)
    {
      this.component = container;
      this.childPainter = new ComponentSelectionTool(this);
      this.children = new ComponentContainer(this);
      if (designer != null)
        this.surface = designer.GetBounds();
      this.isRootContainer = false;
    }

    public ComponentBase GetComponent() => this.component;

    public DesignSurface GetBounds() => this.surface;

    /// <summary>
    /// A root container reports locked and, below, not printable; every other container reports the
    /// opposite.
    /// </summary>
    public override bool IsLocked() => this.isRootContainer;

    public override bool IsPrintable() => !this.isRootContainer;

    public override string GetDisplayName() => UiStrings.ContainerDisplayName();

    /// <summary>
    /// Children are scaled before the container. The base scaling then runs between
    /// SetDesignerUpdatingLayout(true) and a finally that resets it to false. An exception is shown
    /// to the user through ShowError and is not rethrown.
    /// </summary>
    public override void SetRotation(float scale)
    {
      this.children.ApplyScale(scale);
      ContainerObject container = this.component as ContainerObject;
      try
      {
        container.SetDesignerUpdatingLayout(true);
        base.SetRotation(scale);
      }
      catch (Exception ex)
      {
        SnapHelper.ShowError(ex);
      }
      finally
      {
        container.SetDesignerUpdatingLayout(false);
      }
    }

    public override bool Edit()
    {
      using (PageSettingsDialog dialog = new PageSettingsDialog((IReportComponent) this))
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
        ToolStripItem[] objArray = toolStrip.Items.Find(UiStrings.ContainerEditItemName(), true);
        if (objArray == null || objArray.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = UiStrings.ContainerEditItemName();
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(ContainerDesignItem.OnEditClick);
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

    /// <summary>
    /// These IDesignObject members each forward to one call on the children collection, with no
    /// logic of their own.
    /// </summary>
    public List<IReportComponent> GetSelection() => this.children.Children();

    public List<IReportComponent> GetChildren() => this.children.ChildrenView();

    public IReportComponent FindComponent(TaggedMouseEventArgs args) => this.children.FindMatch(args);

    public bool CanSelect(TaggedMouseEventArgs args) => this.children.ContainsMatch(args);

    public bool CanMove(TaggedMouseEventArgs args) => this.children.HasMatchOfKind(args);

    public bool CanResize(TaggedMouseEventArgs args) => this.children.HasMatchRecursive(args);

    public void RemoveChild(IReportComponent item) => this.children.AddUnique(item);

    public void AddChild(IReportComponent item) => this.AddChildAt(item, false);

    /// <summary>
    /// The one-argument overloads here and below pass silent as false.
    /// </summary>
    public void AddChildAt(IReportComponent item, bool silent) => this.children.AddSilently(item, silent);

    public void AppendChild(IReportComponent item) => this.InsertChildAt(item, false);

    public void InsertChildAt(IReportComponent item, bool silent) => this.children.RemoveIfPresent(item, silent);

    public float GetAbsoluteLeft() => this.children.AbsoluteLeft();

    public float GetAbsoluteTop() => this.children.AbsoluteTop();

    public float GetOffsetLeft() => this.children.Left();

    public float GetOffsetTop() => this.children.Top();

    public float GetContainerPage() => this.children.Width();

    public float GetHeight3() => this.children.Height();

    public bool AddObject(IReportComponent item) => this.AddObject(item, false);

    public bool AddObject(IReportComponent item, bool silent) => this.children.TryInsertSilently(item, silent);

    public bool Intersects(IReportComponent item) => this.Intersects(item, false);

    public bool Intersects(IReportComponent item, bool silent) => this.children.TryDetachSilently(item, silent);

    /// <summary>
    /// Both coordinates are passed by reference and changed in place by the children collection.
    /// </summary>
    public void AdjustPosition(ref float x, ref float y) => this.children.AccumulateOffset(ref x, ref y);

    public void ScalePosition(ref float x, ref float y) => this.children.UnwindOffset(ref x, ref y);

    public bool ContainsPoint(float x, float y) => this.children.IsInside(x, y);

    public bool ContainsRect(float left, float top, float width, float height) => this.children.IsRectangleInside(left, top, width, height);

    /// <summary>
    /// Returns a new empty list on each call; AddChildBand ignores its node and RemoveNode always
    /// returns false.
    /// </summary>
    public List<BandNode> GetNodes() => new List<BandNode>();

    public void AddChildBand(BandNode node)
    {
    }

    public bool RemoveNode(BandNode node) => false;

    public bool CanAdopt(IReportComponent item)
    {
      // False when the component is not a ContainerObject; otherwise the container's CanContain
      // decides for the item's underlying component.
      return !(this.component is ContainerObject container) ? false : container.CanContain((Base) item.GetComponent());
    }
  }
}
