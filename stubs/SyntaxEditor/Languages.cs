// Stand-in for the syntax-editor library (C# and VB languages, project assembly, syntax tree), written from the designer's calls.
using System.Collections.Generic;
using System.Reflection;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.DotNet;
using ActiproSoftware.Text.Languages.DotNet.Reflection;
using ActiproSoftware.Text.Parsing;

namespace ActiproSoftware.Text.Languages.DotNet
{
    /// <summary>
    /// A .NET language: it only knows whether it is Basic and which project assembly it serves.
    /// </summary>
    public abstract class DotNetSyntaxLanguage : ISyntaxLanguage
    {
        internal IProjectAssembly ProjectAssembly { get; private set; }

        internal virtual bool IsBasic
        {
            get { return false; }
        }

        public void RegisterProjectAssembly(IProjectAssembly projectAssembly)
        {
            ProjectAssembly = projectAssembly;
        }
    }
}

namespace ActiproSoftware.Text.Languages.CSharp.Implementation
{
    public class CSharpSyntaxLanguage : DotNetSyntaxLanguage
    {
    }

    public static class CSharpLexer
    {
        public static IList<string> OtherPreprocessorDirectives { get; } = new List<string>();
    }

    /// <summary>
    /// The project the script belongs to: its referenced assemblies and its source file, which is
    /// the text of the document whose language serves this project.
    /// </summary>
    public class CSharpProjectAssembly : IProjectAssembly
    {
        internal ISourceFileProvider Document;

        public CSharpProjectAssembly(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ICollection<Assembly> AssemblyReferences { get; } = new List<Assembly>();

        public IList<ISourceFile> SourceFiles
        {
            get
            {
                List<ISourceFile> files = new List<ISourceFile>();
                if (Document != null)
                    files.Add(Document.GetSourceFile());
                return files;
            }
        }
    }

    internal interface ISourceFileProvider
    {
        ISourceFile GetSourceFile();
    }
}

namespace ActiproSoftware.Text.Languages.VB.Implementation
{
    public class VBSyntaxLanguage : DotNetSyntaxLanguage
    {
        internal override bool IsBasic
        {
            get { return true; }
        }
    }
}

namespace ActiproSoftware.Text.Languages.DotNet.Reflection
{
    public interface IProjectAssembly
    {
        ICollection<Assembly> AssemblyReferences { get; }

        IList<ISourceFile> SourceFiles { get; }
    }

    public interface ISourceFile
    {
        IList<ITypeDefinition> TypeDefinitions { get; }
    }

    public interface ISourceFileLocation
    {
        /// <summary>
        /// Offset of the declared name in the text.
        /// </summary>
        int? NavigationOffset { get; }
    }

    public interface ITypeDefinition
    {
        string FullName { get; }

        IList<ITypeMemberDefinition> Members { get; }

        IList<ISourceFileLocation> SourceFileLocations { get; }
    }

    public interface ITypeMemberDefinition
    {
        string Name { get; }

        ISourceFileLocation SourceFileLocation { get; }
    }

    internal class SourceFile : ISourceFile
    {
        public IList<ITypeDefinition> TypeDefinitions { get; } = new List<ITypeDefinition>();
    }

    internal class SourceFileLocation : ISourceFileLocation
    {
        public SourceFileLocation(int offset)
        {
            NavigationOffset = offset;
        }

        public int? NavigationOffset { get; }
    }

    internal class TypeDefinition : ITypeDefinition
    {
        public TypeDefinition(string fullName, int offset)
        {
            FullName = fullName;
            SourceFileLocations.Add(new SourceFileLocation(offset));
        }

        public string FullName { get; }

        public IList<ITypeMemberDefinition> Members { get; } = new List<ITypeMemberDefinition>();

        public IList<ISourceFileLocation> SourceFileLocations { get; } = new List<ISourceFileLocation>();
    }

    internal class TypeMemberDefinition : ITypeMemberDefinition
    {
        public TypeMemberDefinition(string name, int offset)
        {
            Name = name;
            SourceFileLocation = new SourceFileLocation(offset);
        }

        public string Name { get; }

        public ISourceFileLocation SourceFileLocation { get; }
    }
}

namespace ActiproSoftware.Text.Languages.DotNet.Implementation
{
    public class DotNetParseData : IParseData
    {
        internal DotNetParseData(IAstNode ast)
        {
            Ast = ast;
        }

        public IAstNode Ast { get; }
    }
}

namespace ActiproSoftware.Text.Languages.DotNet.Ast.Implementation
{
    /// <summary>
    /// A node of the syntax tree: a range of the text with its parent and child nodes.
    /// </summary>
    public class AstNode : IAstNode
    {
        internal AstNode(int start, int end)
        {
            StartOffset = start;
            EndOffset = end;
        }

        public IAstNode Parent { get; internal set; }

        public IList<IAstNode> Children { get; } = new List<IAstNode>();

        public bool HasChildren
        {
            get { return Children.Count > 0; }
        }

        public int? StartOffset { get; internal set; }

        public int? EndOffset { get; internal set; }

        public IAstNode FindDescendantNode(int offset)
        {
            return Find(this, offset);
        }

        internal void Add(IAstNode child)
        {
            if (child is AstNode)
                ((AstNode)child).Parent = this;
            else
                ((MethodBodyNode)child).Parent = this;
            Children.Add(child);
        }

        internal static IAstNode Find(IAstNode node, int offset)
        {
            if (offset < node.StartOffset.Value || offset >= node.EndOffset.Value)
                return null;
            foreach (IAstNode child in node.Children)
            {
                IAstNode found = Find(child, offset);
                if (found != null)
                    return found;
            }
            return node;
        }
    }

    /// <summary>
    /// The braces (or lines) holding a type's members; its children are the member declarations.
    /// </summary>
    public class ClassBody : AstNode
    {
        internal ClassBody(int start, int end)
            : base(start, end)
        {
        }
    }

    /// <summary>
    /// The body of a method or accessor; its child, if any, is the code inside. It derives from
    /// System.Reflection.MethodBody, the type the designer tests body nodes against.
    /// </summary>
    internal class MethodBodyNode : System.Reflection.MethodBody, IAstNode
    {
        public MethodBodyNode(int start, int end)
        {
            StartOffset = start;
            EndOffset = end;
        }

        public IAstNode Parent { get; internal set; }

        public IList<IAstNode> Children { get; } = new List<IAstNode>();

        public bool HasChildren
        {
            get { return Children.Count > 0; }
        }

        public int? StartOffset { get; }

        public int? EndOffset { get; }

        public IAstNode FindDescendantNode(int offset)
        {
            return AstNode.Find(this, offset);
        }

        internal void Add(AstNode child)
        {
            child.Parent = this;
            Children.Add(child);
        }
    }
}
