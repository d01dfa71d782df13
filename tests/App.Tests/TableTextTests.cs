/*
 * Checks how a table behaves in the report designer by sending simulated mouse events to the
 * canvas. WriteReport builds a report with a text object and a 3x3 table on a data band, saves it
 * to a temporary file, and Ui.Open loads it into a new main window. Clicks, drags, context-menu
 * items and answered dialogs then act on the table. Points are given in the table's own units, and
 * At turns them into canvas pixels by adding the band's and the table's offsets. Most tests check
 * the model, call Undo once, and read the table again through Table rather than through an earlier
 * reference.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using App.Export;
using ColumnDesigner;
using FastReport;
using FastReport.Data;
using FastReport.Format;
using FastReport.Table;
using Resources;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Each test creates its own MainForm in a using block, so the window is disposed when the test
    /// ends. The assembly turns off test parallelization, so these windows never overlap.
    /// </summary>
    public class TableTextTests
    {
        /// <summary>
        /// A report file with a text object at (10,10) and a 3x3 table at (200,40) (columns 64 wide,
        /// rows 20 high) on a data band 200 high, and a page header; setup may change the table.
        /// </summary>
        private static string WriteReport(Action<TableObject> setup = null)
        {
            // With columns 64 wide and rows 20 high, the table is 192 by 60. So (192,60) is its
            // bottom-right corner, x=64 is the border between columns 0 and 1, and y=20 is the
            // bottom of row 0.
            Report report = new Report();
            ReportPage page = new ReportPage { Parent = report };
            page.CreateUniqueName();
            new PageHeaderBand { Parent = page, Height = 30 }.CreateUniqueName();
            DataBand band = new DataBand { Parent = page, Height = 200 };
            band.CreateUniqueName();
            new TextObject { Parent = band, Left = 10, Top = 10, Width = 150, Height = 20, Text = "Hello" }.CreateUniqueName();
            TableObject table = new TableObject { Parent = band, Left = 200, Top = 40 };
            table.CreateUniqueName();
            table.ColumnCount = 3;
            table.RowCount = 3;
            // setup runs after the counts are set, so it can reach cells such as t[1,0]. The
            // indexer takes the column first and the row second.
            setup?.Invoke(table);
            // Each call gets a unique temporary path. Ui.Open deletes the file once the report is
            // loaded.
            string path = Ui.TempFile();
            report.Save(path);
            return path;
        }

        /// <summary>
        /// Single throws unless the report holds exactly one table, so every report used here must
        /// keep just one.
        /// </summary>
        private static TableObject Table(DesignSurface surface) => surface.GetReport().AllObjects.OfType<TableObject>().Single();

        /// <summary>A point given in the table's own units, on the canvas.</summary>
        private static Point At(DesignSurface surface, float x, float y)
        {
            // Example: with the table at (200,40), the point (100,30) becomes (band.Left+300,
            // band.Top+70), truncated to int. A negative value such as -6 lands just above or left
            // of the table.
            BandNode band = Ui.Band(surface, typeof(DataBand));
            TableObject table = Table(surface);
            return new Point((int)(band.Left + table.Left + x), (int)(band.Top + table.Top + y));
        }

        private static void Click(DesignSurface surface, float x, float y, MouseButtons button = MouseButtons.Left)
        {
            // Ui.Click sends a hover move first, then a press and a release at the same point.
            Point p = At(surface, x, y);
            Ui.Click(surface, p.X, p.Y, button);
        }

        private static void Drag(DesignSurface surface, float x1, float y1, float x2, float y2)
        {
            // Ui.Drag also sends a move to the midpoint, so a handler that tracks motion sees one
            // step before the end point.
            Point a = At(surface, x1, y1);
            Point b = At(surface, x2, y2);
            Ui.Drag(surface, a.X, a.Y, b.X, b.Y);
        }

        /// <summary>Selects the table by a click on a cell, then the column or row by its ruler.</summary>
        private static void SelectOnRuler(DesignSurface surface, float x, float y)
        {
            // (100,30) lies in column 1, row 1, so this click selects the table before the ruler
            // click at (x,y).
            Click(surface, 100, 30);
            Click(surface, x, y);
        }

        /// <summary>Right-clicks at the point and clicks the named item of the menu that opens.</summary>
        private static void MenuItem(DesignSurface surface, float x, float y, string name)
        {
            // The right click selects whatever lies under the point, so the menu that follows
            // belongs to that selection. The cast on the next line throws if the selection is not
            // an IReportComponent.
            Click(surface, x, y, MouseButtons.Right);
            ColumnMenu menu = ((IReportComponent)surface.GetPrimarySelection()).GetContextMenu();
            // Find with true also searches nested items. Single throws unless exactly one item
            // carries the name.
            menu.Items.Find(name, true).Single().PerformClick();
            // Closing the menu keeps it from staying open into later steps.
            menu.Close();
        }

        [Fact]
        public void OpenedReportShowsTheTextObjectAndTheTable()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                BandNode band = Ui.Band(surface, typeof(DataBand));
                // Each OfType(...).Single() requires the band to hold exactly one element of that
                // kind.
                Assert.Equal("Hello", ((TextObject)band.GetSelection().OfType<TextElementFactory>().Single().GetComponent()).Text);
                TableDesigner table = band.GetSelection().OfType<TableDesigner>().Single();
                Assert.Equal(3, table.GetSelection().OfType<TableColumnDesigner>().Count());
                // Requires all three rows to hold three entries each, so the designer shows 3x3
                // cells.
                Assert.Equal(3, table.GetSelection().OfType<TableRowObject>().Count(r => r.GetSelection().Count == 3));
            }
        }

        [Fact]
        public void ColumnDroppedFromTheDictionaryBecomesABoundTextWithItsCaption()
        {
            // The saved report is loaded again and given a JSON connection with one record, then
            // written back to the same path before the designer opens it.
            string path = WriteReport();
            Report report = new Report();
            report.Load(path);
            JsonDataConnection connection = new JsonDataConnection { ConnectionString = "Json=[{\"price\":1.5}]" };
            report.Dictionary.Connections.Add(connection);
            connection.CreateUniqueName();
            connection.CreateAllTables();
            foreach (DataSourceBase source in connection.Tables)
                source.Enabled = true;
            report.Save(path);
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, path);
                // The dictionary panel and its tree are private members, reached by name through
                // Ui.Field, which also searches base types.
                DataSourceTreeView tree = Ui.Field<DataSourceTreeView>(Ui.Field<DictionaryPanel>(form, "dataPanel"), "dataTree");
                tree.ExpandAll();
                // All walks every level of the expanded tree. The column named price must appear
                // exactly once.
                TreeNode node = All(tree.Nodes).OfType<DataSourceTreeView.ColumnNode>().Single(n => n.GetColumn().Name == "price");
                DesignerDocument document = form.FindDocument(path);
                Control canvas = Ui.Field<Control>(document, "canvas");
                BandNode band = Ui.Band(surface, typeof(DataBand));
                // The drop point is 100 right of and 150 below the band's corner, under the table,
                // which ends at 40+60=100. It is converted to screen coordinates because
                // DragEventArgs carries screen positions.
                Point screen = canvas.PointToScreen(new Point((int)band.Left + 100, (int)band.Top + 150));
                DragEventArgs args = new DragEventArgs(new DataObject(node), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
                // The private handlers are called by reflection in enter, over, drop order, all
                // with the same arguments.
                foreach (string handler in new[] { "OnCanvasDragEnter", "OnCanvasDragOver", "OnCanvasDragDrop" })
                    typeof(DesignerDocument).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { canvas, args });

                DataBand dataBand = (DataBand)band.GetBand();
                // The drop must create a text bound to JSON.price with a number format, bind the
                // band to the JSON source, and put a "price" caption in the page header. One Undo
                // removes all of these, so the drop is a single undo step.
                TextObject text = dataBand.Objects.OfType<TextObject>().Single(t => t.Text.Contains("JSON.price"));
                Assert.IsType<NumberFormat>(text.Format);
                Assert.Equal("JSON", dataBand.DataSource.Name);
                Assert.Equal("price", surface.GetReport().AllObjects.OfType<PageHeaderBand>().Single().Objects.OfType<TextObject>().Single().Text);
                surface.Undo();
                Assert.DoesNotContain(surface.GetReport().AllObjects.OfType<TextObject>(), t => t.Text.Contains("price"));
            }
        }

        /// <summary>
        /// Depth-first pre-order walk: each node is yielded before its children, recursing to every
        /// level.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in All(node.Nodes))
                    yield return child;
            }
        }

        [Fact]
        public void RulersSelectColumnsAndRowsAndACellClickSelectsTheCell()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                TableObject table = Table(surface);
                // (100,-6) is on the top ruler above column 1, which spans 64 to 128.
                SelectOnRuler(surface, 100, -6);
                Assert.Same(table.Columns[1], ((IReportComponent)surface.GetPrimarySelection()).GetComponent());
                // (-6,50) is on the left ruler beside row 2, which spans 40 to 60.
                Click(surface, -6, 50);
                Assert.Same(table.Rows[2], ((IReportComponent)surface.GetPrimarySelection()).GetComponent());
                // (150,30) falls in column 2 (128 to 192) and row 1 (20 to 40), hence table[2, 1].
                Click(surface, 150, 30);
                Assert.Same(table[2, 1], ((IReportComponent)surface.GetPrimarySelection()).GetComponent());
            }
        }

        [Fact]
        public void DraggedBordersResizeAColumnAndARowWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                TableObject table = Table(surface);
                Click(surface, 100, 30);
                // Drags the border at x=64 by 30 to the right, so column 0 becomes 64+30=94 wide.
                Drag(surface, 64, 10, 94, 10);
                Assert.Equal(94, table.Columns[0].Width, 0);
                // Drags row 0's bottom border from y=20 to y=35, so the row becomes 35 high.
                Drag(surface, 150, 20, 150, 35);
                Assert.Equal(35, table.Rows[0].Height, 0);
                // One Undo reverts only the row. The column stays 94, so each drag is its own undo
                // step.
                surface.Undo();
                Assert.Equal(20, Table(surface).Rows[0].Height, 0);
                Assert.Equal(94, Table(surface).Columns[0].Width, 0);
            }
        }

        [Fact]
        public void ClickOnARulerBorderFitsTheRowAndTheColumnToTheirText()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport(t => t[0, 0].Text = "A much longer text than fits"));
                TableObject table = Table(surface);
                Click(surface, 100, 30);
                // A click on the ruler at column 0's right border fits the column to the long text
                // set in t[0,0], widening it past 100.
                Click(surface, 64, -6);
                Assert.True(table.Columns[0].Width > 100);
                // The same click on row 0's bottom border shrinks the row below 20.
                Click(surface, -6, 20);
                Assert.True(table.Rows[0].Height < 20);
                // Undo reverts only the row fit, back to 20.
                surface.Undo();
                Assert.Equal(20, Table(surface).Rows[0].Height);
            }
        }

        [Fact]
        public void MoveIconMovesTheTableWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                Click(surface, 100, 30);
                // (18,-2) is just above the table's top-left area. The drag moves by 40 and 50,
                // and the check uses lower bounds of 220 and 70 rather than exact values.
                Drag(surface, 18, -2, 58, 48);
                Assert.True(Table(surface).Left > 220 && Table(surface).Top > 70);
                surface.Undo();
                Assert.Equal(200, Table(surface).Left);
                Assert.Equal(40, Table(surface).Top);
            }
        }

        [Fact]
        public void CornerHandleResizesTheWholeTableWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                Click(surface, 100, 30);
                // Drags the bottom-right corner (192,60) to (288,90). The table must grow past 250
                // by 80, and columns 0 and 2 must stay equal to one decimal place.
                Drag(surface, 192, 60, 288, 90);
                TableObject table = Table(surface);
                Assert.True(table.Width > 250 && table.Height > 80);
                Assert.Equal(table.Columns[0].Width, table.Columns[2].Width, 1);
                surface.Undo();
                Assert.Equal(192, Table(surface).Width);
            }
        }

        [Fact]
        public void ColumnMenuInsertsColumnsBeforeAndAfterWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                TableObject table = Table(surface);
                TableColumn middle = table.Columns[1];
                SelectOnRuler(surface, 100, -6);
                // The first item is used on column 1, the "middle" column, leaving four columns.
                // At x=164, the second item then hits column 2, which is that same middle column.
                MenuItem(surface, 100, -6, UiStrings.d() + UiStrings.aDP());
                MenuItem(surface, 164, -6, UiStrings.d() + UiStrings.aDQ());
                // Five columns, with the middle one at index 2: two columns now lie on each side
                // of it.
                Assert.Equal(5, table.ColumnCount);
                Assert.Equal(2, table.Columns.IndexOf(middle));
                Assert.All(table.Rows, r => Assert.Equal(5, r.AllObjects.OfType<TableCell>().Count()));
                // All 15 cells have distinct names, so the new cells are named uniquely.
                Assert.Equal(15, table.AllObjects.OfType<TableCell>().Select(c => c.Name).Distinct().Count());
                // One Undo takes back only the second insertion, leaving four columns.
                surface.Undo();
                Assert.Equal(4, Table(surface).ColumnCount);
            }
        }

        [Fact]
        public void ColumnMenuDeletesTheColumnWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                // "gone" sits in column 1, row 0, the column that is deleted.
                DesignSurface surface = Ui.Open(form, WriteReport(t => t[1, 0].Text = "gone"));
                TableObject table = Table(surface);
                SelectOnRuler(surface, 100, -6);
                MenuItem(surface, 100, -6, UiStrings.d() + UiStrings.aDR());
                Assert.Equal(2, table.ColumnCount);
                Assert.DoesNotContain(table.Rows[0].AllObjects.OfType<TableCell>(), c => c.Text == "gone");
                surface.Undo();
                // Undo restores the column together with its cell text.
                Assert.Equal("gone", Table(surface)[1, 0].Text);
            }
        }

        [Fact]
        public void ColumnMenuEditOpensTheColumnEditorWhoseOkChangesTheColumn()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                SelectOnRuler(surface, 100, -6);
                // The answer runs on the watcher's timer while the modal editor blocks MenuItem.
                // It fills in the fields and closes the editor through its accept button.
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs(f =>
                {
                    Ui.Field<TextBox>(f, "textBoxName").Text = "Price";
                    Ui.Field<CheckBox>(f, "checkBoxAutoSize").Checked = true;
                    f.AcceptButton.PerformClick();
                }))
                {
                    MenuItem(surface, 100, -6, UiStrings.aDS());
                    // Exactly one modal window opened, and it was the column editor.
                    Assert.IsType<TableColumnEditorForm>(dialogs.Seen.Single());
                }
                TableColumn column = Table(surface).Columns[1];
                Assert.Equal("Price", column.Name);
                Assert.True(column.AutoSize);
                surface.Undo();
                // Undo restores the name the column had when the report was built.
                Assert.Equal("TableColumn2", Table(surface).Columns[1].Name);
            }
        }

        [Fact]
        public void ColumnMenuAutoSizeSwitchesAutoSizeOnWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                SelectOnRuler(surface, 100, -6);
                using (Ui.DialogWatcher dialogs = Ui.AnswerDialogs())
                {
                    // The watcher lists every modal window and would cancel it, so an empty list
                    // shows this item opens none.
                    MenuItem(surface, 100, -6, UiStrings.aDs());
                    Assert.Empty(dialogs.Seen);
                }
                Assert.True(Table(surface).Columns[1].AutoSize);
                surface.Undo();
                Assert.False(Table(surface).Columns[1].AutoSize);
            }
        }

        [Fact]
        public void TableEditItemOpensTheTableDialogWhoseOkChangesTheTable()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                using (Ui.AnswerDialogs(f =>
                {
                    Ui.Field<BorderWidthBox>(f, "columnCountBox").Value = 4;
                    Ui.Field<CheckBox>(f, "repeatHeadersCheckBox").Checked = true;
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    // The item is found by the designer type's name, which must be the item's Name
                    // for Find to succeed.
                    MenuItem(surface, 100, 30, nameof(TableDesigner));
                }
                TableObject table = Table(surface);
                Assert.Equal(4, table.ColumnCount);
                Assert.True(table.RepeatHeaders);
                // Also checks the designer's column entries, so the canvas follows the model
                // change.
                TableDesigner item = Ui.Band(surface, typeof(DataBand)).GetSelection().OfType<TableDesigner>().Single();
                Assert.Equal(4, item.GetSelection().OfType<TableColumnDesigner>().Count());
                surface.Undo();
                Assert.Equal(3, Table(surface).ColumnCount);
            }
        }

        [Fact]
        public void RowEditItemOpensTheRowDialogWhoseOkChangesTheRow()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                // (-6,30) is on the left ruler beside row 1.
                SelectOnRuler(surface, -6, 30);
                using (Ui.AnswerDialogs(f =>
                {
                    Ui.Field<TextBox>(f, "textBoxName").Text = "Header";
                    Ui.Field<CheckBox>(f, "checkBoxCanBreak").Checked = true;
                    Ui.Field<Button>(f, "buttonOk").PerformClick();
                }))
                {
                    MenuItem(surface, -6, 30, nameof(TableRowObject));
                }
                TableRow row = Table(surface).Rows[1];
                Assert.Equal("Header", row.Name);
                Assert.True(row.CanBreak);
                surface.Undo();
                Assert.False(Table(surface).Rows[1].CanBreak);
            }
        }

        [Fact]
        public void RowBorderAndCornerDragsStopAtTheBandBottom()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                TableObject table = Table(surface);
                Click(surface, 100, 30);
                // Dragging row 0's bottom border to y=400 stops where the table's bottom meets the
                // band's 200 height, here with Top 40 and Height 160.
                Drag(surface, 150, 20, 150, 400);
                Assert.Equal(200, table.Top + table.Height, 0);
                surface.Undo();
                // After Undo, the table is selected again and its corner is dragged down, and the
                // same limit applies.
                Click(surface, 100, 30);
                Drag(surface, 192, 60, 200, 400);
                table = Table(surface);
                Assert.Equal(200, table.Top + table.Height, 0);
            }
        }

        [Fact]
        public void RestrictionsStopMovingResizingAndColumnCommands()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                // All four restriction flags are set on the table before it is saved.
                DesignSurface surface = Ui.Open(form, WriteReport(t => t.Restrictions = Restrictions.DontMove | Restrictions.DontResize | Restrictions.DontModify | Restrictions.DontDelete));
                TableObject table = Table(surface);
                Click(surface, 100, 30);
                Drag(surface, 18, -2, 58, 48);
                Drag(surface, 64, 10, 94, 10);
                // Neither the move drag nor the border drag changed Left or column 0's width.
                Assert.Equal(200, table.Left);
                Assert.Equal(64, table.Columns[0].Width);
                // A click on the ruler border does not fit the column either.
                Click(surface, 64, -6);
                Assert.Equal(64, table.Columns[0].Width);
                SelectOnRuler(surface, 100, -6);
                Click(surface, 100, -6, MouseButtons.Right);
                ColumnMenu menu = ((IReportComponent)surface.GetPrimarySelection()).GetContextMenu();
                // The three column items still exist in the menu, and each must be disabled.
                foreach (string name in new[] { UiStrings.aDP(), UiStrings.aDQ(), UiStrings.aDR() })
                    Assert.False(menu.Items.Find(UiStrings.d() + name, true).Single().Enabled);
                menu.Close();
            }
        }

        [Fact]
        public void ColumnAndTableDialogsClosedWithoutChangesRecordNothing()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport());
                SelectOnRuler(surface, 100, -6);
                // Each dialog is accepted without any change.
                using (Ui.AnswerDialogs(f => f.AcceptButton.PerformClick()))
                {
                    MenuItem(surface, 100, -6, UiStrings.aDS());
                }
                // Clicks well away from the table and below the band's 200 height before using the
                // table's menu.
                Click(surface, 300, 300);
                using (Ui.AnswerDialogs(f => Ui.Field<Button>(f, "okButton").PerformClick()))
                {
                    MenuItem(surface, 100, 30, nameof(TableDesigner));
                }
                // Accepting both dialogs unchanged must add no undo step and leave the document
                // unmodified.
                Assert.False(surface.CanUndo());
                Assert.False(surface.IsModified());
            }
        }

        [Fact]
        public void CellsWithoutBordersGetDottedGuidesOnTheCanvas()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport(t =>
                {
                    // Removes the border lines of every cell.
                    foreach (TableRow row in t.Rows)
                        for (int i = 0; i < t.ColumnCount; i++)
                            row[i].Border.Lines = BorderLines.None;
                }));
                Click(surface, 100, 30);
                Control canvas = surface.GetControl();
                using (Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                        Ui.Raise(canvas, "OnPaint", new PaintEventArgs(graphics, canvas.ClientRectangle));
                    Point edge = At(surface, 30, 0);
                    // (30,0) is on the top edge of column 0. A gray pixel within four pixels to
                    // its right shows the dotted guide, even where the dots have gaps.
                    Assert.Contains(Enumerable.Range(0, 4), i => bitmap.GetPixel(edge.X + i, edge.Y).ToArgb() == Color.Gray.ToArgb());
                }
            }
        }

        [Fact]
        public void ColumnFitIgnoresTextOfCellsSpanningSeveralColumns()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.Open(form, WriteReport(t =>
                {
                    t[0, 0].Text = "A much longer text than any column";
                    // Cell [0,0] spans all three columns and holds the long text, while [0,1]
                    // holds "ab".
                    t[0, 0].ColSpan = 3;
                    t[0, 1].Text = "ab";
                }));
                Click(surface, 100, 30);
                // Fitting column 0 measures only "ab", so the width drops under 40 instead of
                // growing to fit the spanning text.
                Click(surface, 64, -6);
                Assert.True(Table(surface).Columns[0].Width < 40);
            }
        }
    }
}
