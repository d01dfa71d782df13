// Stand-in for the syntax-editor library (text, undo history, tokens, syntax tree), written from the designer's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Languages.DotNet.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;

namespace ActiproSoftware.Text
{
    public interface ISyntaxLanguage
    {
    }

    public interface ITextChangeType
    {
        string Description { get; }
    }

    public struct TextRange
    {
        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }

        public int EndOffset { get; }
    }

    public interface ITextSnapshotReader
    {
        IToken Token { get; }

        int Offset { get; }

        void GoToNextToken();

        void GoToPreviousToken();
    }

    /// <summary>
    /// The text of the document at one moment, with its tokens.
    /// </summary>
    public class TextSnapshot
    {
        private readonly ScanResult scan;

        internal TextSnapshot(ScanResult scan)
        {
            this.scan = scan;
        }

        public string Text
        {
            get { return scan.Text; }
        }

        /// <summary>
        /// A reader placed just before the first token that starts at or after the offset, so
        /// GoToNextToken moves onto it.
        /// </summary>
        public ITextSnapshotReader GetReader(int offset)
        {
            int index = 0;
            while (index < scan.Tokens.Count && scan.Tokens[index].TextRange.StartOffset < offset)
                index++;
            return new TextSnapshotReader(scan, index - 1);
        }

        private class TextSnapshotReader : ITextSnapshotReader
        {
            private readonly ScanResult scan;
            private int index;

            public TextSnapshotReader(ScanResult scan, int index)
            {
                this.scan = scan;
                this.index = index;
            }

            public IToken Token
            {
                get { return index >= 0 && index < scan.Tokens.Count ? scan.Tokens[index] : null; }
            }

            public int Offset
            {
                get
                {
                    if (index < 0)
                        return 0;
                    return index < scan.Tokens.Count ? scan.Tokens[index].TextRange.StartOffset : scan.Text.Length;
                }
            }

            public void GoToNextToken()
            {
                if (index < scan.Tokens.Count)
                    index++;
            }

            public void GoToPreviousToken()
            {
                if (index >= 0)
                    index--;
            }
        }
    }

    /// <summary>
    /// One recorded edit: at Offset, Removed was replaced by Inserted.
    /// </summary>
    internal class TextChange
    {
        public int Offset;
        public string Removed;
        public string Inserted;
    }

    public class UndoableTextChangeStack
    {
        internal readonly List<TextChange> Items = new List<TextChange>();

        public event EventHandler StackChanged;

        public int Count
        {
            get { return Items.Count; }
        }

        internal TextChange Top
        {
            get { return Items.Count > 0 ? Items[Items.Count - 1] : null; }
        }

        internal void Push(TextChange change)
        {
            Items.Add(change);
            OnStackChanged();
        }

        internal TextChange Pop()
        {
            TextChange change = Top;
            Items.RemoveAt(Items.Count - 1);
            OnStackChanged();
            return change;
        }

        internal void Clear()
        {
            Items.Clear();
            OnStackChanged();
        }

        internal void OnStackChanged()
        {
            StackChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Undo and redo stacks of a document. Applying a change is left to the document.
    /// </summary>
    public class UndoHistory
    {
        private readonly Action<int, int, string> apply;

        internal UndoHistory(Action<int, int, string> apply)
        {
            this.apply = apply;
        }

        public UndoableTextChangeStack UndoStack { get; } = new UndoableTextChangeStack();

        public UndoableTextChangeStack RedoStack { get; } = new UndoableTextChangeStack();

        public bool CanUndo
        {
            get { return UndoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return RedoStack.Count > 0; }
        }

        public bool Undo(int steps)
        {
            bool done = false;
            for (int i = 0; i < steps && UndoStack.Count > 0; i++)
            {
                TextChange change = UndoStack.Top;
                apply(change.Offset, change.Inserted.Length, change.Removed);
                UndoStack.Pop();
                RedoStack.Push(change);
                done = true;
            }
            return done;
        }

        public bool Redo(int steps)
        {
            bool done = false;
            for (int i = 0; i < steps && RedoStack.Count > 0; i++)
            {
                TextChange change = RedoStack.Top;
                apply(change.Offset, change.Removed.Length, change.Inserted);
                RedoStack.Pop();
                UndoStack.Push(change);
                done = true;
            }
            return done;
        }

        /// <summary>
        /// Records an edit made in the text. Typing that continues the last insertion on the same
        /// line joins it, so one undo step takes back a word rather than a letter.
        /// </summary>
        internal void Record(TextChange change, bool mayJoin)
        {
            TextChange top = UndoStack.Top;
            if (mayJoin && top != null && top.Removed.Length == 0 && change.Removed.Length == 0 &&
                top.Offset + top.Inserted.Length == change.Offset &&
                change.Inserted.IndexOf('\n') < 0 && !top.Inserted.EndsWith("\n") && !top.Inserted.EndsWith(" "))
            {
                top.Inserted += change.Inserted;
                UndoStack.OnStackChanged();
            }
            else
                UndoStack.Push(change);
            if (RedoStack.Count > 0)
                RedoStack.Clear();
        }

        internal void Clear()
        {
            UndoStack.Clear();
            RedoStack.Clear();
        }
    }
}

namespace ActiproSoftware.Text.Utility
{
    public interface IKeyedObject
    {
        string Key { get; }
    }
}

namespace ActiproSoftware.Text.Lexing
{
    public interface IToken
    {
        /// <summary>
        /// The token kind, e.g. "Whitespace", "OpenCurlyBrace", "CloseCurlyBrace", "Identifier".
        /// </summary>
        string Key { get; }

        TextRange TextRange { get; }
    }
}

namespace ActiproSoftware.Text.Parsing
{
    public interface IParseData
    {
    }

    public interface IAstNode
    {
        IAstNode Parent { get; }

        IList<IAstNode> Children { get; }

        bool HasChildren { get; }

        int? StartOffset { get; }

        int? EndOffset { get; }

        /// <summary>
        /// The deepest node below or at this one whose range holds the offset.
        /// </summary>
        IAstNode FindDescendantNode(int offset);
    }
}
