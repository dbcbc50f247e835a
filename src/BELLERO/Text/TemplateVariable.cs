/*
 * Parses the text of one bracketed template variable, brackets included, into its type, options,
 * record offset, name and, for includes and conditions, child templates. TemplateText calls Create
 * while splitting its own text. Create records the position and raw text, then hands the value to
 * one parser per type. Each parser expects value[0] and the last character to be the bracket pair
 * and works on the text between them. Errors go through the parent's Exception, so they list this
 * variable and the expansion chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

using BELLERO.Text.Properties;

namespace BELLERO.Text
{
    public enum TemplateVariableType
    {
        Normal,
        Include,
        If,
    }

    /// <summary>
    /// Options of a template variable; one flag for each option character.
    /// </summary>
    [Flags]
    public enum TemplateVariableFlags
    {
        None = 0,
        IgnoreFileNotFound = 0x01,	// ?
        EncodeLt = 0x02,			// <
        EncodeGt = 0x04,			// >
        ConvertTab = 0x08,			// t
        EncodeAll = 0x10,			// *
        AppendBr = 0x20,			// b
        Execute = 0x40,				// x
        IfFname = 0x80,				// 〔?name:...〕
    }

    public class TemplateVariable
    {
        /// <summary>
        /// Index of the bracket pair in the parent's Brackets.
        /// </summary>
        public int BracketIndex;
        /// <summary>
        /// Line of the opening bracket in the template that holds it, counted from 1.
        /// </summary>
        public int LineNo;
        /// <summary>
        /// Raw text including the brackets, used in error messages.
        /// </summary>
        public string Text;

        public TemplateVariableType Type;
        public TemplateVariableFlags Flags;
        /// <summary>
        /// Spaces per tab for the 't' option; a digit right after 't' replaces this default of 4.
        /// </summary>
        public int TabWidth = 4;
        /// <summary>
        /// Record offset from the current record: a Normal variable checks it stays within -1..1,
        /// an If sets -1 or 1, and an include keeps 0.
        /// </summary>
        public int Offset;
        public string Name;
        /// <summary>
        /// Condition tested against the field value of an If variable.
        /// </summary>
        public Regex Regex;
        /// <summary>
        /// For an include, [0] is the file-name template. For an If, [0] is the name template, [1]
        /// the then branch and [2] the else branch.
        /// </summary>
        public TemplateText[] Templates;
        /// <summary>
        /// Resolved include path, set each time the include is rendered; it is null until then and
        /// for other types.
        /// </summary>
        public string Path;

        public static bool CanNewLine(TemplateVariableType type)
        {
            return type == TemplateVariableType.If;
        }
        /// <summary>
        /// Returns null for a type with no parser; each of the enum's three values has one.
        /// </summary>
        public static TemplateVariable Create(int index, TemplateVariableType type, string value, TemplateText parent, int lineNo)
        {
            var v = new TemplateVariable();
            v.LineNo = lineNo;
            v.BracketIndex = index;
            v.Type = type;
            v.Text = value;
            switch (type)
            {
                case TemplateVariableType.Normal:
                    v.CreateNormal(index, value, parent);
                    break;
                case TemplateVariableType.Include:
                    v.CreateInclude(index, value, parent);
                    break;
                case TemplateVariableType.If:
                    v.CreateIf(index, value, parent);
                    break;
                default:
                    return null;
            }
            return v;
        }

        /// <summary>
        /// Splits 【options:name】, or a name with optional leading signs. With a colon, everything
        /// between the opening bracket and the first colon is options, and the rest, minus the
        /// closing bracket, is the name. Example: 【+b:NAME】 gives options +b and name NAME. Without
        /// a colon, only '+' and '-' may come before the name.
        /// </summary>
        protected void CreateNormal(int index, string value, TemplateText parent)
        {
            Offset = 0;

            string opt;
            int colon = value.IndexOf(':');
            if (colon > 0)
            {
                opt = value.Substring(1, colon - 1);
                Name = value.Substring(colon + 1, value.Length - colon - 2);
            }
            else
            {
                var chars = new char[] { '+', '-' };
                // The index that StrUtil.IndexOfNotAny returns over the inner text splits the sign
                // prefix from the name; a negative result leaves both options and name empty.
                int optLast = StrUtil.IndexOfNotAny(value, chars, 1, value.Length - 2);
                if (optLast < 0)
                {
                    opt = "";
                    Name = "";
                }
                else
                {
                    opt = value.Substring(1, optLast - 1);
                    Name = value.Substring(optLast, value.Length - optLast - 1);
                }
            }
            // Each option character adds a flag. '+' and '-' add up, so +- cancels to 0, and any
            // other character throws.
            for (int i = 0; i < opt.Length; i++)
            {
                switch (opt[i])
                {
                    case '+':
                        Offset++;
                        break;
                    case '-':
                        Offset--;
                        break;
                    case '?':
                        Flags |= TemplateVariableFlags.IgnoreFileNotFound;
                        break;
                    case '<':
                        Flags |= TemplateVariableFlags.EncodeLt;
                        break;
                    case '>':
                        Flags |= TemplateVariableFlags.EncodeGt;
                        break;
                    case 't':
                        Flags |= TemplateVariableFlags.ConvertTab;
                        // Only one digit is read, so the width ranges from 0 to 9; the digit is
                        // consumed so it is not taken as an option.
                        if (i + 1 < opt.Length && opt[i + 1] >= '0' && opt[i + 1] <= '9')
                        {
                            TabWidth = opt[i + 1] - '0';
                            i++;
                        }
                        break;
                    case '*':
                        Flags |= TemplateVariableFlags.EncodeAll;
                        break;
                    case 'b':
                        Flags |= TemplateVariableFlags.AppendBr;
                        break;
                    case 'x':
                        Flags |= TemplateVariableFlags.Execute;
                        break;
                    default:
                        throw parent.Exception(String.Format(BELLERO.Text.Properties.Resources.StringErrUnknownNormalOption, opt[i]), this);
                }
            }

            // Two signs in the same direction, such as ++, give an offset outside -1..1 and throw.
            if (Offset > 1 || Offset < -1)
                throw parent.Exception(BELLERO.Text.Properties.Resources.StringErrTvOffsetOutOfRange, this);
        }
        /// <summary>
        /// Takes the same option letters as Normal except the signs, which throw, so an include
        /// always has offset 0. Without a colon, the whole inner text is the file name.
        /// </summary>
        protected void CreateInclude(int index, string value, TemplateText parent)
        {
            int colon = value.IndexOf(':');
            if (colon > 0)
            {
                string opt = value.Substring(1, colon - 1);
                Name = value.Substring(colon + 1, value.Length - colon - 2);
                for (int i = 0; i < opt.Length; i++)
                {
                    switch (opt[i])
                    {
                        case '?':
                            Flags |= TemplateVariableFlags.IgnoreFileNotFound;
                            break;
                        case '<':
                            Flags |= TemplateVariableFlags.EncodeLt;
                            break;
                        case '>':
                            Flags |= TemplateVariableFlags.EncodeGt;
                            break;
                        case 't':
                            Flags |= TemplateVariableFlags.ConvertTab;
                            if (i + 1 < opt.Length && opt[i + 1] >= '0' && opt[i + 1] <= '9')
                            {
                                TabWidth = opt[i + 1] - '0';
                                i++;
                            }
                            break;
                        case '*':
                            Flags |= TemplateVariableFlags.EncodeAll;
                            break;
                        case 'b':
                            Flags |= TemplateVariableFlags.AppendBr;
                            break;
                        case 'x':
                            Flags |= TemplateVariableFlags.Execute;
                            break;
                        default:
                            throw parent.Exception(String.Format(BELLERO.Text.Properties.Resources.StringErrUnknownIncludeOption, opt[i]), this);
                    }
                }
            }
            else
            {
                Name = value.Substring(1, value.Length - 2);
            }

            // The name is parsed as a template so it can be rendered into a path for each record.
            Templates = new TemplateText[1];
            Templates[0] = parent.CreateChild(Name);
        }
        protected void CreateIf(int index, string value, TemplateText parent)
        {
            string cond, body;
            char sep;

            // If the first inner character is |, ｜, : or ：, it names the separator, and the
            // condition runs to the separator's next occurrence. Example: 〔|A|X|Y〕 gives condition
            // A and body X|Y.
            if (new char[] { '|', '｜', ':', '：' }.Contains(value[1]))
            {
                sep = value[1];
                int sepIndex = value.IndexOf(sep, 2);
                if (sepIndex < 0)
                    throw parent.Exception(BELLERO.Text.Properties.Resources.StringErrIfColonNotFound, this);
                cond = value.Substring(2, sepIndex - 2);
                body = value.Substring(sepIndex + 1, value.Length - (sepIndex + 1) - 1);
            }
            else
            {
                // Without the leading form, only ｜ and : act as separators, so | and ： stay part
                // of the condition.
                var chars = new char[] { '｜', ':' };
                int sepIndex = value.IndexOfAny(chars);
                if (sepIndex < 0)
                    throw parent.Exception(BELLERO.Text.Properties.Resources.StringErrIfColonNotFound, this);

                sep = value[sepIndex];
                cond = value.Substring(1, sepIndex - 1);
                body = value.Substring(sepIndex + 1, value.Length - (sepIndex + 1) - 1);
            }

            // A leading + or - reads the next or previous record. A leading ? makes the rest a
            // file name whose existence is tested. Only one such prefix is taken.
            switch (cond[0])
            {
                case '+':
                    cond = cond.Substring(1);
                    Offset = 1;
                    break;
                case '-':
                    cond = cond.Substring(1);
                    Offset = -1;
                    break;
                case '?':
                    cond = cond.Substring(1);
                    Flags |= TemplateVariableFlags.IfFname;
                    break;
            }

            bool hasIfFname = ((Flags & TemplateVariableFlags.IfFname) != 0);
            char[] condOp = { '~', '=' };
            // No operator means the field must be non-empty. ~= is a case-sensitive regular
            // expression and == is exact case-sensitive equality. ~ is a case-insensitive regular
            // expression and = is exact case-insensitive equality. The first ~ or = ends the name.
            // Example: A=abc gives name A and ^abc$ ignoring case, so ABC matches.
            int condOpIndex = hasIfFname ? -1 : cond.IndexOfAny(condOp);
            if (condOpIndex < 0)
            {
                Name = cond;
                Regex = new Regex(".+", RegexOptions.Compiled | RegexOptions.CultureInvariant);
            }
            else
            {
                Name = cond.Substring(0, condOpIndex);
                bool hasNext = condOpIndex + 1 < cond.Length;
                if (cond[condOpIndex] == '~' && hasNext && cond[condOpIndex + 1] == '=')
                {
                    string regx = cond.Substring(condOpIndex + 2);
                    Regex = new Regex(regx, RegexOptions.Compiled | RegexOptions.CultureInvariant);
                }
                else if (cond[condOpIndex] == '=' && hasNext && cond[condOpIndex + 1] == '=')
                {
                    // Escaped and anchored, so the whole value must equal the literal text.
                    var regx = "^" + Regex.Escape(cond.Substring(condOpIndex + 2)) + "$";
                    Regex = new Regex(regx, RegexOptions.Compiled | RegexOptions.CultureInvariant);
                }
                else if (cond[condOpIndex] == '~')
                {
                    var regx = cond.Substring(condOpIndex + 1);
                    Regex = new Regex(regx, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
                }
                else
                {
                    var regx = "^" + Regex.Escape(cond.Substring(condOpIndex + 1)) + "$";
                    Regex = new Regex(regx, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
                }
            }

            // Splits the body at the first separator outside nested brackets; later separators
            // stay in the else branch. The body is read with the parent's brackets and line break.
            // Example: with separator :, 【a:b】:X:Y gives then 【a:b】 and else X:Y.
            int branch = 0;
            var branches = new StringBuilder[] { new StringBuilder(), new StringBuilder() };
            var open = new Stack<int>();
            using (var branchReader = new StringReader(body))
            {
                TemplateToken tk;
                while ((tk = parent.Read(branchReader)) != null)
                {
                    switch (tk.Type)
                    {
                        case TemplateTokenType.BracketBegin:
                            branches[branch].Append(parent.Brackets[tk.Bracket].Begin);
                            open.Push(tk.Bracket);
                            break;

                        case TemplateTokenType.BracketEnd:
                            branches[branch].Append(parent.Brackets[tk.Bracket].End);
                            if (open.Contains(tk.Bracket))
                            {
                                while (open.Pop() != tk.Bracket)
                                    ;// do nothing
                            }
                            break;

                        case TemplateTokenType.NewLine:
                            branches[branch].Append(parent.NewLine);
                            break;

                        case TemplateTokenType.Char:
                            if (open.Count == 0 && tk.Char == sep && branch == 0)
                                branch = 1;
                            else
                                branches[branch].Append(tk.Char);
                            break;
                    }
                }
            }

            // Each piece becomes a child template with line numbers from 1. The name is parsed
            // too, and the ? form renders it into a file name.
            Templates = new TemplateText[3];
            Templates[0] = parent.CreateChild(Name);
            Templates[1] = parent.CreateChild(branches[0].ToString());
            Templates[2] = parent.CreateChild(branches[1].ToString());
        }
    }
}
