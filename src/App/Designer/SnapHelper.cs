/*
 * Holds the designer's shared state in static fields and hands it out through static getters: the
 * main window, the tool strip with its Tools menu item, the active surface and the active tool.
 * These are null until SetMainForm, SetToolStrip and SetActiveSurface are called, so callers must
 * allow for null. SelectTool, GetCurrentTool and NotifyChanged keep the current tool and the
 * checked tool strip buttons in step, falling back to the active surface as the pointer tool.
 * Every message and error helper ends in a MessageBox owned by the active form. The graphic cache
 * and editor context are made on first request, and the DPI factor is measured on first use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Export;
using FastReport;
using FastReport.Data;

namespace App.Designer
{
    /// <summary>
    /// Designer-wide services: the main window, its tool strip and Tools menu, the active surface and
    /// tool, messages, DPI scaling, colours and shared helpers.
    /// </summary>
    public static partial class SnapHelper
    {
        private static Form mainForm;
        private static ToolStrip toolStrip;
        private static ToolStripMenuItem toolsMenuItem;
        /// <summary>
        /// Null until SetActiveSurface runs; every caller below uses ?. or passes the null on.
        /// </summary>
        private static DesignSurface activeSurface;
        /// <summary>
        /// Null means no drawing tool is chosen, which GetCurrentTool reads as the pointer.
        /// </summary>
        private static IInteractionHandler activeTool;
        private static GraphicCache graphicCache;
        private static readonly GridSnap gridSnap = new GridSnap();
        private static readonly RulerSettings rulerSettings = new RulerSettings();
        private static EditorContext editorContext;
        /// <summary>
        /// Zero means the screen DPI has not been measured yet; Scale fills it on first call.
        /// </summary>
        private static float dpiScale;

        /// <summary>
        /// Undo and selection snapshot of one designer object, keyed by the object's id.
        /// </summary>
        public class MemorySerializer
        {
            public Guid ObjectID { get; set; }

            public string ObjectDataType { get; set; }

            public MemorySerializer()
            {
            }
        }

        /// <summary>
        /// Ruler state asked by the document's ruler buttons.
        /// </summary>
        internal class RulerSettings
        {
            public bool IsEnabled() => true;
        }

        public static void SetMainForm(Form form) => mainForm = form;

        /// <summary>
        /// The registered main form wins; otherwise Form.ActiveForm, which can be null when no form
        /// of the application is active.
        /// </summary>
        public static Form GetActiveForm() => mainForm ?? Form.ActiveForm;

        public static Form GetMainWindow() => GetActiveForm();

        public static Form GetOwnerWindow() => GetActiveForm();

        public static void SetToolStrip(ToolStrip strip, ToolStripMenuItem toolsMenu)
        {
            toolStrip = strip;
            toolsMenuItem = toolsMenu;
        }

        public static ToolStrip GetToolStrip() => toolStrip;

        public static ToolStripMenuItem GetToolsMenuItem() => toolsMenuItem;

        internal static void SetActiveSurface(DesignSurface surface) => activeSurface = surface;

        internal static DesignSurface GetActiveSurface() => activeSurface;

        /// <summary>
        /// Makes the tool current and checks its tool strip button only.
        /// </summary>
        internal static void SelectTool(IInteractionHandler tool)
        {
            // The old tool is cancelled only when a different tool replaces it, so choosing the
            // current tool again does not cancel it.
            if (activeTool != null && activeTool != tool) activeTool.Cancel();
            activeTool = tool;
            if (toolStrip == null) return;
            foreach (ToolStripItem item in toolStrip.Items)
            {
                // A button is checked only when its tag value is the chosen tool under ==, so
                // passing null unchecks every tagged button; other item types are left as they
                // are.
                if (item is TaggedToolStripButton button) button.Checked = tool != null && button.GetTagValue() == tool;
            }
        }

        /// <summary>
        /// With no surface set this is null as well.
        /// </summary>
        internal static IInteractionHandler GetCurrentTool() => activeTool ?? PointerTool;

        /// <summary>
        /// The tool has finished: back to the pointer.
        /// </summary>
        public static void NotifyChanged()
        {
            // Cancels the running tool and unchecks all tool buttons before the redraw.
            SelectTool(null);
            GetActiveSurface()?.Redraw();
        }

        public static void ShowMessage(string message) => MessageBox.Show(GetActiveForm(), message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static void ShowError(string message) => MessageBox.Show(GetActiveForm(), message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static void ShowError(Exception ex) => ShowError(ex.Message);

        public static void LogError(Exception ex) => ShowError(ex);

        public static void HandleException(Exception ex) => ShowError(ex);

        /// <summary>
        /// Scales a pixel size given for 96 dpi to the screen's dpi.
        /// </summary>
        public static int Scale(int value)
        {
            // Measured once from a desktop Graphics and kept for the rest of the process; later
            // DPI changes are not picked up.
            if (dpiScale == 0)
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) dpiScale = g.DpiX / 96f;
            }
            // The result is truncated: at 144 dpi the factor is 1.5 and Scale(16) gives 24, while
            // at 120 dpi it is 1.25 and Scale(13) gives 16, not 16.25.
            return (int)(value * dpiScale);
        }

        public static int ScaleValue(int value) => Scale(value);

        public static Color PanelBackColor => SystemColors.Control;

        public static Color ControlColor => PanelBackColor;

        public static Color BackgroundColor => PanelBackColor;

        public static Color TabBackColor => PanelBackColor;

        /// <summary>
        /// A new Font is made on each call, so the caller owns it and must dispose of it.
        /// </summary>
        public static Font GetDefaultFont() => new Font(DesignerSettings.DefaultFont, 10);

        public static HorzAlign GetDefaultHorzAlign() => HorzAlign.Left;

        public static VertAlign GetDefaultVertAlign() => VertAlign.Top;

        /// <summary>
        /// Made on the first call and then the same instance is returned.
        /// </summary>
        public static GraphicCache GetGraphicCache() => graphicCache ?? (graphicCache = new GraphicCache());

        internal static GridSnap GetInstance() => gridSnap;

        internal static GridSnap GetCurrent() => gridSnap;

        internal static RulerSettings GetRulerSettings() => rulerSettings;

        internal static EditorContext GetEditorContext() => editorContext ?? (editorContext = new EditorContext());

        /// <summary>
        /// Checks only that the canvas exists and is visible, not that it has focus.
        /// </summary>
        internal static bool IsActiveControl(DesignCanvas canvas) => canvas != null && canvas.Visible;

        /// <summary>
        /// A cursor from a bitmap; where the platform cannot make one, the default cursor.
        /// </summary>
        public static Cursor CreateCursor(Bitmap image, int hotX, int hotY)
        {
            try
            {
                // GetHicon or the Cursor constructor can throw where the platform cannot build a
                // cursor; that case falls through to the default cursor.
                return new Cursor(image.GetHicon());
            }
            catch (Exception)
            {
                return Cursors.Default;
            }
        }

        /// <summary>
        /// Makes a connection of the named type (short or full type name) with the connection string.
        /// </summary>
        public static DataConnectionBase CreateConnection(string typeName, string connectionString)
        {
            // The first match in assembly load order and type order wins, so two connection types
            // with the same short name resolve to whichever comes first.
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException ex) { types = ex.Types; }
                foreach (Type type in types)
                {
                    // Both the short name and the full name are compared exactly, so
                    // "MsSqlDataConnection" and its namespaced form both match, but a different
                    // letter case does not.
                    if (type != null && !type.IsAbstract && typeof(DataConnectionBase).IsAssignableFrom(type) && (type.Name == typeName || type.FullName == typeName))
                    {
                        // Needs a public parameterless constructor; if there is none, Activator
                        // throws and the exception reaches the caller.
                        DataConnectionBase connection = (DataConnectionBase)Activator.CreateInstance(type);
                        connection.ConnectionString = connectionString;
                        return connection;
                    }
                }
            }
            // Null when no loaded, non-abstract DataConnectionBase type has that name.
            return null;
        }

        public static ToolStripItem[] CreateUnitMenuItems()
        {
            // One menu item per MeasureUnit value, in the enum's declared order.
            Array units = Enum.GetValues(typeof(DesignerSettings.MeasureUnit));
            ToolStripItem[] items = new ToolStripItem[units.Length];
            for (int n = 0; n < units.Length; n++)
            {
                // A fresh local for each pass, so each click handler sets its own unit rather than
                // the last one.
                DesignerSettings.MeasureUnit unit = (DesignerSettings.MeasureUnit)units.GetValue(n);
                // The Tag set on the item is what UpdateUnitMenuItems reads back to decide which
                // item to check.
                items[n] = new ToolStripMenuItem(DesignerSettings.GetUnitName(unit), null, (s, e) =>
                {
                    DesignerSettings.Units = unit;
                    GetActiveSurface()?.NotifySettingsChanged();
                }) { Tag = unit };
            }
            return items;
        }

        public static void UpdateUnitMenuItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // Only items tagged with a MeasureUnit change; separators and other items are left
                // as they are.
                if (item is ToolStripMenuItem menuItem && item.Tag is DesignerSettings.MeasureUnit unit) menuItem.Checked = unit == DesignerSettings.Units;
            }
        }

        /// <summary>
        /// Check items for the guides and the grid shown with the rulers.
        /// </summary>
        public static ToolStripItem[] CreateRulerMenuItems()
        {
            // The item text is the settings property name itself, and the Tag holds the same name
            // so UpdateRulerMenuItems can find the item; each click flips the setting and tells
            // the active surface, if there is one.
            return new ToolStripItem[]
            {
                new ToolStripMenuItem(nameof(DesignerSettings.ShowGuides), null, (s, e) => { DesignerSettings.ShowGuides = !DesignerSettings.ShowGuides; GetActiveSurface()?.NotifySettingsChanged(); }) { Tag = nameof(DesignerSettings.ShowGuides) },
                new ToolStripMenuItem(nameof(DesignerSettings.ShowGrid), null, (s, e) => { DesignerSettings.ShowGrid = !DesignerSettings.ShowGrid; GetActiveSurface()?.NotifySettingsChanged(); }) { Tag = nameof(DesignerSettings.ShowGrid) },
            };
        }

        public static void UpdateRulerMenuItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (!(item is ToolStripMenuItem menuItem)) continue;
                // String.Equals against the Tag is false for a null or non-string Tag, so untagged
                // items are skipped without a cast.
                if (nameof(DesignerSettings.ShowGuides).Equals(item.Tag)) menuItem.Checked = DesignerSettings.ShowGuides;
                if (nameof(DesignerSettings.ShowGrid).Equals(item.Tag)) menuItem.Checked = DesignerSettings.ShowGrid;
            }
        }

        /// <summary>
        /// Draws an owner-drawn combo box item: background, image and text.
        /// </summary>
        public static void DrawComboBoxItem(bool rightToLeft, DrawItemEventArgs e, Image image, string text)
        {
            e.DrawBackground();
            Rectangle bounds = e.Bounds;
            if (image != null)
            {
                // The image sits 2 px in from the leading edge and is centred vertically: with a
                // 20 px high row and a 16 px image it starts 2 px below the top.
                int x = rightToLeft ? bounds.Right - image.Width - 2 : bounds.Left + 2;
                e.Graphics.DrawImage(image, x, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                // The text area loses the image width plus 4 px on the image side: a 200 px row
                // with a 16 px image leaves 180 px, starting 20 px from the left in left-to-right
                // layout.
                bounds = rightToLeft ? new Rectangle(bounds.Left, bounds.Top, bounds.Width - image.Width - 4, bounds.Height) : new Rectangle(bounds.Left + image.Width + 4, bounds.Top, bounds.Width - image.Width - 4, bounds.Height);
            }
            // Right-to-left text is both right-aligned and laid out right-to-left, so it stays
            // opposite the image.
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | (rightToLeft ? TextFormatFlags.Right | TextFormatFlags.RightToLeft : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, text, e.Font, bounds, e.ForeColor, flags);
        }

        public static void DrawComboItem(bool rightToLeft, DrawItemEventArgs e, Image image, string text) => DrawComboBoxItem(rightToLeft, e, image, text);

    }
}
