/*
 * Drives the designer's object editors as a user would and checks the result. Each test builds or
 * loads a report and opens an editor by double-click, context menu, tool or inspector. A dialog
 * watcher fills in and confirms the dialog, and the test checks the changed object, in most cases
 * also checking that one Undo restores it. WriteReport saves a fixed layout of objects at known
 * band coordinates, and At, Click and MenuItem turn those band units into canvas points, so every
 * hit position in the tests depends on that layout. SetInGrid and TypeName change property-grid
 * rows directly and then raise the grid's change notification. Later defers any step that opens a
 * second modal window, so the same watcher answers nested dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using Dialogs;
using FastReport;
using FastReport.Barcode;
using FastReport.Format;
using Resources;
using Xunit;

namespace App.Tests
{
    public class EditorDialogTests
    {
        /// <summary>
        /// A report file with a data band 200 high holding a text object at (10,10), a barcode at
        /// (200,10), a sub-report at (320,10), a polygon at (450,10) and a polyline at (10,100), and
        /// a second page the sub-report can show.
        /// </summary>
        private static string WriteReport()
        {
            Report report = new Report();
            ReportPage page = new ReportPage { Parent = report };
            // Each object gets a unique name before saving; the inspector test later expects the
            // text object's name to be TextObject1.
            page.CreateUniqueName();
            DataBand band = new DataBand { Parent = page, Height = 200 };
            band.CreateUniqueName();
            TextObject text = new TextObject { Parent = band, Left = 10, Top = 10, Width = 150, Height = 30, Text = "Total [Sum]" };
            text.CreateUniqueName();
            // One existing highlight condition is what the conditions test counts and expects to
            // find again after cancel and undo.
            text.Highlight.Add(new HighlightCondition { Expression = "[Sum] == 0" });
            // The barcode type is left unset here; the barcode test expects BarcodeQR as the type
            // to return to after undo.
            new BarcodeObject { Parent = band, Left = 200, Top = 10, Width = 80, Height = 80, Text = "12345" }.CreateUniqueName();
            new SubreportObject { Parent = band, Left = 320, Top = 10, Width = 100, Height = 40 }.CreateUniqueName();
            PolygonObject polygon = new PolygonObject { Parent = band, Left = 450, Top = 10, Width = 80, Height = 80 };
            polygon.CreateUniqueName();
            polygon.Points.Add(new PolyLineObject.PolyPoint(0, 0));
            polygon.Points.Add(new PolyLineObject.PolyPoint(80, 40));
            polygon.Points.Add(new PolyLineObject.PolyPoint(0, 80));
            PolyLineObject polyline = new PolyLineObject { Parent = band, Left = 10, Top = 100, Width = 100, Height = 50 };
            polyline.CreateUniqueName();
            polyline.Points.Add(new PolyLineObject.PolyPoint(0, 0));
            polyline.Points.Add(new PolyLineObject.PolyPoint(100, 50));
            // A second page gives the sub-report something to point at, as Pages[1].
            ReportPage second = new ReportPage { Parent = report };
            second.CreateUniqueName();
            new DataBand { Parent = second, Height = 60 }.CreateUniqueName();
            string path = Ui.TempFile();
            report.Save(path);
            return path;
        }

        private static DesignSurface Open(MainForm form) => Ui.Open(form, WriteReport());

        /// <summary>
        /// First takes the first match in AllObjects order, so for a type with several instances it
        /// returns only one of them.
        /// </summary>
        private static T Find<T>(DesignSurface surface) where T : Base => surface.GetReport().AllObjects.OfType<T>().First();

        /// <summary>The canvas point of a place given in the data band's own units.</summary>
        private static Point At(DesignSurface surface, float x, float y)
        {
            BandNode band = Ui.Band(surface, typeof(DataBand));
            // The casts truncate, so fractional band positions round toward zero.
            return new Point((int)(band.Left + x), (int)(band.Top + y));
        }

        private static void Click(DesignSurface surface, float x, float y, MouseButtons button = MouseButtons.Left)
        {
            Point p = At(surface, x, y);
            Ui.Click(surface, p.X, p.Y, button);
        }

        /// <summary>A double-click on the canvas: it opens the editor of the object under the mouse.</summary>
        private static void DoubleClick(DesignSurface surface, float x, float y)
        {
            Click(surface, x, y);
            Point p = At(surface, x, y);
            // The single click just before this selects the object at the point. The click count
            // of 2 marks this as a double click, and the mouse-up closes the gesture.
            Ui.Mouse(surface, "OnMouseDoubleClick", p.X, p.Y, MouseButtons.Left, 2);
            Ui.Mouse(surface, "OnMouseUp", p.X, p.Y);
        }

        private static void Draw(DesignSurface surface, string tool, float x1, float y1, float x2, float y2)
        {
            Ui.SelectTool(tool);
            Point a = At(surface, x1, y1);
            Point b = At(surface, x2, y2);
            Ui.Drag(surface, a.X, a.Y, b.X, b.Y);
        }

        /// <summary>Right-clicks the object at a place and clicks its context menu item by name.</summary>
        private static void MenuItem(DesignSurface surface, float x, float y, string name)
        {
            Click(surface, x, y, MouseButtons.Right);
            // The cast fails if the right-click left something selected that is not a report
            // component.
            ColumnMenu menu = ((IReportComponent)surface.GetPrimarySelection()).GetContextMenu();
            // Find searches nested submenus too; Single fails if the item name is missing or
            // appears twice.
            menu.Items.Find(name, true).Single().PerformClick();
            // Closing the menu keeps it from staying open into the next steps.
            menu.Close();
        }

        /// <summary>Clicks an item of the band menu, which a right-click on empty band space opens.</summary>
        private static void BandMenuItem(DesignSurface surface, string name)
        {
            // The point (650,190) is in band units. The band is 200 high, and WriteReport's
            // objects end at x 530 and y 150, so this point lands on empty band space.
            Click(surface, 650, 190, MouseButtons.Right);
            ColumnMenu menu = Ui.Band(surface, typeof(DataBand)).GetContextMenu();
            menu.Items.Find(name, true).Single().PerformClick();
            menu.Close();
        }

        /// <summary>
        /// Changes a property in a dialog's property grid as a person does: the row is selected, the
        /// value set, and the grid reports the change. A dotted path reaches a nested property.
        /// </summary>
        private static void SetInGrid(Form dialog, string path, object value)
        {
            PropertyGrid grid = Ui.Field<PropertyGrid>(dialog, "grid");
            GridItem item = grid.SelectedGridItem;
            // The grid's root is reached from its current selection, so the search starts at the
            // top whatever row was selected.
            while (item.Parent != null)
                item = item.Parent;
            foreach (string name in path.Split('.'))
            {
                // Expanding a row before searching its children makes nested rows such as those
                // under Border available.
                item.Expanded = true;
                // Rows flattens category rows, so a top-level name is found whatever category it
                // sits in.
                item = Rows(item).First(i => i.PropertyDescriptor?.Name == name);
            }
            grid.SelectedGridItem = item;
            // For a nested row the owner is the parent property's value, otherwise the grid's
            // selected object. For "Border.Color", the first pass finds Border under the root, the
            // second finds Color under Border, and the colour is set on the Border value.
            object owner = item.Parent.GridItemType == GridItemType.Property ? item.Parent.Value : grid.SelectedObject;
            // The old value is captured before SetValue so the change event carries the previous
            // value.
            object old = item.Value;
            item.PropertyDescriptor.SetValue(owner, value);
            // Raising the notification lets the dialog react as if the user had typed the value.
            Ui.Raise(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old));
        }

        /// <summary>
        /// Runs a step that opens another modal window after the watcher's answer returns, so the
        /// watcher can answer that window too.
        /// </summary>
        private static void Later(Form dialog, Action step) => dialog.BeginInvoke(step);

        /// <summary>
        /// Each row is yielded, but only category rows are descended into. Children of property
        /// rows are reached through SetInGrid's dotted path instead.
        /// </summary>
        private static IEnumerable<GridItem> Rows(GridItem parent)
        {
            foreach (GridItem item in parent.GridItems)
            {
                yield return item;
                if (item.GridItemType == GridItemType.Category)
                {
                    foreach (GridItem child in Rows(item))
                        yield return child;
                }
            }
        }

        [Fact]
        public void CheckBoxEditorChangesTheCheckBoxWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                // The box spans band offsets 20 to 60 across and 5 to 25 down, so (40,15) below is
                // its centre.
                Draw(surface, "CheckBoxTool", 20, 5, 60, 25);
                CheckBoxObject box = Find<CheckBoxObject>(surface);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    SetInGrid(f, nameof(CheckBoxObject.Checked), false);
                    f.AcceptButton.PerformClick();
                }))
                {
                    DoubleClick(surface, 40, 15);
                    // Single shows that the editor was the only dialog that appeared.
                    Assert.IsType<CheckBoxEditorDialog>(dialogs.Seen.Single());
                }
                Assert.False(box.Checked);
                surface.Undo();
                // The object is looked up again rather than read from box, so the check does not
                // depend on undo keeping the same instance.
                Assert.True(Find<CheckBoxObject>(surface).Checked);
            }
        }

        [Fact]
        public void TextEditorChangesTextAndFontWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                // A width ratio is set before editing, and the check after the font change expects
                // it kept at 1.2 to three decimals.
                Find<TextObject>(surface).FontWidthRatio = 1.2f;
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    Ui.Field<TextBox>(f, "textBox").Text = "Grand total";
                    FontSettingsControl font = Ui.Field<FontSettingsControl>(f, "fontSettings");
                    Ui.Field<CheckBox>(font, "chkBold").Checked = true;
                    Ui.Field<NumericUpDown>(font, "nudHeight").Value = 14;
                    f.AcceptButton.PerformClick();
                }))
                {
                    // The point (50,20) falls inside the text object, which spans 10 to 160 across
                    // and 10 to 40 down.
                    DoubleClick(surface, 50, 20);
                    Assert.IsType<TextEditorDialog>(dialogs.Seen.Single());
                }
                TextObject text = Find<TextObject>(surface);
                Assert.Equal("Grand total", text.Text);
                Assert.True(text.Font.Bold);
                Assert.Equal(14, text.Font.Size);
                Assert.Equal(1.2f, text.FontWidthRatio, 3);
                surface.Undo();
                text = Find<TextObject>(surface);
                Assert.Equal("Total [Sum]", text.Text);
                Assert.False(text.Font.Bold);
            }
        }
        [Fact]
        public void LineEditorChangesTheLineColourAndWidthWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Draw(surface, "LineTool", 20, 5, 120, 25);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // Dotted paths reach the properties nested under Border; the asserts then read
                    // them back through the top line.
                    SetInGrid(f, "Border.Color", Color.Red);
                    SetInGrid(f, "Border.Width", 3f);
                    f.AcceptButton.PerformClick();
                }))
                {
                    DoubleClick(surface, 70, 15);
                    Assert.IsType<LineEditorDialog>(dialogs.Seen.Single());
                }
                LineObject line = Find<LineObject>(surface);
                Assert.Equal(Color.Red, line.Border.TopLine.Color);
                Assert.Equal(3, line.Border.TopLine.Width);
                surface.Undo();
                // Black is the colour a freshly drawn line is expected to have before the edit.
                Assert.Equal(Color.Black, Find<LineObject>(surface).Border.TopLine.Color);
            }
        }

        [Fact]
        public void ContainerEditItemOpensItsSettingsWhoseOkResizesIt()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Draw(surface, "ContainerTool", 20, 5, 180, 25);
                float width = Find<ContainerObject>(surface).Width;
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // The new width is 100 more than the width the drawn container actually has,
                    // whatever the drag produced.
                    SetInGrid(f, nameof(ContainerObject.Width), width + 100);
                    f.AcceptButton.PerformClick();
                }))
                {
                    // The point (20,15) lies on the container, which was drawn from 20 to 180
                    // across.
                    MenuItem(surface, 20, 15, UiStrings.ContainerEditItemName());
                    Assert.IsType<PageSettingsDialog>(dialogs.Seen.Single());
                }
                Assert.Equal(width + 100, Find<ContainerObject>(surface).Width);
                surface.Undo();
                Assert.Equal(width, Find<ContainerObject>(surface).Width);
            }
        }

        [Fact]
        public void BandMenuPageSettingsChangeTheMarginsAndTheBandWidth()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                DataBand band = Find<DataBand>(surface);
                float width = band.Width;
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // The margin goes from 10, as the saved page had it, to 40. A wider left
                    // margin is expected to make the band narrower.
                    SetInGrid(f, nameof(ReportPage.LeftMargin), 40f);
                    f.AcceptButton.PerformClick();
                }))
                {
                    BandMenuItem(surface, UiStrings.WV());
                    Assert.IsType<ReportPageSettingsDialog>(dialogs.Seen.Single());
                }
                Assert.Equal(40, ((ReportPage)band.Page).LeftMargin);
                Assert.True(band.Width < width);
                surface.Undo();
                Assert.Equal(10, ((ReportPage)Find<DataBand>(surface).Page).LeftMargin);
            }
        }

        [Fact]
        public void BarcodeOptionsChooseAnotherBarcodeTypeWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // The same callback answers both dialogs, so it branches on the dialog type.
                    if (f is BarcodeSelectDialog)
                    {
                        // The list item is looked up by its key, which is the class name of the
                        // barcode type to choose.
                        Ui.Field<ListView>(f, "barcodeListView").Items[nameof(BarcodePDF417)].Selected = true;
                        f.AcceptButton.PerformClick();
                        return;
                    }
                    // The editor's steps are deferred because the Type button opens the select
                    // dialog modally. The watcher then answers that dialog through the branch
                    // above before the editor is accepted.
                    Later(f, () =>
                    {
                        // The button is matched by its localized caption, so the lookup follows
                        // the current resource language.
                        Ui.Field<FlowLayoutPanel>(f, "buttons").Controls.OfType<Button>().Single(b => b.Text == FastReport.Utils.Res.Get("BarcodeEditorDialog,Type")).PerformClick();
                        f.AcceptButton.PerformClick();
                    });
                }))
                {
                    // The point (240,50) is inside the barcode, which spans 200 to 280 across and
                    // 10 to 90 down.
                    MenuItem(surface, 240, 50, UiStrings.BarcodeOptionsItemName());
                    // Seen keeps the order in which the dialogs appeared: the editor first, then
                    // the select dialog it opened.
                    Assert.IsType<BarcodeEditorDialog>(dialogs.Seen.First());
                    Assert.IsType<BarcodeSelectDialog>(dialogs.Seen.Last());
                }
                Assert.IsType<BarcodePDF417>(Find<BarcodeObject>(surface).Barcode);
                surface.Undo();
                Assert.IsType<BarcodeQR>(Find<BarcodeObject>(surface).Barcode);
            }
        }

        [Fact]
        public void PolyLinePropertiesChangeItsBorderWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // In this form the colour and width are top-level rows, so the paths have no
                    // prefix.
                    SetInGrid(f, "Color", Color.Blue);
                    SetInGrid(f, "Width", 4f);
                    f.AcceptButton.PerformClick();
                }))
                {
                    // The point (60,125) is inside the polyline, which spans 10 to 110 across and
                    // 100 to 150 down.
                    MenuItem(surface, 60, 125, UiStrings.EditPointsMenuName());
                    Assert.IsType<PolyLineBorderForm>(dialogs.Seen.Single());
                }
                // OfType<PolyLineObject> also returns the polygon, so the filter leaves it out
                // before Single.
                PolyLineObject polyline = surface.GetReport().AllObjects.OfType<PolyLineObject>().Single(p => !(p is PolygonObject));
                Assert.Equal(Color.Blue, polyline.Border.Color);
                Assert.Equal(4, polyline.Border.Width);
                surface.Undo();
                Assert.Equal(1, surface.GetReport().AllObjects.OfType<PolyLineObject>().Single(p => !(p is PolygonObject)).Border.Width);
            }
        }

        /// <summary>
        /// Answers the file dialog the picture editor opens as a person does: types the folder and
        /// clicks Open, then types the file name and clicks Open.
        /// </summary>
        private static void ChooseFile(Form fileDialog, string path)
        {
            // Every descendant control is gathered recursively, because the file dialog nests its
            // name box inside panels.
            List<Control> controls = new List<Control>();
            void Collect(Control parent)
            {
                foreach (Control child in parent.Controls)
                {
                    controls.Add(child);
                    Collect(child);
                }
            }
            Collect(fileDialog);
            // The editable name box is taken to be the first combo box in drop-down style.
            ComboBox name = controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            Later(fileDialog, () =>
            {
                // The folder is typed and confirmed first, so the dialog moves into it; the bare
                // file name is then typed and confirmed there.
                name.Text = Path.GetDirectoryName(path);
                fileDialog.AcceptButton.PerformClick();
                name.Text = Path.GetFileName(path);
                fileDialog.AcceptButton.PerformClick();
            });
        }

        [Fact]
        public void PictureEditorLoadsAnImageFileAndSetsAngleSizeModeAndTransparency()
        {
            // A folder of its own, and a name the file dialog makes no thumbnail for.
            string folder = Ui.TempFile("");
            Directory.CreateDirectory(folder);
            // The PNG data goes under a .bin name. The 60 by 40 size is what the loaded image is
            // checked against.
            string image = Path.Combine(folder, "picture.bin");
            using (Bitmap bitmap = new Bitmap(60, 40))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Draw(surface, "PictureTool", 20, 5, 120, 25);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // Any dialog other than the picture editor is the file dialog that the load
                    // button opens.
                    if (!(f is PictureObjectEditor))
                    {
                        ChooseFile(f, image);
                        return;
                    }
                    Later(f, () =>
                    {
                        // The load button opens the file dialog modally from inside this deferred
                        // step, and the branch above answers it.
                        Ui.Field<ActionButton>(f, "btImageLoad").PerformClick();
                        Ui.Field<AngleSelector>(f, "numAngle").Angle = 90;
                        Ui.Field<ComboBox>(f, "cbSizeMode").SelectedItem = PictureBoxSizeMode.StretchImage;
                        // A transparency of 50 is expected to be stored as 0.5, a fraction rather
                        // than a percentage.
                        Ui.Field<BorderWidthBox>(f, "numTransparency").FloatValue = 50;
                        Ui.Field<Button>(f, "btnOk").PerformClick();
                    });
                }))
                {
                    DoubleClick(surface, 70, 15);
                    // The picture editor is first in Seen because it appears before the file
                    // dialog it opens.
                    Assert.IsType<PictureObjectEditor>(dialogs.Seen.First());
                }
                PictureObject picture = Find<PictureObject>(surface);
                Assert.Equal(new Size(60, 40), picture.Image.Size);
                Assert.Equal(90, picture.Angle);
                Assert.Equal(PictureBoxSizeMode.StretchImage, picture.SizeMode);
                Assert.Equal(0.5f, picture.Transparency);
                surface.Undo();
                Assert.Null(Find<PictureObject>(surface).Image);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ShapeToolOpensTheShapeEditorWhoseOkSetsKindBorderDashAndFill()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // Only the third item ends up selected; the assertion below expects it to be
                    // the ellipse.
                    foreach (ListViewItem item in Ui.Field<ListView>(f, "shapeList").Items)
                        item.Selected = item.Index == 2;
                    Ui.Field<BorderWidthBox>(f, "borderWidthEditor").FloatValue = 3;
                    Ui.Field<DashPatternGrid>(f, "borderDashPattern").Rows.Add(6f);
                    Ui.Field<ColorPicker>(f, "backColorBox").SelectedColor = Color.Yellow;
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    // Drawing happens inside the watcher because the shape tool is expected to
                    // open its editor as soon as the shape is drawn.
                    Draw(surface, "ShapeTool", 20, 5, 120, 25);
                    Assert.IsType<ShapeEditorDialog>(dialogs.Seen.Single());
                }
                ShapeObject shape = Find<ShapeObject>(surface);
                Assert.Equal(ShapeKind.Ellipse, shape.Shape);
                Assert.Equal(3, shape.Border.Width);
                Assert.Equal(6, shape.DashPattern[0]);
                Assert.Equal(Color.Yellow, ((SolidFill)shape.Fill).Color);
                surface.Undo();
                // After undo no ellipse may remain, whether the shape is gone or back to another
                // kind.
                Assert.DoesNotContain(surface.GetReport().AllObjects.OfType<ShapeObject>(), s => s.Shape == ShapeKind.Ellipse);
            }
        }

        [Fact]
        public void PolygonPointsItemOpensItsEditorWhoseOkSetsBorderAndFill()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    Ui.Field<BorderWidthBox>(f, "lineWidthBox").FloatValue = 4;
                    Ui.Field<ColorPicker>(f, "fillColorPicker").SelectedColor = Color.Red;
                    Ui.Field<Button>(f, "buttonOk").PerformClick();
                }))
                {
                    // The point (450,50) is on the polygon's left edge, inside its bounds of 450
                    // to 530 across and 10 to 90 down.
                    MenuItem(surface, 450, 50, UiStrings.PolygonPointsItemName());
                    Assert.IsType<PolygonEditorForm>(dialogs.Seen.Single());
                }
                PolygonObject polygon = Find<PolygonObject>(surface);
                Assert.Equal(4, polygon.Border.Width);
                Assert.Equal(Color.Red, ((SolidFill)polygon.Fill).Color);
                surface.Undo();
                Assert.Equal(1, Find<PolygonObject>(surface).Border.Width);
            }
        }

        [Fact]
        public void SubreportPropertiesChooseItsPageWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // Index 1 picks the second page, which the assertion compares by reference
                    // against Pages[1].
                    Ui.Field<PageComboBox>(f, "pageComboBox").SelectedIndex = 1;
                    Ui.Field<CheckBox>(f, "printOnParentCheckBox").Checked = true;
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    MenuItem(surface, 370, 30, UiStrings.SubreportPropertiesMenuName());
                    Assert.IsType<SubreportEditorForm>(dialogs.Seen.Single());
                }
                SubreportObject subreport = Find<SubreportObject>(surface);
                Assert.Same(surface.GetReport().Pages[1], subreport.ReportPage);
                Assert.True(subreport.PrintOnParent);
                surface.Undo();
                // The sub-report had no page when it was saved, so undo must bring back null.
                Assert.Null(Find<SubreportObject>(surface).ReportPage);
            }
        }

        [Fact]
        public void BandPropertiesAndColumnsChangeTheBandWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // The columns editor is opened from the band properties form, and this branch
                    // answers it.
                    if (f is BandColumnsEditorForm)
                    {
                        SetInGrid(f, nameof(BandColumns.Count), 3);
                        f.AcceptButton.PerformClick();
                        return;
                    }
                    // The properties form's steps are deferred because its columns button opens
                    // the columns editor modally.
                    Later(f, () =>
                    {
                        Ui.Field<Button>(f, "columnsButton").PerformClick();
                        Ui.Field<CheckBox>(f, "startNewPageCheckBox").Checked = true;
                        Ui.Field<Button>(f, "okButton").PerformClick();
                    });
                }))
                {
                    BandMenuItem(surface, UiStrings.WU());
                    Assert.IsType<BandPropertiesForm>(dialogs.Seen.First());
                    Assert.IsType<BandColumnsEditorForm>(dialogs.Seen.Last());
                }
                DataBand band = Find<DataBand>(surface);
                Assert.Equal(3, band.Columns.Count);
                Assert.True(band.StartNewPage);
                surface.Undo();
                // One column is the count the band had before the edit.
                Assert.Equal(1, Find<DataBand>(surface).Columns.Count);

                // A band bound to a table that the tree does not list keeps it after an unchanged OK.
                FastReport.Data.TableDataSource table = new FastReport.Data.TableDataSource { Name = "Orders" };
                // Assigning the data source directly makes no undo step, and the table is not
                // registered anywhere the tree could list it.
                Find<DataBand>(surface).DataSource = table;
                Exception error = null;
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f => Later(f, () =>
                {
                    // The exception is stored and then rethrown. An exception thrown in the queued
                    // step does not surface at the test's asserts, so the stored value lets
                    // Assert.Null below report it.
                    try { Ui.Field<Button>(f, "okButton").PerformClick(); }
                    catch (Exception e) { error = e; throw; }
                })))
                {
                    BandMenuItem(surface, UiStrings.WU());
                    Assert.IsType<BandPropertiesForm>(dialogs.Seen.Single());
                }
                Assert.Null(error);
                Assert.Same(table, Find<DataBand>(surface).DataSource);
            }
        }

        [Fact]
        public void LayoutPageSetsGeometryAnchorDockAndRestrictions()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.AnswerDialogs(f =>
                {
                    // Switching to the layout page shows the component editor whose controls are
                    // set next.
                    Ui.Field<RadioButton>(f, "layoutButton").Checked = true;
                    ComponentEditor editor = Ui.Field<ComponentEditor>(f, "componentEditor");
                    Ui.Field<UnitNumericBox>(editor, "numWidth").Value = 150;
                    Ui.Field<Button>(editor, "btnAnchor").PerformClick();
                    // Ticking Right adds it to the Top and Left that the assertion expects already
                    // set.
                    Ui.Field<App.Export.AnchorPickerForm>(editor, "anchorPicker").Controls.OfType<CheckBox>().Single(c => c.Text == nameof(AnchorStyles.Right)).Checked = true;
                    Ui.Field<Button>(editor, "btnDock").PerformClick();
                    DockPickerForm dock = Ui.Field<DockPickerForm>(editor, "dockPicker");
                    // Radio buttons carry their DockStyle in Tag, and the match is made on that
                    // value.
                    dock.Controls[0].Controls.OfType<RadioButton>().Single(b => (DockStyle)b.Tag == DockStyle.Bottom).PerformClick();
                    // Checking the first restriction is expected to give DontMove.
                    Ui.Field<CheckedComboBox>(editor, "lstRestrictions").GetList().SetItemChecked(0, true);
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    // The sub-report's properties item is used only to reach this dialog, and its
                    // type is not asserted here.
                    MenuItem(surface, 370, 30, UiStrings.SubreportPropertiesMenuName());
                }
                SubreportObject subreport = Find<SubreportObject>(surface);
                DataBand band = Find<DataBand>(surface);
                Assert.Equal(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, subreport.Anchor);
                Assert.Equal(DockStyle.Bottom, subreport.Dock);
                // Docking to the bottom overrides the typed width of 150: the object is expected
                // to fill the band's width and rest on its bottom edge.
                Assert.Equal(band.Height - subreport.Height, subreport.Top);
                Assert.Equal(band.Width, subreport.Width);
                Assert.Equal(Restrictions.DontMove, subreport.Restrictions);
                surface.Undo();
                subreport = Find<SubreportObject>(surface);
                Assert.Equal(DockStyle.None, subreport.Dock);
                // Undo must bring back the width of 100 that WriteReport saved.
                Assert.Equal(100, subreport.Width);
            }
        }

        [Fact]
        public void FillItemGivesTheObjectTheChosenFillWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    SetInGrid(f, nameof(SolidFill.Color), Color.LightGreen);
                    f.AcceptButton.PerformClick();
                }))
                {
                    MenuItem(surface, 50, 20, UiStrings.FillItemName());
                    Assert.IsType<FillEditorDialog>(dialogs.Seen.Single());
                }
                Assert.Equal(Color.LightGreen, ((SolidFill)Find<TextObject>(surface).Fill).Color);
                surface.Undo();
                // The text object's fill before the edit is expected to be transparent.
                Assert.Equal(Color.Transparent, ((SolidFill)Find<TextObject>(surface).Fill).Color);
            }
        }

        [Fact]
        public void FormatItemOpensTheFormatDialogWhoseOkSetsTheFormat()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    // Single fails unless the dialog built exactly one format editor.
                    FormatEditorControl editor = Ui.Field<List<FormatEditorControl>>(f, "editors").Single();
                    Ui.Field<ComboBox>(editor, "kindBox").SelectedItem = typeof(DateFormat);
                    f.AcceptButton.PerformClick();
                }))
                {
                    MenuItem(surface, 50, 20, UiStrings.FormatItemName());
                    Assert.IsType<FormatDialog>(dialogs.Seen.Single());
                }
                Assert.IsType<DateFormat>(Find<TextObject>(surface).Formats.Cast<FormatBase>().Single());
                surface.Undo();
                Assert.DoesNotContain(Find<TextObject>(surface).Formats.Cast<FormatBase>(), x => x is DateFormat);
            }
        }

        [Fact]
        public void HyperlinkItemOpensTheHyperlinkEditorWhoseOkSetsTheLink()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                // A bold font is set first so the check can show that underline is added on top of
                // bold rather than replacing it.
                Find<TextObject>(surface).Font = new Font("Arial", 10, FontStyle.Bold);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    Ui.Field<TextBox>(f, "tbValue").Text = "http://localhost/orders";
                    Ui.Field<CheckBox>(f, "cbUnderline").Checked = true;
                    Ui.Field<Button>(f, "buttonOk").PerformClick();
                }))
                {
                    MenuItem(surface, 50, 20, UiStrings.HyperlinkItemName());
                    Assert.IsType<HyperlinkEditor>(dialogs.Seen.Single());
                }
                Assert.Equal("http://localhost/orders", Find<TextObject>(surface).Hyperlink.Value);
                Assert.Equal(FontStyle.Bold | FontStyle.Underline, Find<TextObject>(surface).Font.Style);
                surface.Undo();
                // After undo the hyperlink value is expected to be the empty string.
                Assert.Equal("", Find<TextObject>(surface).Hyperlink.Value);
            }
        }

        /// <summary>Types a name into the inspector's Name row and presses Enter.</summary>
        private static void TypeName(MainForm form, string name)
        {
            PropertyGrid grid = Ui.Field<PropertyGrid>(Ui.Field<ObjectInspectorPanel>(form, "inspector"), "propertyGrid");
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            // The Name row is selected so the typed text goes into that row's edit box.
            grid.SelectedGridItem = Rows(root).First(i => i.PropertyDescriptor?.Name == nameof(Base.Name));
            // The grid's inner view and edit box are reached through non-public fields by name.
            Control view = Ui.Field<Control>(grid, "property_grid_view");
            Ui.Field<TextBox>(Ui.Field<Control>(view, "grid_textbox"), "textbox").Text = name;
            // Enter is sent through the view's non-public ProcessDialogKey, as a key press would
            // commit the edit. GetMethod returns null if no such method exists, and Invoke then
            // throws.
            view.GetType().GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view, new object[] { Keys.Enter });
        }

        [Fact]
        public void InspectorRefusesATakenOrEmptyNameWithAMessageAndSavesAFreshOne()
        {
            string path = Ui.TempFile();
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                Click(surface, 50, 20);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs())
                {
                    // The barcode's name is already taken, and the empty name that follows is the
                    // second case; each is expected to raise one message.
                    TypeName(form, Find<BarcodeObject>(surface).Name);
                    TypeName(form, "");
                    Assert.Equal(2, dialogs.Seen.Count);
                }
                // The name CreateUniqueName gave the text object must survive both refused
                // attempts.
                Assert.Equal("TextObject1", Find<TextObject>(surface).Name);
                TypeName(form, "Amount");
                surface.GetReport().FileName = path;
                surface.Save();
            }
            using (MainForm form = Ui.NewMainForm())
                Assert.Equal("Amount", Find<TextObject>(Ui.Open(form, path)).Name);
        }

        [Fact]
        public void ConditionsItemEditsACopyOfTheConditionsWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                // The Add button is matched by its caption and then clicked.
                Action<Form> add = f => Ui.Field<FlowLayoutPanel>(f, "buttons").Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                // The first run accepts without changes, and the second adds a condition and then
                // cancels. The single condition left afterwards shows the dialog edits a copy and
                // only OK applies it.
                using (Ui.AnswerDialogs(f => f.AcceptButton.PerformClick()))
                    MenuItem(surface, 50, 20, UiStrings.ConditionsItemName());
                using (Ui.AnswerDialogs(f => { add(f); f.CancelButton.PerformClick(); }))
                    MenuItem(surface, 50, 20, UiStrings.ConditionsItemName());
                Assert.Single(Find<TextObject>(surface).Highlight);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    add(f);
                    // The added condition becomes the selected grid object, so its expression is a
                    // top-level row.
                    SetInGrid(f, nameof(HighlightCondition.Expression), "[Sum] == 1");
                    f.AcceptButton.PerformClick();
                }))
                {
                    MenuItem(surface, 50, 20, UiStrings.ConditionsItemName());
                    Assert.IsType<ConditionsEditorDialog>(dialogs.Seen.Single());
                }
                surface.GetReport().FileName = Ui.TempFile();
                surface.Save();
                // The saved text must contain both quoted expressions, the original and the new
                // one.
                string saved = File.ReadAllText(surface.GetReport().FileName);
                File.Delete(surface.GetReport().FileName);
                Assert.Contains("\"[Sum] == 0\"", saved);
                Assert.Contains("\"[Sum] == 1\"", saved);
                surface.Undo();
                // One undo removes the condition added through OK and leaves the original.
                Assert.Single(Find<TextObject>(surface).Highlight);
            }
        }
    }
}
