/*
 * Hosts one report being designed as a dockable document tab. It pairs a drawing canvas backed by
 * a DesignSurface with a script editor panel that takes the canvas's place, and adds a strip of
 * page tabs and a status bar with position, size, zoom, unit and ruler controls. The constructor
 * subscribes to the surface's events, and most handlers forward to MainForm so it can refresh its
 * report tree, properties, selection and command state. Canvas mouse and key input goes to the
 * current tool from SnapHelper. Editor text returns to the report through a modified flag, synced
 * on undo/redo stack changes and on request. Dragging data-source nodes onto a band creates text,
 * picture or check-box objects, each with a matching header caption where a header band exists.
 */
namespace App.Designer;

using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using App.Connections;
using App.Designer.Objects;
using App.Export;
using ColumnDesigner;
using Dialogs;
using FastReport;
using FastReport.Data.JsonConnection;
using FastReport.Format;
using FastReport.Utils;
using Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

/// <summary>
/// One instance per open report, docked only in the Document area; it closes its DesignSurface when
/// the form is closed.
/// </summary>
internal class DesignerDocument : DockContent
{
  /// <summary>
  /// Model behind the canvas. It is null in design mode and before the constructor creates it,
  /// which is why the resize handlers test it.
  /// </summary>
  private DesignSurface surface;
  /// <summary>
  /// Receives all refresh calls; set only outside design mode, after InitializeComponent has run.
  /// </summary>
  private MainForm mainForm;
  /// <summary>
  /// Size of a dropped text field. Pictures get 50 by 50 and check boxes 25 by 25, and each pair is
  /// swapped when the surface is rotated 90 or 270 degrees.
  /// </summary>
  private const int DefaultFieldWidth = 100;
  private const int DefaultFieldHeight = 20;
  private const int PictureFieldWidth = 50;
  private const int PictureFieldHeight = 50;
  private const int CheckBoxFieldWidth = 25;
  private const int CheckBoxFieldHeight = 25;
  public const string DocumentKind = "Document";
  private DesignCanvas canvas;
  private ThemedPanel canvasHost;
  private Panel statusPanel;
  private ImageLabel positionLabel;
  private ImageLabel objectLocationLabel;
  private ToolStrip pageStrip;
  private ToolStripButton scriptButton;
  private ToolStripButton pageButton;
  private ReportScriptEditor scriptEditor;
  private PopupToolStrip pageMenu;
  private ToolStripMenuItem editPageMenuItem;
  private ToolStripMenuItem duplicatePageMenuItem;
  private ToolStripMenuItem deletePageMenuItem;
  private ImageLabel zoomLabel;
  private ImageLabel unitLabel;
  private ImageLabel objectSizeLabel;
  private PopupToolStrip unitMenu;
  private ImageLabel zoomInButton;
  private ImageLabel zoomOutButton;
  private ImageLabel zoomFitButton;
  private ImageLabel rulerButton;
  private ImageLabel rulerOptionsButton;
  private Label separatorLabel;
  private PopupToolStrip rulerMenu;
  private ToolStripMenuItem rulerMenuItem;
  private Panel scriptPanel;
  private NavigableSymbolSelector symbolSelector;
  /// <summary>
  /// Top-left of the drop frame, computed in OnCanvasDragOver from the pointer's page position less
  /// half the zoomed field size, and drawn by DrawDropFrame.
  /// </summary>
  private int dropX = 0;
  private int dropY = 0;
  /// <summary>
  /// Page whose tab was last right-clicked. The page menu items act on it, and it stays set after
  /// the menu closes.
  /// </summary>
  private ReportPageAdapter contextPage = null;
  /// <summary>
  /// True only while LoadScript fills the editor, so the resulting text-change events do not set
  /// scriptModified.
  /// </summary>
  private bool loadingScript = false;
  /// <summary>
  /// Set by editor edits and never reset in this class, so after the first edit each sync relies on
  /// comparing the editor text with the report's ScriptText.
  /// </summary>
  private bool scriptModified = false;
  private string documentName = UiStrings.EmptyText();
  /// <summary>
  /// Set by CanAcceptDrop from the dragged column's data type; they choose the frame and field size
  /// during the drag and at the drop.
  /// </summary>
  private bool dropIsPicture = false;
  private bool dropIsCheckBox = false;
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Builds the controls first. Outside the Windows Forms designer it then creates the surface and
  /// wires the surface handlers before any report is loaded, so the first load already reaches
  /// them.
  /// </summary>
  public DesignerDocument(MainForm mainForm)
  {
    this.InitializeComponent();
    // In design mode mainForm and surface stay null, so handlers that touch them must not run
    // there.
    if (base.DesignMode) return;
    base.AutoScaleMode = AutoScaleMode.Dpi;
    base.DockAreas = DockAreas.Document;
    this.mainForm = mainForm;
    // View and page both start at 14 by 10.5 centimetres, converted to pixels through
    // DesignerSettings.
    this.surface = new DesignSurface(this.canvas, (int)DesignerSettings.UnitToPixels(14f, DesignerSettings.MeasureUnit.Centimeters, 100), (int)DesignerSettings.UnitToPixels(10.5f, DesignerSettings.MeasureUnit.Centimeters, 100));
    this.surface.SetPageWidth(DesignerSettings.UnitToPixels(14f, DesignerSettings.MeasureUnit.Centimeters, 100));
    this.surface.SetPageHeight(DesignerSettings.UnitToPixels(10.5f, DesignerSettings.MeasureUnit.Centimeters, 100));
    this.surface.AddZoomChangedHandler(new EventHandler(this.OnZoomChanged));
    this.surface.AddPositionChangedHandler(new EventHandler<DesignSurface.PositionEventArgs>(this.OnPositionChanged));
    this.surface.AddPagesChangedHandler(new EventHandler(this.OnPagesChanged));
    this.surface.AddObjectsChangedHandler(new EventHandler(this.OnObjectsChanged));
    this.surface.AddSelectionChangedHandler(new EventHandler(this.OnSelectionChanged));
    this.surface.AddSelectionMovedHandler(new EventHandler(this.OnSelectionMoved));
    this.surface.AddPropertiesChangedHandler(new EventHandler(this.OnPropertiesChanged));
    this.surface.AddFileNameChangedHandler(new EventHandler(this.OnFileNameChanged));
    this.surface.AddReportLoadedHandler(new EventHandler(this.OnReportLoaded));
    this.surface.AddStateChangedHandler(new EventHandler(this.OnStateChanged));
    this.surface.AddSettingsChangedHandler(new EventHandler(this.OnSettingsChanged));
    this.surface.AddScriptSyncHandler(new EventHandler(this.OnScriptSyncRequested));
    this.surface.AddScriptReloadHandler(new EventHandler(this.OnScriptReloadRequested));
    this.surface.AddCommandHandler(new EventHandler<DesignSurface.CommandEventArgs>(this.OnCommandRequested));
    this.surface.AddNavigateHandler(new EventHandler<DesignSurface.ElementEventArgs>(this.OnNavigateRequested));
    this.surface.AddEventHandlerRequestHandler(new EventHandler<DesignSurface.ElementEventArgs>(this.OnEventHandlerRequested));
    this.surface.AddFindHandler(new EventHandler(this.OnFindRequested));
    // Each change of the editor's undo or redo stack triggers a script sync and an undo-state
    // refresh, which keeps the report's script current while the user types.
    this.scriptEditor.Document.UndoHistory.UndoStack.StackChanged += new EventHandler(this.OnUndoStackChanged);
    this.scriptEditor.Document.UndoHistory.RedoStack.StackChanged += new EventHandler(this.OnRedoStackChanged);
    // The canvas is the starting view, and the script panel is hidden to match.
    this.surface.SetScriptVisible(false);
    // Makes this surface the one the SnapHelper tools act on; RefreshAll repeats this on each
    // activation, so input follows the active document.
    SnapHelper.SetActiveSurface(this.surface);
    this.canvas.MouseWheel += new MouseEventHandler(this.OnCanvasMouseWheel);
    this.canvas.AllowDrop = true;
    this.canvas.Visible = true;
    this.scriptPanel.Visible = false;
    this.positionLabel.AutoWidth = true;
    this.objectLocationLabel.AutoWidth = true;
    this.objectSizeLabel.AutoWidth = true;
    this.zoomLabel.AutoWidth = true;
    this.zoomLabel.HighlightOnHover = true;
    this.zoomFitButton.HighlightOnHover = true;
    this.zoomOutButton.HighlightOnHover = true;
    this.zoomInButton.HighlightOnHover = true;
    this.rulerButton.HighlightOnHover = true;
    this.rulerOptionsButton.HighlightOnHover = true;
    // Tab-coloured backgrounds replace the ControlDark set in InitializeComponent.
    this.zoomFitButton.BackColor = SnapHelper.TabBackColor;
    this.zoomOutButton.BackColor = SnapHelper.TabBackColor;
    this.zoomInButton.BackColor = SnapHelper.TabBackColor;
    this.rulerButton.BackColor = SnapHelper.TabBackColor;
    this.rulerOptionsButton.BackColor = SnapHelper.TabBackColor;
    this.duplicatePageMenuItem.Image = Res.GetImage(UiStrings.DuplicatePageImage());
    this.deletePageMenuItem.Image = Res.GetImage(UiStrings.DeletePageImage());
    this.editPageMenuItem.Image = Res.GetImage(UiStrings.EditPageImage());
    this.scriptButton.Image = Res.GetImage(UiStrings.ScriptButtonImage());
  }

  public DesignSurface GetDesignSurface()
  {
    return this.surface;
  }

  /// <summary>
  /// When true, closing skips the save question even for a modified report.
  /// </summary>
  public bool SkipSavePrompt { get; set; }

  /// <summary>
  /// The surface draws the whole canvas into the paint Graphics.
  /// </summary>
  private void OnCanvasPaint(object sender, PaintEventArgs e)
  {
    this.surface.Draw(e.Graphics);
  }

