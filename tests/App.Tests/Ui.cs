using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// Drives the program as a person would: the main window, its documents, and mouse and keys sent
    /// to the canvas through the control's own event methods.
    /// </summary>
    internal static class Ui
    {
        public static MainForm NewMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        public static DesignSurface NewReport(MainForm form)
        {
            form.NewReport();
            return SnapHelper.GetActiveSurface();
        }

        /// <summary>Opens a report file written for a test, deletes the file and shows the first page.</summary>
        public static DesignSurface Open(MainForm form, string path)
        {
            form.OpenFile(path);
            File.Delete(path);
            DesignSurface surface = form.FindDocument(path).GetDesignSurface();
            surface.SetCurrentPage(surface.GetPages().First());
            return surface;
        }

        public static string TempFile(string extension = ".frx")
        {
            return Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N") + extension);
        }

        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        public static void Mouse(DesignSurface surface, string method, int x, int y, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            Raise(surface.GetControl(), method, new MouseEventArgs(button, clicks, x, y, 0));
        }

        /// <summary>Presses at one point, moves and releases at another.</summary>
        public static void Drag(DesignSurface surface, int x1, int y1, int x2, int y2)
        {
            Mouse(surface, "OnMouseMove", x1, y1, MouseButtons.None);
            Mouse(surface, "OnMouseDown", x1, y1);
            Mouse(surface, "OnMouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse(surface, "OnMouseMove", x2, y2);
            Mouse(surface, "OnMouseUp", x2, y2);
        }

        public static void Click(DesignSurface surface, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Mouse(surface, "OnMouseMove", x, y, MouseButtons.None);
            Mouse(surface, "OnMouseDown", x, y, button);
            Mouse(surface, "OnMouseUp", x, y, button);
        }

        /// <summary>A control or value that a window keeps in a private field or property.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo field = type.GetField(name, flags);
                if (field != null)
                    return (T)field.GetValue(owner);
                PropertyInfo property = type.GetProperty(name, flags);
                if (property != null)
                    return (T)property.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        /// <summary>Clicks a main-menu command by its text.</summary>
        public static void Menu(MainForm form, string text)
        {
            foreach (ToolStripMenuItem top in form.MainMenuStrip.Items)
            {
                foreach (ToolStripItem item in top.DropDownItems)
                {
                    if (item.Text == text)
                    {
                        item.PerformClick();
                        return;
                    }
                }
            }
            throw new InvalidOperationException(text);
        }

        /// <summary>Types a file's name into a file dialog's window and presses its Open or Save button.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            FileDialog files = Field<FileDialog>(dialog, "owner");
            Field<ComboBox>(files, "fileNameComboBox").Text = path;
            Field<Button>(files, "openSaveButton").PerformClick();
        }

        /// <summary>Clicks the tool's button on the main tool strip.</summary>
        public static void SelectTool(string toolTypeName)
        {
            foreach (ToolStripItem item in SnapHelper.GetToolStrip().Items)
            {
                if (item is TaggedToolStripButton button && button.GetTagValue()?.GetType().Name == toolTypeName)
                {
                    button.PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException(toolTypeName);
        }

        public static BandNode Band(DesignSurface surface, Type bandType)
        {
            return surface.GetBandNodes().First(b => b.GetComponent().GetType() == bandType);
        }

        /// <summary>
        /// Answers every modal window that opens while the returned watcher lives: the answer gets
        /// the window and closes it (by default with Cancel). The windows seen are listed.
        /// </summary>
        public static DialogWatcher AnswerDialogs(Action<Form> answer = null)
        {
            return new DialogWatcher(answer ?? (f => f.DialogResult = DialogResult.Cancel));
        }

        internal sealed class DialogWatcher : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 100 };
            public readonly List<Form> Seen = new List<Form>();

            public DialogWatcher(Action<Form> answer)
            {
                this.timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Modal || this.Seen.Contains(form)) continue;
                        this.Seen.Add(form);
                        try
                        {
                            answer(form);
                        }
                        catch
                        {
                            // A window whose answer failed is cancelled, so no test hangs on it.
                            form.DialogResult = DialogResult.Cancel;
                            throw;
                        }
                    }
                };
                this.timer.Start();
            }

            public void Dispose() => this.timer.Dispose();
        }
    }
}
