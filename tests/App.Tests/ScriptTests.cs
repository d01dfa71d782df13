/*
 * These xUnit tests drive the report designer's script view through its real WinForms controls.
 * Each test opens a main form, creates or opens a report, and clicks the document's script tab. It
 * then types into the editor's text box, clicks menu items found by shortcut, or uses the symbol
 * selector, and checks the report's ScriptText. The helpers find controls by recursively searching
 * a form's control tree, so every test needs the editor and its tab strip inside the document
 * form. Each main form is disposed by a using block, and the save test also writes and deletes a
 * temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using App.Export;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using FastReport;
using Resources;
using Xunit;

namespace App.Tests
{
    public class ScriptTests
    {
        /// <summary>A type whose handler method gives the signature of an inserted handler.</summary>
        private class Handlers
        {
            /// <summary>
            /// Only its parameter list matters here: the tests expect an inserted handler to carry
            /// the same (object sender, EventArgs e) signature, in the script's own language.
            /// </summary>
            public void Report_ManualBuild(object sender, EventArgs e)
            {
            }
        }

        /// <summary>
        /// Depth-first, pre-order and lazy: a matching child is yielded before its own matches, and
        /// matches nested inside matches are found too. The root itself is never tested.
        /// </summary>
        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                    yield return found;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        /// <summary>Clicks the document's script tab and returns its editor.</summary>
        private static ReportScriptEditor ShowScript(DesignSurface surface)
        {
            Form document = surface.GetControl().FindForm();
            // First throws if no tool strip item has the script tab's name, and Single below
            // throws unless the form holds exactly one script editor.
            All<ToolStrip>(document).SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == UiStrings.ScriptTabName()).PerformClick();
            return All<ReportScriptEditor>(document).Single();
        }

        /// <summary>
        /// Typing, selection and caret checks all go through this one direct child text box, so the
        /// editor must contain exactly one.
        /// </summary>
        private static TextBox Box(ReportScriptEditor editor) => editor.Controls.OfType<TextBox>().Single();

        /// <summary>Types text at the end of the line that holds the given text.</summary>
        private static void TypeAfter(ReportScriptEditor editor, string line, string text)
        {
            TextBox box = Box(editor);
            // Only the first occurrence counts, and the caller must pass text that exists. For
            // example, if "class ReportScript" (18 chars) starts at 10, the caret goes to 28.
            int at = box.Text.IndexOf(line, StringComparison.Ordinal) + line.Length;
            box.Select(at, 0);
            // Replacing an empty selection inserts at the caret through the text box itself, so
            // the editor sees it as ordinary typing.
            box.SelectedText = text;
        }

        private static void Command(MainForm form, Keys keys)
        {
            // Searches one level of drop-down items under each top-level menu and clicks the first
            // whose shortcut equals the keys. Cast throws if a top-level item is not a menu item.
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.ShortcutKeys == keys).PerformClick();
        }

        private static ComboBox Selector(ReportScriptEditor editor)
        {
            // The selector is looked up under the editor's parent, so it sits beside the editor
            // rather than inside it.
            return All<NavigableSymbolSelector>(editor.Parent).Single().Controls.OfType<ComboBox>().Single();
        }

        [Fact]
        public void NewReportShowsItsScriptAndTypingChangesIt()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                ReportScriptEditor editor = ShowScript(surface);
                Assert.Equal(surface.GetReport().ScriptText, editor.Text);
                Assert.Contains("class ReportScript", editor.Text);
                TypeAfter(editor, "class ReportScript", " // typed");
                // Typing reaches the report's ScriptText at once, with no save or apply step.
                Assert.Contains("class ReportScript // typed", surface.GetReport().ScriptText);
            }
        }

        [Fact]
        public void UndoAndRedoOfTheMainFormActOnTheShownScript()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                ReportScriptEditor editor = ShowScript(surface);
                string before = surface.GetReport().ScriptText;
                TypeAfter(editor, "class ReportScript", " // typed");
                Command(form, Keys.Control | Keys.Z);
                // Undo must restore the exact text from before typing, not merely remove the typed
                // words.
                Assert.Equal(before, surface.GetReport().ScriptText);
                Command(form, Keys.Control | Keys.Y);
                Assert.Contains("// typed", surface.GetReport().ScriptText);
            }
        }

        [Fact]
        public void ScriptOfAnOpenedReportIsEditedSavedAndReopened()
        {
            string path = Ui.TempFile();
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                // Setting FileName gives Save its target. The form is disposed before the file is
                // reopened in a fresh one.
                surface.GetReport().FileName = path;
                surface.Save();
            }
            using (MainForm form = Ui.NewMainForm())
            {
                form.OpenFile(path);
                DesignSurface surface = form.FindDocument(path).GetDesignSurface();
                ReportScriptEditor editor = ShowScript(surface);
                Assert.Contains("class ReportScript", editor.Text);
                // Opening the report and showing its script must not mark it modified; only the
                // typing below does.
                Assert.False(surface.IsModified());
                TypeAfter(editor, "class ReportScript", " // kept");
                Assert.True(surface.IsModified());
                surface.Save();
            }
            using (MainForm form = Ui.NewMainForm())
            {
                form.OpenFile(path);
                Assert.Contains("class ReportScript // kept", ShowScript(form.FindDocument(path).GetDesignSurface()).Text);
            }
            File.Delete(path);
        }

        [Fact]
        public void FindWhileTheScriptIsShownFindsAWord()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                ReportScriptEditor editor = ShowScript(Ui.NewReport(form));
                Command(form, Keys.Control | Keys.F);
                Panel search = editor.Controls.OfType<Panel>().Single();
                Assert.True(search.Visible);
                // The search text is lower case but the expected selection keeps the script's
                // casing, so the find must ignore case and select the hit in the box.
                search.Controls.OfType<TextBox>().Single().Text = "reportscript";
                search.Controls.OfType<Button>().First().PerformClick();
                Assert.Equal("ReportScript", Box(editor).SelectedText);
            }
        }

        [Fact]
        public void SelectorJumpsToAMethodOfTheScript()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                ReportScriptEditor editor = ShowScript(Ui.NewReport(form));
                // Relies on the generated script using CRLF line breaks and two spaces before the
                // class's opening brace.
                TypeAfter(editor, "class ReportScript\r\n  {", "\r\n    private void Hello() { }");
                ComboBox selector = Selector(editor);
                selector.SelectedItem = selector.Items.Cast<object>().Single(i => i.ToString() == "ReportScript.Hello");
                // The caret is expected at the first "Hello" in the text.
                Assert.Equal(editor.Text.IndexOf("Hello", StringComparison.Ordinal), Box(editor).SelectionStart);
            }
        }

        [Fact]
        public void EventHandlerRequestedThroughTheSurfaceIsInsertedInTheScriptClass()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                surface.RequestEventHandler(typeof(Handlers), "DataBand1_BeforePrint");
                // ShowScript is not used: the handler request itself must bring up the editor,
                // which is then checked as visible.
                ReportScriptEditor editor = All<ReportScriptEditor>(surface.GetControl().FindForm()).Single();
                Assert.True(editor.Visible);
                Assert.Contains("void DataBand1_BeforePrint(object sender, EventArgs e)", surface.GetReport().ScriptText);
                Assert.Contains("ReportScript.DataBand1_BeforePrint", Selector(editor).Items.Cast<object>().Select(i => i.ToString()));
                // Moving the caret to 0 first lets the later assertion show that NavigateTo moved
                // it past the handler name's start.
                Box(editor).Select(0, 0);
                surface.NavigateTo("DataBand1_BeforePrint");
                Assert.True(Box(editor).SelectionStart > editor.Text.IndexOf("DataBand1_BeforePrint", StringComparison.Ordinal));
            }
        }

        [Fact]
        public void ScriptLanguageDecidesThePlainScriptAndTheHandlerForm()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                string csharp = surface.GetReport().ScriptText;
                // The language is switched while the script is still unedited, so the shown script
                // is expected to be a different, Visual Basic template.
                surface.GetReport().ScriptLanguage = Language.Vb;
                ReportScriptEditor editor = ShowScript(surface);
                Assert.NotEqual(csharp, editor.Text);
                Assert.Contains("Class ReportScript", editor.Text);
                surface.RequestEventHandler(typeof(Handlers), "Page_Start");
                string script = surface.GetReport().ScriptText;
                int handler = script.IndexOf("Sub Page_Start(ByVal sender As Object, ByVal e As EventArgs)", StringComparison.Ordinal);
                // The handler must land inside the class, between its opening line and End Class.
                Assert.InRange(handler, script.IndexOf("Class ReportScript", StringComparison.Ordinal), script.IndexOf("End Class", StringComparison.Ordinal));
                // an edited script is kept when the language changes back
                surface.GetReport().ScriptLanguage = Language.CSharp;
                Assert.Equal(script, surface.GetReport().ScriptText);
            }
        }

        [Fact]
        public void EditCommandsActOnTheScriptOnlyWhileItIsShown()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                ReportScriptEditor editor = ShowScript(surface);
                Command(form, Keys.Control | Keys.A);
                Assert.Equal(editor.Text, Box(editor).SelectedText);
                // Select All acts on the script text, not the design surface, so no report objects
                // become selected.
                Assert.Empty(surface.GetSelection());
                Command(form, Keys.Control | Keys.X);
                // Cut with everything selected leaves the script empty, and paste puts it back.
                Assert.Equal(string.Empty, surface.GetReport().ScriptText);
                Command(form, Keys.Control | Keys.V);
                Assert.Contains("class ReportScript", surface.GetReport().ScriptText);
                Form document = surface.GetControl().FindForm();
                // Clicking the tab tagged with a report page leaves the script view. After the
                // caret is reset, Select All must no longer reach the script box.
                All<ToolStrip>(document).SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Tag is ReportPageAdapter).PerformClick();
                Box(editor).Select(0, 0);
                Command(form, Keys.Control | Keys.A);
                Assert.Equal(string.Empty, Box(editor).SelectedText);
            }
        }
    }
}
