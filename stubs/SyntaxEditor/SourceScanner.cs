// Stand-in for the syntax-editor library (the .NET parser), written from the designer's calls: a plain scan of the source.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.DotNet.Ast.Implementation;
using ActiproSoftware.Text.Languages.DotNet.Reflection;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Languages.DotNet.Implementation
{
    internal class Token : IToken
    {
        public Token(string key, int start, int end, string text)
        {
            Key = key;
            TextRange = new TextRange(start, end);
            Text = text;
        }

        public string Key { get; }

        public TextRange TextRange { get; }

        public string Text { get; }

        public int Start
        {
            get { return TextRange.StartOffset; }
        }

        public int End
        {
            get { return TextRange.EndOffset; }
        }

        public bool Is(string text)
        {
            return string.Equals(Text, text, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// What a scan of one text found: its tokens, the classes with their members, and a syntax
    /// tree of namespaces, types, members and bodies.
    /// </summary>
    internal class ScanResult
    {
        public string Text;
        public List<Token> Tokens;
        public SourceFile SourceFile = new SourceFile();
        public AstNode Ast;
    }

    internal static class SourceScanner
    {
        private static readonly string[] TypeKeywords = { "class", "struct", "interface", "enum", "record" };

        private static readonly string[] BasicTypeKeywords = { "class", "structure", "interface", "enum", "module" };

        /// <summary>
        /// The library's parser reads the text with the language's full grammar and builds nodes
        /// down to statements and expressions. This scan only groups tokens into namespaces, types,
        /// members and bodies, and the code inside a body becomes at most one node over its trimmed
        /// text.
        /// </summary>
        public static ScanResult Scan(string text, bool basic)
        {
            ScanResult result = new ScanResult();
            result.Text = text;
            result.Tokens = Tokenize(text, basic);
            result.Ast = new AstNode(0, text.Length + 1);
            List<Token> code = result.Tokens.FindAll(t => t.Key != "Whitespace" && t.Key != "Comment" && t.Key != "PreProcessorDirective");
            if (basic)
                ScanBasic(result, code);
            else
            {
                int p = 0;
                ScanNamespaceMembers(result, code, result.Ast, string.Empty, ref p, false);
            }
            return result;
        }

        /// <summary>
        /// Keywords come out as plain Identifier tokens here, and each other character outside
        /// braces, parentheses and semicolons becomes its own Punctuation token, so "==" is two
        /// tokens. The library's lexer gives keywords and operators token kinds of their own.
        /// </summary>
        private static List<Token> Tokenize(string text, bool basic)
        {
            List<Token> tokens = new List<Token>();
            int n = text.Length;
            int i = 0;
            while (i < n)
            {
                char c = text[i];
                char next = i + 1 < n ? text[i + 1] : '\0';
                int start = i;
                string key;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(text[i]))
                        i++;
                    key = "Whitespace";
                }
                else if ((!basic && c == '/' && next == '/') || (basic && c == '\''))
                {
                    i = LineEnd(text, i);
                    key = "Comment";
                }
                else if (!basic && c == '/' && next == '*')
                {
                    int close = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? n : close + 2;
                    key = "Comment";
                }
                else if (c == '#' && text.Substring(LineStart(text, i), i - LineStart(text, i)).Trim().Length == 0)
                {
                    i = LineEnd(text, i);
                    key = "PreProcessorDirective";
                }
                else if (c == '"' || (!basic && (c == '@' || c == '$') && next == '"'))
                {
                    bool verbatim = basic || c == '@';
                    if (c != '"')
                        i++;
                    i++;
                    while (i < n)
                    {
                        if (text[i] == '"')
                        {
                            if (verbatim && i + 1 < n && text[i + 1] == '"')
                            {
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        if (!verbatim && text[i] == '\\')
                            i++;
                        else if (!verbatim && text[i] == '\n')
                            break;
                        i++;
                    }
                    key = "StringLiteral";
                }
                else if (!basic && c == '\'')
                {
                    i++;
                    while (i < n && text[i] != '\'' && text[i] != '\n')
                        i += text[i] == '\\' ? 2 : 1;
                    i = Math.Min(i + 1, n);
                    key = "CharacterLiteral";
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < n && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                        i++;
                    key = "Identifier";
                    if (basic && string.Equals(text.Substring(start, i - start), "rem", StringComparison.OrdinalIgnoreCase))
                    {
                        i = LineEnd(text, i);
                        key = "Comment";
                    }
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsLetterOrDigit(text[i]) || text[i] == '.'))
                        i++;
                    key = "Number";
                }
                else
                {
                    i++;
                    switch (c)
                    {
                        case '{': key = "OpenCurlyBrace"; break;
                        case '}': key = "CloseCurlyBrace"; break;
                        case '(': key = "OpenParenthesis"; break;
                        case ')': key = "CloseParenthesis"; break;
                        case ';': key = "SemiColon"; break;
                        default: key = "Punctuation"; break;
                    }
                }
                if (i > n)
                    i = n;
                tokens.Add(new Token(key, start, i, text.Substring(start, i - start)));
            }
            return tokens;
        }

        private static int LineStart(string text, int i)
        {
            return i == 0 ? 0 : text.LastIndexOf('\n', i - 1) + 1;
        }

        private static int LineEnd(string text, int i)
        {
            int end = text.IndexOf('\n', i);
            if (end < 0)
                return text.Length;
            return end > i && text[end - 1] == '\r' ? end - 1 : end;
        }

        private static bool IsTypeKeyword(Token t)
        {
            return t.Key == "Identifier" && Array.IndexOf(TypeKeywords, t.Text) >= 0;
        }

        private static bool IsBasicTypeKeyword(Token t)
        {
            return t.Key == "Identifier" && Array.IndexOf(BasicTypeKeywords, t.Text.ToLowerInvariant()) >= 0;
        }

        private static int MatchBrace(List<Token> code, int open)
        {
            int depth = 0;
            for (int i = open; i < code.Count; i++)
            {
                if (code[i].Key == "OpenCurlyBrace")
                    depth++;
                else if (code[i].Key == "CloseCurlyBrace" && --depth == 0)
                    return i;
            }
            return code.Count - 1;
        }

        private static AstNode NameNode(Token name)
        {
            return new AstNode(name.Start, name.End);
        }

        // ---- C# ----

        /// <summary>
        /// Scans namespace members from code[p] up to the closing brace of the namespace (left at p)
        /// or the end of the text.
        /// </summary>
        private static void ScanNamespaceMembers(ScanResult result, List<Token> code, AstNode parent, string prefix, ref int p, bool inBraces)
        {
            while (p < code.Count)
            {
                Token t = code[p];
                if (t.Key == "CloseCurlyBrace")
                {
                    if (inBraces)
                        return;
                    p++;
                    continue;
                }
                if (t.Key == "Identifier" && t.Text == "namespace")
                {
                    int q = p + 1;
                    string name = string.Empty;
                    while (q < code.Count && code[q].Key != "OpenCurlyBrace" && code[q].Key != "SemiColon")
                        name += code[q++].Text;
                    AstNode ns = new AstNode(t.Start, result.Text.Length);
                    if (p + 1 < code.Count)
                        ns.Add(NameNode(code[p + 1]));
                    parent.Add(ns);
                    if (q < code.Count && code[q].Key == "OpenCurlyBrace")
                    {
                        p = q + 1;
                        ScanNamespaceMembers(result, code, ns, prefix + name + ".", ref p, true);
                        if (p < code.Count)
                            ns.EndOffset = code[p++].End;
                    }
                    else
                    {
                        p = q + 1;
                        ScanNamespaceMembers(result, code, ns, prefix + name + ".", ref p, false);
                    }
                    continue;
                }
                // any other declaration runs to its first brace or semicolon
                int r = p;
                int keyword = -1;
                while (r < code.Count && code[r].Key != "OpenCurlyBrace" && code[r].Key != "SemiColon" && code[r].Key != "CloseCurlyBrace")
                {
                    if (keyword < 0 && IsTypeKeyword(code[r]))
                        keyword = r;
                    r++;
                }
                if (r < code.Count && code[r].Key == "OpenCurlyBrace")
                {
                    if (keyword >= 0 && keyword + 1 < r)
                        ScanType(result, code, parent, prefix, p, keyword, ref r);
                    else
                        r = MatchBrace(code, r);
                }
                p = r + 1;
            }
        }

        /// <summary>
        /// Scans a type declared from code[start] whose keyword is code[keyword] and whose body
        /// opens at code[r]; r is left at the closing brace.
        /// </summary>
        private static void ScanType(ScanResult result, List<Token> code, AstNode parent, string prefix, int start, int keyword, ref int r)
        {
            Token name = code[keyword + 1];
            AstNode type = new AstNode(code[start].Start, result.Text.Length);
            type.Add(NameNode(name));
            parent.Add(type);
            ClassBody body = new ClassBody(code[r].Start, result.Text.Length);
            type.Add(body);
            TypeDefinition definition = new TypeDefinition(prefix + name.Text, name.Start);
            result.SourceFile.TypeDefinitions.Add(definition);
            if (code[keyword].Text == "enum")
                r = MatchBrace(code, r);
            else
            {
                r++;
                ScanTypeMembers(result, code, body, definition, ref r);
            }
            if (r < code.Count)
            {
                body.EndOffset = code[r].End;
                type.EndOffset = code[r].End;
            }
        }

        /// <summary>
        /// Scans member declarations from code[q] up to the closing brace of the type (left at q).
        /// </summary>
        private static void ScanTypeMembers(ScanResult result, List<Token> code, ClassBody body, TypeDefinition definition, ref int q)
        {
            while (q < code.Count && code[q].Key != "CloseCurlyBrace")
            {
                if (code[q].Key == "SemiColon")
                {
                    q++;
                    continue;
                }
                int start = q;
                int r = q;
                int depth = 0;
                int firstParen = -1;
                int keyword = -1;
                int assign = -1;
                while (r < code.Count)
                {
                    Token t = code[r];
                    if (t.Key == "OpenParenthesis")
                    {
                        if (depth == 0 && firstParen < 0 && assign < 0)
                            firstParen = r;
                        depth++;
                    }
                    else if (t.Key == "CloseParenthesis")
                        depth--;
                    else if (depth <= 0 && (t.Key == "SemiColon" || t.Key == "CloseCurlyBrace"))
                        break;
                    else if (depth <= 0 && t.Key == "OpenCurlyBrace")
                    {
                        if (assign < 0)
                            break;
                        r = MatchBrace(code, r);
                    }
                    else if (t.Text == "=" && assign < 0 && keyword < 0)
                        assign = r;
                    else if (keyword < 0 && firstParen < 0 && assign < 0 && IsTypeKeyword(t))
                        keyword = r;
                    r++;
                }
                Token name = MemberName(code, start, r, firstParen, keyword, assign);
                AstNode member = new AstNode(code[start].Start, result.Text.Length);
                if (name != null)
                {
                    member.Add(NameNode(name));
                    definition.Members.Add(new TypeMemberDefinition(name.Text, name.Start));
                }
                body.Add(member);
                if (r >= code.Count || code[r].Key == "CloseCurlyBrace")
                {
                    member.EndOffset = code[r - 1].End;
                    q = r;
                    continue;
                }
                if (code[r].Key == "OpenCurlyBrace")
                {
                    int close = MatchBrace(code, r);
                    if (keyword >= 0)
                        member.Add(new ClassBody(code[r].Start, code[close].End));
                    else
                    {
                        MethodBodyNode methodBody = new MethodBodyNode(code[r].Start, code[close].End);
                        int inner = code[r].End;
                        while (inner < code[close].Start && char.IsWhiteSpace(result.Text[inner]))
                            inner++;
                        int innerEnd = code[close].Start;
                        while (innerEnd > inner && char.IsWhiteSpace(result.Text[innerEnd - 1]))
                            innerEnd--;
                        if (inner < innerEnd)
                            methodBody.Add(new AstNode(inner, innerEnd));
                        member.Add(methodBody);
                    }
                    r = close;
                    // a property initializer follows its accessors: "{ get; set; } = value;"
                    if (r + 1 < code.Count && code[r + 1].Text == "=")
                    {
                        while (r + 1 < code.Count && code[r].Key != "SemiColon")
                            r++;
                    }
                }
                member.EndOffset = code[Math.Min(r, code.Count - 1)].End;
                q = r + 1;
            }
        }

        private static Token MemberName(List<Token> code, int start, int end, int firstParen, int keyword, int assign)
        {
            if (keyword >= 0 && keyword + 1 < end)
                return code[keyword + 1];
            int last = firstParen >= 0 ? firstParen : (assign >= 0 ? assign : end);
            // for generic methods, step back over "<...>"
            int i = last - 1;
            if (firstParen >= 0 && i >= start && code[i].Text == ">")
            {
                int depth = 0;
                for (; i >= start; i--)
                {
                    if (code[i].Text == ">")
                        depth++;
                    else if (code[i].Text == "<" && --depth == 0)
                    {
                        i--;
                        break;
                    }
                }
            }
            for (; i >= start; i--)
            {
                if (code[i].Key == "Identifier")
                    return code[i];
            }
            return null;
        }

        // ---- Visual Basic ----

        private static readonly string[] BasicModifiers =
        {
            "public", "private", "protected", "friend", "shared", "overrides", "overridable", "overloads", "partial",
            "shadows", "readonly", "dim", "const", "withevents", "mustoverride", "mustinherit", "notinheritable",
            "notoverridable", "static", "async", "iterator", "default", "writeonly", "widening", "narrowing"
        };

        private class Block
        {
            public string Kind;
            public AstNode Node;
            public AstNode Body;
            public MethodBodyNode MethodBody;
            public TypeDefinition Definition;
            public string Prefix;
        }

        /// <summary>
        /// Scans Basic code line by line: Namespace, Class/Module/Structure, Sub/Function/Property
        /// blocks and one-line members, each closed by its "End" line.
        /// </summary>
        private static void ScanBasic(ScanResult result, List<Token> code)
        {
            // Tokens are grouped by the physical line they start on, so a statement continued with
            // " _" spans several lines and statements joined with ':' share one. The library's
            // Basic parser follows the language's line continuation and statement separators.
            string text = result.Text;
            List<List<Token>> lines = new List<List<Token>>();
            int lineStart = -1;
            foreach (Token t in code)
            {
                int start = LineStart(text, t.Start);
                if (start != lineStart)
                {
                    lines.Add(new List<Token>());
                    lineStart = start;
                }
                lines[lines.Count - 1].Add(t);
            }

            List<Block> stack = new List<Block>();
            stack.Add(new Block { Kind = "root", Node = result.Ast, Prefix = string.Empty });
            for (int li = 0; li < lines.Count; li++)
            {
                List<Token> line = lines[li];
                Block top = stack[stack.Count - 1];
                int k = SkipModifiers(line, 0);
                if (k >= line.Count)
                    continue;
                Token word = line[k];
                Token nextWord = k + 1 < line.Count ? line[k + 1] : null;
                int lineEnd = line[line.Count - 1].End;

                if (word.Is("end") && nextWord != null)
                {
                    string kind = nextWord.Text.ToLowerInvariant();
                    int at = stack.FindLastIndex(b => b.Kind == kind);
                    if (at > 0 && (at == stack.Count - 1 || !IsBasicCodeBlock(top.Kind)))
                    {
                        Block closed = stack[at];
                        closed.Node.EndOffset = lineEnd;
                        int endLineStart = LineStart(text, word.Start);
                        if (closed.Body != null)
                            closed.Body.EndOffset = endLineStart;
                        if (closed.MethodBody != null)
                            CloseMethodBody(result, closed, endLineStart);
                        stack.RemoveRange(at, stack.Count - at);
                    }
                    continue;
                }
                if (IsBasicCodeBlock(top.Kind))
                    continue;

                string w = word.Text.ToLowerInvariant();
                if (w == "namespace" && nextWord != null)
                {
                    string name = string.Empty;
                    for (int i = k + 1; i < line.Count; i++)
                        name += line[i].Text;
                    AstNode ns = new AstNode(line[0].Start, text.Length);
                    ns.Add(NameNode(nextWord));
                    top.Node.Add(ns);
                    stack.Add(new Block { Kind = "namespace", Node = ns, Prefix = top.Prefix + name + "." });
                }
                else if (w == "inherits" || w == "implements" || w == "imports" || w == "option")
                    continue;
                else if (IsBasicTypeKeyword(word) && nextWord != null && nextWord.Key == "Identifier")
                {
                    AstNode type = new AstNode(line[0].Start, text.Length);
                    type.Add(NameNode(nextWord));
                    int bodyStart = NextLineStart(text, lineEnd);
                    ClassBody body = new ClassBody(bodyStart, text.Length);
                    type.Add(body);
                    AddMember(top, type, nextWord);
                    Block block = new Block { Kind = w, Node = type, Body = body, Prefix = top.Prefix + nextWord.Text + "." };
                    if (top.Definition == null && top.Body == null)
                    {
                        block.Definition = new TypeDefinition(top.Prefix + nextWord.Text, nextWord.Start);
                        result.SourceFile.TypeDefinitions.Add(block.Definition);
                    }
                    stack.Add(block);
                }
                else if (top.Body != null)
                {
                    bool hasBody = false;
                    Token name = nextWord;
                    if (w == "sub" || w == "function" || w == "operator")
                        hasBody = !HasWord(line, "mustoverride") && !HasWord(line, "declare");
                    else if (w == "property")
                        hasBody = li + 1 < lines.Count && SkipModifiers(lines[li + 1], 0) < lines[li + 1].Count &&
                            (lines[li + 1][SkipModifiers(lines[li + 1], 0)].Is("get") || lines[li + 1][SkipModifiers(lines[li + 1], 0)].Is("set"));
                    else if (w == "event" || w == "custom")
                        name = line.Find(t => t.Key == "Identifier" && !t.Is("event") && !t.Is("custom") && t.Start > word.Start);
                    else
                        name = word;
                    AstNode member = new AstNode(line[0].Start, lineEnd);
                    AddMember(top, member, name != null && name.Key == "Identifier" ? name : null);
                    if (hasBody)
                    {
                        member.EndOffset = text.Length;
                        Block block = new Block { Kind = w, Node = member };
                        block.MethodBody = new MethodBodyNode(NextLineStart(text, lineEnd), text.Length);
                        stack.Add(block);
                    }
                }
            }
        }

        private static bool IsBasicCodeBlock(string kind)
        {
            return kind == "sub" || kind == "function" || kind == "operator" || kind == "property" || kind == "enum";
        }

        private static void AddMember(Block parent, AstNode member, Token name)
        {
            if (name != null)
                member.Add(NameNode(name));
            (parent.Body ?? parent.Node).Add(member);
            if (parent.Definition != null && name != null)
                parent.Definition.Members.Add(new TypeMemberDefinition(name.Text, name.Start));
        }

        private static void CloseMethodBody(ScanResult result, Block block, int end)
        {
            MethodBodyNode old = block.MethodBody;
            MethodBodyNode body = new MethodBodyNode(old.StartOffset.Value, Math.Max(old.StartOffset.Value, end));
            int inner = body.StartOffset.Value;
            while (inner < end && char.IsWhiteSpace(result.Text[inner]))
                inner++;
            int innerEnd = end;
            while (innerEnd > inner && char.IsWhiteSpace(result.Text[innerEnd - 1]))
                innerEnd--;
            if (inner < innerEnd)
                body.Add(new AstNode(inner, innerEnd));
            block.Node.Add(body);
        }

        private static int SkipModifiers(List<Token> line, int k)
        {
            while (k < line.Count)
            {
                if (line[k].Text == "<")
                {
                    while (k < line.Count && line[k].Text != ">")
                        k++;
                    k++;
                }
                else if (line[k].Key == "Identifier" && Array.IndexOf(BasicModifiers, line[k].Text.ToLowerInvariant()) >= 0)
                    k++;
                else
                    break;
            }
            return k;
        }

        private static bool HasWord(List<Token> line, string word)
        {
            return line.Exists(t => t.Is(word));
        }

        private static int NextLineStart(string text, int offset)
        {
            int nl = text.IndexOf('\n', offset);
            return nl < 0 ? text.Length : nl + 1;
        }
    }
}
