/*
 * Dockable property-inspector panel that pairs a property grid with a combo box of report objects
 * and keeps both in step with a design surface. The designer pushes selections in through
 * ShowSelection or ShowObject and fills the combo list through PopulateSelector. Picking an entry
 * in the combo goes the other way, selecting the matching object on the active surface. The
 * updatingSelector flag is raised while the panel changes the combo itself, so those changes are
 * not echoed back to the surface. Grid edits mark the active surface modified and redraw it, and a
 * one-shot timer repaints the grid after each selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using App.Export;
using Dialogs;
using FastReport;
using WeifenLuo.WinFormsUI.Docking;

namespace App.Designer;

internal class ObjectInspectorPanel : DockContent
{
    private CustomPropertyGrid propertyGrid;

    private ObjectComboBox objectComboBox;

    /// <summary>
    /// True only while this panel sets the combo box itself; objectComboBox_SelectedIndexChanged
    /// checks it so a programmatic change does not select the object on the surface again.
    /// </summary>
    private bool updatingSelector = false;

    /// <summary>
    /// One-shot timer: the selection methods enable it and the tick disables it before refreshing,
    /// so the grid repaints once after the current event has returned.
    /// </summary>
    private System.Windows.Forms.Timer refreshTimer;

    /// <summary>
    /// True while the grid or the combo box holds focus; read through IsGridFocused.
    /// </summary>
    private bool gridFocused = false;

    private IContainer components = null;

    public ObjectInspectorPanel()
    {
        this.InitializeComponent();
        if (!base.DesignMode)
        {
            base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
        }
    }

    /// <summary>
    /// Validate makes the focused control validate, so a value still being typed in the grid is
    /// committed to the object shown now before another object replaces it.
    /// </summary>
    private void CommitAndRefresh()
    {
        base.Validate();
        propertyGrid.Refresh();
    }

    /// <summary>
    /// A single selected object that is not an IReportComponent goes straight to the grid.
    /// Otherwise zero, one or several selected components give an empty grid, one object, or a
    /// multi-object grid with the combo showing the count.
    /// </summary>
    public void ShowSelection(DesignSurface window)
    {
        CommitAndRefresh();
        if (window.GetSelectedObject() != null && !(window.GetSelectedObject() is IReportComponent))
        {
            ComponentBase componentBase = window.GetSelectedObject().GetComponent();
            propertyGrid.SelectedObjects = null;
            propertyGrid.SelectedObject = componentBase;
            try
            {
                // Raised around SetBase so the combo change it causes is not sent back to the
                // surface; the finally block lowers it even if SetBase throws.
                updatingSelector = true;
                objectComboBox.SetBase(componentBase);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                updatingSelector = false;
            }

            // The early return skips the shared tail at the end of the method, so the timer is
            // started here as well.
            refreshTimer.Enabled = true;
            return;
        }

        if (window.GetSelectedObjects().Count == 0)
        {
            propertyGrid.SelectedObject = null;
            propertyGrid.SelectedObjects = null;
            try
            {
                updatingSelector = true;
                objectComboBox.SetBase(null);
            }
            catch (Exception ex2)
            {
                throw ex2;
            }
            finally
            {
                updatingSelector = false;
            }
        }
        else if (window.GetSelectedObjects().Count == 1)
        {
            IReportComponent component = window.GetSelectedObjects()[0];
            propertyGrid.SelectedObjects = null;
            propertyGrid.SelectedObject = component.GetComponent();
            try
            {
                updatingSelector = true;
                objectComboBox.SetBase(component.GetComponent());
            }
            catch (Exception ex3)
            {
                throw ex3;
            }
            finally
            {
                updatingSelector = false;
            }
        }
        else
        {
            // With two or more components, each one's GetComponent result is collected so the grid
            // edits all of them at once.
            List<Base> list = new List<Base>();
            foreach (IReportComponent item in window.GetSelectedObjects())
            {
                list.Add(item.GetComponent());
            }

            try
            {
                updatingSelector = true;
                propertyGrid.SelectedObject = null;
                propertyGrid.SelectedObjects = list.ToArray();
                // The combo shows how many objects are selected instead of a single object, e.g. 3
                // for three selected components.
                objectComboBox.SetNumber(window.GetSelectedObjects().Count);
            }
            catch (Exception ex4)
            {
                throw ex4;
            }
            finally
            {
                updatingSelector = false;
            }
        }

        refreshTimer.Enabled = true;
    }

    /// <summary>
    /// Null clears the grid, an IComponentHost is replaced by its component, a Base is shown as is,
    /// and any other object throws.
    /// </summary>
    public void ShowObject(object instance)
    {
        CommitAndRefresh();
        if (base.IsDisposed)
        {
            return;
        }

        if (instance == null)
        {
            propertyGrid.SelectedObject = null;
        }
        else if (instance is IComponentHost)
        {
            propertyGrid.SelectedObject = ((IComponentHost)instance).GetComponent();
        }
        else
        {
            if (!(instance is Base))
            {
                throw new Exception(Resources.UiStrings.Bw());
            }

            propertyGrid.SelectedObject = instance;
        }

        try
        {
            updatingSelector = true;
            // The combo follows whatever the grid now holds; the as-cast gives null when the grid
            // is empty.
            objectComboBox.SetBase(propertyGrid.SelectedObject as Base);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            updatingSelector = false;
        }

        refreshTimer.Enabled = true;
    }

    /// <summary>
    /// Rebuilds the combo list from the surface's report: the report itself plus every non-null
    /// object in AllObjects, in name order. A null surface empties the list and the grid.
    /// </summary>
    public void PopulateSelector(DesignSurface window)
    {
        objectComboBox.Items.Clear();
        if (window == null)
        {
            propertyGrid.SelectedObject = null;
            propertyGrid.SelectedObjects = null;
            return;
        }

        // SortedList keys on Name, so names must be unique across the report and its objects; Add
        // throws ArgumentException on a repeated name.
        SortedList<string, Base> sortedList = new SortedList<string, Base>();
        sortedList.Add(window.GetReport().Name, window.GetReport());
        foreach (Base allObject in window.GetReport().AllObjects)
        {
            if (allObject != null)
            {
                sortedList.Add(allObject.Name, allObject);
            }
        }

        foreach (Base value in sortedList.Values)
        {
            objectComboBox.Items.Add(value);
        }
    }

    /// <summary>
    /// After a grid edit the active surface is marked modified and redrawn. Layout is recomputed
    /// only when the changed property's label is one of three fixed labels, or is a name some
    /// selected component answers to through MatchesName.
    /// </summary>
    private void propertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
    {
        DesignSurface surface = SnapHelper.GetActiveSurface();
        if (surface == null)
        {
            return;
        }

        surface.SetModified(Resources.UiStrings.cv());
        surface.Redraw();
        bool flag = false;
        if (e.ChangedItem.Label == Resources.UiStrings.cW() || e.ChangedItem.Label == Resources.UiStrings.cw() || e.ChangedItem.Label == Resources.UiStrings.cX())
        {
            flag = true;
        }

        foreach (IReportComponent item in surface.GetSelectedObjects())
        {
            if (item.MatchesName(e.ChangedItem.Label))
            {
                flag = true;
                break;
            }
        }

        if (flag)
        {
            surface.UpdateLayout();
        }
    }

    /// <summary>
    /// Runs only for user changes. The chosen entry is found on the surface by GUID: a hosted
    /// component is selected on the surface, while a Report is selected through the main form.
    /// </summary>
    private void objectComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!updatingSelector)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
            {
                return;
            }

            Base selected = objectComboBox.Items[objectComboBox.SelectedIndex] as Base;
            if (selected == null)
            {
                return;
            }

            object obj = surface.FindByGuid(selected.GetObjectGUID());
            if (obj is IComponentHost)
            {
                surface.Select((IComponentHost)obj);
            }
            else if (selected is Report)
            {
                MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
                mainForm.SelectObject(surface, selected);
            }
        }
    }

    public bool IsGridFocused()
    {
        return gridFocused;
    }

    /// <summary>
    /// Focus is recorded only when the active form is a MainForm, which is then told to refresh its
    /// commands.
    /// </summary>
    private void propertyGrid_Enter(object sender, EventArgs e)
    {
        MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
        if (mainForm != null)
        {
            gridFocused = true;
            mainForm.RefreshCommands();
        }
    }

    private void propertyGrid_Leave(object sender, EventArgs e)
    {
        gridFocused = false;
    }

    /// <summary>
    /// Unlike the grid, the combo records focus without checking the active form.
    /// </summary>
    private void objectComboBox_Enter(object sender, EventArgs e)
    {
        gridFocused = true;
    }

    private void objectComboBox_Leave(object sender, EventArgs e)
    {
        gridFocused = false;
    }

    /// <summary>
    /// DockContent uses this string to identify the panel when the docking layout is saved and
    /// restored.
    /// </summary>
    protected override string GetPersistString()
    {
        return Resources.UiStrings.cx();
    }

    /// <summary>
    /// Disables itself first so that each enable produces exactly one refresh.
    /// </summary>
    private void refreshTimer_Tick(object sender, EventArgs e)
    {
        refreshTimer.Enabled = false;
        propertyGrid.Refresh();
        propertyGrid.Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The combo sits at the top and the grid starts at y=25 below it, both anchored to stretch
    /// with the panel; the timer is created in components so Dispose releases it.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        objectComboBox = new ObjectComboBox();
        propertyGrid = new CustomPropertyGrid();
        refreshTimer = new System.Windows.Forms.Timer(components);
        base.SuspendLayout();
        objectComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | AnchorStyles.Right;
        objectComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        objectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        objectComboBox.FormattingEnabled = true;
        objectComboBox.Location = new System.Drawing.Point(0, 0);
        objectComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        objectComboBox.Name = Resources.UiStrings.cY();
        objectComboBox.Size = new System.Drawing.Size(327, 24);
        objectComboBox.TabIndex = 6;
        objectComboBox.SelectedIndexChanged += objectComboBox_SelectedIndexChanged;
        objectComboBox.Enter += objectComboBox_Enter;
        objectComboBox.Leave += objectComboBox_Leave;
        propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        propertyGrid.Location = new System.Drawing.Point(0, 25);
        propertyGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        propertyGrid.Name = Resources.UiStrings.cy();
        propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
        propertyGrid.Size = new System.Drawing.Size(328, 490);
        propertyGrid.TabIndex = 5;
        propertyGrid.PropertyValueChanged += propertyGrid_PropertyValueChanged;
        propertyGrid.Enter += propertyGrid_Enter;
        propertyGrid.Leave += propertyGrid_Leave;
        refreshTimer.Tick += refreshTimer_Tick;
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(328, 524);
        base.Controls.Add(objectComboBox);
        base.Controls.Add(propertyGrid);
        base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
        base.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        base.Name = Resources.UiStrings.cZ();
        Text = Resources.UiStrings.c();
        base.ResumeLayout(false);
    }
}
