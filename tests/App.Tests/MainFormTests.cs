/*
 * Runs the main designer window end to end through its menu commands, dialogs and design surfaces
 * under xUnit. Each test opens a MainForm, either creates new reports in it or loads reports that
 * it first saved to temporary files, and scripts the answers to the dialogs a command opens. It
 * then invokes the command and checks the result on the report model, the document tab count, the
 * side panels or the files on disk. The tests share the helpers DrawCheckBox, SavedReport,
 * FromTheCommandLine, ReportCount and Key, and delete the temporary files they wrote once they
 * finish.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using Dialogs;
using FastReport;
using Xunit;

namespace App.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Draws a check box the way a user would: it selects the check box tool and drags it
        /// across the first data band. It takes the last CheckBoxObject in the report as the box
        /// just drawn. The offset shifts the drag to the right so that a second box can sit next to
        /// the first.
        /// </summary>
        private static CheckBoxObject DrawCheckBox(DesignSurface surface, int offset)
        {
            BandNode band = Ui.Band(surface, typeof(DataBand));
            Ui.SelectTool("CheckBoxTool");
            // The drag runs from (20 + offset, 5) to (60 + offset, 25) relative to the band.
            // Offset 0 covers x 20 to 60 and offset 80 covers x 100 to 140, so two boxes drawn
            // with these offsets never overlap.
            Ui.Drag(surface, (int)band.Left + 20 + offset, (int)band.Top + 5, (int)band.Left + 60 + offset, (int)band.Top + 25);
            return surface.GetReport().AllObjects.OfType<CheckBoxObject>().Last();
        }

        [Fact]
        public void ScaleReportResizesObjectsByTheChosenPercent()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 0);
                // The width is read before scaling so that the assertion can compare against the
                // unscaled size.
                float width = box.Width;
                // The answer picks percent mode and 200 in the scale dialog, then confirms it. The
                // menu call sits inside this using block so that the answer is in place when the
                // dialog opens.
                using (Ui.AnswerDialogs(f =>
                {
                    Ui.Field<RadioButton>(f, "percentRadioButton").Checked = true;
                    Ui.Field<NumericUpDown>(f, "valueNumericUpDown").Value = 200;
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    Ui.Menu(form, "Scale");
                }
                // Scaling to 200 percent must double the width, for example from 40 to 80, within
                // one decimal place. It must also record an undo step.
                Assert.Equal(width * 2, box.Width, 1);
                Assert.True(surface.CanUndo());
            }
        }

        [Fact]
        public void BringToFrontAndSendToBackReorderTheSelection()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject first = DrawCheckBox(surface, 0);
                DrawCheckBox(surface, 80);
                DataBand band = (DataBand)first.Parent;
                // The click at (30, 10) relative to the band lies inside the first box, which
                // spans x 20 to 60 and y 5 to 25, so only that box is selected.
                Ui.Click(surface, (int)Ui.Band(surface, typeof(DataBand)).Left + 30, (int)Ui.Band(surface, typeof(DataBand)).Top + 10);
                Ui.Menu(form, "BringToFront");
                // Z-order is read from the order of the band's Objects collection. Bring to front
                // must move the selected box to the end, and send to back must move it to the
                // start.
                Assert.Same(first, band.Objects.Cast<Base>().Last());
                Ui.Menu(form, "SendToBack");
                Assert.Same(first, band.Objects.Cast<Base>().First());
            }
        }

        [Fact]
        public void FillColorFromTheColorDialogPaintsTheSelection()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 0);
                // The color dialog is only confirmed and never given a color. The assertion
                // therefore holds only if the color that the dialog returns differs from the box's
                // current fill.
                Color before = ((SolidFill)box.Fill).Color;
                using (Ui.AnswerDialogs(f => f.DialogResult = DialogResult.OK))
                {
                    Ui.Menu(form, "FillColor");
                }
                Assert.NotEqual(before, ((SolidFill)box.Fill).Color);
            }
        }

        [Fact]
        public void FindSelectsTheNextTextHoldingTheWordAndSaysWhenThereIsNone()
        {
            string path = Ui.TempFile();
            Report report = new Report();
            ReportPage page = new ReportPage { Parent = report };
            page.CreateUniqueName();
            // On the first pass the band goes on the existing page. On the second pass the report
            // already has a second page, so the band gets a fresh page, and "say hello" ends up on
            // that page.
            foreach (string text in new[] { "helloworld", "say hello" })
            {
                // The second text stands on a second page.
                DataBand band = new DataBand { Parent = report.Pages.Count == 1 && text == "helloworld" ? page : new ReportPage { Parent = report }, Height = 40 };
                band.Page.CreateUniqueName();
                band.CreateUniqueName();
                TextObject textObject = new TextObject { Parent = band, Text = text, Width = 100, Height = 20 };
                textObject.CreateUniqueName();
            }
            report.Save(path);
            using (MainForm form = Ui.NewMainForm())
            {
                form.OpenFile(path);
                DesignSurface surface = form.FindDocument(path).GetDesignSurface();
                int messages = 0;
                string found = null;
                using (Ui.AnswerDialogs(f =>
                {
                    // Any form other than the search form is the notice that nothing more was
                    // found. It is counted and dismissed.
                    if (!(f is SearchForm))
                    {
                        messages++;
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                    // The search is for the whole word "hello", so "helloworld" must be skipped
                    // and "say hello" selected.
                    Ui.Field<TextBox>(f, "searchTextBox").Text = "hello";
                    Ui.Field<CheckBox>(f, "wholeWordCheckBox").Checked = true;
                    f.AcceptButton.PerformClick();
                    // The selection is read right after the first search, while it still holds the
                    // first match.
                    found = ((TextObject)surface.GetSelectedObjects().Single().GetComponent()).Text;
                    // The second search's message opens once this answer has returned.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        // The second search starts from "say hello" and has no further match,
                        // which must produce exactly one notice. Closing the search form then lets
                        // the Find command return.
                        f.AcceptButton.PerformClick();
                        f.Close();
                    }));
                }))
                {
                    Ui.Menu(form, "Find");
                }
                Assert.Equal("say hello", found);
                Assert.Equal(1, messages);
                // The canvas and the page tabs show the found text's page.
                ToolStrip tabs = Ui.Field<ToolStrip>(form.FindDocument(path), "pageStrip");
                // The page tab shown as current is the one painted in ActiveCaption. Its Tag must
                // be the last page, the one holding the found text, and that page must also be the
                // page on the canvas.
                ToolStripItem tab = tabs.Items.Cast<ToolStripItem>().Single(t => t.BackColor == SystemColors.ActiveCaption);
                Assert.Same(surface.GetPages().Last(), tab.Tag);
                Assert.Same(tab.Tag, surface.GetCurrentPage());
            }
            File.Delete(path);
        }

        /// <summary>
        /// Counts the open reports as the number of document tabs.
        /// </summary>
        private static int ReportCount(MainForm form) => Ui.Field<TabControl>(form, "documentTabs").TabCount;

        [Fact]
        public void CloseShowsTheNextReportInThePanelsAndNothingAfterTheLast()
        {
            // Every question about saving is answered No, so closing a report never writes it.
            using (MainForm form = Ui.NewMainForm())
            using (Ui.AnswerDialogs(f => f.DialogResult = DialogResult.No))
            {
                DesignSurface first = Ui.NewReport(form);
                Ui.NewReport(form);
                DesignSurface third = Ui.NewReport(form);
                // The middle report is made current, so the closings run middle, then third, then
                // first.
                Ui.Field<TabControl>(form, "documentTabs").SelectedIndex = 1;
                // These are the reports expected in the panels after each close. Closing the
                // middle report shows the third, closing the third shows the first, and closing
                // the first leaves nothing.
                foreach (DesignSurface shown in new[] { third, first, null })
                {
                    // The current canvas gets the focus before each Close, as it would if the user
                    // had just clicked it.
                    SnapHelper.GetActiveSurface().GetControl().Focus();
                    Ui.Menu(form, "Close");
                    Assert.Same(shown, Ui.Field<DesignSurface>(Ui.Field<ReportTreePanel>(form, "reportTree"), "data"));
                    Assert.Same(shown, Ui.Field<DesignSurface>(Ui.Field<DictionaryPanel>(form, "dataPanel"), "surface"));
                    // The ?. operator makes the expected inspector object null once no report is
                    // left, so all three panels must then be empty.
                    Assert.Same(shown?.GetReport().Pages.OfType<ReportPage>().First(), Ui.Field<PropertyGrid>(Ui.Field<ObjectInspectorPanel>(form, "inspector"), "propertyGrid").SelectedObject);
                }
            }
        }

        [Fact]
        public void ExitAsksAboutEveryModifiedReportAndCancelKeepsTheProgramOpen()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                Ui.NewReport(form);
                Ui.NewReport(form);
                int asked = 0;
                // The first question is answered No, which discards that report. The second is
                // answered Cancel, which must stop the exit.
                using (Ui.AnswerDialogs(f => f.DialogResult = ++asked == 1 ? DialogResult.No : DialogResult.Cancel))
                {
                    Ui.Menu(form, "Exit");
                }
                // Two questions show that both new reports were asked about. One tab left and an
                // undisposed form show that Cancel kept the second report and the window open.
                Assert.Equal(2, asked);
                Assert.Equal(1, ReportCount(form));
                Assert.False(form.IsDisposed);
            }
        }

        [Fact]
        public void ATemplateOpensAsANewReportThatAsksForItsOwnName()
        {
            string path = Ui.TempFile(), copy = Ui.TempFile();
            Report template = new Report();
            ReportPage page = new ReportPage { Parent = template };
            DataBand band = new DataBand { Parent = page };
            TextObject text = new TextObject { Parent = band, Text = "from template" };
            foreach (Base item in new Base[] { page, band, text })
                item.CreateUniqueName();
            template.Save(path);
            // The template's text is kept so the test can prove afterwards that saving the new
            // report did not overwrite the template.
            string saved = File.ReadAllText(path);
            string[] answers = { path, copy };
            int asked = 0;
            using (MainForm form = Ui.NewMainForm())
            {
                // The file dialogs get the template path first and the copy path second, in the
                // order the test opens them.
                using (Ui.AnswerDialogs(f => Ui.ChooseFile(f, answers[asked++])))
                {
                    Ui.Menu(form, "NewFromTemplate");
                    Assert.Equal("from template", SnapHelper.GetActiveSurface().GetReport().AllObjects.OfType<TextObject>().Single().Text);
                    Ui.Menu(form, "Save");
                }
                // A second file dialog shows that Save asked for a new name instead of writing
                // back to the template.
                Assert.Equal(2, asked);
                Assert.NotNull(form.FindDocument(copy));
            }
            Assert.Equal(saved, File.ReadAllText(path));
            Assert.Contains("from template", File.ReadAllText(copy));
            File.Delete(path);
            File.Delete(copy);
        }

        /// <summary>A report file with one page and a data band, written as another program would.</summary>
        private static string SavedReport(float leftMargin = 10)
        {
            // The left margin is a parameter so that a test can write a second version of a report
            // that differs only in that value, which makes a reload detectable.
            string path = Ui.TempFile();
            Report report = new Report();
            ReportPage page = new ReportPage { Parent = report, LeftMargin = leftMargin };
            DataBand band = new DataBand { Parent = page, Height = 40 };
            page.CreateUniqueName();
            band.CreateUniqueName();
            report.Save(path);
            return path;
        }

        /// <summary>The main window as Program.Main opens it: only the last report's tab has been shown.</summary>
        private static MainForm FromTheCommandLine(params string[] paths)
        {
            MainForm form = new MainForm();
            foreach (string path in paths) form.OpenFile(path);
            form.Show();
            return form;
        }

        [Fact]
        public void AfterAFailedOpenTheToolsDrawOnTheReportShown()
        {
            string path = Ui.TempFile();
            // The file is plain text, so opening it as a report must fail.
            File.WriteAllText(path, "no report");
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                int asked = 0;
                using (Ui.AnswerDialogs(f =>
                {
                    // The first dialog chooses the unreadable file. The second, the failure
                    // notice, is confirmed.
                    if (asked++ == 0) Ui.ChooseFile(f, path); else f.DialogResult = DialogResult.OK;
                }))
                {
                    Ui.Menu(form, "Open");
                }
                Assert.Equal(2, asked);
                // The failed open must add no tab, and drawing on the report opened earlier must
                // still work.
                Assert.Equal(1, ReportCount(form));
                Assert.NotNull(DrawCheckBox(surface, 0));
            }
            File.Delete(path);
        }

        [Fact]
        public void ExitCancelledLeavesNoTabOfAReportItClosedBeforeItWasShown()
        {
            string first = SavedReport(), last = SavedReport();
            using (MainForm form = FromTheCommandLine(first, last))
            {
                // Only the last report, the one shown, is modified. The first one stays unchanged.
                DrawCheckBox(SnapHelper.GetActiveSurface(), 0);
                // No answer is scripted here. The test expects the unchanged first report to close
                // and the modified last report to remain as the only tab.
                using (Ui.AnswerDialogs())
                {
                    Ui.Menu(form, "Exit");
                }
                Assert.Equal(1, ReportCount(form));
                Assert.NotNull(form.FindDocument(last));
            }
            File.Delete(first);
            File.Delete(last);
        }

        [Fact]
        public void CloseWithYesKeepsANewReportOpenWhenItsSaveDialogIsCancelled()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                Ui.NewReport(form);
                int asked = 0;
                // The save question is answered Yes, and the file dialog for the new report is
                // then cancelled. The report must stay open.
                using (Ui.AnswerDialogs(f => f.DialogResult = asked++ == 0 ? DialogResult.Yes : DialogResult.Cancel))
                {
                    Ui.Menu(form, "Close");
                }
                Assert.Equal(2, asked);
                Assert.Equal(1, ReportCount(form));

                // A save that fails also keeps the report open.
                string path = SavedReport();
                DrawCheckBox(Ui.Open(form, path), 0);
                Directory.CreateDirectory(path);
                asked = 0;
                using (Ui.AnswerDialogs(f => f.DialogResult = asked++ == 0 ? DialogResult.Yes : DialogResult.OK))
                {
                    Ui.Menu(form, "Close");
                }
                Directory.Delete(path);
                Assert.Equal(2, asked);
                Assert.Equal(2, ReportCount(form));
            }
        }

        [Fact]
        public void AReportNamedAgainInAnotherFormIsShownInItsOneTabAndTheToolsDrawOnIt()
        {
            string first = SavedReport(), last = SavedReport();
            // The path names the first file again through a "." segment, as in dir/./name. It is
            // the same file written differently, so it must not get a third tab.
            string again = Path.Combine(Path.GetDirectoryName(first), ".", Path.GetFileName(first));
            using (MainForm form = FromTheCommandLine(first, last, again))
            {
                Assert.Equal(2, ReportCount(form));
                // The window title ends with the first report's file name, which shows that
                // opening it again made its existing tab the one shown.
                Assert.EndsWith(Path.GetFileName(first), form.Text);
                Assert.NotNull(DrawCheckBox(form.FindDocument(first).GetDesignSurface(), 0));
            }
            File.Delete(first);
            File.Delete(last);
        }

        [Fact]
        public void AReportChangedOnDiskIsReloadedAfterItsTabIsSelectedAndItsPageTabStaysHighlighted()
        {
            string first = SavedReport(), last = SavedReport();
            using (MainForm form = FromTheCommandLine(first, last))
            {
                // The same report, written with a left margin of 25 instead of 10, replaces the
                // first file on disk.
                string changed = SavedReport(25);
                File.Copy(changed, first, true);
                File.Delete(changed);
                // The write time is moved a minute ahead so that the file surely counts as changed
                // since it was loaded.
                File.SetLastWriteTime(first, DateTime.Now.AddMinutes(1));
                DesignSurface surface = form.FindDocument(first).GetDesignSurface();
                int asked = 0;
                using (Ui.AnswerDialogs(f =>
                {
                    asked++;
                    f.DialogResult = DialogResult.Yes;
                }))
                {
                    Ui.Field<TabControl>(form, "documentTabs").SelectedIndex = 0;
                    // The question comes once the switch is over.
                    Assert.Equal(0, asked);
                    // Messages are pumped for up to ten seconds until the reload question appears.
                    // The question is answered Yes.
                    for (DateTime end = DateTime.Now.AddSeconds(10); asked == 0 && DateTime.Now < end;)
                        Application.DoEvents();
                }
                Assert.Equal(1, asked);
                // The margin of 25 shows that the report was reloaded into the same surface
                // object. The highlighted page tab must still be the surface's current page.
                Assert.Equal(25, surface.GetReport().Pages.OfType<ReportPage>().First().LeftMargin);
                ToolStrip tabs = Ui.Field<ToolStrip>(form.FindDocument(first), "pageStrip");
                Assert.Same(surface.GetCurrentPage(), tabs.Items.Cast<ToolStripItem>().Single(t => t.BackColor == SystemColors.ActiveCaption).Tag);
            }
            File.Delete(first);
            File.Delete(last);
        }

        [Fact]
        public void FindRightAfterOpeningAReportOpensTheReportSearch()
        {
            string path = SavedReport();
            using (MainForm form = FromTheCommandLine(path))
            {
                using (Ui.DialogWatcher watcher = Ui.AnswerDialogs())
                {
                    Ui.Menu(form, "Find");
                    // The only dialog that Find opens must be the report search form.
                    Assert.IsType<SearchForm>(watcher.Seen.Single());
                }
            }
            File.Delete(path);
        }

        /// <summary>
        /// Sends a key press through the control's protected ProcessCmdKey, reached by reflection.
        /// The message carries only the key code, and keyData carries the full keys with their
        /// modifiers. It returns whether the control handled the key.
        /// </summary>
        private static bool Key(Control control, Keys keys)
        {
            object[] args = { Message.Create(control.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero), keys };
            return (bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
        }

        [Fact]
        public void EditKeysGoToTheReportOnlyWhileTheCanvasHasTheFocus()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                DrawCheckBox(surface, 0);
                DrawCheckBox(surface, 80);
                PropertyGrid grid = Ui.Field<PropertyGrid>(Ui.Field<ObjectInspectorPanel>(form, "inspector"), "propertyGrid");
                grid.Focus();
                // With the property grid focused, Ctrl+A must not be handled, and the selection
                // keeps only the box drawn last.
                Assert.False(Key(grid, Keys.Control | Keys.A));
                Assert.Single(surface.GetSelection());
                surface.GetControl().Focus();
                // With the canvas focused, Ctrl+A is handled and selects both boxes.
                Assert.True(Key(surface.GetControl(), Keys.Control | Keys.A));
                Assert.Equal(2, surface.GetSelection().Count);
            }
        }
    }
}
