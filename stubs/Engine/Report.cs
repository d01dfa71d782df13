// Stand-in for the report engine (the report and its pages list), written from the designer's calls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using FastReport.Code;

namespace FastReport
{
    public enum Language
    {
        CSharp,
        Vb
    }

    public class PageCollection : IEnumerable<PageBase>
    {
        private readonly Report owner;
        private readonly List<PageBase> list = new List<PageBase>();

        public PageCollection(Report owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public PageBase this[int index]
        {
            get { return list[index]; }
        }

        public void Add(PageBase page)
        {
            if (page.Parent != owner)
                page.Parent = owner;
            else
                AddInternal(page);
        }

        public void Remove(PageBase page)
        {
            if (page.Parent == owner)
                page.Parent = null;
            list.Remove(page);
        }

        public int IndexOf(PageBase page)
        {
            return list.IndexOf(page);
        }

        internal void AddInternal(PageBase page)
        {
            if (!list.Contains(page))
                list.Add(page);
        }

        internal void RemoveInternal(PageBase page)
        {
            list.Remove(page);
        }

        public IEnumerator<PageBase> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Report : Base
    {
        private readonly PageCollection pages;
        private Data.Dictionary dictionary;
        private CodeHelperBase codeProvider;
        private Language scriptLanguage;

        public Report()
        {
            pages = new PageCollection(this);
            ScriptText = PlainScript(Language.CSharp);
            dictionary = new Data.Dictionary();
            dictionary.Parent = this;
        }

        [Browsable(false)]
        public PageCollection Pages
        {
            get { return pages; }
        }

        [Browsable(false)]
        public Data.Dictionary Dictionary
        {
            get { return dictionary; }
        }

        public string ScriptText { get; set; }

        /// A script still the plain one of the old language becomes the plain one of the new.
        public Language ScriptLanguage
        {
            get { return scriptLanguage; }
            set
            {
                if (ScriptText == PlainScript(scriptLanguage))
                    ScriptText = PlainScript(value);
                scriptLanguage = value;
            }
        }

        /// The script of a new report: the empty script class that the script editor looks for
        /// (its full name is ReportScript in the engine's root namespace).
        private static string PlainScript(Language language)
        {
            if (language == Language.CSharp)
                return "using System;\r\n\r\nnamespace " + typeof(Report).Namespace + "\r\n{\r\n  public class ReportScript\r\n  {\r\n  }\r\n}\r\n";
            return "Imports System\r\n\r\nNamespace " + typeof(Report).Namespace + "\r\n  Public Class ReportScript\r\n\r\n  End Class\r\nEnd Namespace\r\n";
        }

        [Browsable(false)]
        public string[] ReferencedAssemblies
        {
            // A fixed list rebuilt on each read, with no setter, unlike FastReport, where
            // ReferencedAssemblies can be set and is saved with the report.
            get { return new string[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Data.dll", "System.Xml.dll", "ReportEngine.dll" }; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CodeHelperBase CodeProvider
        {
            get
            {
                if (codeProvider == null)
                    codeProvider = new CodeHelperBase(this);
                return codeProvider;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName { get; set; }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            foreach (PageBase page in pages)
                yield return page;
            if (dictionary != null)
                yield return dictionary;
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is PageBase)
                pages.AddInternal((PageBase)child);
            else if (child is Data.Dictionary)
            {
                Data.Dictionary old = dictionary;
                dictionary = (Data.Dictionary)child;
                if (old != null && old != child)
                    old.Parent = null;
            }
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is PageBase)
                pages.RemoveInternal((PageBase)child);
            else if (child == dictionary)
                dictionary = null;
        }

        /// Empties the report: no pages, an empty dictionary, no script.
        public void Clear()
        {
            foreach (PageBase page in pages.ToArray())
                page.Parent = null;
            Data.Dictionary d = new Data.Dictionary();
            d.Parent = this;
            scriptLanguage = Language.CSharp;
            ScriptText = PlainScript(Language.CSharp);
        }

        /// <summary>
        /// Writes uncompressed XML only, while FastReport's Report.Save compresses the file when
        /// the report's Compressed property is set, and its Load reads such files back.
        /// </summary>
        public void Save(string fileName)
        {
            Serializer.Save(this, fileName);
            FileName = fileName;
        }

        public void Save(Stream stream)
        {
            Serializer.Save(this, stream);
        }

        public void Load(string fileName)
        {
            Clear();
            Serializer.Load(this, fileName);
            FileName = fileName;
        }

        public void Load(Stream stream)
        {
            Clear();
            Serializer.Load(this, stream);
        }
    }
}

namespace FastReport.Code
{
    public class CodeHelperBase
    {
        private readonly Report report;

        public CodeHelperBase(Report report)
        {
            this.report = report;
        }

        /// The script without the generated part: here the whole script text.
        public string GetPartialScript()
        {
            return report.ScriptText;
        }
    }
}
