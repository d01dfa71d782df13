/*
 * Exercises the designer's document lifecycle through a main form that each test creates and
 * disposes. A new report starts with one page of bands and counts as modified. A line dragged onto
 * the data band survives a save and a reopen in a fresh form. Opening a fresh temp path raises
 * exactly one dialog and leaves no document. Undo and redo remove and restore a drawn check box.
 */
using System.IO;
using System.Linq;
using App.Connections;
using App.Designer;
using FastReport;
using Xunit;

namespace App.Tests
{
    public class DocumentTests
    {
        [Fact]
        public void NewReportShowsAPageWithBands()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Assert.Single(surface.GetPages());
                Assert.NotEmpty(surface.GetBandNodes());
                // A report that has never been saved is expected to count as modified.
                Assert.True(surface.IsModified());
            }
        }

        [Fact]
        public void DrawnLineIsSavedAndReopenedFromTheStart()
        {
            string path = Ui.TempFile();
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                BandNode band = Ui.Band(surface, typeof(DataBand));
                Ui.SelectTool("LineTool");
                // Drag points are canvas pixels offset from the band's top-left corner. Going from
                // (20,5) to (120,15) gives a stroke about 100 wide, which is why the reopened line
                // only has to be wider than 50.
                Ui.Drag(surface, (int)band.Left + 20, (int)band.Top + 5, (int)band.Left + 120, (int)band.Top + 15);
                Assert.Single(((DataBand)band.GetComponent()).Objects.OfType<LineObject>());
                // Setting FileName first gives Save its target, and a successful save is expected
                // to clear the modified flag.
                surface.GetReport().FileName = path;
                surface.Save();
                Assert.False(surface.IsModified());
            }
            // A second, separate form proves that the line is read back from the file and not from
            // memory.
            using (MainForm form = Ui.NewMainForm())
            {
                form.OpenFile(path);
                DesignerDocument document = form.FindDocument(path);
                Report report = document.GetDesignSurface().GetReport();
                // Single fails if the file holds no line or more than one.
                LineObject line = report.AllObjects.OfType<LineObject>().Single();
                Assert.True(line.Width > 50);
                // The parent check shows the line was dropped into the data band rather than onto
                // the page.
                Assert.IsType<DataBand>(line.Parent);
            }
            // The delete only runs when every assert passes, so a failing run leaves the temp file
            // behind.
            File.Delete(path);
        }

        [Fact]
        public void OpeningAMissingFileOpensNoDocument()
        {
            // The watcher answers whatever modal dialog appears so the test does not block, and
            // records each one in Seen.
            using (MainForm form = Ui.NewMainForm())
            using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs())
            {
                string path = Ui.TempFile();
                form.OpenFile(path);
                Assert.Null(form.FindDocument(path));
                // Exactly one dialog is expected for the path that could not be opened.
                Assert.Single(dialogs.Seen);
            }
        }

        [Fact]
        public void UndoAndRedoTakeBackADrawnObject()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                BandNode band = Ui.Band(surface, typeof(DataBand));
                Ui.SelectTool("CheckBoxTool");
                // The drag covers band offsets 20 to 60 across and 5 to 25 down.
                Ui.Drag(surface, (int)band.Left + 20, (int)band.Top + 5, (int)band.Left + 60, (int)band.Top + 25);
                Assert.Single(surface.GetReport().AllObjects.OfType<CheckBoxObject>());
                // Undo must remove the whole creation step, and Redo must bring back exactly one
                // check box.
                surface.Undo();
                Assert.Empty(surface.GetReport().AllObjects.OfType<CheckBoxObject>());
                surface.Redo();
                Assert.Single(surface.GetReport().AllObjects.OfType<CheckBoxObject>());
            }
        }
    }
}
