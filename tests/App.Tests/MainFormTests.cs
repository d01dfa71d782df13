using System.Drawing;
using System.IO;
using System.Linq;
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
        private static CheckBoxObject DrawCheckBox(DesignSurface surface, int offset)
        {
            BandNode band = Ui.Band(surface, typeof(DataBand));
            Ui.SelectTool("CheckBoxTool");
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
                float width = box.Width;
                using (Ui.AnswerDialogs(f =>
                {
                    Ui.Field<RadioButton>(f, "percentRadioButton").Checked = true;
                    Ui.Field<NumericUpDown>(f, "valueNumericUpDown").Value = 200;
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    Ui.Menu(form, "Scale");
                }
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
                Ui.Click(surface, (int)Ui.Band(surface, typeof(DataBand)).Left + 30, (int)Ui.Band(surface, typeof(DataBand)).Top + 10);
                Ui.Menu(form, "BringToFront");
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
            DataBand band = new DataBand { Parent = page, Height = 40 };
            page.CreateUniqueName();
            band.CreateUniqueName();
            foreach (string text in new[] { "helloworld", "say hello" })
            {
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
                    if (!(f is SearchForm))
                    {
                        messages++;
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                    Ui.Field<TextBox>(f, "searchTextBox").Text = "hello";
                    Ui.Field<CheckBox>(f, "wholeWordCheckBox").Checked = true;
                    f.AcceptButton.PerformClick();
                    found = ((TextObject)surface.GetSelectedObjects().Single().GetComponent()).Text;
                    // The second search's message opens once this answer has returned.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        f.AcceptButton.PerformClick();
                        f.Close();
                    }));
                }))
                {
                    Ui.Menu(form, "Find");
                }
                Assert.Equal("say hello", found);
                Assert.Equal(1, messages);
            }
            File.Delete(path);
        }
    }
}
