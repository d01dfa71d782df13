// Stand-in for the syntax-editor library (the editor control, its document, view, search pane and symbol selector), written from the designer's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.CSharp.Implementation;
using ActiproSoftware.Text.Languages.DotNet;
using ActiproSoftware.Text.Languages.DotNet.Implementation;
using ActiproSoftware.Text.Languages.DotNet.Reflection;
using ActiproSoftware.Text.Parsing;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor
{
    /// <summary>
    /// Imitates the syntax-editor control on a WinForms TextBox. SyntaxEditor hosts the box, a
    /// line-number margin and a search pane, and raises DocumentTextChanged on every text change,
    /// which the symbol selector listens to so it can refresh its list. Typed edits are reduced to
    /// the differing middle of the old and new text and pushed into the document's undo history.
    /// Undo and redo write back through Replace with recording switched off. The document rescans
    /// the text only when it differs from the last scan, and that scan feeds snapshots, parse data
    /// and the project's source file.
    /// </summary>
    public class EditorSnapshotChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A code editor on a plain multi-line text box, with a line-number margin, an undo history of
    /// its own and a search pane.
    /// </summary>
    public class SyntaxEditor : UserControl
    {
        private readonly EditorTextBox box;
        private readonly LineNumberMargin margin;
        private string lastText = string.Empty;
        private bool applying;
        private bool joinTyping = true;

        public SyntaxEditor()
        {
            box = new EditorTextBox(this);
            box.Multiline = true;
            box.AcceptsReturn = true;
            box.AcceptsTab = true;
            box.WordWrap = false;
            box.ScrollBars = ScrollBars.Both;
            box.HideSelection = false;
            box.MaxLength = int.MaxValue;
            box.Font = new Font(FontFamily.GenericMonospace, 10f);
            box.Dock = DockStyle.Fill;
            box.TextChanged += OnBoxTextChanged;
            margin = new LineNumberMargin(box);
            margin.Dock = DockStyle.Left;
            margin.Visible = false;
            SearchPane search = new SearchPane(box);
            search.Dock = DockStyle.Top;
            search.Visible = false;
            Controls.Add(box);
            Controls.Add(margin);
            Controls.Add(search);
            ActiveControl = box;
            Document = new EditorDocument(this);
            ActiveView = new EditorView(box, search);
        }

        public event EventHandler<EditorSnapshotChangedEventArgs> DocumentTextChanged;

        public EditorDocument Document { get; }

        public EditorView ActiveView { get; }

        public bool IsLineNumberMarginVisible
        {
            get { return margin.Visible; }
            set { margin.Visible = value; }
        }

        /// <summary>
        /// The whole text. Setting it starts a new document: the undo history is cleared.
        /// </summary>
        public override string Text
        {
            get { return box == null ? base.Text : box.Text; }
            set
            {
                if (box == null)
                {
                    base.Text = value;
                    return;
                }
                applying = true;
                box.Text = value ?? string.Empty;
                applying = false;
                box.Select(0, 0);
                Document.UndoHistory.Clear();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }

        private void OnBoxTextChanged(object sender, EventArgs e)
        {
            string oldText = lastText;
            lastText = box.Text;
            margin.Invalidate();
            OnTextChanged(EventArgs.Empty);
            DocumentTextChanged?.Invoke(this, new EditorSnapshotChangedEventArgs());
            if (!applying)
                Record(oldText, lastText);
        }

        /// <summary>
        /// Records the difference between two texts as one undoable change.
        /// </summary>
        private void Record(string oldText, string newText)
        {
            int prefix = 0;
            int max = Math.Min(oldText.Length, newText.Length);
            while (prefix < max && oldText[prefix] == newText[prefix])
                prefix++;
            int suffix = 0;
            while (suffix < max - prefix && oldText[oldText.Length - 1 - suffix] == newText[newText.Length - 1 - suffix])
                suffix++;
            TextChange change = new TextChange();
            change.Offset = prefix;
            change.Removed = oldText.Substring(prefix, oldText.Length - prefix - suffix);
            change.Inserted = newText.Substring(prefix, newText.Length - prefix - suffix);
            if (change.Removed.Length > 0 || change.Inserted.Length > 0)
                Document.UndoHistory.Record(change, joinTyping);
        }

        internal bool Insert(int offset, string text)
        {
            joinTyping = false;
            box.Select(Math.Max(0, Math.Min(offset, box.TextLength)), 0);
            box.SelectedText = text;
            joinTyping = true;
            return true;
        }

        /// <summary>
        /// Replaces a range without recording it (used by undo and redo).
        /// </summary>
        internal void Replace(int offset, int length, string text)
        {
            applying = true;
            box.Select(offset, length);
            box.SelectedText = text;
            applying = false;
            box.Select(offset + text.Length, 0);
            box.ScrollToCaret();
        }

        private class EditorTextBox : TextBox
        {
            private readonly SyntaxEditor editor;

            public EditorTextBox(SyntaxEditor editor)
            {
                this.editor = editor;
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (keyData == (Keys.Control | Keys.Z))
                {
                    editor.Document.UndoHistory.Undo(1);
                    return true;
                }
                if (keyData == (Keys.Control | Keys.Y) || keyData == (Keys.Control | Keys.Shift | Keys.Z))
                {
                    editor.Document.UndoHistory.Redo(1);
                    return true;
                }
                if (keyData == Keys.Tab)
                {
                    // Tab always inserts TabSize spaces in this stub, whereas the library inserts
                    // a tab character unless the document is set to convert tabs to spaces.
                    SelectedText = new string(' ', editor.Document.TabSize);
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }

    /// <summary>
    /// The editor's document: language, undo history, hidden header and footer text, and the
    /// scan of its text that serves as parse data and as the project's source file.
    /// </summary>
    public class EditorDocument : ISourceFileProvider
    {
        private readonly SyntaxEditor editor;
        private ISyntaxLanguage language;
        private ScanResult scan;

        internal EditorDocument(SyntaxEditor editor)
        {
            this.editor = editor;
            UndoHistory = new UndoHistory(editor.Replace);
        }

        public UndoHistory UndoHistory { get; }

        public int TabSize { get; set; } = 4;

        /// <summary>
        /// Text that belongs before and after the editable text (e.g. generated code). It is not
        /// shown, so it cannot be edited.
        /// </summary>
        public string HeaderText { get; private set; } = string.Empty;

        public string FooterText { get; private set; } = string.Empty;

        public ISyntaxLanguage Language
        {
            get { return language; }
            set
            {
                language = value;
                scan = null;
                DotNetSyntaxLanguage dotNet = value as DotNetSyntaxLanguage;
                CSharpProjectAssembly project = dotNet == null ? null : dotNet.ProjectAssembly as CSharpProjectAssembly;
                if (project != null)
                    project.Document = this;
            }
        }

        public TextSnapshot CurrentSnapshot
        {
            get { return new TextSnapshot(Scan()); }
        }

        public IParseData ParseData
        {
            get { return new DotNetParseData(Scan().Ast); }
        }

        public void SetHeaderAndFooterText(string header, string footer)
        {
            HeaderText = header ?? string.Empty;
            FooterText = footer ?? string.Empty;
        }

        /// <summary>
        /// Inserts text at an offset as one undoable change.
        /// </summary>
        public bool InsertText(ITextChangeType changeType, int offset, string text)
        {
            // The change type is ignored and the result is always true in this stub, while the
            // library uses the change type for the text change it creates and reports whether that
            // change was applied.
            return editor.Insert(offset, text);
        }

        internal ScanResult Scan()
        {
            // Only the visible text is scanned here, so HeaderText and FooterText never reach the
            // parse data or source file, unlike the library, which parses the header and footer
            // together with the document text.
            string text = editor.Text ?? string.Empty;
            if (scan == null || scan.Text != text)
            {
                DotNetSyntaxLanguage dotNet = language as DotNetSyntaxLanguage;
                scan = SourceScanner.Scan(text, dotNet != null && dotNet.IsBasic);
            }
            return scan;
        }

        ISourceFile ISourceFileProvider.GetSourceFile()
        {
            return Scan().SourceFile;
        }
    }

    public class EditorView
    {
        private readonly TextBox box;

        internal EditorView(TextBox box, SearchPane search)
        {
            this.box = box;
            Selection = new EditorViewSelection(box);
            OverlayPanes = new OverlayPaneCollection(search);
        }

        public EditorViewSelection Selection { get; }

        public OverlayPaneCollection OverlayPanes { get; }

        public void CutToClipboard()
        {
            box.Cut();
        }

        public void CopyToClipboard()
        {
            box.Copy();
        }

        public void PasteFromClipboard()
        {
            box.Paste();
        }
    }

    public class EditorViewSelection
    {
        private readonly TextBox box;

        internal EditorViewSelection(TextBox box)
        {
            this.box = box;
        }

        public int CaretOffset
        {
            get { return box.SelectionStart + box.SelectionLength; }
            set { MoveTo(value); }
        }

        public int StartOffset
        {
            get { return box.SelectionStart; }
            set { MoveTo(value); }
        }

        public void SelectAll()
        {
            box.SelectAll();
        }

        private void MoveTo(int offset)
        {
            box.Select(Math.Max(0, Math.Min(offset, box.TextLength)), 0);
            box.ScrollToCaret();
        }
    }

    public class OverlayPaneCollection
    {
        private readonly SearchPane search;

        internal OverlayPaneCollection(SearchPane search)
        {
            this.search = search;
        }

        /// <summary>
        /// Shows the search pane above the text; with focus, the cursor goes into its find box.
        /// </summary>
        public void AddSearch(bool focus)
        {
            search.Open(focus);
        }
    }

    /// <summary>
    /// A find box over the editor: Enter or the button selects the next match (ignoring case,
    /// wrapping at the end), Escape or the close button hides it.
    /// </summary>
    internal class SearchPane : Panel
    {
        private readonly TextBox box;
        private readonly FindBox findBox = new FindBox();

        public SearchPane(TextBox box)
        {
            this.box = box;
            Button findButton = new Button();
            findButton.Text = "Find";
            Button closeButton = new Button();
            closeButton.Text = "x";
            findBox.SetBounds(4, 3, 240, findBox.PreferredHeight);
            findButton.SetBounds(248, 2, 60, findBox.PreferredHeight + 2);
            closeButton.SetBounds(312, 2, 24, findBox.PreferredHeight + 2);
            Height = findBox.PreferredHeight + 7;
            Controls.Add(findBox);
            Controls.Add(findButton);
            Controls.Add(closeButton);
            findButton.Click += (sender, e) => FindNext();
            closeButton.Click += (sender, e) => Close();
            findBox.KeyDown += OnFindKeyDown;
        }

        public void Open(bool focus)
        {
            if (box.SelectionLength > 0 && box.SelectedText.IndexOf('\n') < 0)
                findBox.Text = box.SelectedText;
            Visible = true;
            if (focus)
            {
                findBox.Focus();
                findBox.SelectAll();
            }
        }

        public bool FindNext()
        {
            string what = findBox.Text;
            if (what.Length == 0)
                return false;
            string text = box.Text;
            int from = Math.Min(box.SelectionStart + box.SelectionLength, text.Length);
            int at = text.IndexOf(what, from, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                at = text.IndexOf(what, 0, StringComparison.OrdinalIgnoreCase);
            findBox.BackColor = at < 0 ? Color.MistyRose : SystemColors.Window;
            if (at < 0)
                return false;
            box.Select(at, what.Length);
            box.ScrollToCaret();
            return true;
        }

        private void Close()
        {
            Visible = false;
            box.Focus();
        }

        private void OnFindKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                FindNext();
            else if (e.KeyCode == Keys.Escape)
                Close();
            else
                return;
            e.SuppressKeyPress = true;
        }

        private class FindBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                return keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData);
            }
        }
    }

    /// <summary>
    /// Paints the numbers of the visible lines beside the text box; a timer follows scrolling.
    /// </summary>
    internal class LineNumberMargin : Control
    {
        private readonly TextBox box;
        private readonly Timer timer = new Timer();
        private int firstTop = int.MinValue;

        public LineNumberMargin(TextBox box)
        {
            this.box = box;
            Width = 44;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            timer.Interval = 150;
            timer.Tick += OnTick;
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (!Visible || !box.IsHandleCreated)
                return;
            int top = TopOfText();
            if (top != firstTop)
            {
                firstTop = top;
                Invalidate();
            }
        }

        /// <summary>
        /// Where the first line is drawn in the text box; below zero once scrolled. Mono reports
        /// the position with the scroll offset added rather than taken off.
        /// </summary>
        private int TopOfText()
        {
            int top = box.GetPositionFromCharIndex(0).Y;
            return Type.GetType("Mono.Runtime") != null ? 2 - top : top;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            if (!box.IsHandleCreated)
                return;
            string text = box.Text;
            int lastLine = 0;
            foreach (char c in text)
            {
                if (c == '\n')
                    lastLine++;
            }
            int top = TopOfText();
            int lineHeight = box.Font.Height;
            if (lastLine > 0)
                lineHeight = Math.Max(1, Math.Abs(box.GetPositionFromCharIndex(text.IndexOf('\n') + 1).Y - box.GetPositionFromCharIndex(0).Y));
            int first = Math.Max(0, -top / lineHeight);
            for (int line = first, y = top + first * lineHeight + 2; line <= lastLine && y < Height; line++, y += lineHeight)
            {
                TextRenderer.DrawText(e.Graphics, (line + 1).ToString(), box.Font, new Rectangle(0, y, Width - 6, lineHeight),
                    SystemColors.GrayText, TextFormatFlags.Right);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A drop-down list of the classes and members in the editor's text; choosing one moves the
    /// caret to it.
    /// </summary>
    public class NavigableSymbolSelector : UserControl
    {
        /// <summary>
        /// This stub lists types and members together in one drop-down, whereas the library's
        /// selector shows separate drop-downs for types and for the members of the chosen type.
        /// </summary>
        private readonly ComboBox combo = new ComboBox();
        private SyntaxEditor editor;
        private bool filling;

        public NavigableSymbolSelector()
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Dock = DockStyle.Fill;
            combo.DropDown += (sender, e) => Fill();
            combo.SelectedIndexChanged += (sender, e) =>
            {
                if (!filling && !combo.DroppedDown)
                    JumpToSelected();
            };
            combo.DropDownClosed += (sender, e) => JumpToSelected();
            Controls.Add(combo);
            Height = combo.Height;
        }

        public SyntaxEditor SyntaxEditor
        {
            get { return editor; }
            set
            {
                if (editor != null)
                    editor.DocumentTextChanged -= OnDocumentTextChanged;
                editor = value;
                if (editor != null)
                    editor.DocumentTextChanged += OnDocumentTextChanged;
                Fill();
            }
        }

        private void OnDocumentTextChanged(object sender, EditorSnapshotChangedEventArgs e)
        {
            Fill();
        }

        /// <summary>
        /// Lists each class and its members; the list is rebuilt only when the names changed.
        /// </summary>
        private void Fill()
        {
            List<Symbol> symbols = new List<Symbol>();
            if (editor != null)
            {
                foreach (ITypeDefinition type in editor.Document.Scan().SourceFile.TypeDefinitions)
                {
                    string typeName = type.FullName.Substring(type.FullName.LastIndexOf('.') + 1);
                    symbols.Add(new Symbol(typeName, type.SourceFileLocations[0].NavigationOffset.Value));
                    foreach (ITypeMemberDefinition member in type.Members)
                        symbols.Add(new Symbol(typeName + "." + member.Name, member.SourceFileLocation.NavigationOffset.Value));
                }
            }
            bool same = symbols.Count == combo.Items.Count;
            for (int i = 0; same && i < symbols.Count; i++)
                same = symbols[i].Name == ((Symbol)combo.Items[i]).Name;
            if (same)
            {
                for (int i = 0; i < symbols.Count; i++)
                    ((Symbol)combo.Items[i]).Offset = symbols[i].Offset;
                return;
            }
            filling = true;
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.Items.AddRange(symbols.ToArray());
            combo.EndUpdate();
            filling = false;
        }

        private void JumpToSelected()
        {
            Symbol symbol = combo.SelectedItem as Symbol;
            if (symbol == null || editor == null)
                return;
            editor.Focus();
            editor.ActiveView.Selection.CaretOffset = symbol.Offset;
        }

        private class Symbol
        {
            public Symbol(string name, int offset)
            {
                Name = name;
                Offset = offset;
            }

            public string Name { get; }

            public int Offset { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
