/*
 * Provides a script editor control bound to a report, plus two owner-drawn combo boxes that list
 * report bands with an icon per band type. LoadReport stores the report, rebuilds the syntax
 * language and the project assembly only when the script language changes, and fills the assembly
 * references on a background worker. It then shows the report's generated partial script as a
 * fixed footer and the editable script text above it. NavigateToMember and InsertEventHandler read
 * the parsed FastReport.ReportScript type from the project's first source file to place the caret
 * or to insert a new handler. LoadReport must run before these, because they use the project
 * assembly it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Linq.Expressions;
using App.Designer;
using FastReport;
using FastReport.Utils;
using ActiproSoftware.Text;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using ActiproSoftware.Text.Languages.VB.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Languages.CSharp.Implementation;

using ActiproSoftware.Text.Languages.DotNet;
using ActiproSoftware.Text.Languages.DotNet.Reflection;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Languages.DotNet.Ast.Implementation;
using ActiproSoftware.Text.Languages.DotNet.Implementation;
using ActiproSoftware.Text.Utility;

namespace App.Export
{
    /// <summary>
    /// Holds shared state across calls: pj and oldLang are set by RebuildReferencesAndLanguage, and
    /// rep is set by LoadReport and read by the background worker and SaveScriptText.
    /// </summary>
    internal class ReportScriptEditor : SyntaxEditor
    {
        /// <summary>
        /// Project assembly that gives the language service its assembly references and parsed
        /// source files; it stays null until LoadReport runs with a non-null report.
        /// </summary>
        private IProjectAssembly pj = null;
        private Report rep = null;
        /// <summary>
        /// Script language that pj was built for, compared on each load so that an unchanged
        /// language skips the rebuild.
        /// </summary>
        private FastReport.Language oldLang;

        public ReportScriptEditor()
		{
		}

        /// <summary>
        /// Resolves a name in this order: assemblies already loaded in the AppDomain, then
        /// assemblies referenced by the executing assembly (reflection-only, with load errors
        /// ignored), then files in path. Returns null for a blank name or when nothing matches.
        /// </summary>
        private Assembly GetAssembly(string assembly, string path)
        {
			if (assembly == null || assembly.Trim() == string.Empty)
				return null;

			string fileName = assembly;

			// Strips a trailing .exe or .dll, ignoring case, so that "FastReport.dll" matches a
			// loaded assembly whose simple name is "FastReport".
			if (string.Compare(assembly.Substring(assembly.Length - 4), ".exe", true) == 0 ||
				  string.Compare(assembly.Substring(assembly.Length - 4), ".dll", true) == 0)
				fileName = assembly.Substring(0, assembly.Length - 4);

			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (string.Compare(a.GetName().Name, fileName, true) == 0)
					return a;
			}

			// try to load from references	
			foreach (AssemblyName an in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
			{
				if (string.Compare(an.Name, fileName, true) == 0)
				{
					try
					{
						// A failed reflection-only load is swallowed, so the search goes on with
						// the remaining references and then the folder.
						return Assembly.ReflectionOnlyLoad(an.FullName);
					}
					catch
					{
					}
				}
			}

			// try to load from app folder
			string asmFullName = Path.Combine(path, assembly);
			// The folder search tries the name as given, then with ".exe", then with ".dll"; for
			// "Foo" that is path\Foo, path\Foo.exe, path\Foo.dll.
			if (File.Exists(asmFullName))
			{
                // Loading from a byte array means the assembly image is taken from memory rather
                // than bound to the file on disk.
                byte[] data = File.ReadAllBytes(asmFullName);
				return Assembly.Load(data);
			}
			else
			{
				asmFullName = Path.Combine(path, assembly + ".exe");
				if (File.Exists(asmFullName))
				{
                    byte[] data = File.ReadAllBytes(asmFullName);
					return Assembly.Load(data);
				}
				else
				{
					asmFullName = Path.Combine(path, assembly + ".dll");
					if (File.Exists(asmFullName))
					{
                        byte[] data = File.ReadAllBytes(asmFullName);
						return Assembly.Load(data);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Runs on a worker thread and adds to pj the designer application assembly, each
		/// report-referenced assembly that resolves, and FastReport when the script did not list
		/// it. It reads the rep and pj fields at run time, so a reload that swaps them while it
		/// runs changes what it fills.
		/// </summary>
		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (rep == null)
				return;

			bool frxAssemblyFound = false;	// FastReport assembly referenced in script

			// load application
			Assembly app = GetAssembly("FastDesigner", FastReport.Utils.Config.ApplicationFolder);
			if (app != null)
				pj.AssemblyReferences.Add(app);

			// load referenced assemblies
			foreach (string assembly in rep.ReferencedAssemblies)
			{
				Assembly asm = GetAssembly(assembly, FastReport.Utils.Config.ApplicationFolder);
				if (asm != null)
				{
					pj.AssemblyReferences.Add(asm);
					// Only the bare name "FastReport" (in any case) sets the flag; an entry such
					// as "FastReport.dll" does not, and the lookup below then runs as well.
					if (assembly.ToUpper() == "FastReport".ToUpper())
						frxAssemblyFound = true;
				}
			}

			// load FastReport assembly if the script does not reference it
			if (!frxAssemblyFound)
			{
				Assembly asm = GetAssembly("FastReport", FastReport.Utils.Config.ApplicationFolder);
				if (asm != null)
					pj.AssemblyReferences.Add(asm);
			}
												
		}
		
		/// <summary>
		/// Returns early when a project exists and the language is unchanged. Otherwise it clears
		/// the old references, creates a new project, starts the worker and registers a fresh
		/// language object with the document. References arrive asynchronously, possibly after this
		/// method returns.
		/// </summary>
		private void RebuildReferencesAndLanguage()
		{
			if (rep == null)
				return;

			if (pj != null && oldLang == rep.ScriptLanguage) return;

			if (pj != null) ClearAssemblyReferences();
			// The same C# project assembly type is used for both languages; the language object
			// registered below decides how the text is parsed.
			pj = new CSharpProjectAssembly("Fast Report code");
			oldLang = rep.ScriptLanguage;

			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
			worker.RunWorkerAsync();

			if (rep.ScriptLanguage == FastReport.Language.CSharp)
			{
				CSharpSyntaxLanguage usedLanguage = new CSharpSyntaxLanguage();
				// register the project assembly with the language's DotNetLanguageService
				usedLanguage.RegisterProjectAssembly(pj);

				// register the language with the syntax editor control
				Document.Language = usedLanguage;

				// OtherPreprocessorDirectives is a static list on the lexer, so this resets it for
				// every C# lexer in the process and leaves only #reference and #resource as extra
				// recognized directives.
				CSharpLexer.OtherPreprocessorDirectives.Clear();
				CSharpLexer.OtherPreprocessorDirectives.Add("reference");
				CSharpLexer.OtherPreprocessorDirectives.Add("resource");
			}
			else
			{
				VBSyntaxLanguage usedLanguage = new VBSyntaxLanguage();

				// register the project assembly with the language's DotNetLanguageService
				usedLanguage.RegisterProjectAssembly(pj);

				// register the language with the syntax editor control
				Document.Language = usedLanguage;
			}
		}

		/// <summary>
		/// Empties the reference list but keeps pj; called before pj is replaced, and does nothing
		/// before the first load.
		/// </summary>
		public void ClearAssemblyReferences()
		{
			if (pj == null)
				return;

			// Clear project assemblies references
			pj.AssemblyReferences.Clear();
		}

		/// <summary>
		/// The report's generated partial script becomes the document footer through
		/// SetHeaderAndFooterText, so the user edits only ScriptText. The text is assigned only
		/// when it differs, which avoids replacing identical content.
		/// </summary>
		public void LoadReport(Report value)
		{
			rep = value;
			RebuildReferencesAndLanguage();

			// line numbers
			this.IsLineNumberMarginVisible = true;

			// tab size
			Document.TabSize = 2;

			// script header and footer - do not allow user to change partial script
			Document.SetHeaderAndFooterText(string.Empty, value.CodeProvider.GetPartialScript());

			// set SyntaxEditor text
			if (this.Text != value.ScriptText)
				this.Text = value.ScriptText;
		}

		/// <summary>
		/// Writes the editor text back to the report; does nothing when no report is loaded.
		/// </summary>
		public void SaveScriptText()
		{
			if (rep == null) return;
			rep.ScriptText = this.Text;
		}

		/// <summary>
		/// The base call raises Leave first; the script is then copied back so that edits persist
		/// when focus moves away.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);

			// update script if changed
			SaveScriptText();
		}

		/// <summary>
		/// Returns the caret offset for the first MethodBody or ClassBody child of node. A body
		/// with children gives its first child's start, and an empty VB body gives its own start.
		/// An empty C# body is scanned by tokens: whitespace is skipped, "{}" sets found and
		/// returns the end of the token before "}", a "{" followed by anything else returns the end
		/// of "{", and any other token or the end of the text returns the reader offset. Returns 0
		/// when node has no such child.
		/// </summary>
		private int GetFirstPosOfMethodBody(IAstNode node, ref bool found)
		{
			found = false;

			foreach (IAstNode ast in node.Children)
			{
				if (ast is MethodBody || ast is ClassBody)
				{
					if (ast.HasChildren && ast.Children.Count > 0)
						return ast.Children[0].StartOffset.Value;
					else
					{
						if (Document.Language is VBSyntaxLanguage)
							return ast.StartOffset.Value;
						else
						{
							ITextSnapshotReader reader = Document.CurrentSnapshot.GetReader(ast.StartOffset.Value);
							while (true)
							{
								reader.GoToNextToken();

								IToken tok = reader.Token;
								if (tok == null)
									return reader.Offset;

								if (tok.Key == "OpenCurlyBrace")
								{
									int retval = tok.TextRange.EndOffset;
									reader.GoToNextToken();
									tok = reader.Token;
									if (tok.Key == "CloseCurlyBrace")
									{
										found = true;
										reader.GoToPreviousToken();
										tok = reader.Token;
										return tok.TextRange.EndOffset;
									}
									else
										return retval;
								}
								else if (tok.Key != "Whitespace")
									return reader.Offset;
								else if (tok.Key == "CloseCurlyBrace")
									return reader.Offset;
							}
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Looks for an exact, case-sensitive name among the members of FastReport.ReportScript in
		/// the first source file, and uses only the first match. Returns false when there is no
		/// source file, no such type or no such member.
		/// </summary>
		public bool NavigateToMember(string name)
		{
			if (pj.SourceFiles.Count == 0)
				return false;

			ISourceFile sourceFile = pj.SourceFiles[0];
			if (sourceFile != null && sourceFile.TypeDefinitions.Count > 0)
			{
				foreach (ITypeDefinition type in sourceFile.TypeDefinitions)
				{
					if (type.FullName != "FastReport.ReportScript")
						continue;
					foreach (ITypeMemberDefinition member in type.Members)
					{
						if (member.Name == name)
						{
							DotNetParseData editorData = Document.ParseData as DotNetParseData;

							// suppose that we are going to positioning in generated code
							IAstNode parentNode = editorData.Ast.FindDescendantNode(member.SourceFileLocation.NavigationOffset.Value);
							
							// to avoid problems if code is changed
							if (parentNode == null)
							{
								ActiveView.Selection.CaretOffset = member.SourceFileLocation.NavigationOffset.Value;
								return true;
							}
							// Moves from the node at the navigation offset up to the enclosing
							// declaration, whose children include the body that
							// GetFirstPosOfMethodBody looks for.
							parentNode = parentNode.Parent;

							bool b = false;	
							ActiveView.Selection.StartOffset = GetFirstPosOfMethodBody(parentNode, ref b);

							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the offset just after the ReportScript member with the largest navigation
		/// offset, which is where a new method goes. offsetIgnoringLineCount counts how often that
		/// maximum rose; for members at 120, 80 and 300 in that order it becomes 2. Returns -1
		/// without a source file or ReportScript type, and 0 when no location is known.
		/// </summary>
		private int FindMethodStart(ref int offsetIgnoringLineCount, ref bool curlyBraceFound)
		{
			offsetIgnoringLineCount = 0;

			if (pj.SourceFiles.Count == 0)
				return -1;

			ISourceFile sourceFile = pj.SourceFiles[0];

			if (sourceFile != null && sourceFile.TypeDefinitions.Count > 0)
			{
				foreach (ITypeDefinition type in sourceFile.TypeDefinitions)
				{
					if (type.FullName != "FastReport.ReportScript")
						continue;

					DotNetParseData editorData = Document.ParseData as DotNetParseData;

					// suppose that we are going to positioning in generated code
					int bottomOffset = -1;
					foreach (ITypeMemberDefinition member in type.Members)
					{
						if (member.SourceFileLocation != null && 
							member.SourceFileLocation.NavigationOffset.HasValue && 
							member.SourceFileLocation.NavigationOffset.Value > bottomOffset)
						{
							bottomOffset = member.SourceFileLocation.NavigationOffset.Value;
							offsetIgnoringLineCount++;
						}
					}

					// No member has a location, so the insertion point becomes the inside of the
					// class body, found from the type's own location; curlyBraceFound reports a
					// "{}" body.
					if (bottomOffset == -1)
					{
						// empty class, try to find some other things
						if (type.SourceFileLocations.Count > 0)
						{
							bottomOffset = type.SourceFileLocations[0].NavigationOffset.Value;
							IAstNode parentNode = editorData.Ast.FindDescendantNode(bottomOffset);
							return GetFirstPosOfMethodBody(parentNode.Parent, ref curlyBraceFound);
						}

						return 0;
					}

					// The node at the last member's navigation offset has that member's
					// declaration as its parent, so the declaration's end offset follows the whole
					// member.
					IAstNode pn = editorData.Ast.FindDescendantNode(bottomOffset);
					pn = pn.Parent;
					return pn.EndOffset.Value;
				}
			}

			return -1;
		}

		/// <summary>
		/// Two spaces per level, matching the tab size of 2 set in LoadReport; level 3 gives six
		/// spaces.
		/// </summary>
		private string IndText(int level)
		{
            int indentSize = 2;
			return string.Empty.PadLeft(level * indentSize, ' ');
		}

		/// <summary>
		/// Builds an empty handler in the current script language, inserts it at FindMethodStart's
		/// offset and leaves the caret on the blank line inside it. The type of e comes from the
		/// second parameter of baseType's Report_ManualBuild method, not from methodName. Throws
		/// when that method does not have exactly two parameters, or when no insertion point is
		/// found.
		/// </summary>
		public bool InsertEventHandler(Type baseType, string methodName)
		{
			ParameterInfo[] parameters = baseType.GetMethod("Report_ManualBuild").GetParameters();
			if (parameters.Length != 2)
				throw new Exception("Unknown method signature: " + baseType.ToString());

            string parameterList;
			if (Document.Language is VBSyntaxLanguage)
				parameterList = "(ByVal sender As Object, ByVal e As " + parameters[1].ParameterType.Name + ")";
			else
				parameterList = "(object sender, " + parameters[1].ParameterType.Name + " e)";

			DotNetParseData editorData = Document.ParseData as DotNetParseData;
            int insPos = -1;
			int methodCharNo = 0;
			int tabs = 0;
			bool curlyBraceFound = false;
			string newCode;

			// Find a place for the method body
			insPos = FindMethodStart(ref tabs, ref curlyBraceFound);
            
			// fail if not found
			if (insPos == -1)
				throw new Exception("Cannot find a place for insert code");

			if (Document.Language is VBSyntaxLanguage)
			{
				newCode = Environment.NewLine + IndText(2) + "Protected Sub " + methodName + parameterList + Environment.NewLine;
				// methodCharNo is the length of the text before the body line plus its six-space
				// indent, so insPos + methodCharNo lands at the end of that indent.
				methodCharNo = newCode.Length + IndText(3).Length;
				newCode = newCode + IndText(3) + Environment.NewLine;
				newCode = newCode + IndText(2) + "End Sub" + Environment.NewLine;
			}
			else
			{
				// When the class body was an empty "{}", the header is not preceded by a line
				// break.
				if (curlyBraceFound)
				{
					newCode = IndText(2) + "protected void " + methodName + parameterList + Environment.NewLine;
				}
				else
				{
					newCode = Environment.NewLine + IndText(2) + "protected void " + methodName + parameterList + Environment.NewLine;
				}

				newCode = newCode + IndText(2) + "{" + Environment.NewLine;
				methodCharNo = newCode.Length + IndText(3).Length;				
				newCode = newCode + IndText(3) + Environment.NewLine;
				// A trailing line break is added only when FindMethodStart counted no located
				// members, meaning the handler was placed in an otherwise empty class.
				newCode = newCode + IndText(2) + "}" + (tabs == 0 ? Environment.NewLine : string.Empty);
			}

			// insert code
			Document.InsertText(new InsertChangeType(), insPos, newCode);

			// return editting to the method
			ActiveView.Selection.StartOffset = insPos + methodCharNo;

			return true;
		}

		/// <summary>
		/// Change type passed to Document.InsertText, so that the insertion carries its own key and
		/// description.
		/// </summary>
		private class InsertChangeType : ITextChangeType, IKeyedObject
		{
			public string Description
			{
				get { return "Insert code snippet"; }
			}

			public string Key
			{
				get { return "InsertCodeSnippet"; }
			}

			public InsertChangeType()
			{
			}
		}
    }

    /// <summary>
    /// Has only a private parameterless constructor, so no other class can create an instance.
    /// </summary>
    internal class ToolStripBandCombo : ToolStripComboBox
    {
        ToolStripBandCombo()
        {
        }
    }

    /// <summary>
    /// Draws each item with an icon chosen by band type and text from BandBase.GetInfoString; an
    /// item that is not a band shows the "none" resource text with image 0.
    /// </summary>
    internal class BandTypeComboBox : ComboBox
    {
        ImageList ils;
        IContainer components;


        public BandTypeComboBox()
        {
            InitializeComponent();

            DrawMode = DrawMode.OwnerDrawFixed;

            // The order of these images is the mapping used by iml in OnDrawItem: position 0 is
            // for none or unlisted types and positions 1 to 13 follow the type checks there, so
            // inserting an image shifts every later band.
            ils.Images.Add(Res.GetImage(58));
            ils.Images.Add(Res.GetImage(27));
            ils.Images.Add(Res.GetImage(24));
            ils.Images.Add(Res.GetImage(28));
            ils.Images.Add(Res.GetImage(25));
            ils.Images.Add(Res.GetImage(29));
            ils.Images.Add(Res.GetImage(30));
            ils.Images.Add(Res.GetImage(26));
            ils.Images.Add(Res.GetImage(18));
            ils.Images.Add(Res.GetImage(32));
            ils.Images.Add(Res.GetImage(35));
            ils.Images.Add(Res.GetImage(34));
            ils.Images.Add(Res.GetImage(33));
            ils.Images.Add(Res.GetImage(36));
        }

        /// <summary>
        /// Uses the DPI of the control's form, or of the control when it has no form, read through
        /// reflection of DeviceDpi. Any exception or a missing property falls back to
        /// DrawUtils.ScreenDpi.
        /// </summary>
        private int GetPixelsPerInch(Control control)
        {
            try
            {
                // try to get dpi from form (parent)
                Form form = control.FindForm();
                if (form != null)
                {
                    control = form;
                }

                PropertyInfo dpiProperty = control.GetType().GetProperty("DeviceDpi"); // already in .Net Core 3.0+
                if (dpiProperty != null)
                {
                    return (int)dpiProperty.GetValue(control, null);
                }
            }
            catch
            {
            }

            // Get dpi from graphics								
            return DrawUtils.ScreenDpi;
        }

        /// <summary>
        /// Scale relative to 96 DPI: at 144 DPI this is 1.5, so GetScaledImageSize(c, 4) gives 6
        /// pixels.
        /// </summary>
        private float GetDpiScale(Control control)
        {
            return GetPixelsPerInch(control) / 96.0f;
        }

        private int GetScaledImageSize(Control control, int normalSize)
        {
            return (int)(normalSize * GetDpiScale(control));
        }

        /// <summary>
        /// The image is vertically centred with a scaled 4-pixel margin on the leading side (the
        /// right side in right-to-left mode). Text fills the remaining width with an end ellipsis.
        /// At 96 DPI a 16-pixel image sets border to 16 + 8 = 24; without an image it is 2.
        /// </summary>
        private void DrawComboBoxItem(Control c, DrawItemEventArgs e, Image image, string text)
        {
            Graphics g = e.Graphics;
            int border = 2;

            // draw X if any
            if (image != null)
            {
                Rectangle r = new Rectangle(c.RightToLeft == RightToLeft.Yes ? e.Bounds.Right - image.Width - GetScaledImageSize(c, 4) :
                    e.Bounds.X + GetScaledImageSize(c, 4), e.Bounds.Y + (e.Bounds.Height - image.Height) / 2,
                    image.Width, image.Height);
                g.DrawImage(image, r);
                border = image.Width + GetScaledImageSize(c, 8);
            }

            // draw text
            Rectangle r1 = new Rectangle(c.RightToLeft == RightToLeft.Yes ? e.Bounds.X : e.Bounds.X + border, e.Bounds.Y,
              e.Bounds.Width - border, e.Bounds.Height);
            TextFormatFlags format = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            if (c.RightToLeft == RightToLeft.Yes)
                format |= TextFormatFlags.RightToLeft | TextFormatFlags.Right;
            TextRenderer.DrawText(g, text, e.Font, r1, e.ForeColor, format);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            // An index of -1 draws the edit area with nothing selected, so only the background is
            // drawn.
            if (e.Index < 0)
                return;

            int iml = 0;
            BandBase obj1 = Items[e.Index] as BandBase;
            string s;

            if (obj1 == null)
            {
                s = Res.Get("ComponentsMisc,NoneComponent");
            }
            else
            {
                s = BandBase.GetInfoString(obj1 as BandBase);

                // The first matching test wins, so a type deriving from two listed classes gets
                // the earlier index.
                if (obj1 is ReportTitleBand ) iml = 1;
                else if (obj1 is ReportSummaryBand ) iml = 2;
                else if (obj1 is PageHeaderBand ) iml = 3;
                else if (obj1 is PageFooterBand ) iml = 4;
                else if (obj1 is ColumnHeaderBand ) iml = 5;
                else if (obj1 is ColumnFooterBand ) iml = 6;
                else if (obj1 is DataHeaderBand ) iml = 7;
                else if (obj1 is DataBand ) iml = 8;
                else if (obj1 is DataFooterBand ) iml = 9;
                else if (obj1 is GroupHeaderBand ) iml = 10;
                else if (obj1 is GroupFooterBand ) iml = 11;
                else if (obj1 is ChildBand ) iml = 12;
                else if (obj1 is OverlayBand ) iml = 13;
            }

            Image img = ils.Images[iml];
            DrawComboBoxItem(this, e, img, s);
        }

        /// <summary>
        /// Runs before the constructor adds images, so they are stored at 16×16 and 32-bit depth in
        /// a list owned by components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ils = new ImageList(components);
            SuspendLayout();
            ils.ColorDepth = ColorDepth.Depth32Bit;
            ils.ImageSize = new Size(16, 16);
            ils.TransparentColor = Color.Transparent;
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Same band list as BandTypeComboBox, but drawing is done by SnapHelper.DrawComboBoxItem with
    /// a right-to-left flag instead of local DPI scaling.
    /// </summary>
    internal class ExternalBandTypeComboBox : ComboBox
    {
        ImageList ils;
        IContainer components;


        public ExternalBandTypeComboBox()
        {
            InitializeComponent();

            DrawMode = DrawMode.OwnerDrawFixed;

            // Uses the same order and iml mapping as BandTypeComboBox; both lists must change
            // together to keep the icons consistent.
            ils.Images.Add(Res.GetImage(58));
            ils.Images.Add(Res.GetImage(27));
            ils.Images.Add(Res.GetImage(24));
            ils.Images.Add(Res.GetImage(28));
            ils.Images.Add(Res.GetImage(25));
            ils.Images.Add(Res.GetImage(29));
            ils.Images.Add(Res.GetImage(30));
            ils.Images.Add(Res.GetImage(26));
            ils.Images.Add(Res.GetImage(18));
            ils.Images.Add(Res.GetImage(32));
            ils.Images.Add(Res.GetImage(35));
            ils.Images.Add(Res.GetImage(34));
            ils.Images.Add(Res.GetImage(33));
            ils.Images.Add(Res.GetImage(36));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index < 0)
                return;

            int iml = 0;
            BandBase obj1 = Items[e.Index] as BandBase;
            string s;

            if (obj1 == null)
            {
                s = Res.Get("ComponentsMisc,NoneComponent");
            }
            else
            {
                s = BandBase.GetInfoString(obj1);
                if (obj1 is ReportTitleBand ) iml = 1;
                else if (obj1 is ReportSummaryBand ) iml = 2;
                else if (obj1 is PageHeaderBand ) iml = 3;
                else if (obj1 is PageFooterBand ) iml = 4;
                else if (obj1 is ColumnHeaderBand ) iml = 5;
                else if (obj1 is ColumnFooterBand ) iml = 6;
                else if (obj1 is DataHeaderBand ) iml = 7;
                else if (obj1 is DataBand ) iml = 8;
                else if (obj1 is DataFooterBand ) iml = 9;
                else if (obj1 is GroupHeaderBand ) iml = 10;
                else if (obj1 is GroupFooterBand ) iml = 11;
                else if (obj1 is ChildBand ) iml = 12;
                else if (obj1 is OverlayBand ) iml = 13;
            }

            Image img = ils.Images[iml];
            // Passes only whether right-to-left is on, so layout and scaling are left to
            // SnapHelper.
            SnapHelper.DrawComboBoxItem(this.RightToLeft == RightToLeft.Yes, e, img, s);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ils = new ImageList(components);
            SuspendLayout();
            ils.ColorDepth = ColorDepth.Depth32Bit;
            ils.ImageSize = new Size(16, 16);
            ils.TransparentColor = Color.Transparent;
            ResumeLayout(false);
        }
    }
}
