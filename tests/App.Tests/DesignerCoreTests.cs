/*
 * Drives the report designer through its main window: each test opens a MainForm, starts a new
 * report or opens one written by WriteReport, acts on the canvas with mouse, key and menu gestures
 * through the Ui helpers, and then checks the report model and the designer's state. Gestures are
 * given in report units relative to a band and turned into canvas pixels by At, using the band's
 * place and the current zoom. After an undo or redo the tests read objects back through Only
 * instead of the references they held before. Tests that change the static DesignerSettings put
 * them back in a finally block, since the settings outlive the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using App.Export;
using FastReport;
using Xunit;
using Splitter = App.Connections.Splitter;

namespace App.Tests
{
    /// <summary>
    /// The designer's own jobs: pages, drawing tools, selecting, moving and resizing with mouse and
    /// keys, bands, menus, clipboard, zoom, units, rulers, the report tree, the inspector and find.
    /// </summary>
    public class DesignerCoreTests
    {
        /// <summary>
        /// The cast gives null rather than throwing when the canvas sits in no form, so a test
        /// using the result would fail at its first member access.
        /// </summary>
        private static DesignerDocument Document(DesignSurface surface) => (DesignerDocument)surface.GetControl().FindForm();

        /// <summary>The canvas point of a place given in units of the band of the given type.</summary>
        private static Point At(DesignSurface surface, Type bandType, float x, float y)
        {
            // Band position is in canvas pixels while x and y are report units scaled by the zoom;
            // for example a band at Left 40 with zoom 1.25 and x 20 gives 40 + 25 = 65.
            BandNode band = Ui.Band(surface, bandType);
            // Math.Round rounds halves to even, so a place landing on 12.5 pixels becomes 12, not
            // 13.
            return new Point((int)Math.Round(band.Left + x * surface.GetZoom()), (int)Math.Round(band.Top + y * surface.GetZoom()));
        }

        /// <summary>
        /// Always places the gesture on the data band, so objects drawn this way get the DataBand
        /// as parent.
        /// </summary>
        private static void Draw(DesignSurface surface, string tool, float x1, float y1, float x2, float y2)
        {
            // The tool is selected before the drag, so the drag creates an object instead of
            // moving or resizing one.
            Ui.SelectTool(tool);
            Point a = At(surface, typeof(DataBand), x1, y1);
            Point b = At(surface, typeof(DataBand), x2, y2);
            Ui.Drag(surface, a.X, a.Y, b.X, b.Y);
        }

        /// <summary>
        /// Uses whatever tool is active, so on an existing object it moves or resizes it, depending
        /// on where the start point falls.
        /// </summary>
        private static void Drag(DesignSurface surface, float x1, float y1, float x2, float y2)
        {
            Point a = At(surface, typeof(DataBand), x1, y1);
            Point b = At(surface, typeof(DataBand), x2, y2);
            Ui.Drag(surface, a.X, a.Y, b.X, b.Y);
        }

        /// <summary>
        /// Takes the band type so a click can land on another band, such as the page header, to
        /// select that band or to choose a paste target.
        /// </summary>
        private static void Click(DesignSurface surface, Type bandType, float x, float y, MouseButtons button = MouseButtons.Left)
        {
            Point p = At(surface, bandType, x, y);
            Ui.Click(surface, p.X, p.Y, button);
        }

        /// <summary>A key pressed and released on the canvas: arrows go through the command keys.</summary>
        private static void Key(DesignSurface surface, Keys keys)
        {
            // Reading Handle creates the canvas window if it does not exist yet, which the message
            // needs.
            Control canvas = surface.GetControl();
            // 0x100 is the WM_KEYDOWN message; its wParam carries only the key code, without
            // modifiers, while the second argument keeps the full Keys value, so Shift+Right
            // arrives as the Right code with Shift still visible to ProcessCmdKey.
            object[] args = { Message.Create(canvas.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero), keys };
            // ProcessCmdKey is non-public, so it is reached through reflection; arrow keys are
            // handled there rather than in OnKeyDown.
            typeof(DesignCanvas).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(canvas, args);
            Ui.Raise(canvas, "OnKeyUp", new KeyEventArgs(keys));
        }

        private static void ClickItem(ToolStripItem item, MouseButtons button)
        {
            // PerformClick carries no mouse button, so the right-click that opens a page tab's
            // menu is sent through the non-public OnMouseUp with the button given.
            typeof(ToolStripItem).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { new MouseEventArgs(button, 1, 1, 1, 0) });
        }

        /// <summary>The only object of a kind; undo and redo load the report anew, so objects are looked up again.</summary>
        private static T Only<T>(DesignSurface surface) where T : Base => surface.GetReport().AllObjects.OfType<T>().Single();

        /// <summary>A check box drawn on the data band, 30 by 14 units.</summary>
        private static CheckBoxObject DrawCheckBox(DesignSurface surface, float x)
        {
            // The box spans 30 by 14 units, from x to x + 30 and from 2 to 16 on the data band.
            Draw(surface, "CheckBoxTool", x, 2, x + 30, 16);
            return surface.GetReport().AllObjects.OfType<CheckBoxObject>().Last();
        }

        /// <summary>
        /// A report of two pages: the first has a data band 150 high with a text, a polygon and a
        /// sub-report showing the second page, which has a data band with another text.
        /// </summary>
        private static string WriteReport()
        {
            Report report = new Report();
            ReportPage page = new ReportPage { Parent = report };
            // Names are created once Parent is set, so each name is unique within the whole
            // report; the same order follows for every object below.
            page.CreateUniqueName();
            DataBand band = new DataBand { Parent = page, Height = 150 };
            band.CreateUniqueName();
            new TextObject { Parent = band, Left = 10, Top = 10, Width = 100, Height = 20, Text = "Hello worldwide" }.CreateUniqueName();
            // The polygon covers 150 to 230 across and 10 to 70 down, so a click at 190, 10 falls
            // on it.
            PolygonObject polygon = new PolygonObject { Parent = band, Left = 150, Top = 10, Width = 80, Height = 60 };
            polygon.CreateUniqueName();
            // The three points make a triangle inside the 80 by 60 frame: two top corners and the
            // middle of the bottom edge.
            polygon.Points.Add(new PolyLineObject.PolyPoint(0, 0));
            polygon.Points.Add(new PolyLineObject.PolyPoint(80, 0));
            polygon.Points.Add(new PolyLineObject.PolyPoint(40, 60));
            // The sub-report covers 300 to 400 across and 10 to 50 down, so a click at 350, 30
            // hits it.
            SubreportObject subreport = new SubreportObject { Parent = band, Left = 300, Top = 10, Width = 100, Height = 40 };
            subreport.CreateUniqueName();
            ReportPage second = new ReportPage { Parent = report };
            second.CreateUniqueName();
            DataBand secondBand = new DataBand { Parent = second, Height = 60 };
            secondBand.CreateUniqueName();
            // "Hello World" on the second page differs from "Hello worldwide" on the first in case
            // and in being a whole word, which the find tests rely on.
            new TextObject { Parent = secondBand, Left = 10, Top = 10, Width = 100, Height = 20, Text = "Hello World" }.CreateUniqueName();
            // Linking the sub-report to the second page is what lets its edit command open that
            // page.
            subreport.ReportPage = second;
            string path = Ui.TempFile();
            report.Save(path);
            return path;
        }

        /// <summary>
        /// Every test using Open gets a fresh file with the same two-page layout.
        /// </summary>
        private static DesignSurface Open(MainForm form) => Ui.Open(form, WriteReport());

        /// <summary>
        /// A new report starts with one page; this test adds, switches, duplicates and deletes
        /// pages from the tab strip and its context menu.
        /// </summary>
        [Fact]
        public void PagesAreAddedSwitchedDuplicatedAndDeletedFromThePageTabs()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                DrawCheckBox(surface, 20);
                DesignerDocument document = Document(surface);
                ToolStrip tabs = Ui.Field<ToolStrip>(document, "pageStrip");
                // The test takes the last item of the tab strip as the add-page button and expects
                // the new page to become current.
                tabs.Items[tabs.Items.Count - 1].PerformClick();
                Assert.Equal(2, surface.GetPages().Count());
                Assert.Same(surface.GetPages().Last(), surface.GetCurrentPage());
                // Tabs are matched to pages through their Tag, which holds the page adapter.
                ToolStripItem first = tabs.Items.Cast<ToolStripItem>().First(i => i.Tag == surface.GetPages().First());
                first.PerformClick();
                Assert.Same(surface.GetPages().First(), surface.GetCurrentPage());

                // The right-click opens the page menu for that tab, and the duplicate command then
                // acts on the first page, which holds the drawn check box.
                ClickItem(first, MouseButtons.Right);
                Ui.Field<ToolStripMenuItem>(document, "duplicatePageMenuItem").PerformClick();
                // The menu is closed by hand, since a clicked item under test does not close it.
                Ui.Field<ContextMenuStrip>(document, "pageMenu").Close();
                Assert.Equal(3, surface.GetPages().Count());
                // The duplicate copies the check box, and the next assertion checks that copying
                // made no name appear twice.
                Assert.Equal(2, surface.GetReport().AllObjects.OfType<CheckBoxObject>().Count());
                string[] names = surface.GetReport().AllObjects.Select(o => o.Name).ToArray();
                Assert.Equal(names.Length, names.Distinct().Count());

                ClickItem(tabs.Items.Cast<ToolStripItem>().First(i => i.Tag == surface.GetPages().Last()), MouseButtons.Right);
                Ui.Field<ToolStripMenuItem>(document, "deletePageMenuItem").PerformClick();
                Ui.Field<ContextMenuStrip>(document, "pageMenu").Close();
                Assert.Equal(2, surface.GetPages().Count());
                // Deleting a page is one undo step, so a single undo brings the count back to
                // three.
                surface.Undo();
                Assert.Equal(3, surface.GetPages().Count());
            }
        }

        /// <summary>
        /// Draws one object with each of several tools and expects them on the data band in drawing
        /// order.
        /// </summary>
        [Fact]
        public void EachToolInsertsItsObjectOnTheBand()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Ui.AnswerDialogs(f => Ui.Field<Button>(f, "okButton").PerformClick()))
            {
                DesignSurface surface = Ui.NewReport(form);
                Draw(surface, "PictureTool", 10, 2, 40, 16);
                Draw(surface, "CellularTextTool", 50, 2, 150, 16);
                Draw(surface, "ContainerTool", 160, 2, 200, 16);
                Draw(surface, "ShapeTool", 210, 2, 250, 16);
                // The polyline is built from three clicks instead of a drag, and Escape ends the
                // drawing.
                Ui.SelectTool("PolyLineTool");
                Click(surface, typeof(DataBand), 300, 2);
                Click(surface, typeof(DataBand), 350, 15);
                Click(surface, typeof(DataBand), 400, 5);
                Key(surface, Keys.Escape);

                DataBand band = (DataBand)Ui.Band(surface, typeof(DataBand)).GetComponent();
                Assert.Equal(new[] { typeof(PictureObject), typeof(CellularTextObject), typeof(ContainerObject), typeof(ShapeObject), typeof(PolyLineObject) },
                    band.Objects.Cast<Base>().Select(o => o.GetType()));
                PolyLineObject polyline = band.Objects.OfType<PolyLineObject>().Single();
                Assert.Equal(3, polyline.Points.Count);
                // The clicks run from 300 to 400 across, so the frame is expected to be about 100
                // units wide; the range allows for grid snapping.
                Assert.InRange(polyline.Width, 90, 110);
            }
        }

        /// <summary>
        /// Moves a box by dragging its body, then resizes it by dragging its bottom-right corner,
        /// and undoes both.
        /// </summary>
        [Fact]
        public void MouseMovesAndResizesAnObjectOnTheGridWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                float left = box.Left;
                float width = box.Width;
                float grid = GridSnap.GetGridSpacing();

                // Starting 10 units inside the box and moving 42 units right; the new left must
                // lie within one grid step of the exact target.
                Drag(surface, box.Left + 10, box.Top + 7, box.Left + 52, box.Top + 7);
                Assert.InRange(box.Left, left + 42 - grid, left + 42 + grid);
                // IEEERemainder gives a signed remainder, so a left edge on a grid line yields
                // about zero whether the value ends slightly above or below it.
                Assert.Equal(0, Math.IEEERemainder(box.Left, grid), 2);

                // Grabbing the bottom-right corner resizes instead of moving; the right edge, not
                // the left, is expected on the grid.
                Drag(surface, (box.Left + box.Width), (box.Top + box.Height), (box.Left + box.Width) + 31, (box.Top + box.Height));
                Assert.InRange(box.Width, width + 31 - grid, width + 31 + grid);
                Assert.Equal(0, Math.IEEERemainder((box.Left + box.Width), grid), 2);

                // Undo goes in reverse order: the first step takes back the resize, the second the
                // move.
                surface.Undo();
                Assert.Equal(width, Only<CheckBoxObject>(surface).Width, 2);
                surface.Undo();
                Assert.Equal(left, Only<CheckBoxObject>(surface).Left, 2);
            }
        }

        /// <summary>
        /// Right moves by 1 unit, Ctrl+Right moves on to the next grid line, Shift+Right widens by
        /// 1 unit, and each press is its own undo step.
        /// </summary>
        [Fact]
        public void ArrowKeysMoveAndShiftArrowsResizeEachAsOneUndoStep()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                float left = box.Left;
                float width = box.Width;

                Key(surface, Keys.Right);
                Assert.Equal(left + 1, box.Left, 2);
                Key(surface, Keys.Control | Keys.Right);
                Assert.Equal(0, Math.IEEERemainder(box.Left, GridSnap.GetGridSpacing()), 2);
                Assert.True(box.Left > left + 1);
                Key(surface, Keys.Shift | Keys.Right);
                Assert.Equal(width + 1, box.Width, 2);

                surface.Undo();
                Assert.Equal(width, Only<CheckBoxObject>(surface).Width, 2);
                surface.Undo();
                // Two undos take back the widening and the Ctrl+Right move, leaving the
                // single-unit move in place.
                Assert.Equal(left + 1, Only<CheckBoxObject>(surface).Left, 2);
            }
        }

        /// <summary>
        /// A double-click on the end point enters point editing, and a drag there moves the point
        /// and stretches the frame with it.
        /// </summary>
        [Fact]
        public void PolylinePointIsDraggedInEditModeAndTheFrameFollows()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Draw(surface, "PolyLineTool", 20, 2, 120, 16);
                Key(surface, Keys.Escape);
                PolyLineObject polyline = surface.GetReport().AllObjects.OfType<PolyLineObject>().Single();
                // The right edge is remembered to check both the stretch and the undo.
                float right = (polyline.Left + polyline.Width);

                Point end = At(surface, typeof(DataBand), (polyline.Left + polyline.Width), (polyline.Top + polyline.Height));
                Ui.Mouse(surface, "OnMouseDoubleClick", end.X, end.Y, MouseButtons.Left, 2);
                Drag(surface, (polyline.Left + polyline.Width), (polyline.Top + polyline.Height), (polyline.Left + polyline.Width) + 60, (polyline.Top + polyline.Height));
                Key(surface, Keys.Escape);
                // The drag was 60 units; the range of 55 to 65 allows for snapping.
                Assert.InRange((polyline.Left + polyline.Width), right + 55, right + 65);

                surface.Undo();
                // The reference is taken again after undo, and the double-click below therefore
                // targets the restored polyline.
                polyline = Only<PolyLineObject>(surface);
                Assert.Equal(right, polyline.Left + polyline.Width, 1);

                // Delete takes out the picked point; with no point picked any more, the next Delete
                // takes the polyline.
                end = At(surface, typeof(DataBand), polyline.Left + polyline.Width, polyline.Top + polyline.Height);
                Ui.Mouse(surface, "OnMouseDoubleClick", end.X, end.Y, MouseButtons.Left, 2);
                int points = polyline.Points.Count;
                Key(surface, Keys.Delete);
                Assert.Equal(points - 1, polyline.Points.Count);
                Key(surface, Keys.Delete);
                Assert.Empty(surface.GetReport().AllObjects.OfType<PolyLineObject>());

                // An upright polyline has no width; pointing at it still works.
                Draw(surface, "PolyLineTool", 20, 30, 20, 60);
                Key(surface, Keys.Escape);
                Point middle = At(surface, typeof(DataBand), 20, 45);
                Ui.Mouse(surface, "OnMouseMove", middle.X, middle.Y, MouseButtons.None);
                // This part has no assertion: it passes as long as hovering and clicking the
                // zero-width line raises no exception.
                Ui.Click(surface, middle.X, middle.Y);
            }
        }

        /// <summary>
        /// A double-click that starts point editing must not leave a snap guide pointing at a band.
        /// </summary>
        [Fact]
        public void DoubleClickThatStartsPointEditingLeavesNoSnapGuide()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Draw(surface, "PolyLineTool", 20, 2, 120, 16);
                Key(surface, Keys.Escape);
                // Clicking an empty place on the band first drops the selection, so the
                // double-click starts from nothing selected.
                Click(surface, typeof(DataBand), 300, 5);

                // A double-click as the window sends it: press, release, a second press, the
                // double-click and the last release, on the middle of the segment.
                Point middle = At(surface, typeof(DataBand), 70, 9);
                Ui.Click(surface, middle.X, middle.Y);
                Ui.Mouse(surface, "OnMouseDown", middle.X, middle.Y, MouseButtons.Left, 2);
                Ui.Mouse(surface, "OnMouseDoubleClick", middle.X, middle.Y, MouseButtons.Left, 2);
                Ui.Mouse(surface, "OnMouseUp", middle.X, middle.Y, MouseButtons.Left, 2);
                // The snap helper's target field must be cleared once the double-click sequence
                // ends.
                Assert.Null(Ui.Field<BandNode>(SnapHelper.GetCurrent(), "target"));
            }
        }

        /// <summary>
        /// Drags the band's bottom splitter down and checks the height through undo and redo.
        /// </summary>
        [Fact]
        public void BandSplitterResizesTheBandWithUndoAndRedo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                BandNode band = Ui.Band(surface, typeof(DataBand));
                float height = band.GetBand().Height;
                Splitter splitter = band.LayoutInfo;
                // The grab point is 100 pixels along and 1 pixel below the splitter's top edge, so
                // it falls on the splitter.
                int x = (int)(splitter.Left + 100);
                int y = (int)(splitter.Top + 1);

                Ui.Drag(surface, x, y, x, y + 40);
                // The 40-pixel drag is expected to add 40 units, to whole-number precision, at the
                // new report's zoom.
                Assert.Equal(height + 40, band.GetBand().Height, 0);
                surface.Undo();
                Assert.Equal(height, Only<DataBand>(surface).Height, 2);
                surface.Redo();
                Assert.Equal(height + 40, Only<DataBand>(surface).Height, 0);
            }
        }

        /// <summary>
        /// A right-click on the box selects it; its context menu then toggles CanGrow and opens the
        /// properties.
        /// </summary>
        [Fact]
        public void ObjectMenuTogglesFlagsWithUndoAndPropertiesShowTheObject()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                Click(surface, typeof(DataBand), box.Left + 10, box.Top + 7, MouseButtons.Right);
                ColumnMenu menu = ((IReportComponent)surface.GetPrimarySelection()).GetContextMenu();
                // Items are looked up by their localized names, searching nested items too, and
                // Single demands exactly one match.
                menu.Items.Find(Resources.UiStrings.CanGrowItemName(), true).Single().PerformClick();
                menu.Items.Find(Resources.UiStrings.PropertiesItemName(), true).Single().PerformClick();
                menu.Close();
                Assert.True(box.CanGrow);
                PropertyGrid grid = Ui.Field<PropertyGrid>(Ui.Field<ObjectInspectorPanel>(form, "inspector"), "propertyGrid");
                // The property grid is expected to show the box itself, not a wrapper.
                Assert.Same(box, grid.SelectedObject);
                surface.Undo();
                Assert.False(Only<CheckBoxObject>(surface).CanGrow);
            }
        }

        /// <summary>
        /// The first context-menu item is each object's edit command: for the polygon it starts
        /// point editing, for the sub-report it opens the linked page.
        /// </summary>
        [Fact]
        public void EditOfAPolygonStartsPointEditingAndOfASubreportOpensItsPage()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                Click(surface, typeof(DataBand), 190, 10, MouseButtons.Right);
                ColumnMenu menu = ((IReportComponent)surface.GetPrimarySelection()).GetContextMenu();
                menu.Items[0].PerformClick();
                menu.Close();
                // The test expects the selected polygon's canvas to report itself empty once point
                // editing has begun.
                Assert.True(((IReportComponent)surface.GetPrimarySelection()).GetCanvas().IsEmpty());
                // Escape leaves point editing before the next right-click.
                Key(surface, Keys.Escape);

                Click(surface, typeof(DataBand), 350, 30, MouseButtons.Right);
                Assert.IsType<SubreportObject>(((IReportComponent)surface.GetPrimarySelection()).GetComponent());
                menu = ((IReportComponent)surface.GetPrimarySelection()).GetContextMenu();
                menu.Items[0].PerformClick();
                menu.Close();
                Assert.Same(surface.GetPages().Last(), surface.GetCurrentPage());
            }
        }

        /// <summary>
        /// Copy takes the selected box, a click on the page header chooses it as the target band,
        /// and paste puts the copy there.
        /// </summary>
        [Fact]
        public void CutCopyAndPastePutObjectsOnTheChosenBand()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                Ui.Menu(form, "Copy");
                Click(surface, typeof(PageHeaderBand), 200, 5);
                Ui.Menu(form, "Paste");
                CheckBoxObject copy = surface.GetReport().AllObjects.OfType<CheckBoxObject>().Single(c => c != box);
                Assert.IsType<PageHeaderBand>(copy.Parent);
                // The pasted copy gets a new name but keeps the size of the original.
                Assert.NotEqual(box.Name, copy.Name);
                Assert.Equal(box.Width, copy.Width);

                // Cut removes the current selection, which the test expects to be the pasted copy,
                // leaving one box; undo brings it back.
                Ui.Menu(form, "Cut");
                Assert.Single(surface.GetReport().AllObjects.OfType<CheckBoxObject>());
                surface.Undo();
                Assert.Equal(2, surface.GetReport().AllObjects.OfType<CheckBoxObject>().Count());
            }
        }

        /// <summary>
        /// Zoom buttons step by a quarter, the fit button makes the data band fill the view width,
        /// the popup slider sets the zoom, and the wheel scrolls.
        /// </summary>
        [Fact]
        public void ZoomButtonsSliderPopupAndWheelChangeTheView()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                DesignerDocument document = Document(surface);
                Ui.Raise(Ui.Field<Control>(document, "zoomInButton"), "OnClick", EventArgs.Empty);
                Assert.Equal(1.25f, surface.GetZoom(), 2);
                Ui.Raise(Ui.Field<Control>(document, "zoomOutButton"), "OnClick", EventArgs.Empty);
                Assert.Equal(1f, surface.GetZoom(), 2);
                Ui.Raise(Ui.Field<Control>(document, "zoomFitButton"), "OnClick", EventArgs.Empty);
                BandNode band = Ui.Band(surface, typeof(DataBand));
                // After fitting, the band's right edge must lie within 20 pixels of the view's
                // width.
                Assert.InRange(band.Left + band.Width, surface.GetViewWidth() - 20, surface.GetViewWidth());

                Ui.Raise(Ui.Field<Control>(document, "zoomLabel"), "OnClick", EventArgs.Empty);
                // The zoom label opens the popup as an open form, which is found and disposed once
                // the slider has been moved.
                using (ZoomForm popup = Application.OpenForms.OfType<ZoomForm>().Single())
                {
                    TrackBar slider = Ui.Field<TrackBar>(popup, "trackBar");
                    // The test expects a slider value of 100 to give a zoom of 8, shown as 800
                    // followed by the percent suffix.
                    slider.Value = 100;
                    Ui.Raise(slider, "OnScroll", EventArgs.Empty);
                }
                Assert.Equal(8f, surface.GetZoom(), 2);
                Assert.Equal("800" + Resources.UiStrings.PercentSuffix(), Ui.Field<Control>(document, "zoomLabel").Text);

                // A negative wheel delta scrolls down, which makes the vertical scroll offset
                // negative.
                Ui.Raise(surface.GetControl(), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 100, -120));
                Assert.True(surface.GetScrollY() < 0);
            }
        }

        /// <summary>
        /// Switches to millimetres, then checks the unit label, the position and size readouts, and
        /// the layout shift when the rulers are turned off.
        /// </summary>
        [Fact]
        public void UnitMenuRulerButtonAndStatusBarShowPlaces()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                DesignerDocument document = Document(surface);
                try
                {
                    Ui.Raise(Ui.Field<Control>(document, "unitLabel"), "OnClick", EventArgs.Empty);
                    ContextMenuStrip units = Ui.Field<ContextMenuStrip>(document, "unitMenu");
                    // The unit item is found by the enum value in its Tag, not by its text.
                    units.Items.Cast<ToolStripItem>().Single(i => DesignerSettings.MeasureUnit.Millimeters.Equals(i.Tag)).PerformClick();
                    units.Close();
                    Assert.Equal(DesignerSettings.GetCurrentUnitName(), Ui.Field<Control>(document, "unitLabel").Text);

                    CheckBoxObject box = DrawCheckBox(surface, 40);
                    Point p = At(surface, typeof(DataBand), 38, 5);
                    Ui.Mouse(surface, "OnMouseMove", p.X, p.Y, MouseButtons.None);
                    // The mouse is at 38 units, and 38 / 3.7795 is about 10.05, so the position is
                    // expected to start with 10 millimetres.
                    Assert.StartsWith("10", Ui.Field<Control>(document, "positionLabel").Text);
                    Control size = Ui.Field<Control>(document, "objectSizeLabel");
                    Assert.True(size.Visible);
                    // The box is 30 units wide, and 30 / 3.7795 rounds to 7.94; the test divides
                    // by the same 3.7795 units per millimetre.
                    Assert.StartsWith(Math.Round(box.Width / 3.7795f, 2).ToString(), size.Text);

                    float left = Ui.Band(surface, typeof(DataBand)).Left;
                    // The ruler button hides the rulers, and the next mouse move comes before the
                    // band's new place is read.
                    Ui.Raise(Ui.Field<Control>(document, "rulerButton"), "OnClick", EventArgs.Empty);
                    Ui.Mouse(surface, "OnMouseMove", p.X, p.Y, MouseButtons.None);
                    // Without rulers the band moves left by exactly the ruler thickness.
                    Assert.Equal(left - Ruler.DefaultThickness, Ui.Band(surface, typeof(DataBand)).Left, 1);
                }
                finally
                {
                    // The settings are static and shared with the other tests, so the defaults are
                    // restored even when an assertion fails.
                    DesignerSettings.Units = DesignerSettings.MeasureUnit.Centimeters;
                    DesignerSettings.ShowRulers = true;
                }
            }
        }

        /// <summary>
        /// Selection flows both ways: a click on the canvas selects the tree node, and choosing a
        /// node selects the object on the canvas.
        /// </summary>
        [Fact]
        public void ReportTreeSelectsOnTheCanvasAndFollowsTheCanvas()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                TreeView tree = Ui.Field<TreeView>(Ui.Field<ReportTreePanel>(form, "reportTree"), "childrenTree");
                Click(surface, typeof(PageHeaderBand), 200, 5);
                Assert.Equal(Ui.Band(surface, typeof(PageHeaderBand)).GetBand().Name, tree.SelectedNode.Name);

                // Tree nodes are keyed by object name, and Find searches the whole tree for it.
                tree.SelectedNode = tree.Nodes.Find(box.Name, true).Single();
                Assert.Same(box, ((IReportComponent)surface.GetPrimarySelection()).GetComponent());
            }
        }

        /// <summary>
        /// Sets a property through the inspector's grid item and undoes it.
        /// </summary>
        [Fact]
        public void InspectorChangesTheSelectedObjectWithUndo()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                PropertyGrid grid = Ui.Field<PropertyGrid>(Ui.Field<ObjectInspectorPanel>(form, "inspector"), "propertyGrid");
                GridItem root = grid.SelectedGridItem;
                // Walking up to the root is needed because the selected item may be nested in a
                // category.
                while (root.Parent != null)
                    root = root.Parent;
                // Categories are flattened one level, so the Checked property is found whether or
                // not the grid groups properties.
                GridItem item = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItemType == GridItemType.Category ? c.GridItems.Cast<GridItem>() : new[] { c })
                    .First(i => i.PropertyDescriptor?.Name == "Checked");
                // The descriptor sets the value directly, so the change event is raised by hand;
                // that event is what makes the designer record an undo step.
                item.PropertyDescriptor.SetValue(box, false);
                Ui.Raise(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, true));
                Assert.False(box.Checked);
                surface.Undo();
                // Undo restores the box's earlier value of true.
                Assert.True(Only<CheckBoxObject>(surface).Checked);
            }
        }

        /// <summary>
        /// The find dialog is filled in and answered as it opens: whole-word search for World skips
        /// worldwide on the first page.
        /// </summary>
        [Fact]
        public void FindSelectsTheNextTextAcrossPages()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                using (Ui.AnswerDialogs(f =>
                {
                    Ui.Field<TextBox>(f, "searchTextBox").Text = "World";
                    Ui.Field<CheckBox>(f, "wholeWordCheckBox").Checked = true;
                    Ui.Field<Button>(f, "findNextButton").PerformClick();
                    f.Close();
                }))
                {
                    Ui.Menu(form, "Find");
                }
                // The match lies on the second page, so finding it makes that page current.
                Assert.Same(surface.GetPages().Last(), surface.GetCurrentPage());
                Assert.Equal("Hello World", ((TextObject)((IReportComponent)surface.GetPrimarySelection()).GetComponent()).Text);
            }
        }

        /// <summary>
        /// Position carries where the last search stopped, so each call continues from the previous
        /// match.
        /// </summary>
        [Fact]
        public void FindTextHonoursCaseAndWholeWordsAndStartsOverAtTheEnd()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                int position = 0;
                Assert.True(surface.FindText("world", false, false, ref position));
                Assert.Equal("Hello worldwide", ((TextObject)((IReportComponent)surface.GetPrimarySelection()).GetComponent()).Text);
                Assert.True(surface.FindText("world", false, false, ref position));
                Assert.Equal("Hello World", ((TextObject)((IReportComponent)surface.GetPrimarySelection()).GetComponent()).Text);
                // With no further match the call fails and resets the position to zero, so the
                // next search starts over from the first page.
                Assert.False(surface.FindText("world", false, false, ref position));
                Assert.Equal(0, position);
                // With both flags on, the lower-case search matches neither text; the exact-case
                // whole word then finds the second text.
                Assert.False(surface.FindText("world", true, true, ref position));
                Assert.True(surface.FindText("World", true, true, ref position));
            }
        }

        /// <summary>
        /// Ten Down presses cannot push the box past the band's bottom; restrictions then block
        /// moving, resizing, dragging and deleting.
        /// </summary>
        [Fact]
        public void KeyboardMovesStayInsideTheBandAndRestrictionsStopThem()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                for (int n = 0; n < 10; n++)
                    Key(surface, Keys.Down);
                // The box's bottom edge ends exactly on the band's height.
                Assert.Equal(((BandBase)box.Parent).Height, (box.Top + box.Height), 2);

                box.Restrictions = Restrictions.DontMove | Restrictions.DontResize | Restrictions.DontDelete;
                float left = box.Left;
                float width = box.Width;
                Key(surface, Keys.Right);
                Key(surface, Keys.Shift | Keys.Right);
                Drag(surface, box.Left + 10, box.Top + 7, box.Left + 60, box.Top + 7);
                // With DontDelete set, Delete must leave the box on its band.
                Key(surface, Keys.Delete);
                Assert.Equal(left, box.Left);
                Assert.Equal(width, box.Width);
                Assert.NotNull(box.Parent);

                box.Restrictions = Restrictions.None;
                Key(surface, Keys.Delete);
                // Once the restrictions are cleared, Delete removes the box and its Parent becomes
                // null.
                Assert.Null(box.Parent);
            }
        }

        /// <summary>
        /// Dragging the splitter up by 15 pixels must stop the band at the bottom of the box on it.
        /// </summary>
        [Fact]
        public void BandSplitterKeepsTheContentInsideTheBand()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                CheckBoxObject box = DrawCheckBox(surface, 20);
                BandNode band = Ui.Band(surface, typeof(DataBand));
                Splitter splitter = band.LayoutInfo;
                int x = (int)(splitter.Left + 300);
                int y = (int)(splitter.Top + 1);
                Ui.Drag(surface, x, y, x, y - 15);
                Assert.Equal((box.Top + box.Height), band.GetBand().Height, 2);
            }
        }

        /// <summary>
        /// The only page of a report and a page marked DontDelete both survive a delete.
        /// </summary>
        [Fact]
        public void PagesKeepTheLastOneAndThoseThatMayNotBeDeleted()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                surface.DeletePage(surface.GetCurrentPage());
                Assert.Single(surface.GetPages());
                // The refused delete records no undo step.
                Assert.False(surface.CanUndo());

                surface.AddPage();
                ReportPageAdapter kept = surface.GetPages().Last();
                kept.Page().Restrictions = Restrictions.DontDelete;
                surface.DeletePage(kept);
                Assert.Equal(2, surface.GetPages().Count());
            }
        }

        /// <summary>
        /// Scaling both pages by 200 percent through the dialog is a single undo step, and undoing
        /// it keeps the first page current.
        /// </summary>
        [Fact]
        public void UndoOfATwoPageScalingIsOneStepAndKeepsTheCurrentPage()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Open(form);
                ReportPage[] pages = surface.GetReport().Pages.OfType<ReportPage>().ToArray();
                float width = pages[0].PaperWidth;
                using (Ui.AnswerDialogs(f =>
                {
                    Ui.Field<RadioButton>(f, "percentRadioButton").Checked = true;
                    Ui.Field<NumericUpDown>(f, "valueNumericUpDown").Value = 200;
                    Ui.Field<Button>(f, "okButton").PerformClick();
                }))
                {
                    Ui.Menu(form, "Scale");
                }
                // Every page's paper width doubles, not just the current page's.
                Assert.All(pages, p => Assert.Equal(width * 2, p.PaperWidth, 1));
                surface.Undo();
                Assert.All(surface.GetReport().Pages.OfType<ReportPage>(), p => Assert.Equal(width, p.PaperWidth, 1));
                Assert.Same(surface.GetPages().First(), surface.GetCurrentPage());
                // After the single undo no step remains, proving the scaling was recorded once for
                // both pages.
                Assert.False(surface.CanUndo());
            }
        }

        /// <summary>
        /// A new change after an undo drops the redo steps, and showing an unchanged report records
        /// no step.
        /// </summary>
        [Fact]
        public void NewChangeDropsTheRedoStepsAndAnUnchangedReportAddsNoStep()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Assert.False(surface.CanUndo());
                // Making the surface visible must not count as a change.
                surface.SetVisible(true);
                Assert.False(surface.CanUndo());

                DrawCheckBox(surface, 20);
                surface.Undo();
                Assert.True(surface.CanRedo());
                DrawCheckBox(surface, 60);
                Assert.False(surface.CanRedo());
                // Only the second box, drawn at 60, remains, since the first was undone and its
                // redo dropped.
                Assert.Equal(60, surface.GetReport().AllObjects.OfType<CheckBoxObject>().Single().Left, 0);
            }
        }

        /// <summary>
        /// The wheel cannot scroll above the top of the page or below its bottom.
        /// </summary>
        [Fact]
        public void WheelScrollsWithinThePage()
        {
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Ui.Raise(surface.GetControl(), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 120));
                // At the top, scrolling up leaves the offset at zero.
                Assert.Equal(0, surface.GetScrollY());
                for (int n = 0; n < 20; n++)
                    Ui.Raise(surface.GetControl(), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 100, -120));
                // Twenty steps down are expected to reach the bottom, where one more step changes
                // nothing.
                float bottom = surface.GetScrollY();
                Ui.Raise(surface.GetControl(), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 100, -120));
                Assert.Equal(bottom, surface.GetScrollY());
                Assert.True(bottom < 0);
            }
        }

        /// <summary>
        /// A save by another program is noticed when the main window is activated again; Yes
        /// reloads, and No is remembered for that change only.
        /// </summary>
        [Fact]
        public void FileChangedOutsideIsNoticedAndReloaded()
        {
            string path = Ui.TempFile();
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                surface.GetReport().FileName = path;
                surface.Save();
                Report other = new Report();
                other.Load(path);
                // Another program writes a new left margin, stamped later each time.
                void WriteMargin(float margin, int minutes)
                {
                    other.Pages.OfType<ReportPage>().First().LeftMargin = margin;
                    other.Save(path);
                    // The write time is pushed ahead by a growing number of minutes, so each write
                    // looks newer than the last even when they follow each other quickly.
                    File.SetLastWriteTime(path, DateTime.Now.AddMinutes(minutes));
                }
                void Activate(DialogResult answer)
                {
                    using (Ui.AnswerDialogs(f => f.DialogResult = answer))
                        Ui.Raise(form, "OnActivated", EventArgs.Empty);
                }
                WriteMargin(25, 1);
                // Coming back to the main window asks, and Yes reloads.
                Activate(DialogResult.Yes);
                Assert.Equal(25, surface.GetReport().Pages.OfType<ReportPage>().First().LeftMargin);
                Assert.False(surface.IsModified());
                // No keeps the report; that change is not asked about again, and a later one is.
                WriteMargin(30, 2);
                Activate(DialogResult.No);
                // A watcher with no answer only records the dialogs that open; none must appear
                // for the change already declined.
                using (Ui.DialogWatcher watcher = Ui.AnswerDialogs())
                {
                    Ui.Raise(form, "OnActivated", EventArgs.Empty);
                    Assert.Empty(watcher.Seen);
                }
                WriteMargin(35, 3);
                Activate(DialogResult.Yes);
                Assert.Equal(35, surface.GetReport().Pages.OfType<ReportPage>().First().LeftMargin);
            }
            // The temporary file is deleted once the form, and with it the designer, has been
            // disposed.
            File.Delete(path);
        }
    }
}
