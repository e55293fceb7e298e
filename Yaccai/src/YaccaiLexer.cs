/*
 * Turns the character stream into tokens for YaccaiParser. mTokens looks at one or a few
 * characters ahead without consuming them and picks exactly one match method, which consumes the
 * token's characters and sets state.type, plus state.text for string and char literals and
 * state.channel for whitespace and comments. Identifiers are matched by shape first and only then
 * looked up among the keywords. Numbers are classed by scanning past the leading digits for a dot
 * followed by a digit. Symbols are tried in table order, and a failed rule raises an ANTLR
 * recognition exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;
using static Yaccai.YaccaiParser;

namespace Yaccai
{
    /// <summary>
    /// Splits the input into the tokens that YaccaiParser matches. The token types are the
    /// constants declared in YaccaiParser. Whitespace and comments go to the hidden channel.
    /// </summary>
    internal class YaccaiLexer : Lexer
    {
        /// <summary>
        /// Reserved words; a word that is one of these is never an IDENTIFIER.
        /// </summary>
        private static readonly Dictionary<string, int> keywords = new Dictionary<string, int>
        {
            { "new", TOK_KW_NEW }, { "create", TOK_KW_CREATE }, { "fact", TOK_KW_FACT },
            { "remove", TOK_KW_REMOVE }, { "as", TOK_KW_AS }, { "where", TOK_KW_WHERE },
            { "query", TOK_KW_QUERY }, { "belief", TOK_KW_BELIEF }, { "join", TOK_KW_JOIN },
            { "on", TOK_KW_ON }, { "match", TOK_KW_MATCH }, { "with", TOK_KW_WITH },
            { "if", TOK_KW_IF }, { "else", TOK_KW_ELSE }, { "case", TOK_KW_CASE },
            { "default", TOK_KW_DEFAULT }, { "switch", TOK_KW_SWITCH }, { "while", TOK_KW_WHILE },
            { "do", TOK_KW_DO }, { "for", TOK_KW_FOR }, { "foreach", TOK_KW_FOREACH },
            { "in", TOK_KW_IN }, { "continue", TOK_KW_CONTINUE }, { "break", TOK_KW_BREAK },
            { "return", TOK_KW_RETURN }, { "par", TOK_KW_PAR }, { "or", TOK_KW_OR },
            { "and", TOK_KW_AND }, { "static", TOK_KW_STATIC }, { "function", TOK_KW_FUNCTION },
            { "class", TOK_KW_CLASS }, { "extends", TOK_KW_EXTENDS },
            { "agentclass", TOK_KW_AGENTCLASS }, { "plan", TOK_KW_PLAN },
            { "precond", TOK_KW_PRECOND }, { "maintains", TOK_KW_MAINTAINS },
            { "include", TOK_KW_INCLUDE }, { "public", TOK_KW_PUBLIC },
            { "private", TOK_KW_PRIVATE }, { "protected", TOK_KW_PROTECTED }
        };

        /// <summary>
        /// Operators and punctuation, longest first so that the longest symbol wins.
        /// </summary>
        private static readonly KeyValuePair<string, int>[] symbols = new KeyValuePair<string, int>[]
        {
            new KeyValuePair<string, int>("<<=", TOK_LT_LT_EQ), new KeyValuePair<string, int>(">>=", TOK_GT_GT_EQ),
            new KeyValuePair<string, int>("->", TOK_KW_ARROW), new KeyValuePair<string, int>(">>", TOK_GT_GT),
            new KeyValuePair<string, int>("<<", TOK_LT_LT), new KeyValuePair<string, int>(">=", TOK_GT_EQ),
            new KeyValuePair<string, int>("<=", TOK_LT_EQ), new KeyValuePair<string, int>("==", TOK_EQ_EQ),
            new KeyValuePair<string, int>("!=", TOK_DIFF), new KeyValuePair<string, int>("&&", TOK_OP_AND),
            new KeyValuePair<string, int>("||", TOK_OP_OR), new KeyValuePair<string, int>("+=", TOK_PLUS_EQ),
            new KeyValuePair<string, int>("-=", TOK_MINUS_EQ), new KeyValuePair<string, int>("*=", TOK_MUL_EQ),
            new KeyValuePair<string, int>("/=", TOK_DIV_EQ), new KeyValuePair<string, int>("%=", TOK_MOD_EQ),
            new KeyValuePair<string, int>("|=", TOK_BITWISE_OR_EQ), new KeyValuePair<string, int>("&=", TOK_BITWISE_AND_EQ),
            new KeyValuePair<string, int>("^=", TOK_BITWISE_XOR_EQ),
            new KeyValuePair<string, int>("(", LPAREN), new KeyValuePair<string, int>(")", RPAREN),
            new KeyValuePair<string, int>("{", LBRACE), new KeyValuePair<string, int>("}", RBRACE),
            new KeyValuePair<string, int>("[", LBRACK), new KeyValuePair<string, int>("]", RBRACK),
            new KeyValuePair<string, int>("=", TOK_EQ), new KeyValuePair<string, int>(",", TOK_COMMA),
            new KeyValuePair<string, int>(".", TOK_DOT), new KeyValuePair<string, int>(";", TOK_SEMICOLON),
            new KeyValuePair<string, int>(":", TOK_COLON), new KeyValuePair<string, int>("@", TOK_KW_AT),
            new KeyValuePair<string, int>("?", QUESTION), new KeyValuePair<string, int>("+", TOK_PLUS),
            new KeyValuePair<string, int>("-", TOK_MINUS), new KeyValuePair<string, int>("*", TOK_MUL),
            new KeyValuePair<string, int>("/", TOK_DIV), new KeyValuePair<string, int>("%", TOK_MOD),
            new KeyValuePair<string, int>("!", TOK_OP_NOT), new KeyValuePair<string, int>("~", TOK_BITWISE_NOT),
            new KeyValuePair<string, int>(">", TOK_GT), new KeyValuePair<string, int>("<", TOK_LT),
            new KeyValuePair<string, int>("&", TOK_BITWISE_AND), new KeyValuePair<string, int>("|", TOK_BITWISE_OR),
            new KeyValuePair<string, int>("^", TOK_BITWISE_XOR)
        };

        /// <summary>
        /// A new RecognizerSharedState is made here, so this lexer's type, text and channel fields
        /// belong to it alone.
        /// </summary>
        public YaccaiLexer(ICharStream input)
            : base(input, new RecognizerSharedState())
        {
        }

        public override string GrammarFileName
        {
            get { return "Yaccai.g"; }
        }

        /// <summary>Lexical errors go to standard error, as the parser's do.</summary>
        public override void EmitErrorMessage(string msg)
        {
            Console.Error.WriteLine(msg);
        }

        private static bool IsLetter(int c)
        {
            // Only ASCII letters and underscore count. Any other letter, including accented ones,
            // falls through to mSYMBOL and is rejected there.
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_';
        }

        private static bool IsDigit(int c)
        {
            // ASCII 0-9 only. EOF (-1) is not a digit, which ends every digit loop at end of
            // input.
            return c >= '0' && c <= '9';
        }

        /// <summary>
        /// Picks the token rule from the next characters.
        /// </summary>
        public override void mTokens()
        {
            // LA only peeks. Nothing is consumed in mTokens, so each chosen rule matches from the
            // token's first character.
            int c = input.LA(1);
            if (IsLetter(c))
                mIDENTIFIER();
            else if (IsDigit(c))
            {
                // Peeks past the whole digit run without consuming, so that i ends on the first
                // non-digit.
                int i = 1;
                while (IsDigit(input.LA(i))) i++;
                // For "12.5", i stops at 3 where LA(3) is '.', and LA(4) '5' is a digit, so a
                // double is lexed. For "12." or "12.x" the dot is left for mSYMBOL and an int is
                // lexed.
                if (input.LA(i) == '.' && IsDigit(input.LA(i + 1)))
                    mDOUBLE_LITERAL();
                else
                    mINT_LITERAL();
            }
            else if (c == '"')
                mSTRING_LITERAL();
            else if (c == '\'')
                mCHAR_LITERAL();
            else if (c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\f')
                mWS();
            else if (c == '/' && input.LA(2) == '*')
                mCOMMENT();
            else if (c == '/' && input.LA(2) == '/')
                mLINE_COMMENT();
            else
                mSYMBOL();
        }

        /// <summary>LETTER (LETTER | DIGIT)*, or a keyword.</summary>
        private void mIDENTIFIER()
        {
            // CharIndex is the absolute stream position, so the substring taken after the loop is
            // exactly the matched word.
            int nStart = CharIndex;
            // The first character has already been checked as a letter by mTokens. Digits are
            // allowed only after it.
            MatchAny();
            while (IsLetter(input.LA(1)) || IsDigit(input.LA(1)))
                MatchAny();
            int nType;
            // The whole word is matched before the lookup, so "format" stays one IDENTIFIER rather
            // than "for" plus "mat". The default string comparer is case-sensitive, so "If" is an
            // IDENTIFIER.
            state.type = keywords.TryGetValue(input.Substring(nStart, CharIndex - nStart), out nType)
                ? nType : IDENTIFIER;
        }

        /// <summary>'0' | NZ_DIGIT DIGIT*</summary>
        private void mINT_LITERAL()
        {
            state.type = INT_LITERAL;
            // A leading zero is a token by itself, so "07" lexes as INT_LITERAL 0 followed by
            // INT_LITERAL 7.
            if (input.LA(1) == '0')
            {
                Match('0');
                return;
            }
            while (IsDigit(input.LA(1)))
                MatchAny();
        }

        /// <summary>DIGIT+ '.' DIGIT+</summary>
        private void mDOUBLE_LITERAL()
        {
            state.type = DOUBLE_LITERAL;
            while (IsDigit(input.LA(1)))
                MatchAny();
            // This cannot fail: mTokens chose this rule only after seeing digits, a dot and a
            // digit.
            Match('.');
            while (IsDigit(input.LA(1)))
                MatchAny();
        }

        /// <summary>
        /// '"' (EscapeSequence | ~('\\' | '"'))* '"'; the text keeps both quotes, with each
        /// escape sequence replaced by the character it stands for.
        /// </summary>
        private void mSTRING_LITERAL()
        {
            state.type = STRING_LITERAL;
            // The text is built by hand rather than taken from the input span because escapes are
            // replaced in it. state.text then becomes the emitted token's text.
            StringBuilder sbText = new StringBuilder();
            Match('"');
            sbText.Append('"');
            // Stops at the closing quote or at EOF. On EOF the Match('"') below fails, so an
            // unterminated string raises a mismatch instead of looping. A raw newline is accepted
            // as content.
            while (input.LA(1) != '"' && input.LA(1) != CharStreamConstants.EndOfFile)
            {
                // A backslash always starts an escape. An escaped quote is therefore consumed
                // there and never ends the loop.
                if (input.LA(1) == '\\')
                    sbText.Append(mEscapeSequence());
                else
                {
                    sbText.Append((char)input.LA(1));
                    MatchAny();
                }
            }
            Match('"');
            sbText.Append('"');
            // For the source "a\tb" (with a backslash), the text is the two quotes around a, a
            // real tab character, and b.
            state.text = sbText.ToString();
        }

        /// <summary>
        /// '\'' (EscapeSequence | ~('\'' | '\\')) '\''; the text keeps both quotes.
        /// </summary>
        private void mCHAR_LITERAL()
        {
            state.type = CHAR_LITERAL;
            StringBuilder sbText = new StringBuilder("'");
            Match('\'');
            // Exactly one character or escape may sit between the quotes. An empty '' or EOF
            // throws before anything more is consumed.
            if (input.LA(1) == '\\')
                sbText.Append(mEscapeSequence());
            else if (input.LA(1) == '\'' || input.LA(1) == CharStreamConstants.EndOfFile)
                throw new MismatchedSetException(null, input);
            else
            {
                sbText.Append((char)input.LA(1));
                MatchAny();
            }
            // A second character, as in 'ab', makes this Match fail.
            Match('\'');
            sbText.Append('\'');
            state.text = sbText.ToString();
        }

        /// <summary>
        /// '\\' ('b' | 't' | 'n' | 'f' | 'r' | '"' | '\'' | '\\'); returns the character it stands
        /// for.
        /// </summary>
        private char mEscapeSequence()
        {
            Match('\\');
            char c;
            // The character after the backslash is inspected before it is consumed, so an unknown
            // escape such as \q throws with the input still on q.
            switch (input.LA(1))
            {
                case 'b': c = '\b'; break;
                case 't': c = '\t'; break;
                case 'n': c = '\n'; break;
                case 'f': c = '\f'; break;
                case 'r': c = '\r'; break;
                case '"': c = '"'; break;
                case '\'': c = '\''; break;
                case '\\': c = '\\'; break;
                default: throw new MismatchedSetException(null, input);
            }
            // The escape letter is consumed only after it has been mapped.
            MatchAny();
            return c;
        }

        /// <summary>(' ' | '\t' | '\r' | '\n' | '\f')+ on the hidden channel.</summary>
        private void mWS()
        {
            state.type = WS;
            int c = input.LA(1);
            while (c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\f')
            {
                MatchAny();
                c = input.LA(1);
            }
            // Hidden-channel tokens are still produced, so their positions stay in the stream, but
            // the parser reads only the default channel.
            state.channel = TokenChannels.Hidden;
        }

        /// <summary>'/*' ... '*/', the shortest, on the hidden channel.</summary>
        private void mCOMMENT()
        {
            state.type = COMMENT;
            Match("/*");
            while (!(input.LA(1) == '*' && input.LA(2) == '/'))
            {
                // An unterminated comment raises here instead of spinning at end of input.
                if (input.LA(1) == CharStreamConstants.EndOfFile)
                    throw new MismatchedTokenException('*', input);
                MatchAny();
            }
            Match("*/");
            state.channel = TokenChannels.Hidden;
        }

        /// <summary>'//' up to the end of the line, on the hidden channel.</summary>
        private void mLINE_COMMENT()
        {
            state.type = LINE_COMMENT;
            Match("//");
            while (input.LA(1) != '\n' && input.LA(1) != CharStreamConstants.EndOfFile)
                MatchAny();
            // The newline belongs to the comment token. A comment on the last line ends at EOF
            // without one, and a '\r' before the newline stays inside the comment.
            if (input.LA(1) == '\n')
                Match('\n');
            state.channel = TokenChannels.Hidden;
        }

        /// <summary>
        /// The operators and punctuation; a character that starts no token is reported and
        /// skipped.
        /// </summary>
        private void mSYMBOL()
        {
            // The first entry whose every character matches the lookahead wins. For "<<x", "<<="
            // fails at its third character and "<<" matches.
            foreach (KeyValuePair<string, int> symbol in symbols)
            {
                int i = 0;
                while (i < symbol.Key.Length && input.LA(i + 1) == symbol.Key[i]) i++;
                if (i == symbol.Key.Length)
                {
                    state.type = symbol.Value;
                    // Consumes exactly the characters just compared, so this Match cannot fail.
                    Match(symbol.Key);
                    return;
                }
            }
            // Reached for any character in no entry, such as '#', '$' or a non-ASCII letter.
            throw new NoViableAltException("", 0, 0, input);
        }
    }
}
