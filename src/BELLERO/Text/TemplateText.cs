/*
 * Parses a template into literal text and bracketed variables, then renders it against named
 * record fields into a string or a file. FromReader uses Read to turn the text into tokens and
 * splits them into Parts and Variables, so that each variable sits between two parts. Write and
 * MakeString emit the parts in order and call Value for each variable. Include, If and executed
 * variables build child TemplateText objects with CreateChild, and PropagateProperties copies the
 * expansion chain into a child before it renders. That chain, Expands, drives relative include
 * paths, cycle detection and the location list in error messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;

using BELLERO.Text;
using BELLERO.Text.Properties;

namespace BELLERO.Text
{
    public class TemplateText
    {
        /// <summary>
        /// Encoding and line-break style of the source file. FromFile sets it and children receive
        /// it; Write(path, ...) needs it to create the output writer.
        /// </summary>
        public TextFileFormat FileFormat;
        /// <summary>
        /// Bracket pairs recognised in the text; a pair's position in this list is the bracket
        /// index that tokens and variables carry. Children share this same list object, not a copy.
        /// </summary>
        public List<TemplateBracket> Brackets;
        /// <summary>
        /// Written wherever the source has CR, LF or CRLF, so the output uses one line-break style;
        /// FromFile replaces it with the file's detected style.
        /// </summary>
        public string NewLine = "\r\n";
        public string RootPath;

        public List<string> Parts;				// length = (#Variables + 1)
        /// <summary>
        /// Variables[i] is rendered right after Parts[i]; the last part has no variable after it.
        /// </summary>
        public List<TemplateVariable> Variables;
        /// <summary>
        /// Built from Brackets at the start of FromReader, and Read depends on them. FromReader
        /// must therefore run before Read is used, including by TemplateVariable.CreateIf through
        /// its parent.
        /// </summary>
        protected char[] BracketBegins;
        protected char[] BracketEnds;

        /// <summary>
        /// Variables currently being expanded, innermost first, because AddExpand inserts at the
        /// front.
        /// </summary>
        protected List<TemplateVariable> Expands = new List<TemplateVariable>();


        /// <summary>
        /// Default pairs are 〔〕 for conditions, 《》 for includes and 【】 for plain values, at bracket
        /// indices 0, 1 and 2.
        /// </summary>
        public TemplateText()
        {
            Brackets = new List<TemplateBracket>();
            Brackets.Add(new TemplateBracket('〔', '〕', TemplateVariableType.If));
            Brackets.Add(new TemplateBracket('《', '》', TemplateVariableType.Include));
            Brackets.Add(new TemplateBracket('【', '】', TemplateVariableType.Normal));
        }
        /// <summary>
        /// Base for relative include paths: the path of the innermost include being expanded. It
        /// falls back to RootPath when no entry in Expands has a path, as at top level or inside a
        /// Normal or If expansion.
        /// </summary>
        public string Path
        {
            get
            {
                foreach (var v in Expands)
                {
                    if (v.Path != null)
                        return v.Path;
                }
                return RootPath;
            }
        }

        /// <summary>
        /// Builds an error message listing the expansion chain from innermost to outermost. Each
        /// entry shows its text and line number, followed by either the name (and any non-zero
        /// offset) of the enclosing include or a file. That file comes from the next entry's Path,
        /// and the last entry uses RootPath.
        /// </summary>
        protected Exception Exception(string err, List<TemplateVariable> expands)
        {
            var message = new StringBuilder();
            message.Append(err);
            message.Append("\r\n");
            int startLen = expands.Count;
            for (int i = 0; i < startLen; i++)
            {
                var a = expands[i];
                var b = (i + 1 < startLen) ? expands[i + 1] : null;
                var fn = (b == null) ? RootPath : b.Path;

                message.Append("\r\n");
                StrUtil.Append(message, a.Text, "\r\n", 32);
                message.Append(" ");
                if (b != null && b.Type == TemplateVariableType.Include)
                {
                    message.Append(a.LineNo);
                    message.Append(": ");
                    message.Append(b.Name);
                    if (b.Offset != 0)
                    {
                        message.Append("[");
                        message.Append(b.Offset);
                        message.Append("]");
                    }
                }
                else
                {
                    message.Append(a.LineNo);
                    message.Append(": ");
                    message.Append(fn);
                }
            }

            return new Exception(message.ToString());
        }
        /// <summary>
        /// Puts v in front of a copy of Expands, so the failing variable is reported first and
        /// Expands itself is left unchanged.
        /// </summary>
        public Exception Exception(string err, TemplateVariable v)
        {
            var expands = new List<TemplateVariable>(Expands);
            expands.Insert(0, v);
            return Exception(err, expands);
        }

        /// <summary>
        /// Pushes v onto the expansion chain after a cycle check. A Normal variable whose name is
        /// already being expanded throws, and so does an include whose resolved Path is already
        /// open. Entries of another type never collide, and If variables are not checked.
        /// </summary>
        public void AddExpand(TemplateVariable v)
        {
            foreach (var e in Expands)
            {
                if (e.Type != v.Type)
                    continue;
                switch (v.Type)
                {
                    case TemplateVariableType.Normal:
                        if (v.Name == e.Name)
                            throw Exception(BELLERO.Text.Properties.Resources.StringErrValueCyclic, v);
                        break;
                    case TemplateVariableType.Include:
                        if (v.Path == e.Path)
                            throw Exception(BELLERO.Text.Properties.Resources.StringErrIncludeCyclic, v);
                        break;
                }
            }
            Expands.Insert(0, v);
        }

        /// <summary>
        /// Parses body as a separate template that shares Brackets, RootPath, NewLine and
        /// FileFormat with this one; its line numbers restart at 1. Its Expands starts empty, so
        /// callers run PropagateProperties before rendering it.
        /// </summary>
        public TemplateText CreateChild(string body)
        {
            using (var reader = new StringReader(body))
            {
                var child = new TemplateText();
                child.RootPath = RootPath;
                child.NewLine = NewLine;
                child.Brackets = Brackets;
                child.FileFormat = FileFormat;
                child.FromReader(reader, 1);

                return child;
            }
        }
        /// <summary>
        /// Gives child a copy of the current chain, so child.AddExpand grows the copy and this
        /// object's Expands stays as it was. Callers run it just before each child render because
        /// the chain can differ between renders.
        /// </summary>
        public void PropagateProperties(TemplateText child)
        {
            child.Expands = Expands.GetRange(0, Expands.Count);
        }

        /// <summary>
        /// Returns the next token, or null at the end of input. CR, LF and CRLF each give one
        /// NewLine token. A character found in BracketBegins, then BracketEnds, gives a bracket
        /// token carrying its index; anything else becomes a Char token.
        /// </summary>
        public TemplateToken Read(TextReader reader)
        {
            int ir = reader.Read();
            if (ir < 0)
                return null;
            char ch = (char)ir;

            if (ch == '\r')
            {
                if (reader.Peek() == '\n')
                    reader.Read();
                return TemplateToken.CreateNewLine();
            }
            else if (ch == '\n')
            {
                return TemplateToken.CreateNewLine();
            }

            int tk;
            if ((tk = Array.IndexOf(BracketBegins, ch)) >= 0)
                return TemplateToken.CreateBracketBegin(tk);
            if ((tk = Array.IndexOf(BracketEnds, ch)) >= 0)
                return TemplateToken.CreateBracketEnd(tk);

            return TemplateToken.CreateChar(ch);
        }

        protected void AddNewValue(int bracket, string value, int lineNo)
        {
            // The bracket index chooses the variable type; lineNo is where the outermost opening
            // bracket was read.
            var v = TemplateVariable.Create(bracket, Brackets[bracket].Type, value, this, lineNo);
            Variables.Add(v);
        }

        public char[] CalcBracketBegins()
        {
            var brackets = new char[Brackets.Count];
            for (int i = 0; i < Brackets.Count; i++)
                brackets[i] = Brackets[i].Begin;
            return brackets;
        }
        public char[] CalcBracketEnds()
        {
            var brackets = new char[Brackets.Count];
            for (int i = 0; i < Brackets.Count; i++)
                brackets[i] = Brackets[i].End;
            return brackets;
        }

        /// <summary>
        /// Text between outermost brackets, brackets included, becomes one variable, and nested
        /// brackets only add depth. A closing character that matches no open bracket stays as text.
        /// One that matches an outer bracket also closes any brackets opened inside it. Example:
        /// a【b《c】d gives the parts a and d and one Normal variable, 【b《c】.
        /// </summary>
        public void FromReader(TextReader reader, int lineNo = 1)
        {
            BracketBegins = CalcBracketBegins();
            BracketEnds = CalcBracketEnds();

            Parts = new List<string>();
            Variables = new List<TemplateVariable>();

            var part = new StringBuilder();
            var open = new Stack<int>();
            TemplateToken tk;
            int startLineNo = 0;
            while ((tk = Read(reader)) != null)
            {
                switch (tk.Type)
                {
                    case TemplateTokenType.BracketBegin:
                        // Only an outermost opening bracket ends the current literal part.
                        if (open.Count == 0)
                        {
                            Parts.Add(part.ToString());
                            part.Length = 0;
                            startLineNo = lineNo;
                        }
                        part.Append(Brackets[tk.Bracket].Begin);
                        open.Push(tk.Bracket);
                        break;

                    case TemplateTokenType.BracketEnd:
                        part.Append(Brackets[tk.Bracket].End);
                        if (open.Contains(tk.Bracket))
                        {
                            // Pops down to the matching index, dropping inner brackets that were
                            // never closed.
                            while (open.Pop() != tk.Bracket)
                                ;// do nothing
                            if (open.Count == 0)
                            {
                                // The stack can only empty when the outermost bracket matches, so
                                // the closing pair here is the one that opened the variable.
                                AddNewValue(tk.Bracket, part.ToString(), startLineNo);
                                part.Length = 0;
                            }
                        }
                        break;

                    case TemplateTokenType.NewLine:
                        part.Append(NewLine);
                        lineNo++;
                        break;

                    case TemplateTokenType.Char:
                        part.Append(tk.Char);
                        break;
                }
            }
            // An unclosed bracket stays as literal text: it is joined to the part flushed when it
            // opened, so Parts still has one more entry than Variables. Example: a【b gives the
            // single part a【b.
            if (open.Count > 0)
                Parts[Parts.Count - 1] += part.ToString();
            else
                Parts.Add(part.ToString());
        }

        /// <summary>
        /// RootPath is set before parsing so that errors raised while variables are parsed can name
        /// the file.
        /// </summary>
        public void FromFile(string path, int defaultCodePage, string defaultNewLine)
        {
            RootPath = path;
            FileFormat = TextFileFormat.FromFile(path, defaultCodePage, defaultNewLine);
            var encoding = FileFormat.GetEncoding();
            using (var sr = new StreamReader(path, encoding))
            {
                NewLine = FileFormat.NewLine;
                FromReader(sr);
            }
        }

        public void Write(string path, List<string> names, List<List<string>> records, int index)
        {
            using (var writer = FileFormat.CreateWriter(path))
            {
                Write(writer, names, records, index);
            }
        }
        /// <summary>
        /// index selects the current record in records; variables with an offset read the record
        /// just before or after it.
        /// </summary>
        public void Write(StreamWriter writer, List<string> names, List<List<string>> records, int index)
        {
            for (int i = 0; i < Parts.Count; i++)
            {
                writer.Write(Parts[i]);
                if (i < Variables.Count)
                    writer.Write(Value(i, names, records, index));
            }
        }
        public void Write(StreamWriter writer, List<string> names, List<string> record)
        {
            var records = new List<List<string>>();
            records.Add(record);
            Write(writer, names, records, 0);
        }
        /// <summary>
        /// With no names, every Normal value and every condition lookup is an empty string, but
        /// includes are still rendered.
        /// </summary>
        public void Write(StreamWriter writer)
        {
            var records = new List<List<string>>();
            records.Add(new List<string>());
            Write(writer, new List<string>(), records, 0);
        }

        public string MakeString(List<string> names, List<List<string>> records, int index)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Parts.Count; i++)
            {
                sb.Append(Parts[i]);
                if (i < Variables.Count)
                    sb.Append(Value(i, names, records, index));
            }
            return sb.ToString();
        }
        public string MakeString(List<string> names, List<string> record)
        {
            var records = new List<List<string>>();
            records.Add(record);
            return MakeString(names, records, 0);
        }

        /// <summary>
        /// Dispatches on the variable type; the final return covers any type with no case.
        /// </summary>
        protected string Value(int valueIndex, List<string> names, List<List<string>> records, int index)
        {
            switch (Variables[valueIndex].Type)
            {
                case TemplateVariableType.Normal:
                    return ValueNormal(valueIndex, names, records, index);
                case TemplateVariableType.Include:
                    return ValueInclude(valueIndex, names, records, index);
                case TemplateVariableType.If:
                    return ValueIf(valueIndex, names, records, index);
            }
            return "";
        }
        /// <summary>
        /// Post-processes a variable's text in a fixed order. First comes HTML escaping, where '*'
        /// encodes everything and replaces the '&lt;' and '&gt;' options. Then tabs become TabWidth
        /// spaces, then HtmlUtil.AppendBr runs. Last, 'x' parses the result as a template and
        /// renders it with the same records. Because escaping runs first, the executed template
        /// sees the escaped text.
        /// </summary>
        protected string ExpandValue(string text, int valueIndex, List<string> names, List<List<string>> records, int index)
        {
            var v = Variables[valueIndex];

            if ((v.Flags & TemplateVariableFlags.EncodeAll) != 0)
            {
                text = WebUtility.HtmlEncode(text);
            }
            else
            {
                if ((v.Flags & TemplateVariableFlags.EncodeLt) != 0)
                    text = text.Replace("<", "&lt;");
                if ((v.Flags & TemplateVariableFlags.EncodeGt) != 0)
                    text = text.Replace(">", "&gt;");
            }
            if ((v.Flags & TemplateVariableFlags.ConvertTab) != 0)
            {
                var tab = new string(' ', v.TabWidth);
                text = text.Replace("\t", tab);
            }
            if ((v.Flags & TemplateVariableFlags.AppendBr) != 0)
            {
                text = HtmlUtil.AppendBr(text);
            }
            if ((v.Flags & TemplateVariableFlags.Execute) != 0)
            {
                // The child inherits the chain plus v, so AddExpand throws if v is already being
                // expanded; this stops a value or include that refers to itself.
                var child = CreateChild(text);
                PropagateProperties(child);
                child.AddExpand(v);

                return child.MakeString(names, records, index);
            }

            return text;
        }
        protected string ValueNormal(int valueIndex, List<string> names, List<List<string>> records, int index)
        {
            var v = Variables[valueIndex];
            string name = v.Name;
            int offset = v.Offset;
            // Offset is -1, 0 or 1, selecting the previous, current or next record; a record
            // outside the list gives an empty string. Example: index 0 with offset -1 gives i = -1
            // and an empty result.
            int i = index + offset;
            if (i < 0 || i >= records.Count)
                return "";
            string text = Value(name, names, records[i]);

            return ExpandValue(text, valueIndex, names, records, index);
        }
        protected string ValueInclude(int valueIndex, List<string> names, List<List<string>> records, int index)
        {
            var v = Variables[valueIndex];

            // breakdown the name of include file
            PropagateProperties(v.Templates[0]);
            // The file name is itself a template, so it can contain values from the current
            // record.
            string name = v.Templates[0].MakeString(names, records, index);
            // A rooted name is used as is; otherwise it is resolved against the folder of Path,
            // which is the innermost include or RootPath. v.Path is stored on the variable, and
            // AddExpand and Path compare it when the text is executed.
            if (System.IO.Path.IsPathRooted(name))
                v.Path = name;
            else
                v.Path = PathUtil.Append(PathUtil.FolderPath(Path), name);

            // include
            Encoding encoding = FileFormat.GetEncoding();
            string text = null;
            // The file is read with the template's own encoding. Any failure to read gives an
            // empty string when the '?' option is set; otherwise the error is rethrown with the
            // chain.
            try
            {
                using (var reader = new StreamReader(v.Path, encoding))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                if ((v.Flags & TemplateVariableFlags.IgnoreFileNotFound) != 0)
                    return "";

                throw Exception(String.Format(BELLERO.Text.Properties.Resources.StringErrIncludeFailed, e.Message), v);
            }
            // Without 'x' the file's text is inserted as literal text after escaping; only 'x'
            // runs it as a template.
            return ExpandValue(text, valueIndex, names, records, index);
        }
        protected string ValueIf(int valueIndex, List<string> names, List<List<string>> records, int index)
        {
            var v = Variables[valueIndex];
            string name = v.Name;
            int offset = v.Offset;
            int i = index + offset;
            if (i < 0 || i >= records.Count)
                return "";

            // Templates[1] is the then branch and Templates[2] the else branch.
            int branch = 1;
            // The '?' form tests whether the rendered name exists as a file relative to the folder
            // of Path. Otherwise the named field must match Regex, which is '.+' when no operator
            // was given, so an empty or missing field takes the else branch.
            if ((v.Flags & TemplateVariableFlags.IfFname) != 0)
            {
                PropagateProperties(v.Templates[0]);
                name = v.Templates[0].MakeString(names, records, index);
                if (!System.IO.File.Exists(PathUtil.Append(PathUtil.FolderPath(Path), name)))
                    branch = 2;
            }
            else
            {
                string text = Value(name, names, records[i]);
                if (!v.Regex.IsMatch(text))
                    branch = 2;
            }

            // Only the chosen branch is rendered, so values and includes in the other branch are
            // never evaluated.
            PropagateProperties(v.Templates[branch]);
            return v.Templates[branch].MakeString(names, records, index);
        }

        /// <summary>
        /// Returns the value in the first column whose name equals name, so a duplicate name uses
        /// its first column. An unknown name, or a record shorter than that column, gives an empty
        /// string.
        /// </summary>
        protected static string Value(string name, List<string> names, List<string> values)
        {
            for (int i = 0; i < names.Count; i++)
            {
                if (names[i] != name)
                    continue;

                if (i < values.Count)
                    return values[i];
                return "";
            }
            return "";
        }
    }
}
