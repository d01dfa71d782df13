/*
 * Adapts a FastReport component to the design surface so it can be painted, positioned, reparented
 * and given a context menu. The object keeps three links: the design-tree parent in owner, the
 * wrapped report object in component, and the selection painter in childPainter. Render draws the
 * component at its owner's scaled position, then draws the selection on top. Band-relative
 * coordinates come from walking the owner chain up to the nearest BandNode and adding each
 * container's offset. All instances share one lazily built context menu, and its static click
 * handlers find the target instance again through the menu's owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using System.Drawing.Drawing2D;
using FastReport.Code;
using FastReport.Barcode;
using App.Designer;
using App.Export;
using Dialogs;
using Resources;

namespace App.Connections
{
    /// <summary>
    /// Subclasses have to assign component and childPainter in their constructors, because Render,
    /// the band coordinate methods and the menu code use both without checking for null.
    /// </summary>
    abstract class DesignComponent : IReportComponent, IComponentHost
    {
        
        /// <summary>
        /// Design-tree parent, and the starting point for every upward walk. GetNode, GetNodeList
        /// and GetBounds call methods on it directly, so they need it to be non-null. AddNode and
        /// SetParent replace it.
        /// </summary>
        private IDesignObject owner;
        /// <summary>
        /// Assigned by the subclass constructor, either as a new object or as one passed in.
        /// </summary>
        protected ComponentBase component;
        /// <summary>
        /// Drawn last in Render, after the component, so the selection marks appear over the
        /// component's content.
        /// </summary>
        protected IDesignCanvas childPainter;
        /// <summary>
        /// A single static menu serves all instances. GetContextMenu rebuilds its visible and enabled
        /// state and sets its owner on every call.
        /// </summary>
        private static ColumnMenu contextMenu;

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public DesignComponent(IDesignObject parent)
        {
            // Only the parent is stored here. The component and the painter are still unset when
            // this returns.
            owner = parent;
        }
        #endregion // Public Methods

        #region Properties
        /// <summary>
        /// Gets the underlying component instance.
        /// </summary>
        public ComponentBase GetComponent()
        {
            return component;
        }

        /// <summary>
        /// Gets the canvas that paints the selection of this object.
        /// </summary>
        public IDesignCanvas GetCanvas()
        {
            return childPainter;
        }
        #endregion // Properties

        #region ISelectable Members
        /// <inheritdoc/>
        public virtual void Render(Matrix m, Graphics g)
        {
            // The owner's absolute page position is the origin for this draw, and the same
            // position is added back at the end of the method.
            float left = owner.GetAbsoluteLeft();
            float top = owner.GetAbsoluteTop();
            // Two points one unit apart are transformed to measure the scale on each axis, and the
            // translation cancels out in the difference. For example, a matrix that scales by 2
            // maps (10,20) and (11,21) to (20,40) and (22,42), which gives zoomX = zoomY = 2.
            PointF[] pp = new PointF[] { new PointF(left, top), new PointF(left + 1, top + 1) };
            m.TransformPoints(pp);
            float zoomX = pp[1].X - pp[0].X;
            float zoomY = pp[1].Y - pp[0].Y;

            // This shift by the owner's scaled position is reversed once the component has been
            // drawn. As a result, childPainter and the caller see the Graphics transform as it was
            // on entry.
            g.TranslateTransform(-left * zoomX, -top * zoomY);
            FRPaintEventArgs e = new FRPaintEventArgs(g, zoomX, zoomY, SnapHelper.GetGraphicCache());

            // This value is only read back when replaceText is set, and in that case it has
            // already been overwritten with the real text.
            string oldText = UiStrings.DefaultText();
            bool replaceText = false;
            // When a designer-only text exists, it is shown in place of Text for this one Draw
            // call, and the real Text is put back afterwards.
            if (component is TextObjectBase)
            {
                if (!String.IsNullOrEmpty(((TextObjectBase)component).TextForDesigner))
                {
                    oldText = ((TextObjectBase)component).Text;
                    ((TextObjectBase)component).Text = ((TextObjectBase)component).TextForDesigner;
                    replaceText = true;
                }
            }
            else if (component is BarcodeObject)
            {
                if (!String.IsNullOrEmpty(((BarcodeObject)component).TextForDesigner))
                {
                    oldText = ((BarcodeObject)component).Text;
                    ((BarcodeObject)component).Text = ((BarcodeObject)component).TextForDesigner;
                    replaceText = true;
                }
                // zoom 0 is not allowed
                if (((BarcodeObject)component).Zoom == 0)
                    ((BarcodeObject)component).Zoom = 0.01f;
            }

            // Any exception thrown by Draw is swallowed. This means the text restore and the
            // selection drawing below still run even when the component itself fails to paint.
            try
            {
                component.Draw(e);
            }
            catch
            {
            }

            // Puts back the Text saved above, so the designer-only text never stays in the report
            // object.
            if (replaceText)
            {
                if (component is TextObjectBase)
                {
                    ((TextObjectBase)component).Text = oldText;
                }
                else if (component is BarcodeObject)
                {
                    ((BarcodeObject)component).Text = oldText;
                }
            }

            // Undoes the earlier translation before the selection painter draws with the
            // untransformed matrix m.
            g.TranslateTransform(left * zoomX, top * zoomY);
            childPainter.Draw(m, g);
        }
        #endregion // ISelectable Members

        #region ISelectable2 Members
        /// <inheritdoc/>
        public virtual bool IsLocked()
        {
            // Selection-state defaults: not locked, visible and printable, unless a subclass
            // overrides them.
            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsVisible()
        {
            return true;
        }

        /// <inheritdoc/>
        public virtual bool IsPrintable()
        {
            return true;
        }
        #endregion // ISelectable2 Members

        #region ISelectable3 Members
        /// <inheritdoc/>
        public virtual string GetDisplayName()
        {
            // Generic label, which subclasses replace with a type-specific name.
            return UiStrings.DefaultText();
        }
        #endregion // ISelectable3 Members


        #region IReportComponent Members

        /// <inheritdoc/>
        public void AddNode(BandNode p)
        {
            // Reparents both trees together: the design-tree owner and the report object's Parent.
            // A null node detaches both. SetParent, by contrast, changes only owner.
            owner = p;
            if (p != null)
            {
                ((Base)component).Parent = (Base)p.GetComponent();
            }
            else
            {
                ((Base)component).Parent = null;
            }
        }


        /// <inheritdoc/>
        public ReportPageAdapter GetNodeList()
        {

            // Returns the owner itself if it is a page adapter. Otherwise it returns the nearest
            // page-adapter ancestor, or null when there is none.
            if (owner is ReportPageAdapter) return (ReportPageAdapter)owner;

            for (IDesignObject i = owner.GetParent(); i != null; i = i.GetParent())
            {
                if (i is ReportPageAdapter) return (ReportPageAdapter)i;
            }
            return null;
        }

        /// <inheritdoc/>
        public BandNode GetNode()
        {

            // Finds the nearest band, counting the owner itself. It returns null when no band is
            // in the chain.
            if (owner is BandNode) return (BandNode)owner;

            for (IDesignObject i = owner.GetParent(); i != null; i = i.GetParent())
            {
                if (i is BandNode) return (BandNode)i;
            }
            return null;
        }
        

        /// <inheritdoc/>
        public IDesignObject GetParent()
        {
            return owner;
        }

        /// <inheritdoc/>
        public void SetParent(IDesignObject parent)
        {
            owner = parent;
        }


        /// <inheritdoc/>
        public float GetBandLeft()
        {
            // Starts from the local Left and adds the offset of every container between this
            // component and its band; the band's own offset is not included. For example, Left 3
            // inside containers at offsets 4 and 10 gives 17. With no band in the chain, the
            // offsets of all ancestors are added.
            float Left = component.Left;
            for (IDesignObject i = owner; i != null; i = i.GetParent())
            {
                if (i is BandNode) return Left;
                Left += i.GetOffsetLeft();
            }
            return Left;
        }

        /// <inheritdoc/>
        public float GetBandTop()
        {
            // Works the same way as GetBandLeft, on the vertical axis, using GetOffsetTop.
            float Top = component.Top;
            for (IDesignObject i = owner; i != null; i = i.GetParent())
            {
                if (i is BandNode) return Top;
                Top += i.GetOffsetTop();
            }
            return Top;
        }

        /// <inheritdoc/>
        public void SetBandLeft(float value)
        {
            // This is the inverse of GetBandLeft. It subtracts each container's offset up to the
            // band and stores the result as the local Left. For example, a value of 15 with a
            // container at 10 stores 5.
            float left = value;
            // The loop stops at the same band as GetBandLeft does. Setting a value and then
            // reading it back returns the same number as long as the hierarchy has not changed in
            // between.
            for (IDesignObject i = owner; i != null; i = i.GetParent())
            {
                if (i is BandNode) break;
                left -= i.GetOffsetLeft();
            }
            component.Left = left;
        }

        /// <inheritdoc/>
        public void SetBandTop(float value)
        {
            // This is the inverse of GetBandTop. It subtracts each container's offset up to the
            // band and stores the result as the local Top.
            float top = value;
            for (IDesignObject i = owner; i != null; i = i.GetParent())
            {
                if (i is BandNode) break;
                top -= i.GetOffsetTop();
            }
            component.Top = top;
        }

        /// <inheritdoc/>
        public DesignSurface GetBounds()
        {
            // The owner chain resolves the surface; GetSurface and GetDesigner return this same
            // value.
            return owner.GetBounds();
        }

        public DesignSurface GetSurface() => GetBounds();

        public DesignSurface GetDesigner() => GetBounds();


        /// <inheritdoc/>
        public ReportPageAdapter GetContainerPage()
        {
            // Returns the page of the nearest band. Unlike GetNodeList, it returns null when there
            // is no band, even if a page adapter is among the ancestors.
            for (IDesignObject i = owner; i != null; i = i.GetParent())
            {
                if (i is BandNode) return ((BandNode)i).GetPage();

            }
            return null;
        }


        #endregion

        #region Instance Menu
        /// <summary>
        /// Every menu handler follows the same route: sender item, then its hosting ColumnMenu,
        /// then the owner set by GetContextMenu. The handler returns silently if any link is
        /// missing. Because the handlers are static, they act on whichever instance last called
        /// GetContextMenu.
        /// </summary>
        private static void OnEditHyperlinkClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().EditHyperlink();
        }

        private static void OnEditFillClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().EditFill();
        }

        private static void OnPropertiesClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().ShowProperties();
        }

        /// <summary>
        /// The dialog starts from the clicked component's hyperlink. On OK, with more than one
        /// object selected, every selected ReportComponentBase receives the result and other kinds
        /// are skipped. With a single selection, only the clicked component changes.
        /// </summary>
        private static void OnHyperlinkClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            ComponentBase c = sel.GetComponent();
            ReportComponentBase p = c as ReportComponentBase;
            // This test is false only when the cast above gave null, that is, when the component
            // is not a ReportComponentBase.
            if (p is ReportComponentBase)
            {
                HyperlinkEditor form = new HyperlinkEditor(((ReportComponentBase)p).Hyperlink);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    bool changed = false;
                    if (sel.GetBounds().GetSelectedObjects().Count > 1)
                    {
                        foreach (IReportComponent item in sel.GetBounds().GetSelectedObjects())
                        {
                            ReportComponentBase rc = item.GetComponent() as ReportComponentBase;
                            if (rc == null)
                                continue;
                            rc.Hyperlink.Assign(form.GetHyperlink());
                            changed = true;
                        }
                    }
                    else
                    {
                        p.Hyperlink.Assign(form.GetHyperlink());
                        changed = true;
                    }
                    // The surface is marked modified, with a description of the change, only when
                    // at least one component received the new value.
                    if (changed)
                        sel.GetBounds().SetModified(UiStrings.HyperlinkChangedText());
                }
            }
        }

        /// <summary>
        /// Follows the same flow as OnHyperlinkClick, but for the fill.
        /// </summary>
        private static void OnFillClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            ComponentBase c = sel.GetComponent();
            ReportComponentBase p = c as ReportComponentBase;

            if (p is ReportComponentBase)
            {
                FillEditorDialog form = new FillEditorDialog(((ReportComponentBase)p).Fill);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    bool changed = false;
                    if (sel.GetBounds().GetSelectedObjects().Count > 1)
                    {
                        foreach (IReportComponent item in sel.GetBounds().GetSelectedObjects())
                        {
                            ReportComponentBase rc = item.GetComponent() as ReportComponentBase;
                            if (rc == null)
                                continue;
                            // Each selected object gets its own clone, so no two components share
                            // one fill instance. The single-selection branch below assigns the
                            // dialog's fill object directly.
                            rc.Fill = form.GetFill().Clone();
                            changed = true;
                        }
                    }
                    else
                    {
                        p.Fill = form.GetFill();
                        changed = true;
                    }
                    if (changed)
                        sel.GetBounds().SetModified(UiStrings.FillChangedText());
                }
            }
        }

        private static void OnConditionsClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().EditConditions();
        }

        private static void OnFormatClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().EditFormat();
        }

        /// <summary>
        /// The toggle handlers pass the inverse of the item's Checked state. GetContextMenu set
        /// that state from the component's current value, so a click flips the property; for
        /// example, Checked true leads to SetVisible(false).
        /// </summary>
        private static void OnVisibleClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().SetVisible(!((NestedToolStripMenuItem)sender).Checked);
        }

        /// <summary>
        /// Toggle handler for CanGrow, using the same inversion as OnVisibleClick.
        /// </summary>
        private static void OnCanGrowClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().SetCanGrow(!((NestedToolStripMenuItem)sender).Checked);
        }

        /// <summary>
        /// Toggle handler for CanShrink, using the same inversion as OnVisibleClick.
        /// </summary>
        private static void OnCanShrinkClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().SetCanShrink(!((NestedToolStripMenuItem)sender).Checked);
        }

        /// <summary>
        /// Toggle handler for CanBreak. Its item is only visible for BreakableComponent.
        /// </summary>
        private static void OnCanBreakClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().SetCanBreak(!((NestedToolStripMenuItem)sender).Checked);
        }

        /// <summary>
        /// Toggle handler for GrowToBottom, using the same inversion as OnVisibleClick.
        /// </summary>
        private static void OnGrowToBottomClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem mi = sender as NestedToolStripMenuItem;
            if (mi == null)
                return;

            ColumnMenu toolStrip = mi.FindOwnerHost();
            if (toolStrip == null)
                return;
            DesignComponent sel = toolStrip.GetOwner() as DesignComponent;
            if (sel == null)
                return;
            sel.GetBounds().SetGrowToBottom(!((NestedToolStripMenuItem)sender).Checked);
        }

        /// <inheritdoc/>
        public virtual ColumnMenu GetContextMenu()
        {
            // The menu is built only on the first call and is shared by every instance and
            // subclass. Subclasses may insert their own items into it, so the per-call pass below
            // decides which items each component shows.
            if (contextMenu == null)
            {
                contextMenu = new ColumnMenu();
                // This item opens the hyperlink dialog directly, whereas the later hyperlink item
                // (tsi3) goes through the surface's EditHyperlink.
                NestedToolStripMenuItem tsi1 = new NestedToolStripMenuItem();
                tsi1.Name = UiStrings.HyperlinkDialogItemName();
                tsi1.Text = UiStrings.HyperlinkDialogText();
                tsi1.Image = Res.GetImage(UiStrings.HyperlinkDialogImage());
                tsi1.Click += new EventHandler(OnHyperlinkClick);
                contextMenu.Items.Add(tsi1);

                NestedToolStripMenuItem tsi2 = new NestedToolStripMenuItem();
                tsi2.Name = UiStrings.FillDialogItemName();
                tsi2.Text = UiStrings.FillDialogText();
                tsi2.Image = Res.GetImage(UiStrings.FillDialogImage());
                tsi2.Click += new EventHandler(OnFillClick);
                contextMenu.Items.Add(tsi2);

                System.Windows.Forms.ToolStripSeparator ts1 = new System.Windows.Forms.ToolStripSeparator();
                ts1.Name = UiStrings.FirstSeparatorName();
                contextMenu.Items.Add(ts1);

                NestedToolStripMenuItem tsi3 = new NestedToolStripMenuItem();
                tsi3.Name = UiStrings.HyperlinkItemName();
                tsi3.Text = UiStrings.HyperlinkText();
                tsi3.Image = Res.GetImage(UiStrings.HyperlinkImage());
                tsi3.Click += new EventHandler(OnEditHyperlinkClick);
                contextMenu.Items.Add(tsi3);

                NestedToolStripMenuItem tsi13 = new NestedToolStripMenuItem();
                tsi13.Name = UiStrings.FillItemName();
                tsi13.Text = UiStrings.FillText();
                tsi13.Image = Res.GetImage(UiStrings.FillImage());
                tsi13.Click += new EventHandler(OnEditFillClick);
                contextMenu.Items.Add(tsi13);

                System.Windows.Forms.ToolStripSeparator ts2 = new System.Windows.Forms.ToolStripSeparator();
                ts2.Name = UiStrings.SecondSeparatorName();
                contextMenu.Items.Add(ts2);

                NestedToolStripMenuItem tsi4 = new NestedToolStripMenuItem();
                tsi4.Name = UiStrings.ConditionsItemName();
                tsi4.Text = UiStrings.ConditionsText();
                tsi4.Image = Res.GetImage(UiStrings.ConditionsImage());
                tsi4.Click += new EventHandler(OnConditionsClick);
                contextMenu.Items.Add(tsi4);

                NestedToolStripMenuItem tsi5 = new NestedToolStripMenuItem();
                tsi5.Name = UiStrings.FormatItemName();
                tsi5.Text = UiStrings.FormatText();
                tsi5.Image = Res.GetImage(UiStrings.FormatImage());
                tsi5.Click += new EventHandler(OnFormatClick);
                contextMenu.Items.Add(tsi5);

                System.Windows.Forms.ToolStripSeparator ts3 = new System.Windows.Forms.ToolStripSeparator();
                ts3.Name = UiStrings.ThirdSeparatorName();
                contextMenu.Items.Add(ts3);

                NestedToolStripMenuItem tsi6 = new NestedToolStripMenuItem();
                tsi6.Name = UiStrings.PropertiesItemName();
                tsi6.Text = UiStrings.PropertiesText();
                tsi6.Image = Res.GetImage(UiStrings.PropertiesImage());
                tsi6.Click += new EventHandler(OnPropertiesClick);
                contextMenu.Items.Add(tsi6);

                System.Windows.Forms.ToolStripSeparator ts4 = new System.Windows.Forms.ToolStripSeparator();
                ts4.Name = UiStrings.FourthSeparatorName();
                contextMenu.Items.Add(ts4);

                // The toggle items from here on have no image, and their Checked state is set on
                // each call.
                NestedToolStripMenuItem tsi7 = new NestedToolStripMenuItem();
                tsi7.Name = UiStrings.VisibleItemName();
                tsi7.Text = UiStrings.VisibleText();
                tsi7.Click += new EventHandler(OnVisibleClick);
                contextMenu.Items.Add(tsi7);

                System.Windows.Forms.ToolStripSeparator ts5 = new System.Windows.Forms.ToolStripSeparator();
                ts5.Name = UiStrings.FifthSeparatorName();
                contextMenu.Items.Add(ts5);

                NestedToolStripMenuItem tsi8 = new NestedToolStripMenuItem();
                tsi8.Name = UiStrings.CanGrowItemName();
                tsi8.Text = UiStrings.CanGrowText();
                tsi8.Click += new EventHandler(OnCanGrowClick);
                contextMenu.Items.Add(tsi8);

                NestedToolStripMenuItem tsi9 = new NestedToolStripMenuItem();
                tsi9.Name = UiStrings.CanShrinkItemName();
                tsi9.Text = UiStrings.CanShrinkText();
                tsi9.Click += new EventHandler(OnCanShrinkClick);
                contextMenu.Items.Add(tsi9);

                NestedToolStripMenuItem tsi10 = new NestedToolStripMenuItem();
                tsi10.Name = UiStrings.CanBreakItemName();
                tsi10.Text = UiStrings.CanBreakText();
                tsi10.Click += new EventHandler(OnCanBreakClick);
                contextMenu.Items.Add(tsi10);

                NestedToolStripMenuItem tsi11 = new NestedToolStripMenuItem();
                tsi11.Name = UiStrings.GrowToBottomItemName();
                tsi11.Text = UiStrings.GrowToBottomText();
                tsi11.Click += new EventHandler(OnGrowToBottomClick);
                contextMenu.Items.Add(tsi11);
            }

            // Runs on every call. Each item's Visible state, and Enabled or Checked for some
            // items, is reset for the current component and selection.
            foreach (ToolStripItem item in contextMenu.Items)
            {
                // These general items and the separators are always shown. Only some of them have
                // Enabled recomputed; the rest keep their previous Enabled value.
                if (item.Name == UiStrings.HyperlinkItemName() ||
                    item.Name == UiStrings.FillItemName() ||
                    item.Name == UiStrings.HyperlinkDialogItemName() ||
                    item.Name == UiStrings.FillDialogItemName() ||
                    item.Name == UiStrings.ConditionsItemName() ||
                    item.Name == UiStrings.FormatItemName() ||
                    item.Name == UiStrings.FirstSeparatorName() ||
                    item.Name == UiStrings.SecondSeparatorName() ||
                    item.Name == UiStrings.ThirdSeparatorName() ||
                    item.Name == UiStrings.FourthSeparatorName() ||
                    item.Name == UiStrings.FifthSeparatorName() ||
                    item.Name == UiStrings.PropertiesItemName())
                {
                    if (item.Name == UiStrings.HyperlinkItemName())
                    {
                        item.Enabled = GetBounds().CanEditHyperlink();
                    }
                    else if (item.Name == UiStrings.PropertiesItemName())
                        item.Enabled = GetBounds().IsSingleSelection();
                    else if (item.Name == UiStrings.FillDialogItemName() ||
                        item.Name == UiStrings.ConditionsItemName() ||
                        item.Name == UiStrings.FormatItemName())
                    {
                        // These three editors are disabled when the component carries the
                        // DontModify restriction.
                        item.Enabled = !((Base)component).HasRestriction(Restrictions.DontModify);
                    }
                    item.Visible = true;
                }
                else if (item.Name == UiStrings.CanGrowItemName() ||
                    item.Name == UiStrings.CanShrinkItemName() ||
                    item.Name == UiStrings.VisibleItemName() ||
                    item.Name == UiStrings.GrowToBottomItemName())
                {
                    // The toggles are only shown for ReportComponentBase. For those, Checked
                    // mirrors the live property so that the handlers' inversion flips it.
                    ReportComponentBase rc = this.GetComponent() as ReportComponentBase;
                    if (rc != null)
                    {
                        item.Enabled = !((Base)component).HasRestriction(Restrictions.DontModify);
                        item.Visible = true;
                        if (item.Name == UiStrings.CanGrowItemName())
                            ((NestedToolStripMenuItem)item).Checked = rc.CanGrow;
                        else if (item.Name == UiStrings.CanShrinkItemName())
                            ((NestedToolStripMenuItem)item).Checked = rc.CanShrink;
                        else if (item.Name == UiStrings.VisibleItemName())
                            ((NestedToolStripMenuItem)item).Checked = rc.Visible;
                        else if (item.Name == UiStrings.GrowToBottomItemName())
                            ((NestedToolStripMenuItem)item).Checked = rc.GrowToBottom;
                    }
                    else
                        item.Visible = false;
                }
                else if (item.Name == UiStrings.CanBreakItemName())
                {
                    // CanBreak is only shown for BreakableComponent, and is otherwise hidden.
                    BreakableComponent rc = this.GetComponent() as BreakableComponent;
                    if (rc != null)
                    {
                        item.Enabled = !((Base)component).HasRestriction(Restrictions.DontModify);
                        item.Visible = true;
                        if (item.Name == UiStrings.CanBreakItemName())
                            ((NestedToolStripMenuItem)item).Checked = rc.CanBreak;
                    }
                    else
                        item.Visible = false;
                }
                else
                    item.Visible = false;
            }
            // The owner is set last, after the state update; the static handlers read it back.
            // Calling this method again for another object redirects later clicks to that object.
            contextMenu.SetOwner(this);
            return contextMenu;
        }
        #endregion // Instance Menu

        #region Additional Methods
        /// <summary>
        /// Returns a new serializer on every call, holding a snapshot of this object's identity.
        /// </summary>
        public SnapHelper.MemorySerializer GetSerializer()
        {
            return new ShapeBaseMemorySerializer(this);
        }

        /// <summary>
        /// Records the report object's GUID, the name of the designer's runtime type (for example
        /// "BarcodeObjectDesigner", not the component's type), and whether this object was the
        /// primary selection.
        /// </summary>
        internal class ShapeBaseMemorySerializer : SnapHelper.MemorySerializer
        {
            public bool FirstSelectedItem { get; set; }

            /// <summary>
            /// Leaves all values at their defaults, for callers that fill them in afterwards.
            /// </summary>
            public ShapeBaseMemorySerializer() : base()
            {
            }

            public ShapeBaseMemorySerializer(DesignComponent sp)
            {
                ObjectID = ((Base)sp.GetComponent()).GetObjectGUID();
                ObjectDataType = sp.GetType().Name;
                // Reference comparison with the surface's primary selection.
                FirstSelectedItem = (sp.GetBounds().GetPrimarySelection() == sp);
            }
        }
        #endregion // Additional Methods

        /// <inheritdoc/>
        public virtual bool Edit()
        {
            // Returns false because there is no editor at this level; an override that opens an
            // editor returns true.
            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsExportable()
        {
            // True only when the component carries the DontResize restriction; otherwise false.
            if (((Base)GetComponent()).HasRestriction(Restrictions.DontResize))
                return true;

            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsSelectable()
        {
            // Uses the same restriction test as IsExportable.
            if (((Base)GetComponent()).HasRestriction(Restrictions.DontResize))
                return true;

            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsResizable()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual float GetLeft()
        {
            // Both GetLeft and GetTop return 2 at this level, and BarcodeObjectDesigner returns 10
            // for both.
            return 2;
        }

        /// <inheritdoc/>
        public virtual float GetTop()
        {
            return 2;
        }

        /// <inheritdoc/>
        public virtual Font GetFont()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual void SetFont(Font font)
        {
        }

        /// <inheritdoc/>
        public virtual bool IsFilled()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual HorzAlign GetHorzAlign()
        {
            return HorzAlign.Left;
        }

        /// <inheritdoc/>
        public virtual VertAlign GetVertAlign()
        {
            return VertAlign.Top;
        }

        /// <inheritdoc/>
        public virtual void SetHorzAlign(HorzAlign value)
        {
        }

        /// <inheritdoc/>
        public virtual void SetVertAlign(VertAlign value)
        {
        }

        /// <inheritdoc/>
        public virtual bool IsWordWrap()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool CanContain(IReportComponent other)
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsOutlined()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool HasConditions()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual ConditionCollection GetConditions()
        {
            // This and the other condition, fill and format accessors throw unless overridden.
            // HasConditions, HasFill and HasFormat return false here, so a subclass reporting true
            // must also supply the matching accessors.
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public virtual void SetConditions(ConditionCollection coll)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public virtual bool HasFill()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual FillBase GetFill()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public virtual void SetFill(FillBase f)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public virtual bool HasFormat()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual FastReport.Format.FormatBase GetFormat()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public virtual void SetFormat(FastReport.Format.FormatBase f)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Scale font to zoom
        /// </summary>
        /// <param name="font">font to change</param>
        /// <param name="zoom">zoom to scale font</param>
        /// <returns></returns>
        protected Font ScaleFont(Font font, float zoom)
        {
            // Returns a new font with its size multiplied, for example 10 pt at zoom 1.5 gives 15
            // pt. The passed font is left unchanged.
            Font result = new Font(font.FontFamily, font.Size*zoom, font.Style);
            return result;
        }

        /// <inheritdoc/>
        public virtual void SetRotation(float scale)
        {
            // Multiplies position, size, shadow width and all four border line widths by scale;
            // for example, scale 2 turns Left 10 and Width 50 into 20 and 100. Components that are
            // not ReportComponentBase are left unchanged.
            ReportComponentBase r = this.component as ReportComponentBase;
            if (r != null)
            {
                // location
                r.Left *= scale;
                r.Top *= scale;
                // dimension
                r.Width *= scale;
                r.Height *= scale;

                // border/shadow width
                r.Border.ShadowWidth *= scale;
                r.Border.TopLine.Width *= scale;
                r.Border.BottomLine.Width *= scale;
                r.Border.LeftLine.Width *= scale;
                r.Border.RightLine.Width *= scale;

            }
        }

        /// <inheritdoc/>
        public virtual bool MatchesName(string name)
        {
            // These remaining defaults match no name, report no clipping, ignore SetName, and
            // return empty text.
            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsClipped()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual void SetName(string text)
        {
        }

        public virtual string GetText() => string.Empty;
    }
}
