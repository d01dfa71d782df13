using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using App.Export;
using Dialogs;
using FastReport;
using FastReport.Designer;
using FastReport.Format;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// Undo and redo keep whole copies of the report (its saved form); also the file, the
    /// clipboard and the commands of the menus.
    /// </summary>
    internal partial class DesignSurface
    {
        private readonly List<UndoState> undoStates = new List<UndoState>();
        private int undoPosition;
        private bool modified;
        private bool suppressUndo;
        private bool scriptCanUndo;
        private bool scriptCanRedo;
        private bool loadSucceeded = true;
        private bool reloading;
        private bool watchSuspended;
        private bool locked;
        private DateTime fileTime;

        private class UndoState
        {
            public byte[] Data;
            public string Caption;
            public bool Modified;
        }

        #region Undo

        private byte[] SaveState()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                report.Save(stream);
                return stream.ToArray();
            }
        }

        private void ResetUndo()
        {
            undoStates.Clear();
            undoStates.Add(new UndoState { Data = SaveState(), Modified = modified });
            undoPosition = 0;
        }

        /// <summary>
        /// Records the report as it is now, after the current step; a report equal to the current
        /// step adds nothing. Steps that were undone are dropped.
        /// </summary>
        private bool PushUndo(string caption)
        {
            byte[] data = SaveState();
            if (data.SequenceEqual(undoStates[undoPosition].Data))
                return false;
            undoStates.RemoveRange(undoPosition + 1, undoStates.Count - undoPosition - 1);
            undoStates.Add(new UndoState { Data = data, Caption = caption, Modified = modified });
            undoPosition = undoStates.Count - 1;
            return true;
        }

        /// <summary>
        /// Records a step only if the report changed since the last one; for changes made by
        /// callers that record none themselves (a polyline drawn, its points edited).
        /// </summary>
        private void CommitIfChanged(string caption)
        {
            if (suppressUndo || !PushUndo(caption))
                return;
            modified = true;
            undoStates[undoPosition].Modified = true;
            Raise(objectsChanged);
            Raise(stateChanged);
        }

        private void RestoreState(int index)
        {
            undoPosition = index;
            using (MemoryStream stream = new MemoryStream(undoStates[index].Data))
                report.Load(stream);
            RebuildPages();
            Raise(objectsChanged);
            Raise(scriptReload);
            Raise(stateChanged);
            Redraw();
        }

        /// <summary>
        /// Marks the report changed and records an undo step named by the caption.
        /// </summary>
        public void SetModified(string caption)
        {
            modified = true;
            if (!suppressUndo)
                PushUndo(caption);
            if (!eventsSuspended)
            {
                Raise(objectsChanged);
                Raise(stateChanged);
                RaisePosition();
            }
            Redraw();
        }

        public void SetModified()
        {
            modified = true;
            Raise(stateChanged);
        }

        public void CommitChange(string caption) => SetModified(caption);

        public void MarkModified(string caption) => SetModified(caption);

        public void AddUndoPoint(string caption) => SetModified(caption);

        public void ApplyChanges() => SetModified(Res.Get("DesignSurface,Change"));

        public void SetSuppressUndo(bool value) => suppressUndo = value;

        public bool IsModified() => modified;

        public bool CanUndo() => scriptVisible ? scriptCanUndo : undoPosition > 0;

        public bool CanRedo() => scriptVisible ? scriptCanRedo : undoPosition < undoStates.Count - 1;

        public void SetCanUndo(bool value) => scriptCanUndo = value;

        public void SetCanRedo(bool value) => scriptCanRedo = value;

        public void Undo()
        {
            RaiseCommand(CommandEventArgs.CommandKind.Undo);
            if (scriptVisible || undoPosition == 0)
                return;
            modified = true;
            RestoreState(undoPosition - 1);
        }

        public void Redo()
        {
            RaiseCommand(CommandEventArgs.CommandKind.Redo);
            if (scriptVisible || undoPosition >= undoStates.Count - 1)
                return;
            modified = true;
            RestoreState(undoPosition + 1);
        }

        /// <summary>
        /// The current undo step, for a caller that may roll back to it later.
        /// </summary>
        public long GetUndoPosition() => undoPosition;

        /// <summary>
        /// Locks the designer while a caller records its start step.
        /// </summary>
        public void SetLocked(bool value) => locked = value;

        /// <summary>
        /// Records a step; the flag tells that the report was not modified before it, which a
        /// roll back to this step restores.
        /// </summary>
        public void RecordStep(string caption, bool unmodified)
        {
            PushUndo(caption);
            undoStates[undoPosition].Modified = !unmodified;
        }

        /// <summary>
        /// Drops the steps after the given one, so the changes made since become part of the next
        /// step.
        /// </summary>
        public void DropStepsAfter(long top)
        {
            int index = (int)Math.Max(0, Math.Min(top, undoStates.Count - 1));
            undoStates.RemoveRange(index + 1, undoStates.Count - index - 1);
            undoPosition = Math.Min(undoPosition, index);
        }

        /// <summary>
        /// Goes back to the report of step top and drops the steps after step bottom.
        /// </summary>
        public void RollBack(long top, long bottom)
        {
            int index = (int)Math.Max(0, Math.Min(top, undoStates.Count - 1));
            RestoreState(index);
            modified = undoStates[index].Modified;
            DropStepsAfter(bottom);
        }

        public void NotifyStateChanged() => Raise(stateChanged);

        #endregion

        #region File

        /// <summary>
        /// Loads a report file; as a template the report counts as changed. A failure is shown and
        /// returns false.
        /// </summary>
        public bool LoadReport(string fileName, bool template)
        {
            try
            {
                report.Load(fileName);
                loadSucceeded = true;
            }
            catch (Exception ex)
            {
                loadSucceeded = false;
                SnapHelper.ShowError(ex);
                return false;
            }
            fileTime = File.GetLastWriteTime(fileName);
            modified = template;
            currentPage = null;
            scrollX = 0;
            scrollY = 0;
            BuildPages();
            ResetUndo();
            Layout();
            Raise(reportLoaded);
            Raise(pagesChanged);
            Raise(fileNameChanged);
            Raise(scriptReload);
            Raise(stateChanged);
            NotifySelectionChanged();
            return true;
        }

        public bool IsReportLoaded() => loadSucceeded;

        public bool IsReloading() => reloading;

        public void SetWatchSuspended(bool value) => watchSuspended = value;

        /// <summary>
        /// True when the report's file was written by someone else since it was loaded, saved or
        /// last checked, so each change is offered once.
        /// </summary>
        public bool CheckFileChanged(ref bool changed)
        {
            changed = false;
            if (watchSuspended || string.IsNullOrEmpty(report.FileName) || !File.Exists(report.FileName))
                return false;
            DateTime written = File.GetLastWriteTime(report.FileName);
            changed = written != fileTime;
            fileTime = written;
            return changed;
        }

        /// <summary>
        /// Loads the report's file again; if that fails the report stays as it was.
        /// </summary>
        public void ReloadReport()
        {
            reloading = true;
            try
            {
                if (!LoadReport(report.FileName, false))
                {
                    string fileName = report.FileName;
                    RestoreState(undoPosition);
                    report.FileName = fileName;
                }
            }
            finally
            {
                reloading = false;
            }
        }

        /// <summary>
        /// Saves to the report's file; a report without one asks for it.
        /// </summary>
        public void Save()
        {
            Raise(scriptSync);
            if (string.IsNullOrEmpty(report.FileName))
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    if (dialog.ShowDialog(canvas.FindForm()) != DialogResult.OK)
                        return;
                    report.FileName = dialog.FileName;
                }
            }
            report.Save(report.FileName);
            fileTime = File.GetLastWriteTime(report.FileName);
            modified = false;
            Raise(fileNameChanged);
            Raise(stateChanged);
        }

        public void Close()
        {
            if (SnapHelper.GetActiveSurface() == this)
                SnapHelper.SetActiveSurface(null);
        }

        /// <summary>
        /// Finds the next text object, from the given place in the report's object list, whose
        /// text holds the given text, and selects it.
        /// </summary>
        public bool FindText(string text, bool matchCase, bool wholeWord, ref int position)
        {
            List<IReportComponent> items = new List<IReportComponent>();
            foreach (ReportPageAdapter page in pages)
            {
                foreach (BandNode band in page.GetItems())
                    Collect(band, items);
            }
            for (int n = Math.Max(0, position); n < items.Count; n++)
            {
                TextObjectBase textObject = items[n].GetComponent() as TextObjectBase;
                if (textObject == null || !Matches(textObject.Text, text, matchCase, wholeWord))
                    continue;
                position = n + 1;
                // The document switches to the page of the selected object and its tab.
                Select((IComponentHost)items[n]);
                return true;
            }
            position = 0;
            return false;
        }

        private static bool Matches(string value, string text, bool matchCase, bool wholeWord)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(text))
                return false;
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int n = value.IndexOf(text, comparison); n >= 0; n = value.IndexOf(text, n + 1, comparison))
            {
                if (!wholeWord)
                    return true;
                bool start = n == 0 || !char.IsLetterOrDigit(value[n - 1]);
                bool end = n + text.Length == value.Length || !char.IsLetterOrDigit(value[n + text.Length]);
                if (start && end)
                    return true;
            }
            return false;
        }

        #endregion

        #region Clipboard

        public void Copy()
        {
            RaiseCommand(CommandEventArgs.CommandKind.Copy);
            if (!scriptVisible)
                CopySelection();
        }

        private void CopySelection()
        {
            if (selection.Count > 0)
                DesignerOperations.CopyToClipboard(selection.Select(c => (Base)c.GetComponent()).ToList());
        }

        public void Cut()
        {
            RaiseCommand(CommandEventArgs.CommandKind.Cut);
            if (scriptVisible)
                return;
            CopySelection();
            DeleteSelection();
        }

        public void Paste()
        {
            RaiseCommand(CommandEventArgs.CommandKind.Paste);
            if (!scriptVisible)
                PasteObjects();
        }

        /// <summary>
        /// Puts the clipboard's objects on the current band (or the band of the selected object, or
        /// the page's first band) and selects them.
        /// </summary>
        public void PasteObjects()
        {
            BandNode band = currentBand ?? Primary?.GetNode() ?? currentPage?.GetItems().FirstOrDefault();
            if (band == null)
                return;
            List<Base> objects = DesignerOperations.PasteFromClipboard();
            selection.Clear();
            foreach (Base obj in objects)
            {
                if (!(obj is ComponentBase) || obj is BandBase || obj is PageBase)
                    continue;
                obj.Parent = band.GetBand();
                obj.CreateUniqueName();
                foreach (Base child in obj.AllObjects.ToList())
                    child.CreateUniqueName();
                int count = band.GetSelection().Count;
                AddItem(band, obj);
                if (band.GetSelection().Count > count)
                    selection.Add(band.GetSelection()[count]);
            }
            if (selection.Count == 0)
                return;
            activeObject = (IComponentHost)selection[0];
            UpdateLayout();
            NotifySelectionChanged();
            SetModified(Res.Get("DesignSurface,Paste"));
        }

        /// <summary>
        /// Removes the selected objects from the report, except those that may not be deleted.
        /// </summary>
        public void DeleteSelection()
        {
            List<IReportComponent> items = selection.Where(c => !c.IsLocked() && !c.GetComponent().HasRestriction(Restrictions.DontDelete)).ToList();
            if (items.Count == 0)
                return;
            foreach (IReportComponent item in items)
                item.GetParent()?.Intersects(item, true);
            selection.Clear();
            activeObject = currentPage;
            UpdateLayout();
            NotifySelectionChanged();
            SetModified(Res.Get("DesignSurface,Delete"));
        }

        #endregion

        #region Object commands

        private ReportPageAdapter SelectionPage => Primary?.GetNodeList() ?? currentPage;

        public void SetVisible(bool value)
        {
            SelectionPage?.SetVisible(GetSelectedObjects(), value);
            SetModified(Res.Get("DesignSurface,Visible"));
        }

        public void SetCanGrow(bool value)
        {
            SelectionPage?.SetCanGrow(GetSelectedObjects(), value);
            SetModified(Res.Get("DesignSurface,CanGrow"));
        }

        public void SetCanShrink(bool value)
        {
            SelectionPage?.SetCanShrink(GetSelectedObjects(), value);
            SetModified(Res.Get("DesignSurface,CanShrink"));
        }

        public void SetCanBreak(bool value)
        {
            SelectionPage?.SetCanBreak(GetSelectedObjects(), value);
            SetModified(Res.Get("DesignSurface,CanBreak"));
        }

        public void SetGrowToBottom(bool value)
        {
            SelectionPage?.SetGrowToBottom(GetSelectedObjects(), value);
            SetModified(Res.Get("DesignSurface,GrowToBottom"));
        }

        public void SetAutoSize(bool value)
        {
            SelectionPage?.SetAutoSize(GetSelectedObjects(), value);
            SetModified(Res.Get("DesignSurface,AutoSize"));
        }

        public void BringToFront()
        {
            SelectionPage?.BringToFront(GetSelectedObjects());
            SetModified(Res.Get("DesignSurface,BringToFront"));
        }

        public void SendToBack()
        {
            SelectionPage?.SendToBack(GetSelectedObjects());
            SetModified(Res.Get("DesignSurface,SendToBack"));
        }

        public void SetFillColor(Color color)
        {
            SelectionPage?.SetFillColor(GetSelectedObjects(), color);
            SetModified(Res.Get("DesignSurface,FillColor"));
        }

        public void SetTextColor(Color color)
        {
            SelectionPage?.SetTextColor(GetSelectedObjects(), color);
            SetModified(Res.Get("DesignSurface,TextColor"));
        }

        public void SetBorderColor(Color color)
        {
            SelectionPage?.SetBorderColor(GetSelectedObjects(), color);
            SetModified(Res.Get("DesignSurface,BorderColor"));
        }

        /// <summary>
        /// Edits the fill of the selected object; every selected object gets a copy of it.
        /// </summary>
        public void EditFill()
        {
            ReportComponentBase component = Primary?.GetComponent() as ReportComponentBase;
            if (component == null)
                return;
            using (FillEditorDialog dialog = new FillEditorDialog(component.Fill))
            {
                if (dialog.ShowDialog(canvas.FindForm()) != DialogResult.OK)
                    return;
                foreach (IReportComponent item in selection)
                {
                    if (item.GetComponent() is ReportComponentBase target && !target.HasRestriction(Restrictions.DontModify))
                        target.Fill = dialog.GetFill().Clone();
                }
            }
            SetModified(Res.Get("DesignSurface,Fill"));
        }

        /// <summary>
        /// Edits a copy of the highlight conditions of the primary selected object; OK gives them
        /// to every selected object.
        /// </summary>
        public void EditConditions()
        {
            IReportComponent primary = Primary;
            if (primary == null || !primary.HasConditions())
                return;
            using (ConditionsEditorDialog dialog = new ConditionsEditorDialog(primary.GetConditions()))
            {
                if (dialog.ShowDialog(canvas.FindForm()) != DialogResult.OK)
                    return;
                SelectionPage?.ApplyConditions(GetSelectedObjects(), dialog.GetConditions());
            }
            SetModified(Res.Get("DesignSurface,Conditions"));
        }

        /// <summary>
        /// Edits the display formats of the selected text object; selected text objects all get
        /// them.
        /// </summary>
        public void EditFormat()
        {
            IReportComponent primary = Primary;
            if (primary == null || !(primary.GetComponent() is TextObjectBase))
                return;
            using (FormatDialog dialog = new FormatDialog(primary.GetFormat(), primary))
            {
                if (dialog.ShowDialog(canvas.FindForm()) != DialogResult.OK)
                    return;
                FormatCollection formats = dialog.GetFormats();
                foreach (IReportComponent item in selection)
                {
                    TextObjectBase textObject = item.GetComponent() as TextObjectBase;
                    if (textObject == null || textObject.HasRestriction(Restrictions.DontModify))
                        continue;
                    textObject.Formats.Clear();
                    foreach (FormatBase format in formats)
                        textObject.Formats.Add(format.Clone());
                }
            }
            SetModified(Res.Get("DesignSurface,Format"));
        }

        public bool CanEditHyperlink()
        {
            ReportComponentBase component = Primary?.GetComponent() as ReportComponentBase;
            return component != null && !component.HasRestriction(Restrictions.DontModify);
        }

        /// <summary>
        /// Edits the hyperlink of the selected object; every selected object gets it.
        /// </summary>
        public void EditHyperlink()
        {
            if (!CanEditHyperlink())
                return;
            ReportComponentBase component = (ReportComponentBase)Primary.GetComponent();
            using (HyperlinkEditor dialog = new HyperlinkEditor(component.Hyperlink))
            {
                if (dialog.ShowDialog(canvas.FindForm()) != DialogResult.OK)
                    return;
                foreach (IReportComponent item in selection)
                {
                    if (item.GetComponent() is ReportComponentBase target)
                        target.Hyperlink.Assign(dialog.GetHyperlink());
                }
            }
            SetModified(Res.Get("DesignSurface,Hyperlink"));
        }

        #endregion
    }
}