  private void OnCanvasClick(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// Runs once when the form loads. It clears the position labels, refills the unit menu and
  /// appends the ruler items, refreshes the MainForm panels, and builds the page tabs from the
  /// surface's pages.
  /// </summary>
  private void OnDocumentLoad(object sender, EventArgs e)
  {
    this.positionLabel.Text = UiStrings.EmptyText();
    this.objectLocationLabel.Text = UiStrings.EmptyText();
    this.unitMenu.Items.Clear();
    this.unitMenu.Items.AddRange(SnapHelper.CreateUnitMenuItems());
    this.rulerMenu.Items.AddRange(SnapHelper.CreateRulerMenuItems());
    this.mainForm.RefreshReportTree(this.surface);
    this.mainForm.RefreshProperties(this.surface);
    this.BuildPageTabs();
    this.canvas.Focus();
  }

  /// <summary>
  /// Setting it loads the report through LoadReport with true as the second argument. On success
  /// the name is kept, the report's FileName is reset to empty and the title is set from the
  /// current tab text. On failure the name becomes empty.
  /// </summary>
  public string DocumentName
  {
    get
    {
      return this.documentName;
    }
    set
    {
      if (this.surface.LoadReport(value, true))
      {
        this.documentName = value;
        this.surface.GetReport().FileName = UiStrings.EmptyText();
        this.surface.SetReportTitle(this.Text, true);
      }
      else
      {
        this.documentName = UiStrings.EmptyText();
      }
    }
  }

  /// <summary>
  /// Returns false only when a real path fails to load. An empty path is accepted without loading
  /// anything. If another document already holds the path, that document is activated and this one
  /// loads nothing. Paths starting with the new-report prefix create an unsaved report titled with
  /// that path.
  /// </summary>
  public bool TryOpenDocument(string path)
  {
    if (path != string.Empty)
    {
      DesignerDocument document = this.mainForm.FindDocument(path);
      if (document != null)
      {
        this.mainForm.ActivateDocument(document);
      }
      else
      {
        if (path.StartsWith(UiStrings.NewReportPrefix()))
        {
          this.Text = path;
          this.surface.SetReportTitle(path, true);
          // Marking it modified makes OnDocumentClosing ask to save the new report.
          this.surface.MarkModified(UiStrings.NewReportAction());
        }
        else if (this.surface.LoadReport(path, false))
        {
          this.RefreshTitle();
          this.BuildPageTabs();
        }
        else
        {
          this.surface.GetReport().FileName = UiStrings.EmptyText();
          return false;
        }
      }
    }
    // Reached on every success path, including the empty and already-open cases, where the tooltip
    // still takes the given path.
    base.ToolTipText = path;
    return true;
  }

  public string FileName
  {
    get
    {
      return this.surface.GetReport().FileName;
    }
  }

  /// <summary>
  /// Replaces the editor content with the report's script. The flag around the call keeps its
  /// text-change events from setting scriptModified.
  /// </summary>
  private void LoadScript()
  {
    this.loadingScript = true;
    this.scriptEditor.LoadReport(this.surface.GetReport());
    this.loadingScript = false;
  }

  /// <summary>
  /// With no file name, for example for a new report, the earlier title and tooltip are kept.
  /// </summary>
  public void RefreshTitle()
  {
    if (!string.IsNullOrEmpty(this.surface.GetReport().FileName))
    {
      this.Text = Path.GetFileName(this.surface.GetReport().FileName);
      base.ToolTipText = this.surface.GetReport().FileName;
    }
  }

  /// <summary>
  /// Asks whether to reload the report when CheckFileChanged returns true with changed set; nothing
  /// happens while a reload is in progress. Once CheckFileChanged has returned true, watching is
  /// suspended while the question is open and resumed on both exit paths.
  /// </summary>
  public void PromptSaveChanges()
  {
    if (this.surface.IsReloading()) return;
    bool changed = false;
    if (this.surface.CheckFileChanged(ref changed))
    {
      this.surface.SetWatchSuspended(true);
      if (!changed)
      {
        this.surface.SetWatchSuspended(false);
        return;
      }
      if (MessageBox.Show(this, UiStrings.ReloadQuestionStart() + this.surface.GetReport().FileName + UiStrings.ReloadQuestionEnd(), UiStrings.ApplicationTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
      {
        this.surface.ReloadReport();
        // The editor is refilled only after a successful reload; otherwise it keeps the text it
        // had.
        if (this.surface.IsReportLoaded())
        {
          this.LoadScript();
        }
      }
      this.surface.SetWatchSuspended(false);
    }
  }

  /// <summary>
  /// The editor's undo history drives the surface's undo/redo availability only while the script
  /// panel is shown; in canvas view this does nothing.
  /// </summary>
  private void UpdateUndoRedoState()
  {
    if (!this.scriptPanel.Visible) return;
    this.surface.SetCanUndo(this.scriptEditor.Document.UndoHistory.CanUndo);
    this.surface.SetCanRedo(this.scriptEditor.Document.UndoHistory.CanRedo);
  }

  /// <summary>
  /// Layout persistence string built from a prefix, the report file name, a separator and the tab
  /// text; the file name is empty for unsaved reports.
  /// </summary>
  protected override string GetPersistString()
  {
    return UiStrings.PersistPrefix() + this.FileName + UiStrings.PersistSeparator() + this.Text;
  }

  private void OnScriptTabClick(object sender, EventArgs e)
  {
    this.ShowScript();
  }

  /// <summary>
  /// Switches to script view. It reloads the editor from the report, which replaces any unsynced
  /// editor text, then lays the panel over the canvas bounds and hides the canvas. UpdatePageTabs
  /// and UpdateUndoRedoState come after the visibility change because both test
  /// scriptPanel.Visible.
  /// </summary>
  private void ShowScript()
  {
    this.LoadScript();
    this.scriptPanel.Bounds = this.canvas.Bounds;
    this.scriptPanel.Visible = true;
    this.mainForm.SetCanvasActive(false);
    this.surface.SetScriptVisible(true);
    this.scriptEditor.Focus();
    this.canvas.Visible = false;
    this.UpdatePageTabs();
    this.UpdateUndoRedoState();
    this.mainForm.RefreshCommands();
  }

  /// <summary>
  /// Each page tab's Tag holds its ReportPageAdapter, set in BuildPageTabs. Visibility is switched
  /// back before UpdatePageTabs, which highlights a page tab only while the canvas is visible.
  /// </summary>
  private void OnPageTabClick(object sender, EventArgs e)
  {
    this.scriptPanel.Visible = false;
    this.canvas.Visible = true;
    this.mainForm.SetCanvasActive(true);
    this.surface.SetScriptVisible(false);
    this.canvas.Focus();
    this.surface.SetCurrentPage((IComponentHost)(ReportPageAdapter)((ToolStripItem)sender).Tag);
    this.UpdatePageTabs();
    this.mainForm.RefreshCommands();
  }

  /// <summary>
  /// Makes the page that GetCurrentPage returns right after AddPage current, then refreshes the
  /// highlight and the commands.
  /// </summary>
  private void OnAddPageClick(object sender, EventArgs e)
  {
    this.surface.AddPage();
    this.surface.SetCurrentPage((IComponentHost)this.surface.GetCurrentPage());
    this.UpdatePageTabs();
    this.mainForm.RefreshCommands();
  }

  /// <summary>
  /// The menu actions do nothing until a tab has been right-clicked.
  /// </summary>
  private void OnDeletePageClick(object sender, EventArgs e)
  {
    if (this.contextPage != null)
    {
      this.surface.DeletePage(this.contextPage);
    }
  }

  private void OnDuplicatePageClick(object sender, EventArgs e)
  {
    if (this.contextPage != null)
    {
      this.surface.DuplicatePage(this.contextPage);
    }
  }

  private void OnEditPageClick(object sender, EventArgs e)
  {
    if (this.contextPage != null)
    {
      this.surface.EditPage(this.contextPage);
    }
  }

  /// <summary>
  /// Converts the click point from tab-relative to strip coordinates by adding the button's bounds,
  /// then to screen. For example, a click at (5,3) on a tab whose bounds start at (120,0) opens the
  /// menu at the strip's screen point for (125,3).
  /// </summary>
  private void OnPageTabMouseUp(object sender, MouseEventArgs e)
  {
    if (e.Button == MouseButtons.Right)
    {
      ToolStripButton button = sender as ToolStripButton;
      ToolStrip owner = button.Owner;
      Point location = owner.PointToScreen(new Point(button.Bounds.Left + e.X, button.Bounds.Top + e.Y));
      this.contextPage = button.Tag as ReportPageAdapter;
      this.pageMenu.Show(location);
    }
  }

  /// <summary>
  /// Highlights the script tab while the script is shown; otherwise it highlights the tab whose Tag
  /// is the current page while the canvas is shown. Every other tab gets the tab colour. It returns
  /// early before any tabs exist or when there is no current page.
  /// </summary>
  private void UpdatePageTabs()
  {
    if (!(this.pageStrip.Items.Count > 0)) return;
    if (this.surface.GetCurrentPage() == null) return;
    foreach (ToolStripItem item in this.pageStrip.Items)
    {
      if (item.Name == UiStrings.ScriptTabName() && this.scriptPanel.Visible)
      {
        item.BackColor = SystemColors.ActiveCaption;
      }
      else if (item.Tag == (object)this.surface.GetCurrentPage() && this.canvas.Visible)
      {
        item.BackColor = SystemColors.ActiveCaption;
      }
      else
      {
        item.BackColor = this.pageButton.BackColor = SnapHelper.TabBackColor;
      }
    }
  }

  /// <summary>
  /// Rebuilds the strip from scratch: the script tab first, then one tab per page in GetPages order
  /// labelled with the page component's Name, then the add-page tab with no text. The Clear also
  /// drops the buttons created in InitializeComponent.
  /// </summary>
  private void BuildPageTabs()
  {
    this.pageStrip.Items.Clear();
    ToolStripButton scriptTab = new ToolStripButton();
    scriptTab.Image = Res.GetImage(UiStrings.ScriptTabImage());
    scriptTab.Name = UiStrings.ScriptTabName();
    scriptTab.Text = UiStrings.ScriptTabText();
    scriptTab.Click += new EventHandler(this.OnScriptTabClick);
    this.pageStrip.Items.Add(scriptTab);
    foreach (ReportPageAdapter page in this.surface.GetPages())
    {
      ToolStripButton pageTab = new ToolStripButton();
      pageTab.Image = Res.GetImage(UiStrings.PageTabImage());
      pageTab.Name = UiStrings.PageTabNamePrefix() + ((Base)page.GetComponent()).Name;
      pageTab.Text = ((Base)page.GetComponent()).Name;
      pageTab.Tag = page;
      pageTab.Click += new EventHandler(this.OnPageTabClick);
      pageTab.MouseUp += new MouseEventHandler(this.OnPageTabMouseUp);
      this.pageStrip.Items.Add(pageTab);
    }
    ToolStripButton addPageTab = new ToolStripButton();
    addPageTab.Image = Res.GetImage(UiStrings.AddPageImage());
    addPageTab.Name = UiStrings.AddPageName();
    addPageTab.Click += new EventHandler(this.OnAddPageClick);
    this.pageStrip.Items.Add(addPageTab);
    this.UpdatePageTabs();
  }

  /// <summary>
  /// A page added, removed or renamed needs both the tree and the tab strip rebuilt.
  /// </summary>
  private void OnPagesChanged(object sender, EventArgs e)
  {
    this.mainForm.RefreshReportTree(this.surface);
    this.BuildPageTabs();
  }

  private void OnObjectsChanged(object sender, EventArgs e)
  {
    this.mainForm.RefreshProperties(this.surface);
  }

  private void OnPropertiesChanged(object sender, EventArgs e)
  {
    this.mainForm.RefreshProperties(this.surface);
  }

  private void OnFileNameChanged(object sender, EventArgs e)
  {
    this.RefreshTitle();
    this.mainForm.RefreshCommands();
  }

  /// <summary>
  /// After any load the document returns to canvas view with rebuilt tabs. The editor is not
  /// refilled here; ShowScript does that when the script tab is opened.
  /// </summary>
  private void OnReportLoaded(object sender, EventArgs e)
  {
    this.BuildPageTabs();
    this.scriptPanel.Visible = false;
    this.canvas.Visible = true;
    this.mainForm.SetCanvasActive(true);
    this.surface.SetScriptVisible(false);
    this.canvas.Focus();
    this.UpdatePageTabs();
  }

  private void OnStateChanged(object sender, EventArgs e)
  {
    this.mainForm.RefreshCommands();
  }

  /// <summary>
  /// Unit or ruler settings changed elsewhere, so the unit label, the ruler buttons and the drawing
  /// are refreshed.
  /// </summary>
  private void OnSettingsChanged(object sender, EventArgs e)
  {
    this.unitLabel.Text = DesignerSettings.GetCurrentUnitName();
    this.UpdateRulerButtons();
    this.surface.Redraw();
  }

  /// <summary>
  /// Copies the editor text into the report's ScriptText and marks the report modified only when
  /// the editor was edited and the two texts differ. For example, undoing back to the report's
  /// current text records no change.
  /// </summary>
  private void OnScriptSyncRequested(object sender, EventArgs e)
  {
    if (!this.scriptModified || this.surface.GetReport().ScriptText == this.scriptEditor.Text) return;
    this.surface.GetReport().ScriptText = this.scriptEditor.Text;
    this.surface.SetModified();
  }

  private void OnScriptReloadRequested(object sender, EventArgs e)
  {
    this.LoadScript();
  }

  /// <summary>
  /// Opens the editor's search overlay.
  /// </summary>
  private void OnFindRequested(object sender, EventArgs e)
  {
    this.scriptEditor.ActiveView.OverlayPanes.AddSearch(true);
  }

  /// <summary>
  /// For a single selection, finds the page that owns the selected object and makes it current, so
  /// the canvas shows that page. Pages, bands, report components and null are handled; any other
  /// type throws. With more than one object selected it returns before RefreshCommands.
  /// </summary>
  private void OnSelectionChanged(object sender, EventArgs e)
  {
    this.mainForm.RefreshSelection(this.surface);
    if (this.surface.GetSelection().Count > 1) return;
    ReportPageAdapter page = null;
    object selected = this.surface.GetSelectedObject();
    if (selected is ReportPageAdapter)
    {
      page = (ReportPageAdapter)selected;
    }
    else if (selected is BandNode)
    {
      page = ((BandNode)selected).GetPage();
    }
    else if (selected is IReportComponent)
    {
      page = ((IReportComponent)selected).GetNodeList();
    }
    else if (selected == null)
    {
      page = null;
    }
    else throw new Exception(UiStrings.UnknownSelectionMessage());
    // Compared by reference; the page is switched and the tabs updated only when the owning page
    // is not already current.
    if (page != null && !((object)this.surface.GetCurrentPage() == (object)page))
    {
      this.surface.SetUpdating(true);
      this.surface.SetCurrentPage(page);
      this.surface.SetUpdating(false);
      this.UpdatePageTabs();
    }
    this.mainForm.RefreshCommands();
  }

  private void OnSelectionMoved(object sender, EventArgs e)
  {
    this.mainForm.RefreshSelection(this.surface);
    this.mainForm.RefreshCommands();
  }

  /// <summary>
  /// The zoom factor is shown as a truncated percentage; for example, 1.255 becomes 125 followed by
  /// the suffix.
  /// </summary>
  private void OnZoomChanged(object sender, EventArgs e)
  {
    this.zoomLabel.Text = ((int)(this.surface.GetZoom() * 100f)).ToString() + UiStrings.PercentSuffix();
  }

  /// <summary>
  /// Converts a pixel value to the current measure unit and formats it with the UI's unit format
  /// string.
  /// </summary>
  private string FormatUnits(float value)
  {
    return DesignerSettings.PixelsToUnit(value).ToString(UiStrings.UnitValueFormat());
  }

  /// <summary>
  /// Script view is shown first, which reloads the editor, so navigation works on the report's
  /// current script.
  /// </summary>
  private void OnNavigateRequested(object sender, DesignSurface.ElementEventArgs e)
  {
    this.ShowScript();
    this.scriptEditor.NavigateToMember(e.GetMemberName());
  }

  /// <summary>
  /// After a handler is inserted, the editor text is synced at once and the report is marked
  /// modified, so the new handler is in the report without waiting for an undo-stack event.
  /// </summary>
  private void OnEventHandlerRequested(object sender, DesignSurface.ElementEventArgs e)
  {
    this.ShowScript();
    if (this.scriptEditor.InsertEventHandler(e.GetHandlerType(), e.GetMemberName()))
    {
      this.scriptModified = true;
      this.OnScriptSyncRequested(sender, e);
      this.surface.MarkModified(UiStrings.InsertHandlerAction());
    }
  }

  /// <summary>
  /// Edit commands go to the script editor only while it is shown; otherwise this handler ignores
  /// them. Undo and redo each step one entry, and only when that stack is not empty.
  /// </summary>
  private void OnCommandRequested(object sender, DesignSurface.CommandEventArgs e)
  {
    if (!this.scriptPanel.Visible) return;
    if (e.GetKind() == DesignSurface.CommandEventArgs.CommandKind.Undo)
    {
      if (this.scriptEditor.Document.UndoHistory.UndoStack.Count > 0)
      {
        this.scriptEditor.Document.UndoHistory.Undo(1);
        this.scriptEditor.Focus();
      }
    }
    else if (e.GetKind() == DesignSurface.CommandEventArgs.CommandKind.Redo)
    {
      if (this.scriptEditor.Document.UndoHistory.RedoStack.Count > 0)
      {
        this.scriptEditor.Document.UndoHistory.Redo(1);
        this.scriptEditor.Focus();
      }
    }
    else if (e.GetKind() == DesignSurface.CommandEventArgs.CommandKind.Cut)
    {
      this.scriptEditor.ActiveView.CutToClipboard();
    }
    else if (e.GetKind() == DesignSurface.CommandEventArgs.CommandKind.Copy)
    {
      this.scriptEditor.ActiveView.CopyToClipboard();
    }
    else if (e.GetKind() == DesignSurface.CommandEventArgs.CommandKind.Paste)
    {
      this.scriptEditor.ActiveView.PasteFromClipboard();
    }
    else if (e.GetKind() == DesignSurface.CommandEventArgs.CommandKind.SelectAll)
    {
      this.scriptEditor.ActiveView.Selection.SelectAll();
    }
  }

  /// <summary>
  /// Shows the pointer as x and y, or for a range as x and y followed by x2 and y2, all in the
  /// current unit. The location and size labels show the selected object's values only when it is
  /// an IReportComponent and are hidden otherwise.
  /// </summary>
  private void OnPositionChanged(object sender, DesignSurface.PositionEventArgs e)
  {
    this.unitLabel.Text = DesignerSettings.GetCurrentUnitName();
    if (e.IsPoint()) this.positionLabel.Text = this.FormatUnits(e.GetX()) + UiStrings.ValueSeparator() + this.FormatUnits(e.GetY()); else this.positionLabel.Text = this.FormatUnits(e.GetX()) + UiStrings.ValueSeparator() + this.FormatUnits(e.GetY()) + UiStrings.RangeSeparator() + this.FormatUnits(e.GetX2()) + UiStrings.ValueSeparator() + this.FormatUnits(e.GetY2());
    object selected = this.surface.GetSelectedObject();
    if (selected != null && selected is IReportComponent)
    {
      ComponentBase component = ((IReportComponent)selected).GetComponent();
      this.objectLocationLabel.Visible = true;
      this.objectSizeLabel.Visible = true;
      this.objectLocationLabel.Text = this.FormatUnits(component.Left) + UiStrings.ValueSeparator() + this.FormatUnits(component.Top);
      this.objectSizeLabel.Text = this.FormatUnits(component.Width) + UiStrings.ValueSeparator() + this.FormatUnits(component.Height);
    }
    else
    {
      this.objectLocationLabel.Visible = false;
      this.objectSizeLabel.Visible = false;
    }
  }

  /// <summary>
  /// Wheel events go to the surface after conversion to design coordinates.
  /// </summary>
  private void OnCanvasMouseWheel(object sender, MouseEventArgs e)
  {
    this.surface.HandleMouseWheel(this.surface.ToDesignArgs(e));
  }

  /// <summary>
  /// The surface is null in design mode and before the constructor creates it; otherwise the view
  /// size follows the canvas and the canvas repaints.
  /// </summary>
  private void OnDocumentResize(object sender, EventArgs e)
  {
    if (this.surface == null) return;
    this.surface.SetViewWidth(this.canvas.Width);
    this.surface.SetViewHeight(this.canvas.Height);
    this.canvas.Invalidate();
  }

  /// <summary>
  /// Hit-testing comes first, so the tool's BeginInteraction sees the object under the pointer as
  /// the active object.
  /// </summary>
  private void OnCanvasMouseDown(object sender, MouseEventArgs e)
  {
    this.surface.SetActiveObject(this.surface.HitTest(e.X, e.Y));
    SnapHelper.GetCurrentTool().BeginInteraction(this.surface.ToDesignArgs(e));
  }

  private void OnCanvasMouseUp(object sender, MouseEventArgs e)
  {
    SnapHelper.GetCurrentTool().EndInteraction(this.surface.ToDesignArgs(e));
  }

  /// <summary>
  /// The tool updates first; the cursor is then taken from the active surface, but only while the
  /// canvas is the active control.
  /// </summary>
  private void OnCanvasMouseMove(object sender, MouseEventArgs e)
  {
    SnapHelper.GetCurrentTool().UpdateInteraction(this.surface.ToDesignArgs(e));
    if (SnapHelper.IsActiveControl(this.canvas))
    {
      DesignSurface activeSurface = SnapHelper.GetActiveSurface();
      Cursor cursor = activeSurface.GetCursor();
      if (activeSurface.GetRotation() == 90 || activeSurface.GetRotation() == 270)
      {
        // At 90 or 270 degrees of rotation, the split and resize cursors swap axes to match what
        // is shown. For example, a vertical resize (SizeNS) on a rotated page shows SizeWE.
        if (cursor == Cursors.HSplit) cursor = Cursors.VSplit;
        else if (cursor == Cursors.VSplit) cursor = Cursors.HSplit;
        else if (cursor == Cursors.SizeNESW) cursor = Cursors.SizeNWSE;
        else if (cursor == Cursors.SizeNWSE) cursor = Cursors.SizeNESW;
        else if (cursor == Cursors.SizeNS) cursor = Cursors.SizeWE;
        else if (cursor == Cursors.SizeWE) cursor = Cursors.SizeNS;
      }
      this.canvas.Cursor = cursor;
    }
  }

  private void OnDocumentActivated(object sender, EventArgs e)
  {
    this.RefreshAll();
  }

  /// <summary>
  /// Brings MainForm in line with this document. It makes this surface the active SnapHelper
  /// surface, refreshes the panels, unit label and ruler buttons, and sets the main title to the
  /// report's file name, or to the plain application title when there is none.
  /// </summary>
  public void RefreshAll()
  {
    this.mainForm.RefreshDocuments();
    SnapHelper.SetActiveSurface(this.surface);
    this.mainForm.RefreshReportTree(this.surface);
    this.mainForm.RefreshProperties(this.surface);
    this.mainForm.RefreshSelection(this.surface);
    this.unitLabel.Text = DesignerSettings.GetCurrentUnitName();
    this.UpdateRulerButtons();
    this.mainForm.SetCanvasActive(!this.scriptPanel.Visible);
    if (string.IsNullOrEmpty(this.surface.GetReport().FileName)) this.mainForm.Text = UiStrings.ApplicationTitle(); else this.mainForm.Text = UiStrings.TitlePrefix() + this.surface.GetReport().FileName;
    this.surface.Redraw();
  }

  /// <summary>
  /// Draws a dotted frame where a dragged field would land. The scale comes from mapping (0,0) and
  /// (1,1) through the matrix, so a matrix scaling by 1.5 draws a 100 by 20 field as 150 by 30 at
  /// dropX and dropY.
  /// </summary>
  private void DrawDropFrame(Matrix matrix, Graphics graphics)
  {
    Pen pen = new Pen(Color.Gray, 1f);
    pen.DashStyle = DashStyle.Dot;
    PointF[] points = new PointF[] { new PointF(0f, 0f), new PointF(1f, 1f) };
    matrix.TransformPoints(points);
    float scaleX = points[1].X - points[0].X;
    float scaleY = points[1].Y - points[0].Y;
    int width = 100;
    int height = 20;
    if (this.dropIsPicture)
    {
      width = 50;
      height = 50;
    }
    else if (this.dropIsCheckBox)
    {
      width = 25;
      height = 25;
    }
    if (this.surface.GetRotation() == 90 || this.surface.GetRotation() == 270)
    {
      int swap = width;
      width = height;
      height = swap;
    }
    graphics.DrawRectangle(pen, (float)this.dropX, (float)this.dropY, width * scaleX, height * scaleY);
  }

  /// <summary>
  /// Accepts expression, column, parameter and total nodes. It rejects expressions with no
  /// ValueType and columns whose column is a JsonTableDataSource. It first resets the picture and
  /// check-box flags, then sets them from a column's DataType (byte[] or bool); the drag and drop
  /// steps read these flags.
  /// </summary>
  private bool CanAcceptDrop(IDataObject data)
  {
    this.dropIsPicture = false;
    this.dropIsCheckBox = false;
    if (!(!data.GetDataPresent(typeof(DataSourceTreeView.ExpressionNode)) && !data.GetDataPresent(typeof(DataSourceTreeView.ColumnNode)) && !data.GetDataPresent(typeof(DataSourceTreeView.ParameterNode))) || data.GetDataPresent(typeof(DataSourceTreeView.TotalNode)))
    {
      if (data.GetDataPresent(typeof(DataSourceTreeView.ExpressionNode)))
      {
        DataSourceTreeView.ExpressionNode expressionNode = (DataSourceTreeView.ExpressionNode)data.GetData(typeof(DataSourceTreeView.ExpressionNode));
        if (expressionNode.ValueType == null) return false;
      }
      if (data.GetDataPresent(typeof(DataSourceTreeView.ColumnNode)))
      {
        DataSourceTreeView.ColumnNode columnNode = (DataSourceTreeView.ColumnNode)data.GetData(typeof(DataSourceTreeView.ColumnNode));
        if (columnNode.GetColumn() is JsonTableDataSource)
        {
          return false;
        }
        this.dropIsPicture = columnNode.GetColumn().DataType == typeof(byte[]);
        this.dropIsCheckBox = columnNode.GetColumn().DataType == typeof(bool);
      }
      return true;
    }
    else return false;
  }

  /// <summary>
  /// Installs DrawDropFrame as the surface's drag tracker when the data is accepted. File drops get
  /// None here but Copy in OnCanvasDragOver.
  /// </summary>
  private void OnCanvasDragEnter(object sender, DragEventArgs e)
  {
    if (this.CanAcceptDrop(e.Data))
    {
      e.Effect = DragDropEffects.Copy;
      this.surface.SetDragTracker(new DesignSurface.DragTrackHandler(this.DrawDropFrame));
    }
    else
    {
      e.Effect = DragDropEffects.None;
    }
  }

  /// <summary>
  /// File drops always show Copy. For field data the frame is centred on the pointer and drawn only
  /// over a band with no component under the pointer. Over a component the drop still shows Copy
  /// without a frame, and outside any band the drop is refused.
  /// </summary>
  private void OnCanvasDragOver(object sender, DragEventArgs e)
  {
    if (e.Data.GetDataPresent(DataFormats.FileDrop))
    {
      e.Effect = DragDropEffects.Copy;
    }
    else if (!this.CanAcceptDrop(e.Data))
    {
      e.Effect = DragDropEffects.None;
    }
    else
    {
      int width = 100;
      int height = 20;
      if (this.dropIsPicture)
      {
        width = 50;
        height = 50;
      }
      else if (this.dropIsCheckBox)
      {
        width = 25;
        height = 25;
      }
      if (this.surface.GetRotation() == 90 || this.surface.GetRotation() == 270)
      {
        int swap = width;
        width = height;
        height = swap;
      }
      Point client = this.canvas.PointToClient(new Point(e.X, e.Y));
      PointF position = this.surface.ScreenToPage((float)client.X, (float)client.Y);
      // Centres the frame on the pointer. For example, at zoom 2 a 100 by 20 field at page point
      // (300,200) starts at (200,180).
      this.dropX = (int)position.X - (int)(this.surface.GetZoom() * (width / 2f));
      this.dropY = (int)position.Y - (int)(this.surface.GetZoom() * (height / 2f));
      object hit = this.surface.HitTest(client.X, client.Y);
      if (hit is BandNode)
      {
        TaggedMouseEventArgs args = this.surface.ToDesignArgs(new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0));
        IReportComponent target = ((BandNode)hit).FindComponent(args);
        if (target == null)
        {
          e.Effect = DragDropEffects.Copy;
          this.surface.SetDragTracker(new DesignSurface.DragTrackHandler(this.DrawDropFrame));
        }
        else
        {
          e.Effect = DragDropEffects.Copy;
          this.surface.SetDragTracker(null);
        }
      }
      else
      {
        e.Effect = DragDropEffects.None;
        this.surface.SetDragTracker(null);
      }
      this.surface.Redraw();
    }
  }

  /// <summary>
  /// Double clicks reach the tool through HandleMouseDown with the raw canvas event, not converted
  /// through ToDesignArgs.
  /// </summary>
  private void OnCanvasMouseDoubleClick(object sender, MouseEventArgs e)
  {
    SnapHelper.GetCurrentTool().HandleMouseDown(e);
  }

  private void OnObjectLocationClick(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// Opens a ZoomForm seeded with the current percentage, with its right edge aligned to the
  /// label's and its bottom at the label's top. For example, a label at screen (800,900) that is 64
  /// wide, with a 150 by 200 form, places the form at (714,700).
  /// </summary>
  private void OnZoomLabelClick(object sender, EventArgs e)
  {
    ZoomForm zoomForm = new ZoomForm((int)(this.surface.GetZoom() * 100f), new ZoomForm.ZoomChangedHandler(this.OnZoomSelected));
    zoomForm.Show();
    Point location = this.zoomLabel.PointToScreen(new Point(0, 0));
    location.X = location.X + (this.zoomLabel.Width - zoomForm.Width);
    location.Y = location.Y - zoomForm.Height;
    zoomForm.Location = location;
  }

  /// <summary>
  /// Converts the chosen percentage to a zoom factor; for example, 150 becomes 1.5.
  /// </summary>
  private void OnZoomSelected(int percent)
  {
    this.surface.SetZoom(percent / 100f);
  }

  /// <summary>
  /// The unit items are updated before the menu opens just below the label.
  /// </summary>
  private void OnUnitLabelClick(object sender, EventArgs e)
  {
    SnapHelper.UpdateUnitMenuItems(this.unitMenu.Items);
    this.unitMenu.Show(this.unitLabel, new Point(0, this.unitLabel.Height));
  }

  private void OnZoomInClick(object sender, EventArgs e)
  {
    this.surface.ZoomIn();
  }

  private void OnZoomOutClick(object sender, EventArgs e)
  {
    this.surface.ZoomOut();
  }

  private void OnZoomFitClick(object sender, EventArgs e)
  {
    this.surface.ZoomToFit();
  }

  /// <summary>
  /// Gives the surface the new canvas size; skipped while the surface does not exist yet.
  /// </summary>
  private void OnCanvasResize(object sender, EventArgs e)
  {
    if (this.surface == null) return;
    this.surface.UpdateViewSize(this.canvas.Width, this.canvas.Height);
  }

  /// <summary>
  /// ShowRulers is a static DesignerSettings member, so the toggle is global; only this document is
  /// redrawn here.
  /// </summary>
  private void OnRulerClick(object sender, EventArgs e)
  {
    DesignerSettings.ShowRulers = !DesignerSettings.ShowRulers;
    this.surface.Redraw();
    this.UpdateRulerButtons();
  }

  /// <summary>
  /// Does nothing while rulers are hidden, which matches the dimmed, non-highlighting button set by
  /// UpdateRulerButtons.
  /// </summary>
  private void OnRulerOptionsClick(object sender, EventArgs e)
  {
    if (!DesignerSettings.ShowRulers) return;
    SnapHelper.UpdateRulerMenuItems(this.rulerMenu.Items);
    this.rulerMenu.Show(this.rulerOptionsButton, new Point(0, this.rulerOptionsButton.Height));
    this.surface.Redraw();
    this.UpdateRulerButtons();
  }

  /// <summary>
  /// The "on" images and hover highlight are used only when SnapHelper's ruler settings are enabled
  /// and rulers are shown.
  /// </summary>
  private void UpdateRulerButtons()
  {
    if (SnapHelper.GetRulerSettings().IsEnabled() && DesignerSettings.ShowRulers)
    {
      this.rulerButton.ImageName = UiStrings.RulerOnImage();
      this.rulerOptionsButton.ImageName = UiStrings.RulerOptionsOnImage();
      this.rulerOptionsButton.HighlightOnHover = true;
    }
    else
    {
      this.rulerButton.ImageName = UiStrings.RulerOffImage();
      this.rulerOptionsButton.ImageName = UiStrings.RulerOptionsOffImage();
      this.rulerOptionsButton.HighlightOnHover = false;
    }
  }

  /// <summary>
  /// Adds a caption above a dropped field in the header that belongs to its data band: the page
  /// header when the data band sits directly on a ReportPage, otherwise the data band's own Header.
  /// Nothing is added when the band is not a DataBand, when the header is missing or not found, or
  /// when it resolves to the same band. The caption takes the field's band-relative left and its
  /// width, sits at top 0 with height 20, and uses the default font and alignment.
  /// </summary>
  private void AddColumnHeader(IReportComponent component, string caption)
  {
    BandNode header = null;
    BandNode band = component.GetNode();
    object parent = band.GetBand().Parent;
    DataBand dataBand = band.GetBand() as DataBand;
    if (dataBand == null) return;
    if (parent is ReportPage)
    {
      ReportPage page = parent as ReportPage;
      if (page == null) return;
      if (page.PageHeader == null) return;
      // The header's design node is looked up by GUID among the band's bounds, so the caption is
      // added through the design tree and not to the report object directly.
      header = band.GetBounds().FindByGuid(page.PageHeader.GetObjectGUID()) as BandNode;
      if (header == null) return;
      if ((object)header == (object)band) return;
    }
    else
    {
      if (dataBand.Header == null) return;
      header = band.GetBounds().FindByGuid(dataBand.Header.GetObjectGUID()) as BandNode;
      if (header == null) return;
      if ((object)header == (object)band) return;
    }
    TextElementFactory headerItem = new TextElementFactory((IDesignObject)header);
    TextObject headerText = (TextObject)headerItem.GetComponent();
    headerText.Left = component.GetBandLeft();
    headerText.Top = 0f;
    headerText.Width = component.GetComponent().Width;
    headerText.Height = 20f;
    headerText.Text = caption;
    headerText.Font = SnapHelper.GetDefaultFont();
    headerText.HorzAlign = SnapHelper.GetDefaultHorzAlign();
    headerText.VertAlign = SnapHelper.GetDefaultVertAlign();
    header.AddObject((IReportComponent)headerItem, false, true);
  }

  /// <summary>
  /// Releases the editor's assembly references and closes the surface; errors are logged so the
  /// close still completes.
  /// </summary>
  private void OnDocumentClosed(object sender, FormClosedEventArgs e)
  {
    try
    {
      this.scriptEditor.ClearAssemblyReferences();
      this.surface.Close();
    }
    catch (Exception ex)
    {
      SnapHelper.LogError(ex);
    }
  }

  /// <summary>
  /// Dropped files are opened through MainForm one at a time. For data nodes, each present kind
  /// sets the expression text and value type, checked in the order expression, column, parameter,
  /// total, with totals treated as double. A drop with no expression, or with no hover object after
  /// hit-testing, changes nothing.
  /// </summary>
  private void OnCanvasDragDrop(object sender, DragEventArgs e)
  {
    this.surface.SetDragTracker(null);
    if (this.surface == null) return;
    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
    if (files != null && files.Length != 0)
    {
      foreach (string file in files) this.mainForm.OpenFile(file);
    }
    else
    {
      string expression = UiStrings.EmptyText();
      Type valueType = null;
      DataSourceTreeView.ExpressionNode expressionNode = (DataSourceTreeView.ExpressionNode)e.Data.GetData(typeof(DataSourceTreeView.ExpressionNode));
      if (expressionNode != null)
      {
        expression = expressionNode.GetInsertText();
        valueType = expressionNode.ValueType;
      }
      DataSourceTreeView.ColumnNode columnNode = (DataSourceTreeView.ColumnNode)e.Data.GetData(typeof(DataSourceTreeView.ColumnNode));
      if (columnNode != null)
      {
        expression = columnNode.GetFullName();
        valueType = columnNode.GetColumn().DataType;
      }
      DataSourceTreeView.ParameterNode parameterNode = (DataSourceTreeView.ParameterNode)e.Data.GetData(typeof(DataSourceTreeView.ParameterNode));
      if (parameterNode != null)
      {
        expression = parameterNode.GetCaption();
        valueType = parameterNode.Parameter.DataType;
      }
      DataSourceTreeView.TotalNode totalNode = (DataSourceTreeView.TotalNode)e.Data.GetData(typeof(DataSourceTreeView.TotalNode));
      if (totalNode != null)
      {
        expression = totalNode.GetCaption();
        valueType = typeof(double);
      }
      if (expression != UiStrings.EmptyText())
      {
        Point client = this.canvas.PointToClient(new Point(e.X, e.Y));
        this.surface.SetActiveObject(this.surface.HitTest(client.X, client.Y));
        // Hit-testing sets the active and hover objects; with no hover object the drop is
        // discarded.
        if (this.surface.GetHoverObject() == null) return;
        BandNode band = this.surface.GetHoverBand();
        if (band != null)
        {
          TaggedMouseEventArgs dropArgs = this.surface.ToDesignArgs(new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0));
          IReportComponent target = band.FindComponent(dropArgs);
          if (target == null)
          {
            int width = 100;
            int height = 20;
            if (this.dropIsPicture)
            {
              width = 50;
              height = 50;
            }
            else if (this.dropIsCheckBox)
            {
              width = 25;
              height = 25;
            }
            if (this.surface.GetRotation() == 90 || this.surface.GetRotation() == 270)
            {
              int swap = width;
              width = height;
              height = swap;
            }
            // byte[] values become pictures bound through DataColumn. Left comes from dropArgs.Row
            // and Top from dropArgs.Column, each less half the field size; for example, Row 240
            // with a 50 wide picture gives Left 215.
            if (valueType == typeof(byte[]))
            {
              PictureDesignItem pictureItem = new PictureDesignItem((IDesignObject)band);
              PictureObject picture = (PictureObject)pictureItem.GetComponent();
              picture.Left = (float)(dropArgs.Row - (int)(width / 2f));
              picture.Top = (float)(dropArgs.Column - (int)(height / 2f));
              picture.Width = (float)width;
              picture.Height = (float)height;
              picture.Angle = DrawingToolBase.GetAngle();
              picture.DataColumn = expression;
              string[] parts = expression.Split('.');
              // Split always returns at least one part, so an expression without dots becomes its
              // own caption; for example, Orders.Photo gives Photo.
              if (parts.Length != 0) this.AddColumnHeader((IReportComponent)pictureItem, parts[parts.Length - 1]);
              band.AddObject((IReportComponent)pictureItem, false, true);
            }
            else if (valueType == typeof(bool))
            {
              CheckBoxDesignItem checkBoxItem = new CheckBoxDesignItem((IDesignObject)band);
              CheckBoxObject checkBox = (CheckBoxObject)checkBoxItem.GetComponent();
              checkBox.Left = (float)(dropArgs.Row - (int)(width / 2f));
              checkBox.Top = (float)(dropArgs.Column - (int)(height / 2f));
              checkBox.Width = (float)width;
              checkBox.Height = (float)height;
              checkBox.DataColumn = expression;
              string[] parts = expression.Split('.');
              if (parts.Length != 0) this.AddColumnHeader((IReportComponent)checkBoxItem, parts[parts.Length - 1]);
              band.AddObject((IReportComponent)checkBoxItem, false, true);
            }
            else
            {
              // Other types become text objects whose Text is the expression wrapped in brackets.
              // The bracket string is read from DesignerSettings.DefaultFont; with exactly three
              // characters, the first and third wrap the expression, so xyz turns Orders.Name into
              // xOrders.Namez. Otherwise the UI open and close strings are used.
              TextElementFactory textItem = new TextElementFactory((IDesignObject)band);
              TextObject text = (TextObject)textItem.GetComponent();
              string columnName = expression;
              string brackets = DesignerSettings.DefaultFont;
              if (brackets.Length == 3)
              {
                expression = brackets[0] + expression + brackets[2];
              }
              else
              {
                expression = UiStrings.OpenBracket() + expression + UiStrings.CloseBracket();
              }
              text.Left = (float)(dropArgs.Row - (int)(width / 2f));
              text.Top = (float)(dropArgs.Column - (int)(height / 2f));
              text.Width = (float)width;
              text.Height = (float)height;
              text.Brackets = brackets;
              text.Text = expression;
              text.Font = SnapHelper.GetDefaultFont();
              text.HorzAlign = SnapHelper.GetDefaultHorzAlign();
              text.VertAlign = SnapHelper.GetDefaultVertAlign();
              text.Angle = DrawingToolBase.GetAngle();
              // The display format follows the value type: dates for DateTime, numbers for
              // integral, char and floating types, currency for decimal; other types keep the
              // default format.
              if (valueType == typeof(DateTime))
              {
                text.Format = new DateFormat();
              }
              else if (valueType == typeof(byte) || valueType == typeof(char) || valueType == typeof(double) || valueType == typeof(short) || valueType == typeof(int) || valueType == typeof(long) || valueType == typeof(sbyte) || valueType == typeof(float) || valueType == typeof(ushort) || valueType == typeof(uint) || valueType == typeof(ulong))
              {
                text.Format = new NumberFormat();
              }
              else if (valueType == typeof(decimal))
              {
                text.Format = new CurrencyFormat();
              }
              // The caption uses the unbracketed name kept in columnName.
              string[] parts = columnName.Split('.');
              if (parts.Length != 0) this.AddColumnHeader((IReportComponent)textItem, parts[parts.Length - 1]);
              band.AddObject((IReportComponent)textItem, false, true);
            }
            // For a column dropped onto a DataBand that has no data source, walks up the tree, at
            // most 1000 levels. Later matches overwrite earlier ones, so the DataSourceNode
            // nearest the root is kept. If a relation node lies on the way, the band gets that
            // data source; otherwise it gets the column's parent data source.
            if (columnNode != null)
            {
              DataSourceTreeView.DataSourceNode dataSourceNode = null;
              TreeNode node = columnNode.Parent;
              bool viaRelation = false;
              int guard = 1000;
              while (node != null && guard > 0)
              {
                if (node is DataSourceTreeView.DataSourceNode)
                {
                  dataSourceNode = (DataSourceTreeView.DataSourceNode)node;
                }
                else if (node is DataSourceTreeView.RelationNode)
                {
                  viaRelation = true;
                }
                node = node.Parent;
                guard--;
              }
              DataBand dataBand = band.GetBand() as DataBand;
              if (dataBand != null && dataBand.DataSource == null && dataSourceNode != null)
              {
                if (viaRelation) dataBand.DataSource = dataSourceNode.GetDataSource(); else dataBand.DataSource = columnNode.GetParentDataSource();
              }
            }
          }
          else
          {
            // Dropping onto an existing component changes it only when IsClipped is true. Its
            // GetText value wraps the expression, as for new text, unless it equals the
            // plain-brackets value, and SetName receives the result. Otherwise the method returns
            // without marking the report modified or redrawing.
            if (target.IsClipped())
            {
              string targetBrackets = target.GetText();
              if (targetBrackets != UiStrings.PlainBracketsValue())
              {
                if (targetBrackets.Length == 3)
                {
                  expression = targetBrackets[0] + expression + targetBrackets[2];
                }
                else
                {
                  expression = UiStrings.OpenBracket() + expression + UiStrings.CloseBracket();
                }
              }
              target.SetName(expression);
            }
            else
            {
              return;
            }
          }
          // Marks the report modified under the drop action name after either branch above has
          // changed something.
          this.surface.MarkModified(UiStrings.DropFieldAction());
        }
        this.surface.Redraw();
      }
    }
  }

  /// <summary>
  /// Asks to save a modified report unless the prompt is skipped. Cancel keeps the window open.
  /// Errors are shown instead of thrown; a report left unsaved by one stays open.
  /// </summary>
  private void OnDocumentClosing(object sender, FormClosingEventArgs e)
  {
    try
    {
      if (!this.SkipSavePrompt && this.surface.IsModified())
      {
        // Answering No saves nothing and lets the close proceed.
        DialogResult result = MessageBox.Show(this, UiStrings.SaveQuestionStart() + this.Text + UiStrings.SaveQuestionEnd(), UiStrings.SaveQuestionCaption(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (result == DialogResult.Yes)
        {
          this.surface.Save();
          // A save whose file dialog was cancelled did not happen, and the report stays open.
          e.Cancel = this.surface.IsModified();
        }
        else if (result == DialogResult.Cancel)
        {
          e.Cancel = true;
        }
      }
    }
    catch (Exception ex)
    {
      SnapHelper.LogError(ex);
      e.Cancel = this.surface.IsModified();
    }
  }

  /// <summary>
  /// Both the control's TextChanged and the document's text-change event set the flag, so either
  /// one is enough.
  /// </summary>
  private void OnScriptTextChanged(object sender, EventArgs e)
  {
    if (this.loadingScript) return;
    this.scriptModified = true;
  }

  private void OnScriptDocumentTextChanged(object sender, EditorSnapshotChangedEventArgs e)
  {
    if (this.loadingScript) return;
    this.scriptModified = true;
  }

  /// <summary>
  /// Each undo or redo stack change is also a sync point: the editor text goes to the report first,
  /// then the undo state is refreshed in the surface and in MainForm.
  /// </summary>
  private void OnRedoStackChanged(object sender, EventArgs e)
  {
    this.OnScriptSyncRequested(sender, e);
    this.UpdateUndoRedoState();
    this.mainForm.RefreshUndoState(this.surface);
  }

  /// <summary>
  /// Same steps as for the redo stack.
  /// </summary>
  private void OnUndoStackChanged(object sender, EventArgs e)
  {
    this.OnScriptSyncRequested(sender, e);
    this.UpdateUndoRedoState();
    this.mainForm.RefreshUndoState(this.surface);
  }

  /// <summary>
  /// Keys go to the current tool from SnapHelper.
  /// </summary>
  private void OnCanvasKeyDown(object sender, KeyEventArgs e)
  {
    SnapHelper.GetCurrentTool().HandleKeyDown(e);
  }

  /// <summary>
  /// After the tool handles the key, the cursor is read again from the active surface while the
  /// canvas is the active control.
  /// </summary>
  private void OnCanvasKeyPress(object sender, KeyPressEventArgs e)
  {
    SnapHelper.GetCurrentTool().HandleKeyPress(e);
    if (SnapHelper.IsActiveControl(this.canvas)) this.canvas.Cursor = SnapHelper.GetActiveSurface().GetCursor();
  }

  /// <summary>
  /// Key up also repaints the canvas, so state the tool changed on the key is drawn.
  /// </summary>
  private void OnCanvasKeyUp(object sender, KeyEventArgs e)
  {
    SnapHelper.GetCurrentTool().HandleKeyUp(e);
    if (SnapHelper.IsActiveControl(this.canvas)) this.canvas.Cursor = SnapHelper.GetActiveSurface().GetCursor();
    this.canvas.Invalidate();
  }

  private void OnCanvasEnter(object sender, EventArgs e)
  {
    this.mainForm.SetCanvasActive(true);
  }

  private void OnCanvasLeave(object sender, EventArgs e)
  {
    this.mainForm.SetCanvasActive(false);
  }

  /// <summary>
  /// Command keys reach the tool only in canvas view. When the tool handles one, the surface
  /// redraws and the event is marked handled.
  /// </summary>
  private void OnCanvasCommandKey(object sender, DesignCanvas.CanvasCommandEventArgs e)
  {
    if (!this.scriptPanel.Visible && SnapHelper.GetCurrentTool().ProcessCommandKey(ref e.Msg, e.KeyData))
    {
      this.surface.Redraw();
      e.Handled = true;
    }
  }

  private void OnDocumentDeactivate(object sender, EventArgs e)
  {
    this.mainForm.SetCanvasActive(false);
  }

  /// <summary>
  /// Focus in the editor marks the canvas inactive; leaving the editor marks it active again,
  /// wherever focus goes.
  /// </summary>
  private void OnScriptEnter(object sender, EventArgs e)
  {
    this.mainForm.SetCanvasActive(false);
    this.mainForm.RefreshCommands();
  }

  private void OnScriptLeave(object sender, EventArgs e)
  {
    this.mainForm.SetCanvasActive(true);
    this.mainForm.RefreshCommands();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
    {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Creates and lays out the controls. The canvas and the script panel share one area inside the
  /// host, with the page strip and status panel docked at the bottom, and the form, canvas and
  /// editor events are wired here. The strip's script and page buttons are replaced when
  /// BuildPageTabs clears the strip.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof(DesignerDocument));
    this.canvasHost = new ThemedPanel();
    this.pageStrip = new ToolStrip();
    this.scriptButton = new ToolStripButton();
    this.pageButton = new ToolStripButton();
    this.statusPanel = new Panel();
    this.separatorLabel = new Label();
    this.rulerOptionsButton = new ImageLabel();
    this.rulerButton = new ImageLabel();
    this.zoomFitButton = new ImageLabel();
    this.zoomOutButton = new ImageLabel();
    this.zoomInButton = new ImageLabel();
    this.objectSizeLabel = new ImageLabel();
    this.unitLabel = new ImageLabel();
    this.zoomLabel = new ImageLabel();
    this.objectLocationLabel = new ImageLabel();
    this.positionLabel = new ImageLabel();
    this.canvas = new DesignCanvas();
    this.scriptPanel = new Panel();
    this.symbolSelector = new NavigableSymbolSelector();
    this.scriptEditor = new ReportScriptEditor();
    this.pageMenu = new PopupToolStrip();
    this.duplicatePageMenuItem = new ToolStripMenuItem();
    this.deletePageMenuItem = new ToolStripMenuItem();
    this.editPageMenuItem = new ToolStripMenuItem();
    this.unitMenu = new PopupToolStrip();
    this.rulerMenu = new PopupToolStrip();
    this.rulerMenuItem = new ToolStripMenuItem();
    this.canvasHost.SuspendLayout();
    this.pageStrip.SuspendLayout();
    this.statusPanel.SuspendLayout();
    this.scriptPanel.SuspendLayout();
    this.pageMenu.SuspendLayout();
    this.rulerMenu.SuspendLayout();
    base.SuspendLayout();
    this.canvasHost.AllowDrop = true;
    this.canvasHost.AutoScroll = false;
    this.canvasHost.BackColor = Color.FromArgb(207, 214, 229);
    this.canvasHost.Controls.Add(this.pageStrip);
    this.canvasHost.Controls.Add(this.statusPanel);
    this.canvasHost.Controls.Add(this.canvas);
    this.canvasHost.Controls.Add(this.scriptPanel);
    this.canvasHost.Dock = DockStyle.Fill;
    this.canvasHost.Location = new Point(0, 0);
    this.canvasHost.Margin = new Padding(4, 3, 4, 3);
    this.canvasHost.Name = UiStrings.CanvasHostName();
    this.canvasHost.Size = new Size(874, 698);
    this.canvasHost.TabIndex = 1;
    this.pageStrip.Dock = DockStyle.Bottom;
    this.pageStrip.GripStyle = ToolStripGripStyle.Hidden;
    this.pageStrip.Items.AddRange(new ToolStripItem[] { this.scriptButton, this.pageButton });
    this.pageStrip.Location = new Point(0, 643);
    this.pageStrip.Name = UiStrings.PageStripName();
    this.pageStrip.Size = new Size(874, 25);
    this.pageStrip.TabIndex = 2;
    this.pageStrip.Text = UiStrings.PageStripText();
    this.scriptButton.ImageTransparentColor = Color.Magenta;
    this.scriptButton.Name = UiStrings.ScriptButtonName();
    this.scriptButton.Size = new Size(46, 22);
    this.scriptButton.Text = UiStrings.ScriptButtonText();
    this.pageButton.BackColor = SystemColors.ActiveCaption;
    this.pageButton.Image = (Image)resources.GetObject(UiStrings.PageButtonImageKey());
    this.pageButton.ImageTransparentColor = Color.Magenta;
    this.pageButton.Name = UiStrings.PageButtonName();
    this.pageButton.Size = new Size(62, 22);
    this.pageButton.Text = UiStrings.PageButtonText();
    this.statusPanel.Controls.Add(this.separatorLabel);
    this.statusPanel.Controls.Add(this.rulerOptionsButton);
    this.statusPanel.Controls.Add(this.rulerButton);
    this.statusPanel.Controls.Add(this.zoomFitButton);
    this.statusPanel.Controls.Add(this.zoomOutButton);
    this.statusPanel.Controls.Add(this.zoomInButton);
    this.statusPanel.Controls.Add(this.objectSizeLabel);
    this.statusPanel.Controls.Add(this.unitLabel);
    this.statusPanel.Controls.Add(this.zoomLabel);
    this.statusPanel.Controls.Add(this.objectLocationLabel);
    this.statusPanel.Controls.Add(this.positionLabel);
    this.statusPanel.Dock = DockStyle.Bottom;
    this.statusPanel.Location = new Point(0, 668);
    this.statusPanel.Margin = new Padding(4, 3, 4, 3);
    this.statusPanel.Name = UiStrings.StatusPanelName();
    this.statusPanel.Size = new Size(874, 30);
    this.statusPanel.TabIndex = 1;
    this.separatorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.separatorLabel.BackColor = Color.Silver;
    this.separatorLabel.Location = new Point(721, 6);
    this.separatorLabel.Margin = new Padding(4, 0, 4, 0);
    this.separatorLabel.Name = UiStrings.SeparatorLabelName();
    this.separatorLabel.Size = new Size(2, 18);
    this.separatorLabel.TabIndex = 13;
    this.rulerOptionsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.rulerOptionsButton.AutoWidth = false;
    this.rulerOptionsButton.BackColor = SystemColors.ControlDark;
    this.rulerOptionsButton.HighlightOnHover = false;
    this.rulerOptionsButton.Font = new Font(UiStrings.StatusFontName(), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
    this.rulerOptionsButton.ImageName = UiStrings.ToolButtonImageName();
    this.rulerOptionsButton.Image = (Image)resources.GetObject(UiStrings.RulerOptionsImageKey());
    this.rulerOptionsButton.Location = new Point(665, 7);
    this.rulerOptionsButton.Margin = new Padding(4, 0, 4, 0);
    this.rulerOptionsButton.Name = UiStrings.RulerOptionsButtonName();
    this.rulerOptionsButton.Size = new Size(21, 18);
    this.rulerOptionsButton.TabIndex = 12;
    this.rulerOptionsButton.TextAlign = ContentAlignment.MiddleLeft;
    this.rulerOptionsButton.Click += new EventHandler(this.OnRulerOptionsClick);
    this.rulerButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.rulerButton.AutoWidth = false;
    this.rulerButton.BackColor = SystemColors.ControlDark;
    this.rulerButton.HighlightOnHover = false;
    this.rulerButton.Font = new Font(UiStrings.StatusFontName(), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
    this.rulerButton.ImageName = UiStrings.ToolButtonImageName();
    this.rulerButton.Image = (Image)resources.GetObject(UiStrings.RulerImageKey());
    this.rulerButton.Location = new Point(692, 7);
    this.rulerButton.Margin = new Padding(4, 0, 4, 0);
    this.rulerButton.Name = UiStrings.RulerButtonName();
    this.rulerButton.Size = new Size(21, 18);
    this.rulerButton.TabIndex = 11;
    this.rulerButton.TextAlign = ContentAlignment.MiddleLeft;
    this.rulerButton.Click += new EventHandler(this.OnRulerClick);
    this.zoomFitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.zoomFitButton.AutoWidth = false;
    this.zoomFitButton.BackColor = SystemColors.ControlDark;
    this.zoomFitButton.HighlightOnHover = false;
    this.zoomFitButton.Font = new Font(UiStrings.StatusFontName(), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
    this.zoomFitButton.ImageName = UiStrings.ToolButtonImageName();
    this.zoomFitButton.Image = (Image)resources.GetObject(UiStrings.ZoomFitImageKey());
    this.zoomFitButton.Location = new Point(730, 7);
    this.zoomFitButton.Margin = new Padding(4, 0, 4, 0);
    this.zoomFitButton.Name = UiStrings.ZoomFitButtonName();
    this.zoomFitButton.Size = new Size(21, 18);
    this.zoomFitButton.TabIndex = 10;
    this.zoomFitButton.TextAlign = ContentAlignment.MiddleLeft;
    this.zoomFitButton.Click += new EventHandler(this.OnZoomFitClick);
    this.zoomOutButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.zoomOutButton.AutoWidth = false;
    this.zoomOutButton.BackColor = SystemColors.ControlDark;
    this.zoomOutButton.HighlightOnHover = false;
    this.zoomOutButton.Font = new Font(UiStrings.StatusFontName(), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
    this.zoomOutButton.ImageName = UiStrings.ZoomOutImageName();
    this.zoomOutButton.Image = (Image)resources.GetObject(UiStrings.ZoomOutImageKey());
    this.zoomOutButton.Location = new Point(757, 7);
    this.zoomOutButton.Margin = new Padding(4, 0, 4, 0);
    this.zoomOutButton.Name = UiStrings.ZoomOutButtonName();
    this.zoomOutButton.Size = new Size(21, 18);
    this.zoomOutButton.TabIndex = 9;
    this.zoomOutButton.TextAlign = ContentAlignment.MiddleLeft;
    this.zoomOutButton.Click += new EventHandler(this.OnZoomOutClick);
    this.zoomInButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.zoomInButton.AutoWidth = false;
    this.zoomInButton.BackColor = SystemColors.ControlDark;
    this.zoomInButton.HighlightOnHover = false;
    this.zoomInButton.Font = new Font(UiStrings.StatusFontName(), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
    this.zoomInButton.ImageName = UiStrings.ZoomInImageName();
    this.zoomInButton.Image = (Image)resources.GetObject(UiStrings.ZoomInImageKey());
    this.zoomInButton.Location = new Point(784, 7);
    this.zoomInButton.Margin = new Padding(4, 0, 4, 0);
    this.zoomInButton.Name = UiStrings.ZoomInButtonName();
    this.zoomInButton.Size = new Size(21, 18);
    this.zoomInButton.TabIndex = 8;
    this.zoomInButton.TextAlign = ContentAlignment.MiddleLeft;
    this.zoomInButton.Click += new EventHandler(this.OnZoomInClick);
    this.objectSizeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.objectSizeLabel.AutoWidth = false;
    this.objectSizeLabel.BackColor = Color.FromArgb(207, 214, 229);
    this.objectSizeLabel.HighlightOnHover = false;
    this.objectSizeLabel.Font = new Font(UiStrings.StatusFontName(), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
    this.objectSizeLabel.ImageName = UiStrings.ObjectSizeImageName();
    this.objectSizeLabel.Image = (Image)resources.GetObject(UiStrings.ObjectSizeImageKey());
    this.objectSizeLabel.ImageAlign = ContentAlignment.MiddleLeft;
    this.objectSizeLabel.Location = new Point(316, 7);
    this.objectSizeLabel.Margin = new Padding(4, 0, 4, 0);
    this.objectSizeLabel.Name = UiStrings.ObjectSizeLabelName();
    this.objectSizeLabel.Size = new Size(117, 18);
    this.objectSizeLabel.TabIndex = 7;
    this.objectSizeLabel.Text = UiStrings.ObjectSizeLabelText();
    this.objectSizeLabel.TextAlign = ContentAlignment.MiddleRight;
    this.objectSizeLabel.Visible = false;
    this.unitLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.unitLabel.AutoWidth = false;
    this.unitLabel.BackColor = Color.DarkSlateBlue;
    this.unitLabel.HighlightOnHover = false;
    this.unitLabel.ForeColor = Color.SkyBlue;
    this.unitLabel.ImageName = UiStrings.EmptyText();
    this.unitLabel.ImageAlign = ContentAlignment.MiddleLeft;
    this.unitLabel.Location = new Point(0, 3);
    this.unitLabel.Margin = new Padding(4, 0, 4, 0);
    this.unitLabel.Name = UiStrings.UnitLabelName();
    this.unitLabel.Size = new Size(33, 23);
    this.unitLabel.TabIndex = 6;
    this.unitLabel.Text = UiStrings.UnitLabelText();
    this.unitLabel.TextAlign = ContentAlignment.MiddleCenter;
    this.unitLabel.Click += new EventHandler(this.OnUnitLabelClick);
    this.zoomLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.zoomLabel.AutoWidth = false;
    this.zoomLabel.BackColor = Color.FromArgb(207, 214, 229);
    this.zoomLabel.HighlightOnHover = false;
    this.zoomLabel.Font = new Font(UiStrings.StatusFontName(), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
    this.zoomLabel.ImageName = UiStrings.ZoomImageName();
    this.zoomLabel.Image = (Image)resources.GetObject(UiStrings.ZoomImageKey());
    this.zoomLabel.ImageAlign = ContentAlignment.MiddleRight;
    this.zoomLabel.Location = new Point(806, 7);
    this.zoomLabel.Margin = new Padding(4, 0, 4, 0);
    this.zoomLabel.Name = UiStrings.ZoomLabelName();
    this.zoomLabel.Size = new Size(64, 18);
    this.zoomLabel.TabIndex = 5;
    this.zoomLabel.Text = UiStrings.ZoomLabelText();
    this.zoomLabel.TextAlign = ContentAlignment.MiddleLeft;
    this.zoomLabel.Click += new EventHandler(this.OnZoomLabelClick);
    this.objectLocationLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.objectLocationLabel.AutoWidth = false;
    this.objectLocationLabel.BackColor = Color.FromArgb(207, 214, 229);
    this.objectLocationLabel.HighlightOnHover = false;
    this.objectLocationLabel.Font = new Font(UiStrings.StatusFontName(), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
    this.objectLocationLabel.ImageName = UiStrings.ObjectLocationImageName();
    this.objectLocationLabel.Image = (Image)resources.GetObject(UiStrings.ObjectLocationImageKey());
    this.objectLocationLabel.ImageAlign = ContentAlignment.MiddleLeft;
    this.objectLocationLabel.Location = new Point(177, 7);
    this.objectLocationLabel.Margin = new Padding(4, 0, 4, 0);
    this.objectLocationLabel.Name = UiStrings.ObjectLocationLabelName();
    this.objectLocationLabel.Size = new Size(117, 18);
    this.objectLocationLabel.TabIndex = 3;
    this.objectLocationLabel.Text = UiStrings.ObjectLocationLabelText();
    this.objectLocationLabel.TextAlign = ContentAlignment.MiddleRight;
    this.objectLocationLabel.Visible = false;
    this.objectLocationLabel.Click += new EventHandler(this.OnObjectLocationClick);
    this.positionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.positionLabel.AutoWidth = false;
    this.positionLabel.BackColor = Color.FromArgb(207, 214, 229);
    this.positionLabel.HighlightOnHover = false;
    this.positionLabel.Font = new Font(UiStrings.StatusFontName(), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
    this.positionLabel.ImageName = UiStrings.PositionImageName();
    this.positionLabel.Image = (Image)resources.GetObject(UiStrings.PositionImageKey());
    this.positionLabel.ImageAlign = ContentAlignment.MiddleLeft;
    this.positionLabel.Location = new Point(40, 7);
    this.positionLabel.Margin = new Padding(4, 0, 4, 0);
    this.positionLabel.Name = UiStrings.PositionLabelName();
    this.positionLabel.Size = new Size(117, 18);
    this.positionLabel.TabIndex = 2;
    this.positionLabel.Text = UiStrings.PositionLabelText();
    this.positionLabel.TextAlign = ContentAlignment.MiddleRight;
    this.canvas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.canvas.BackColor = Color.White;
    this.canvas.Location = new Point(0, 0);
    this.canvas.Margin = new Padding(4, 3, 4, 3);
    this.canvas.Name = UiStrings.CanvasName();
    this.canvas.Size = new Size(870, 639);
    this.canvas.TabIndex = 0;
    this.canvas.AddCommandKeyHandler(new EventHandler<DesignCanvas.CanvasCommandEventArgs>(this.OnCanvasCommandKey));
    this.canvas.Click += new EventHandler(this.OnCanvasClick);
    this.canvas.DragDrop += new DragEventHandler(this.OnCanvasDragDrop);
    this.canvas.DragEnter += new DragEventHandler(this.OnCanvasDragEnter);
    this.canvas.DragOver += new DragEventHandler(this.OnCanvasDragOver);
    this.canvas.Paint += new PaintEventHandler(this.OnCanvasPaint);
    this.canvas.Enter += new EventHandler(this.OnCanvasEnter);
    this.canvas.KeyDown += new KeyEventHandler(this.OnCanvasKeyDown);
    this.canvas.KeyPress += new KeyPressEventHandler(this.OnCanvasKeyPress);
    this.canvas.KeyUp += new KeyEventHandler(this.OnCanvasKeyUp);
    this.canvas.Leave += new EventHandler(this.OnCanvasLeave);
    this.canvas.MouseDoubleClick += new MouseEventHandler(this.OnCanvasMouseDoubleClick);
    this.canvas.MouseDown += new MouseEventHandler(this.OnCanvasMouseDown);
    this.canvas.MouseMove += new MouseEventHandler(this.OnCanvasMouseMove);
    this.canvas.MouseUp += new MouseEventHandler(this.OnCanvasMouseUp);
    this.canvas.Resize += new EventHandler(this.OnCanvasResize);
    this.scriptPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.scriptPanel.Controls.Add(this.symbolSelector);
    this.scriptPanel.Controls.Add(this.scriptEditor);
    this.scriptPanel.Location = new Point(0, 0);
    this.scriptPanel.Margin = new Padding(4, 3, 4, 3);
    this.scriptPanel.Name = UiStrings.ScriptPanelName();
    this.scriptPanel.Size = new Size(870, 639);
    this.scriptPanel.TabIndex = 4;
    this.symbolSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.symbolSelector.BackColor = SystemColors.Control;
    this.symbolSelector.Location = new Point(4, 6);
    this.symbolSelector.Margin = new Padding(4, 3, 4, 3);
    this.symbolSelector.Name = UiStrings.SymbolSelectorName();
    this.symbolSelector.Size = new Size(863, 23);
    this.symbolSelector.SyntaxEditor = this.scriptEditor;
    this.symbolSelector.TabIndex = 5;
    this.scriptEditor.AllowDrop = true;
    this.scriptEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.scriptEditor.Location = new Point(0, 36);
    this.scriptEditor.Margin = new Padding(4, 3, 4, 3);
    this.scriptEditor.Name = UiStrings.ScriptEditorName();
    this.scriptEditor.Padding = new Padding(4, 2, 4, 2);
    this.scriptEditor.Size = new Size(870, 603);
    this.scriptEditor.TabIndex = 3;
    this.scriptEditor.Text = resources.GetString(UiStrings.ScriptEditorTextKey());
    this.scriptEditor.DocumentTextChanged += new EventHandler<EditorSnapshotChangedEventArgs>(this.OnScriptDocumentTextChanged);
    this.scriptEditor.TextChanged += new EventHandler(this.OnScriptTextChanged);
    this.scriptEditor.Enter += new EventHandler(this.OnScriptEnter);
    this.scriptEditor.Leave += new EventHandler(this.OnScriptLeave);
    this.pageMenu.SetContext(null);
    this.pageMenu.Items.AddRange(new ToolStripItem[] { this.duplicatePageMenuItem, this.deletePageMenuItem, this.editPageMenuItem });
    this.pageMenu.Name = UiStrings.PageMenuName();
    this.pageMenu.Size = new Size(137, 70);
    this.duplicatePageMenuItem.Name = UiStrings.DuplicatePageItemName();
    this.duplicatePageMenuItem.Size = new Size(136, 22);
    this.duplicatePageMenuItem.Text = UiStrings.DuplicatePageItemText();
    this.duplicatePageMenuItem.Click += new EventHandler(this.OnDuplicatePageClick);
    this.deletePageMenuItem.Name = UiStrings.DeletePageItemName();
    this.deletePageMenuItem.Size = new Size(136, 22);
    this.deletePageMenuItem.Text = UiStrings.DeletePageItemText();
    this.deletePageMenuItem.Click += new EventHandler(this.OnDeletePageClick);
    this.editPageMenuItem.Name = UiStrings.EditPageItemName();
    this.editPageMenuItem.Size = new Size(136, 22);
    this.editPageMenuItem.Text = UiStrings.EditPageItemText();
    this.editPageMenuItem.Click += new EventHandler(this.OnEditPageClick);
    this.unitMenu.SetContext(null);
    this.unitMenu.Name = UiStrings.UnitMenuName();
    this.unitMenu.Size = new Size(61, 4);
    this.rulerMenu.SetContext(null);
    this.rulerMenu.Items.AddRange(new ToolStripItem[] { this.rulerMenuItem });
    this.rulerMenu.Name = UiStrings.RulerMenuName();
    this.rulerMenu.Size = new Size(121, 26);
    this.rulerMenuItem.Enabled = false;
    this.rulerMenuItem.Name = UiStrings.RulerMenuItemName();
    this.rulerMenuItem.Size = new Size(120, 22);
    this.rulerMenuItem.Text = UiStrings.RulerMenuItemText();
    base.AutoScaleDimensions = new SizeF(7f, 15f);
    base.AutoScaleMode = AutoScaleMode.Font;
    base.ClientSize = new Size(874, 698);
    base.Controls.Add(this.canvasHost);
    base.Margin = new Padding(4, 3, 4, 3);
    base.Name = UiStrings.FormName();
    base.ShowInTaskbar = false;
    this.Text = UiStrings.FormText();
    base.Activated += new EventHandler(this.OnDocumentActivated);
    base.Deactivate += new EventHandler(this.OnDocumentDeactivate);
    base.FormClosing += new FormClosingEventHandler(this.OnDocumentClosing);
    base.FormClosed += new FormClosedEventHandler(this.OnDocumentClosed);
    base.Load += new EventHandler(this.OnDocumentLoad);
    base.Resize += new EventHandler(this.OnDocumentResize);
    this.canvasHost.ResumeLayout(false);
    this.canvasHost.PerformLayout();
    this.pageStrip.ResumeLayout(false);
    this.pageStrip.PerformLayout();
    this.statusPanel.ResumeLayout(false);
    this.scriptPanel.ResumeLayout(false);
    this.pageMenu.ResumeLayout(false);
    this.rulerMenu.ResumeLayout(false);
    base.ResumeLayout(false);
  }
}
