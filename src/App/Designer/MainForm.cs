/*
 * Builds the designer's main window and routes each menu command to the report in the selected
 * tab. Each tab's Tag holds a DesignerDocument embedded as a borderless child form. ActiveDocument
 * and ActiveSurface are read from the selected tab, so commands, panels and undo state follow tab
 * switches. Documents call back through the public Refresh methods to update the report tree, data
 * dictionary and inspector, and RefreshCommands enables the document commands only while a surface
 * exists. Opening, dropping and template loading all end in AddDocument, a document's disposal
 * removes its tab, and closing the window closes each document in turn, stopping at the first that
 * stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using ColumnDesigner;
using Dialogs;
using FastReport;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// The main window: menu, tool strip, the report documents as tabs, and the report tree, data
    /// dictionary and property inspector beside them. The dock windows are shown as child windows of
    /// this form's own split layout.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// The six shortcuts whose menu items AddCommand builds as EditCommandItem, so these keys
        /// reach the report only while it has the focus. Ctrl+F is not among them, so Find fires
        /// from any field.
        /// </summary>
        private static readonly Keys[] EditKeys = { Keys.Control | Keys.Z, Keys.Control | Keys.Y, Keys.Control | Keys.X, Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Control | Keys.A };
        private readonly MenuStrip menu = new MenuStrip();
        private readonly CustomToolStrip toolStrip = new CustomToolStrip();
        private readonly ToolStripMenuItem toolsMenu = new ToolStripMenuItem(Res.Get("MainForm,Tools"));
        private readonly TabControl documentTabs = new TabControl();
        private readonly DictionaryPanel dataPanel = new DictionaryPanel();
        private readonly ReportTreePanel reportTree = new ReportTreePanel();
        private readonly ObjectInspectorPanel inspector = new ObjectInspectorPanel();
        /// <summary>
        /// Commands registered with needsDocument, which RefreshCommands enables only while a
        /// surface is active. Undo and redo are in this list too.
        /// </summary>
        private readonly List<ToolStripItem> documentCommands = new List<ToolStripItem>();
        private ToolStripMenuItem undoItem;
        private ToolStripMenuItem redoItem;
        private bool canvasActive;
        private bool panelActive;
        /// <summary>
        /// Numbers untitled reports. It only grows, so closing a new report does not free its
        /// number for the next one.
        /// </summary>
        private int newReportCount;

        public MainForm()
        {
            this.Text = Resources.UiStrings.ApplicationTitle();
            this.Size = new Size(1200, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AllowDrop = true;
            // SnapHelper gets the form, the tool strip and the Tools menu here, before the drawing
            // tools are created at the end of the constructor.
            SnapHelper.SetMainForm(this);
            SnapHelper.SetToolStrip(this.toolStrip, this.toolsMenu);

            ToolStripMenuItem file = this.AddMenu(Res.Get("MainForm,File"));
            this.AddCommand(file, Res.Get("MainForm,New"), Keys.Control | Keys.N, (s, e) => this.NewReport(), false);
            this.AddCommand(file, Res.Get("MainForm,Open"), Keys.Control | Keys.O, (s, e) => this.OpenReport(), false);
            this.AddCommand(file, Res.Get("MainForm,NewFromTemplate"), Keys.None, (s, e) => this.NewFromTemplate(), false);
            this.AddCommand(file, Res.Get("MainForm,Save"), Keys.Control | Keys.S, (s, e) => this.SaveReport(false), true);
            this.AddCommand(file, Res.Get("MainForm,SaveAs"), Keys.None, (s, e) => this.SaveReport(true), true);
            this.AddCommand(file, Res.Get("MainForm,Close"), Keys.None, (s, e) => this.ActiveDocument?.Close(), true);
            file.DropDownItems.Add(new ToolStripSeparator());
            this.AddCommand(file, Res.Get("MainForm,Exit"), Keys.None, (s, e) => this.Close(), false);

            ToolStripMenuItem edit = this.AddMenu(Res.Get("MainForm,Edit"));
            // Kept in fields because RefreshCommands also ties their Enabled state to CanUndo and
            // CanRedo.
            this.undoItem = this.AddCommand(edit, Res.Get("MainForm,Undo"), Keys.Control | Keys.Z, (s, e) => this.ActiveSurface?.Undo(), true);
            this.redoItem = this.AddCommand(edit, Res.Get("MainForm,Redo"), Keys.Control | Keys.Y, (s, e) => this.ActiveSurface?.Redo(), true);
            edit.DropDownItems.Add(new ToolStripSeparator());
            this.AddCommand(edit, Res.Get("MainForm,Cut"), Keys.Control | Keys.X, (s, e) => this.ActiveSurface?.Cut(), true);
            this.AddCommand(edit, Res.Get("MainForm,Copy"), Keys.Control | Keys.C, (s, e) => this.ActiveSurface?.Copy(), true);
            this.AddCommand(edit, Res.Get("MainForm,Paste"), Keys.Control | Keys.V, (s, e) => this.ActiveSurface?.Paste(), true);
            this.AddCommand(edit, Res.Get("MainForm,SelectAll"), Keys.Control | Keys.A, (s, e) => this.ActiveSurface?.SelectAll(), true);
            edit.DropDownItems.Add(new ToolStripSeparator());
            this.AddCommand(edit, Res.Get("MainForm,Find"), Keys.Control | Keys.F, (s, e) => this.Find(), true);

            ToolStripMenuItem report = this.AddMenu(Res.Get("MainForm,Report"));
            this.AddCommand(report, Res.Get("MainForm,Scale"), Keys.None, (s, e) => this.ScaleReport(), true);

            ToolStripMenuItem format = this.AddMenu(Res.Get("MainForm,Format"));
            this.AddCommand(format, Res.Get("MainForm,BringToFront"), Keys.None, (s, e) => this.ActiveSurface?.BringToFront(), true);
            this.AddCommand(format, Res.Get("MainForm,SendToBack"), Keys.None, (s, e) => this.ActiveSurface?.SendToBack(), true);
            // These lambdas use ActiveSurface without a null check. The commands are registered as
            // needing a document, so RefreshCommands disables them while no surface is shown.
            this.AddCommand(format, Res.Get("MainForm,FillColor"), Keys.None, (s, e) => this.PickColor(c => this.ActiveSurface.SetFillColor(c)), true);
            this.AddCommand(format, Res.Get("MainForm,TextColor"), Keys.None, (s, e) => this.PickColor(c => this.ActiveSurface.SetTextColor(c)), true);
            this.AddCommand(format, Res.Get("MainForm,BorderColor"), Keys.None, (s, e) => this.PickColor(c => this.ActiveSurface.SetBorderColor(c)), true);

            // The Tools menu goes between Format and Help, and the drawing tools created below add
            // their items to it.
            this.menu.Items.Add(this.toolsMenu);
            ToolStripMenuItem help = this.AddMenu(Res.Get("MainForm,Help"));
            this.AddCommand(help, Res.Get("MainForm,About"), Keys.None, (s, e) => { using (AboutDialog dialog = new AboutDialog()) dialog.ShowDialog(this); }, false);

            // The left split stacks the report tree over the data dictionary, the right split puts
            // the document tabs beside the inspector, and the main split puts left beside right.
            SplitContainer left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            this.Embed(this.reportTree, left.Panel1);
            this.Embed(this.dataPanel, left.Panel2);
            SplitContainer right = new SplitContainer { Dock = DockStyle.Fill };
            this.documentTabs.Dock = DockStyle.Fill;
            // The panels are refreshed at once for the newly selected tab, while the save prompt
            // is deferred.
            this.documentTabs.Selected += (s, e) =>
            {
                this.ActiveDocument?.RefreshAll();
                // Asked once the switch is over: a question from inside it leaves Mono's new tab blank.
                this.BeginInvoke((MethodInvoker)(() => this.ActiveDocument?.PromptSaveChanges()));
            };
            right.Panel1.Controls.Add(this.documentTabs);
            this.Embed(this.inspector, right.Panel2);
            SplitContainer main = new SplitContainer { Dock = DockStyle.Fill };
            main.Panel1.Controls.Add(left);
            main.Panel2.Controls.Add(right);
            // WinForms docks the control added last first, so the menu takes the top edge, the
            // tool strip sits under it and the filled split container takes the rest.
            this.Controls.Add(main);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menu);
            this.MainMenuStrip = this.menu;
            // Set after the containers are in the form: the left column starts 240 pixels wide and
            // the document area 680 pixels wide.
            main.SplitterDistance = 240;
            right.SplitterDistance = 680;

            // Each drawing tool adds its button to the tool strip and its item to the Tools menu.
            new LineTool();
            new PictureTool();
            new CheckBoxTool();
            new CellularTextTool();
            new ContainerTool();
            new ShapeTool();
            new PolyLineTool();
            // No tab is open yet, so this disables every document command.
            this.RefreshCommands();
        }

        // While a tab is removed, Mono's selected index may point past the last tab.
        private DesignerDocument ActiveDocument => this.documentTabs.SelectedIndex < this.documentTabs.TabCount ? this.documentTabs.SelectedTab?.Tag as DesignerDocument : null;

        /// <summary>
        /// Null while no tab is selected.
        /// </summary>
        private DesignSurface ActiveSurface => this.ActiveDocument?.GetDesignSurface();

        private ToolStripMenuItem AddMenu(string text)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            this.menu.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Items with an edit shortcut become EditCommandItem, so their keys are filtered by focus.
        /// Clicking such an item in the menu still runs click directly.
        /// </summary>
        private ToolStripMenuItem AddCommand(ToolStripMenuItem parent, string text, Keys keys, EventHandler click, bool needsDocument)
        {
            ToolStripMenuItem item = Array.IndexOf(EditKeys, keys) >= 0 ? new EditCommandItem(this, text, click) : new ToolStripMenuItem(text, null, click);
            item.ShortcutKeys = keys;
            parent.DropDownItems.Add(item);
            if (needsDocument) this.documentCommands.Add(item);
            return item;
        }

        /// <summary>
        /// Turns a Form into a borderless child that fills host. TopLevel must be false before the
        /// form can be added to another control's Controls.
        /// </summary>
        private void Embed(Form window, Control host)
        {
            window.TopLevel = false;
            window.FormBorderStyle = FormBorderStyle.None;
            window.Dock = DockStyle.Fill;
            host.Controls.Add(window);
            window.Show();
        }

        /// <summary>
        /// RefreshAll is called directly at the end rather than left to the Selected handler, which
        /// the tab control does not raise before the window is shown.
        /// </summary>
        private void AddDocument(DesignerDocument document)
        {
            TabPage page = new TabPage(document.Text) { Tag = document };
            this.Embed(document, page);
            // A document never shown is disposed by Close without FormClosed; its tab goes all the same.
            document.Disposed += (s, e) => this.RemoveDocument(page);
            this.documentTabs.TabPages.Add(page);
            this.documentTabs.SelectedTab = page;
            document.RefreshAll();
        }

        /// <summary>
        /// The tab beside a closed report's tab is selected before the tab goes, so the panels show
        /// its report; with no tab left they show nothing.
        /// </summary>
        private void RemoveDocument(TabPage page)
        {
            int index = this.documentTabs.TabPages.IndexOf(page);
            // With three tabs and the last (index 2) selected, index 1 is selected first, while
            // closing a selected tab at index 0 or 1 selects the next one. A tab that is not
            // selected is removed without changing the selection.
            if (page == this.documentTabs.SelectedTab && this.documentTabs.TabCount > 1)
                this.documentTabs.SelectedIndex = index == this.documentTabs.TabCount - 1 ? index - 1 : index + 1;
            this.documentTabs.TabPages.Remove(page);
            // With no tab left, no Selected event brings in another report, so the panels are
            // cleared and the title reset here.
            if (this.documentTabs.TabCount == 0)
            {
                this.RefreshReportTree(null);
                this.inspector.PopulateSelector(null);
                this.Text = Resources.UiStrings.ApplicationTitle();
            }
            this.RefreshCommands();
        }

        public void NewReport()
        {
            DesignerDocument document = new DesignerDocument(this);
            // The counter is incremented before use, so the first untitled report's name ends in 1
            // and the next in 2.
            document.TryOpenDocument(Resources.UiStrings.NewReportPrefix() + ++this.newReportCount);
            this.AddDocument(document);
        }

        /// <summary>
        /// Opens a report file as the template of a new report, which has no file name.
        /// </summary>
        private void NewFromTemplate()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                DesignerDocument document = new DesignerDocument(this);
                document.DocumentName = dialog.FileName;
                // The tab is added only when reading DocumentName back returns the chosen path.
                // Any other value sends the document to Discard.
                if (document.DocumentName == dialog.FileName) this.AddDocument(document); else this.Discard(document);
            }
        }

        private void OpenReport()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) this.OpenFile(dialog.FileName);
            }
        }

        public void OpenFile(string path)
        {
            // One file opens in one tab, however its path was written.
            path = System.IO.Path.GetFullPath(path);
            // "reports\..\r.frx" and "R.FRX", given from the same working directory, become the
            // same full path up to case, and FindDocument ignores case, so the existing tab is
            // selected instead of a second one being opened.
            if (this.FindDocument(path) != null)
            {
                this.ActivateDocument(this.FindDocument(path));
                return;
            }
            DesignerDocument document = new DesignerDocument(this);
            // A report that fails to load never gets a tab.
            if (document.TryOpenDocument(path)) this.AddDocument(document); else this.Discard(document);
        }

        /// <summary>
        /// A document whose report did not load goes, and the tools, which its constructor pointed at
        /// its surface, go back to the report shown.
        /// </summary>
        private void Discard(DesignerDocument document)
        {
            document.Dispose();
            SnapHelper.SetActiveSurface(this.ActiveSurface);
        }

        private void SaveReport(bool saveAs)
        {
            DesignSurface surface = this.ActiveSurface;
            // Without an active document the command does nothing.
            if (surface == null) return;
            if (saveAs)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // Cancelling Save As returns before the file name changes or anything is
                    // saved.
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    surface.GetReport().FileName = dialog.FileName;
                }
            }
            // A report without a file name asks for one.
            surface.Save();
            this.ActiveDocument.RefreshAll();
        }

        private void Find()
        {
            // The script's search while the Script tab is shown, the report's while a page is.
            if (this.ActiveSurface?.IsScriptVisible() == true)
            {
                this.ActiveSurface?.Find();
                return;
            }
            using (SearchForm form = new SearchForm()) form.ShowDialog(this);
        }

        private void ScaleReport()
        {
            DesignSurface surface = this.ActiveSurface;
            using (ZoomDialog dialog = new ZoomDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // The factor returned by the dialog's RestoreFormLayout is applied to each page's
                // layout and to its barcodes.
                float scale = dialog.RestoreFormLayout();
                // The pages record no steps of their own: the whole scaling is one undo step.
                surface.SetSuppressUndo(true);
                foreach (ReportPageAdapter page in surface.GetPages())
                {
                    page.ScalePage(scale);
                    page.ScaleBarcodes(scale);
                }
                surface.SetSuppressUndo(false);
                surface.MarkModified(Res.Get("MainForm,Scale"));
            }
        }

        private void PickColor(Action<Color> apply)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                // apply runs only on OK, with the chosen color; Cancel leaves the report
                // unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK) apply(dialog.Color);
            }
        }

        /// <summary>
        /// Returns the document of the first tab whose FileName equals path, ignoring case, or
        /// null. Callers pass a full path, as OpenFile does.
        /// </summary>
        public DesignerDocument FindDocument(string path)
        {
            foreach (TabPage page in this.documentTabs.TabPages)
            {
                DesignerDocument document = (DesignerDocument)page.Tag;
                if (string.Equals(document.FileName, path, StringComparison.OrdinalIgnoreCase)) return document;
            }
            return null;
        }

        /// <summary>
        /// Every tab whose Tag is document gets selected. If none matches, the selection stays as
        /// it is, but RefreshAll still runs on document.
        /// </summary>
        public void ActivateDocument(DesignerDocument document)
        {
            foreach (TabPage page in this.documentTabs.TabPages)
            {
                if (page.Tag == document) this.documentTabs.SelectedTab = page;
            }
            // Before the window shows, the tab control raises no Selected.
            document.RefreshAll();
        }

        public void RefreshDocuments()
        {
            // Copies each document window's caption onto its tab.
            foreach (TabPage page in this.documentTabs.TabPages) page.Text = ((Form)page.Tag).Text;
        }

        /// <summary>
        /// RemoveDocument passes null here once no tab is left.
        /// </summary>
        public void RefreshReportTree(DesignSurface surface)
        {
            this.reportTree.LoadDictionary(surface);
            this.dataPanel.SetReport2(surface);
        }

        public void RefreshProperties(DesignSurface surface)
        {
            this.inspector.PopulateSelector(surface);
            this.inspector.ShowSelection(surface);
        }

        /// <summary>
        /// Unlike RefreshProperties, this leaves the inspector's object selector as it is and moves
        /// the report tree to the current node.
        /// </summary>
        public void RefreshSelection(DesignSurface surface)
        {
            this.reportTree.SelectCurrentNode(surface);
            this.inspector.ShowSelection(surface);
        }

        public void RefreshUndoState(DesignSurface surface)
        {
            this.RefreshCommands();
        }

        public void RefreshCommands()
        {
            DesignSurface surface = this.ActiveSurface;
            // Every document command is enabled or disabled first, and undo and redo, which are
            // also in that list, are then narrowed to CanUndo and CanRedo. Swapping these steps
            // would undo that narrowing.
            foreach (ToolStripItem item in this.documentCommands) item.Enabled = surface != null;
            this.undoItem.Enabled = surface != null && surface.CanUndo();
            this.redoItem.Enabled = surface != null && surface.CanRedo();
        }

        public void UpdateCommands() => this.RefreshCommands();

        public void SetCanvasActive(bool active) => this.canvasActive = active;

        public void SetPanelActive(bool active) => this.panelActive = active;

        public void SelectObject(DesignSurface surface, object selected) => this.inspector.ShowObject(selected);

        /// <summary>
        /// The report tree is reloaded after the wizard closes, whether the wizard was confirmed or
        /// cancelled.
        /// </summary>
        public void NewConnection(DesignSurface surface)
        {
            using (ConnectionWizardForm wizard = new ConnectionWizardForm(surface)) wizard.ShowDialog(this);
            this.RefreshReportTree(surface);
        }

        public void EditConnection(DesignSurface surface, FastReport.Data.DataConnectionBase connection)
        {
            using (ConnectionWizardForm wizard = new ConnectionWizardForm(surface, connection)) wizard.ShowDialog(this);
            this.RefreshReportTree(surface);
        }

        /// <summary>
        /// An Edit command: its key acts on the report while the canvas, the script or the report tree
        /// has the focus; anywhere else the key goes on to the focused field.
        /// </summary>
        private sealed class EditCommandItem : ToolStripMenuItem
        {
            private readonly MainForm owner;

            public EditCommandItem(MainForm owner, string text, EventHandler click) : base(text, null, click) => this.owner = owner;

            protected override bool ProcessCmdKey(ref Message m, Keys keyData)
            {
                // Under Mono the report tree's Leave (A(false)) does not come when the focus moves to
                // another panel, so the focus itself is asked.
                bool onReport = this.owner.reportTree.ContainsFocus || this.owner.ActiveDocument?.ContainsFocus == true;
                // Returning false without calling base lets the key go on to the focused control,
                // so Ctrl+C in the inspector's text field copies its text instead of the selected
                // report objects.
                return onReport && base.ProcessCmdKey(ref m, keyData);
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // Only file drops are accepted. For anything else the effect stays unset, so no drop
            // follows.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            // Each dropped file goes through OpenFile, so a file that is already open just selects
            // its tab.
            foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop)) this.OpenFile(file);
        }

        /// <summary>
        /// A report changed on disk by another program is offered for reload when the window comes back.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            this.ActiveDocument?.PromptSaveChanges();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The tabs are copied to a list first because a closed document's disposal removes its
            // tab from TabPages during the loop.
            foreach (TabPage page in this.documentTabs.TabPages.Cast<TabPage>().ToList())
            {
                DesignerDocument document = (DesignerDocument)page.Tag;
                document.Close();
                // A document still alive after Close was kept open, so the exit is cancelled and
                // the tabs after it stay open.
                if (!document.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
