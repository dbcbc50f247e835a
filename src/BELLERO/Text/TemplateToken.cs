/*
 * Tokens that TemplateText.Read produces: one character, one line break, or an opening or closing
 * bracket.
 */
using System;

namespace BELLERO.Text
{
    public enum TemplateTokenType
    {
        Char,
        NewLine,
        BracketBegin,
        BracketEnd,
    }

    public class TemplateToken
    {
        public TemplateTokenType Type;
        /// <summary>
        /// Index into the Brackets list of the TemplateText that read it; set only for bracket
        /// tokens.
        /// </summary>
        public int Bracket;
        /// <summary>
        /// Set only for Char tokens.
        /// </summary>
        public Char Char;

        public static TemplateToken CreateNewLine()
        {
            return new TemplateToken { Type = TemplateTokenType.NewLine };
        }
        public static TemplateToken CreateChar(char ch)
        {
            return new TemplateToken { Type = TemplateTokenType.Char, Char = ch };
        }
        public static TemplateToken CreateBracketBegin(int bracket)
        {
            return new TemplateToken { Type = TemplateTokenType.BracketBegin, Bracket = bracket };
        }
        public static TemplateToken CreateBracketEnd(int bracket)
        {
            return new TemplateToken { Type = TemplateTokenType.BracketEnd, Bracket = bracket };
        }
    }
}
