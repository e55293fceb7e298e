/*
 * Parses Yaccai object and agent allocations, argument lists, quantified expression lists, class
 * signatures, belief projections and fact assertions, and turns the tokens into Expr and related
 * syntax objects. Each rule method reads tokens from the ANTLR runtime's input stream and picks a
 * branch by looking one token ahead. Results are built only when backtracking is zero, so a
 * speculative run consumes tokens but creates no objects. Every nested rule call sits between
 * PushFollow and a decrement of followingStackPointer_, which keeps the follow stack used for
 * error recovery in step. A recognition error thrown outside backtracking is caught inside the
 * rule, reported through the overridden ReportError (which clears the flag read by
 * IsSuccessParse), and recovered from so that parsing can continue.
 */
using System.Collections.Generic;
using Antlr.Runtime;

using System.Collections;
using Antlr.Runtime.Tree;


namespace Yaccai
{
    internal partial class YaccaiParser : Parser
    {
        /// <summary>
        /// Starts true and, in this file, only ReportError clears it. Nothing here sets it back, so
        /// after one reported error this parser instance keeps reporting failure.
        /// </summary>
        private bool m_bYaccaiSuccessParse = true;

        /// <summary>
        /// Takes the token stream that every rule reads through the inherited input field.
        /// </summary>
        public YaccaiParser( ITokenStream input ) :
            base( input )
        {
            // Runs before any rule method can be called, so whatever the rules later rely on from
            // it is already in place.
            InitializeCyclicDFAs();
            // ruleMemo is the runtime's store for rule memoization while backtracking. It is
            // allocated once per parser instance, here in the constructor.
            ruleMemo = new IDictionary[191];
        }


        /// <summary>
        /// Gives the runtime the table of token names, which lets it show token type numbers as
        /// readable names, for example in error messages.
        /// </summary>
        public override string[] TokenNames
        {
            get
            {
                return tokenNames;
            }
        }

        public override string GrammarFileName
        {
            get
            {
                // Returns a fixed string. It does not follow the file being parsed; that name is
                // held in StrInputFileName.
                return "D:\\VCSharp\\Antlr\\Yaccai.g";
            }
        }

        /// <summary>
        /// Every SrcPos built by MakeSrcPos carries this file name. Set it before parsing: each
        /// position reads the name when it is created, so changing it mid-parse affects only
        /// positions made after the change.
        /// </summary>
        public string StrInputFileName
        {
            get
            {
                return m_strFileName;
            }

            set
            {
                m_strFileName = value;
            }
        }

        /// <summary>
        /// A parse counts as successful only when no error has passed through ReportError and the
        /// runtime's failed flag is clear. The rules set failed when a match gives up while
        /// backtracking, and they return early whenever they see it set.
        /// </summary>
        public bool IsSuccessParse()
        {
            return m_bYaccaiSuccessParse && !failed;
        }

        private SrcPos MakeSrcPos( IToken t )
        {
            return new SrcPos( m_strFileName, t.Line, t.CharPositionInLine );
        }

        /// <summary>
        /// Every catch block in this file passes its recognition error here. The base reporting
        /// runs first, then the flag is cleared, so any reported error turns IsSuccessParse false.
        /// In the rules shown, a failure while backtracking sets failed and returns instead of
        /// throwing, so it never passes through this method.
        /// </summary>
        public override void ReportError( RecognitionException rEx )
        {
            base.ReportError( rEx );
            m_bYaccaiSuccessParse = false;
        }


        /// <summary>
        /// Parses 'new' followed by one of two forms: a class name with a parenthesised argument
        /// list and an optional braced body list, or a braced list of name = expression
        /// initialisers. The resulting ExprObjectAllocation is wrapped in an Expr positioned at the
        /// 'new' token. Returns null on a failed match, after a caught error, and also during
        /// backtracking, because the result is only built when backtracking is zero.
        /// </summary>
        public Expr object_allocation()
        {
            Expr r_ee = null;
            IToken tNewExprToken = null;
            IToken t = null;
            IToken tItemId = null;
            IToken tItemsId = null;
            // These receive what the nested expr_list calls return. body_expr stays null unless a
            // braced body is really present, so ExprObjectAllocation can tell 'no body' apart from
            // an empty body.
            LinkedList<Expr> expLst = default( LinkedList<Expr> );
            LinkedList<Expr> body_exprLst = default( LinkedList<Expr> );
            Expr eee1 = null;
            Expr eee2 = null;
            // Parallel lists for the initialiser form: the name at position n of item_idens
            // belongs to the expression at position n of init_exprs. Both must always be appended
            // together.
            LinkedList<Expr> init_exprs = new LinkedList<Expr>();
            LinkedList<string> item_idens = new LinkedList<string>();
            LinkedList<Expr> body_expr = null;

            init_exprs.Clear();
            item_idens.Clear();

            ExprObjectAllocation eee_ast = null;
            try
            {
                // The 'new' token is kept because the final Expr takes its source position from
                // it, not from the class name or the brace.
                tNewExprToken = input.LT(1);
                Match( input, TOK_KW_NEW, FOLLOW_TOK_KW_NEW_in_object_allocation94 );
                if ( failed )
                    return r_ee;

                // One token of lookahead picks the form. An identifier selects the
                // constructor-call form and a left brace selects the initialiser form. Any other
                // token is a syntax error, or a silent failure while backtracking so the caller
                // can try another path.
                int alt6 = 2;
                int LA6_0 = input.LA( 1 );

                if ( ( LA6_0 == IDENTIFIER ) )
                {
                    alt6 = 1;
                }
                else if ( ( LA6_0 == LBRACE ) )
                {
                    alt6 = 2;
                }
                else
                {
                    // While backtracking no exception is built. Setting failed and returning lets
                    // the speculating caller rewind and try something else.
                    if ( backtracking > 0 )
                    {
                        failed = true; return r_ee;
                    }
                    // Outside backtracking this exception reaches the method's own catch, which
                    // reports it and recovers; the method then returns null.
                    NoViableAltException nvae_d6s0 =
                        new NoViableAltException( "72:3: ( ( (t= IDENTIFIER LPAREN expLst= expr_list RPAREN ) ( LBRACE (body_exprLst= expr_list ) RBRACE )? ) | ( LBRACE ( | ( (t1= IDENTIFIER TOK_EQ eee1= expression ) ) ( ( TOK_COMMA t2= IDENTIFIER TOK_EQ eee2= expression ) )* ) RBRACE ) )", 4, 0, input );

                    throw nvae_d6s0;
                }
                switch ( alt6 )
                {
                    case 1:
                        {


                            t = input.LT(1);
                            Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_object_allocation113 );
                            if ( failed )
                                return r_ee;
                            Match( input, LPAREN, FOLLOW_LPAREN_in_object_allocation115 );
                            if ( failed )
                                return r_ee;

                            // PushFollow records this call's follow set for error recovery, and
                            // the decrement after expr_list returns pops it. The two must stay
                            // paired, or the follow stack drifts for every later rule.
                            PushFollow( FOLLOW_expr_list_in_object_allocation121 );
                            // For empty parentheses, as in 'new Foo()', expr_list hands back an
                            // empty list rather than null.
                            expLst = expr_list();
                            followingStackPointer_--;
                            if ( failed )
                                return r_ee;

                            Match( input, RPAREN, FOLLOW_RPAREN_in_object_allocation123 );
                            if ( failed )
                                return r_ee;


                            // The body block is optional. Only a left brace right after ')' enters
                            // it; any other token leaves alt1 at 2 and skips the block without
                            // error.
                            int alt1 = 2;
                            int LA1_0 = input.LA( 1 );

                            if ( ( LA1_0 == LBRACE ) )
                            {
                                alt1 = 1;
                            }
                            switch ( alt1 )
                            {
                                case 1:
                                    {

                                        Match( input, LBRACE, FOLLOW_LBRACE_in_object_allocation133 );
                                        if ( failed )
                                            return r_ee;

                                        PushFollow( FOLLOW_expr_list_in_object_allocation140 );
                                        body_exprLst = expr_list();
                                        followingStackPointer_--;
                                        if ( failed )
                                            return r_ee;
                                        // Copied only outside backtracking, so body_expr is
                                        // non-null only in a real parse that saw the braces.
                                        if ( backtracking == 0 )
                                        {
                                            body_expr = body_exprLst;
                                        }

                                        Match( input, RBRACE, FOLLOW_RBRACE_in_object_allocation144 );
                                        if ( failed )
                                            return r_ee;

                                    }
                                    break;

                            }

                            if ( backtracking == 0 )
                            {
                                // Builds the call form. For 'new Foo(1, 2) { x }' this is name
                                // Foo, arguments [1, 2] and body [x]; 'new Foo(1, 2)' passes a
                                // null body instead.
                                eee_ast = new ExprObjectAllocation( t.Text, expLst, body_expr );
                            }
                        }
                        break;
                    case 2:
                        {
                            // The initialiser form has no class name; everything between the
                            // braces is name = value pairs.
                            Match( input, LBRACE, FOLLOW_LBRACE_in_object_allocation161 );
                            if ( failed )
                                return r_ee;

                            // Inside the braces, a right brace means there are no initialisers and
                            // an identifier starts the first one. The switch below has no case for
                            // the empty form, so 'new { }' goes straight to the closing brace and
                            // leaves both lists empty.
                            int alt4 = 2;
                            int LA4_0 = input.LA( 1 );

                            if ( ( LA4_0 == RBRACE ) )
                            {
                                alt4 = 1;
                            }
                            else if ( ( LA4_0 == IDENTIFIER ) )
                            {
                                alt4 = 2;
                            }
                            else
                            {
                                if ( backtracking > 0 )
                                {
                                    failed = true; return r_ee;
                                }
                                NoViableAltException nvae_d4s0 =
                                    new NoViableAltException( "77:5: ( | ( (t1= IDENTIFIER TOK_EQ eee1= expression ) ) ( ( TOK_COMMA t2= IDENTIFIER TOK_EQ eee2= expression ) )* )", 3, 0, input );

                                throw nvae_d4s0;
                            }
                            switch ( alt4 )
                            {
                                case 2:
                                    {
                                        {

                                            // The first initialiser is matched outside the loop
                                            // because a comma comes before each later one, giving
                                            // the shape id = expr (, id = expr)*.
                                            tItemId = input.LT(1);
                                            Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_object_allocation182 );
                                            if ( failed )
                                                return r_ee;
                                            Match( input, TOK_EQ, FOLLOW_TOK_EQ_in_object_allocation184 );
                                            if ( failed )
                                                return r_ee;

                                            PushFollow( FOLLOW_expression_in_object_allocation190 );
                                            eee1 = expression();
                                            followingStackPointer_--;
                                            if ( failed )
                                                return r_ee;
                                            if ( backtracking == 0 )
                                            {
                                                // Name and value are appended in one step, so the
                                                // two lists keep the same length and order.
                                                init_exprs.AddLast( eee1 ); item_idens.AddLast( tItemId.Text );
                                            }

                                        }


                                        // Repeats while the next token is a comma and leaves
                                        // through loop3 on anything else; the closing brace is
                                        // matched after the loop. Trace for '{ a = 1, b = 2 }': a
                                        // = 1 is added first, the loop adds b = 2, then sees '}'
                                        // and exits, leaving names [a, b] and values [1, 2].
                                        do
                                        {
                                            int alt3 = 2;
                                            int LA3_0 = input.LA( 1 );

                                            if ( ( LA3_0 == TOK_COMMA ) )
                                            {
                                                alt3 = 1;
                                            }


                                            switch ( alt3 )
                                            {
                                                case 1:
                                                    {
                                                        {
                                                            Match( input, TOK_COMMA, FOLLOW_TOK_COMMA_in_object_allocation202 );
                                                            if ( failed )
                                                                return r_ee;

                                                            tItemsId = input.LT(1);
                                                            Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_object_allocation206 );
                                                            if ( failed )
                                                                return r_ee;
                                                            Match( input, TOK_EQ, FOLLOW_TOK_EQ_in_object_allocation208 );
                                                            if ( failed )
                                                                return r_ee;

                                                            PushFollow( FOLLOW_expression_in_object_allocation214 );
                                                            eee2 = expression();
                                                            followingStackPointer_--;
                                                            if ( failed )
                                                                return r_ee;
                                                            if ( backtracking == 0 )
                                                            {
                                                                // Each later pair is appended as written, in source
                                                                // order, with no check against names already in the
                                                                // list.
                                                                init_exprs.AddLast( eee2 ); item_idens.AddLast( tItemsId.Text );
                                                            }

                                                        }
                                                        break;
                                                    }
                                                default:
                                                    goto loop3;
                                            }

                                        }
                                        while ( true );

                                        loop3: ;

                                    }
                                    break;

                            }

                            Match( input, RBRACE, FOLLOW_RBRACE_in_object_allocation236 );
                            if ( failed )
                                return r_ee;
                            if ( backtracking == 0 )
                            {
                                // Uses the two-list constructor; no class name is passed for this
                                // form.
                                eee_ast = new ExprObjectAllocation( item_idens, init_exprs );
                            }

                        }
                        break;

                }
                // Both forms meet here. Wrapping in Expr attaches the 'new' token's position.
                // During backtracking nothing is built, so r_ee stays null.
                if ( backtracking == 0 )
                {
                    r_ee = new Expr( eee_ast, MakeSrcPos( tNewExprToken ) );
                }
            }
            catch ( RecognitionException re )
            {
                // Reporting clears the success flag. Recover then resynchronises the input so the
                // caller can carry on, and r_ee is returned as it stands, normally null.
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_ee;
        }

        /// <summary>
        /// Parses 'create' Name ( args ) with an optional 'at' expression and returns an Expr
        /// holding an ExprCreate, positioned at the 'create' token. For 'create Agent(1) at p',
        /// ExprCreate gets name Agent, arguments [1] and p as self_ast. Without 'at', self_ast is
        /// null.
        /// </summary>
        public Expr agent_allocation()
        {
            Expr r_ee = null;

            IToken tNewExprToken = null;
            IToken t = null;
            LinkedList<Expr> expLst = default( LinkedList<Expr> );
            Expr self_ast = null;
            Expr eee = null;

            ExprCreate eee_ast = null;
            try
            {
                {
                    {

                        // Kept so the resulting Expr is placed at the keyword rather than at the
                        // agent name.
                        tNewExprToken = input.LT(1);
                        Match( input, TOK_KW_CREATE, FOLLOW_TOK_KW_CREATE_in_agent_allocation275 );
                        if ( failed )
                            return r_ee;

                        t = input.LT(1);
                        Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_agent_allocation283 );
                        if ( failed )
                            return r_ee;
                        Match( input, LPAREN, FOLLOW_LPAREN_in_agent_allocation287 );
                        if ( failed )
                            return r_ee;

                        PushFollow( FOLLOW_expr_list_in_agent_allocation296 );
                        // Empty parentheses give an empty argument list from expr_list, not null.
                        expLst = expr_list();
                        followingStackPointer_--;
                        if ( failed )
                            return r_ee;

                        Match( input, RPAREN, FOLLOW_RPAREN_in_agent_allocation300 );
                        if ( failed )
                            return r_ee;

                        // Only a following 'at' keyword enters the optional clause. Any other
                        // token leaves self_ast null and ends the rule without error, leaving that
                        // token for the caller.
                        int alt8 = 2;
                        int LA8_0 = input.LA( 1 );

                        if ( ( LA8_0 == TOK_KW_AT ) )
                        {
                            alt8 = 1;
                        }
                        switch ( alt8 )
                        {
                            case 1:
                                {

                                    Match( input, TOK_KW_AT, FOLLOW_TOK_KW_AT_in_agent_allocation305 );
                                    if ( failed )
                                        return r_ee;

                                    PushFollow( FOLLOW_expression_in_agent_allocation311 );
                                    eee = expression();
                                    followingStackPointer_--;
                                    if ( failed )
                                        return r_ee;
                                    if ( backtracking == 0 )
                                    {
                                        self_ast = eee;
                                    }

                                }
                                break;

                        }


                        if ( backtracking == 0 )
                        {
                            // Built only outside backtracking; t.Text is the identifier matched
                            // right after the keyword.
                            eee_ast = new ExprCreate( t.Text, expLst, self_ast );
                        }

                    }
                    if ( backtracking == 0 )
                    {
                        r_ee = new Expr( eee_ast, MakeSrcPos( tNewExprToken ) );
                    }
                }
            }
            catch ( RecognitionException re )
            {
                // Same error path as the other rules: report and clear the success flag, recover,
                // then return null.
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_ee;
        }


        // $ANTLR end agent_allocation

        // $ANTLR start expr_list
        public LinkedList<Expr> expr_list()
        {
            // Parses zero or more comma-separated expressions. The empty case is accepted only
            // when the next token is a right brace, right parenthesis or semicolon. Outside
            // backtracking the result is always a list object, possibly empty, never null on a
            // clean parse.
            LinkedList<Expr> r_value = null;

            Expr eee = default( Expr );

            // A fresh list is made on each call, so nested calls never share storage with this
            // one.
            LinkedList<Expr> args = new LinkedList<Expr>();
            args.Clear();
            try
            {
                int alt11 = 2;
                int LA11_0 = input.LA( 1 );

                // These three closers are the only tokens allowed straight after an empty list. In
                // 'f()', for example, the ')' selects the empty case.
                if ( ( LA11_0 == RBRACE || LA11_0 == RPAREN || LA11_0 == TOK_SEMICOLON ) )
                {
                    alt11 = 1;
                }
                else if ( ( (LA11_0 >= TOK_KW_NEW && LA11_0 <= LPAREN) || (LA11_0 >= TOK_KW_CREATE && LA11_0 <= TOK_KW_AT) || LA11_0 == TOK_KW_BELIEF || (LA11_0 >= TOK_MINUS && LA11_0 <= TOK_BITWISE_NOT) || (LA11_0 >= INT_LITERAL && LA11_0 <= CHAR_LITERAL) ) )
                {
                    // The test above accepts any token that can start an expression by comparing
                    // against ranges of token type numbers. It therefore depends on the token
                    // constants keeping their current relative order; renumbering them would
                    // change which tokens can start a list.
                    alt11 = 2;
                }
                else
                {
                    if ( backtracking > 0 )
                    {
                        failed = true; return r_value;
                    }
                    NoViableAltException nvae_d11s0 =
                        new NoViableAltException( "101:1: expr_list returns [LinkedList<Expr> value] : ( | eee1= expression ( TOK_COMMA (eee= expression ) )* );", 7, 0, input );

                    throw nvae_d11s0;
                }
                switch ( alt11 )
                {
                    case 1:
                        {

                            if ( backtracking == 0 )
                            {
                                // Even the empty result is a real list, so callers can iterate or
                                // count it without a null check after a non-backtracking parse.
                                r_value = args;
                            }

                        }
                        break;
                    case 2:
                        {

                            // The first expression is parsed before the loop because each later
                            // one must be preceded by a comma.
                            PushFollow( FOLLOW_expression_in_expr_list354 );
                            eee = expression();
                            followingStackPointer_--;
                            if ( failed )
                                return r_value;
                            if ( backtracking == 0 )
                            {
                                // r_value is refreshed after every append. If a later expression
                                // fails, the early return still hands back the items collected so
                                // far.
                                args.AddLast( eee ); r_value = args;
                            }

                            // Trace for 'a, b, c)': a is added, the loop takes ', b' and then ',
                            // c', sees ')' and exits with [a, b, c].
                            do
                            {
                                int alt10 = 2;
                                int LA10_0 = input.LA( 1 );

                                if ( ( LA10_0 == TOK_COMMA ) )
                                {
                                    alt10 = 1;
                                }


                                switch ( alt10 )
                                {
                                    case 1:
                                        {

                                            Match( input, TOK_COMMA, FOLLOW_TOK_COMMA_in_expr_list361 );
                                            if ( failed )
                                                return r_value;

                                            PushFollow( FOLLOW_expression_in_expr_list368 );
                                            eee = expression();
                                            followingStackPointer_--;
                                            if ( failed )
                                                return r_value;
                                            if ( backtracking == 0 )
                                            {
                                                args.AddLast( eee ); r_value = args;
                                            }

                                        }
                                        break;
                                    default:
                                        goto loop10;
                                }
                            }
                            while ( true );

                            loop10: ;

                        }
                        break;

                }
            }
            catch ( RecognitionException re )
            {
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_value;
        }

        // $ANTLR end expr_list

        // $ANTLR start regex_expr_list
        public LinkedList<Expr> regex_expr_list()
        {
            // Parses either a lone '*' or a comma-separated list of expressions, where each
            // expression may be followed by one quantifier '*', '+' or '?'. Returns a list of Expr
            // items, each wrapping an ExprRegexExpr that pairs the quantifier text with its
            // expression.
            LinkedList<Expr> r_value = null;

            IToken opType1 = null;
            IToken opType = null;
            IToken opType2 = null;
            Expr eee1 = default( Expr );

            Expr eee = default( Expr );

            LinkedList<Expr> args = new LinkedList<Expr>();
            args.Clear();

            // Quantifier for the item being built; an empty string means the item has no
            // quantifier.
            string regex_type = "";
            try
            {
                int alt16 = 2;
                int LA16_0 = input.LA( 1 );

                // A leading '*' always selects the lone-star form. That branch has no comma loop,
                // so the rule returns after that single token and leaves any following comma to
                // the caller.
                if ( ( LA16_0 == TOK_MUL ) )
                {
                    alt16 = 1;
                }
                else if ( ( (LA16_0 >= TOK_KW_NEW && LA16_0 <= LPAREN) || (LA16_0 >= TOK_KW_CREATE && LA16_0 <= TOK_KW_AT) || LA16_0 == TOK_KW_BELIEF || (LA16_0 >= TOK_MINUS && LA16_0 <= TOK_BITWISE_NOT) || (LA16_0 >= INT_LITERAL && LA16_0 <= CHAR_LITERAL) ) )
                {
                    alt16 = 2;
                }
                else
                {
                    if ( backtracking > 0 )
                    {
                        failed = true; return r_value;
                    }
                    NoViableAltException nvae_d16s0 =
                        new NoViableAltException( "114:1: regex_expr_list returns [LinkedList<Expr> value] : ( (opType1= ( '*' ) ) | ( (eee1= expression ) (opType= ( '*' | '+' | '?' ) )? ) ( TOK_COMMA ( (eee2= expression ) (opType2= ( '*' | '+' | '?' ) )? ) )* );", 11, 0, input );

                    throw nvae_d16s0;
                }
                switch ( alt16 )
                {
                    case 1:
                        {
                            {

                                opType1 = input.LT(1);
                                Match( input, TOK_MUL, FOLLOW_TOK_MUL_in_regex_expr_list401 );
                                if ( failed )
                                    return r_value;

                            }


                            if ( backtracking == 0 )
                            {
                                regex_type = "*";
                            }

                            if ( backtracking == 0 )
                            {
                                // The lone star becomes one item with quantifier '*' and a null
                                // expression. It is positioned at the '*' token because there is
                                // no expression to take a position from.
                                args.AddLast( new Expr( new ExprRegexExpr( regex_type, null ), MakeSrcPos( opType1 ) ) );
                            }

                            if ( backtracking == 0 )
                            {
                                r_value = args;
                            }

                        }
                        break;
                    case 2:
                        {
                            {
                                {

                                    PushFollow( FOLLOW_expression_in_regex_expr_list426 );
                                    eee1 = expression();
                                    followingStackPointer_--;
                                    if ( failed )
                                        return r_value;

                                }


                                int alt12 = 2;
                                int LA12_0 = input.LA( 1 );

                                // The quantifier is optional: a '*', '+' or '?' directly after the
                                // expression is taken as one, and any other token means none.
                                if ( ( LA12_0 == TOK_MUL || LA12_0 == TOK_PLUS || LA12_0 == QUESTION ) )
                                {
                                    alt12 = 1;
                                }
                                switch ( alt12 )
                                {
                                    case 1:
                                        {

                                            opType = input.LT(1);
                                            // The same set is checked again before consuming.
                                            // Clearing errorRecovery and failed marks the match as
                                            // successful, as after an ordinary token match.
                                            if ( input.LA( 1 ) == TOK_PLUS || input.LA( 1 ) == TOK_MUL || input.LA( 1 ) == QUESTION )
                                            {
                                                input.Consume();
                                                errorRecovery = false; failed = false;
                                            }
                                            else
                                            {
                                                if ( backtracking > 0 )
                                                {
                                                    failed = true; return r_value;
                                                }
                                                // Outside backtracking, a token outside the set is
                                                // passed to RecoverFromMismatchedSet and then
                                                // thrown, so it ends up in this rule's catch.
                                                MismatchedSetException mse = new MismatchedSetException( null, input );
                                                RecoverFromMismatchedSet( input, mse, FOLLOW_set_in_regex_expr_list432 );
                                                throw mse;
                                            }


                                            if ( backtracking == 0 )
                                            {
                                                // Stored as the token's text, so the value is '*',
                                                // '+' or '?'.
                                                regex_type = opType.Text;
                                            }

                                        }
                                        break;

                                }


                                if ( backtracking == 0 )
                                {
                                    // Items of this form take their position from their
                                    // expression's Pos, unlike the lone-star item.
                                    args.AddLast( new Expr( new ExprRegexExpr( regex_type, eee1 ), eee1.Pos ) );
                                }
                            }


                            do
                            {
                                int alt15 = 2;
                                int LA15_0 = input.LA( 1 );

                                if ( ( LA15_0 == TOK_COMMA ) )
                                {
                                    alt15 = 1;
                                }


                                switch ( alt15 )
                                {
                                    case 1:
                                        {

                                            Match( input, TOK_COMMA, FOLLOW_TOK_COMMA_in_regex_expr_list460 );
                                            if ( failed )
                                                return r_value;
                                            if ( backtracking == 0 )
                                            {
                                                // Reset after each comma so a quantifier on the
                                                // previous item is not carried over to one that has
                                                // none. For 'a+, b', the second item gets '' rather
                                                // than '+'.
                                                regex_type = "";
                                            }

                                            {
                                                {

                                                    PushFollow( FOLLOW_expression_in_regex_expr_list473 );
                                                    eee = expression();
                                                    followingStackPointer_--;
                                                    if ( failed )
                                                        return r_value;

                                                }


                                                int alt13 = 2;
                                                int LA13_0 = input.LA( 1 );

                                                if ( ( LA13_0 == TOK_MUL || LA13_0 == TOK_PLUS || LA13_0 == QUESTION ) )
                                                {
                                                    alt13 = 1;
                                                }
                                                switch ( alt13 )
                                                {
                                                    case 1:
                                                        {

                                                            opType2 = input.LT(1);
                                                            if ( input.LA( 1 ) == TOK_PLUS || input.LA( 1 ) == TOK_MUL || input.LA( 1 ) == QUESTION )
                                                            {
                                                                input.Consume();
                                                                errorRecovery = false; failed = false;
                                                            }
                                                            else
                                                            {
                                                                if ( backtracking > 0 )
                                                                {
                                                                    failed = true; return r_value;
                                                                }
                                                                MismatchedSetException mse = new MismatchedSetException( null, input );
                                                                RecoverFromMismatchedSet( input, mse, FOLLOW_set_in_regex_expr_list479 );
                                                                throw mse;
                                                            }


                                                            if ( backtracking == 0 )
                                                            {
                                                                regex_type = opType2.Text;
                                                            }

                                                        }
                                                        break;

                                                }


                                                if ( backtracking == 0 )
                                                {
                                                    // Trace for 'a+, b, c?': the items become ('+', a),
                                                    // ('', b), ('?', c), in input order.
                                                    args.AddLast( new Expr( new ExprRegexExpr( regex_type, eee ), eee.Pos ) );
                                                }
                                            }

                                        }
                                        break;
                                    default:
                                        goto loop15;
                                }
                            }
                            while ( true );

                            loop15: ;

                            // In this form r_value is set only after the loop. A failure inside
                            // the loop therefore returns null, not a partial list as in expr_list.
                            if ( backtracking == 0 )
                            {
                                r_value = args;
                            }

                        }
                        break;

                }
            }
            catch ( RecognitionException re )
            {
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_value;
        }

        // $ANTLR end regex_expr_list

        // $ANTLR start class_signature
        public YaccaiClassSignature class_signature()
        {
            // Parses either a single class name or a braced, comma-separated list of names
            // (possibly empty) into a YaccaiClassSignature. 'Foo' uses the single-name
            // constructor, '{A, B}' uses the list constructor with [A, B], and '{}' passes that
            // constructor an empty list.
            YaccaiClassSignature r_value = null;

            IToken t = null;
            IToken t1 = null;
            IToken t2 = null;

            LinkedList<string> classes = null;
            try
            {
                int alt19 = 2;
                int LA19_0 = input.LA( 1 );

                // An identifier selects the single-name form and a left brace the list form; any
                // other first token is an error.
                if ( ( LA19_0 == IDENTIFIER ) )
                {
                    alt19 = 1;
                }
                else if ( ( LA19_0 == LBRACE ) )
                {
                    alt19 = 2;
                }
                else
                {
                    if ( backtracking > 0 )
                    {
                        failed = true; return r_value;
                    }
                    NoViableAltException nvae_d19s0 =
                        new NoViableAltException( "143:1: class_signature returns [YaccaiClassSignature value] : ( (t= IDENTIFIER ) | ( LBRACE ( | (t1= IDENTIFIER ( TOK_COMMA t2= IDENTIFIER )* ) ) RBRACE ) );", 14, 0, input );

                    throw nvae_d19s0;
                }
                switch ( alt19 )
                {
                    case 1:
                        {
                            {

                                t = input.LT(1);
                                Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_class_signature533 );
                                if ( failed )
                                    return r_value;
                                if ( backtracking == 0 )
                                {
                                    r_value = new YaccaiClassSignature( t.Text );
                                }

                            }


                        }
                        break;
                    case 2:
                        {
                            {
                                Match( input, LBRACE, FOLLOW_LBRACE_in_class_signature543 );
                                if ( failed )
                                    return r_value;
                                if ( backtracking == 0 )
                                {

                                    // Created right after the left brace, so the empty form '{}'
                                    // still passes a list, not null, to the list constructor.
                                    classes = new LinkedList<string>(); classes.Clear();

                                }


                                int alt18 = 2;
                                int LA18_0 = input.LA( 1 );

                                // As in the other braced lists, the empty case has no switch
                                // branch; a right brace skips straight to the closing match.
                                if ( ( LA18_0 == RBRACE ) )
                                {
                                    alt18 = 1;
                                }
                                else if ( ( LA18_0 == IDENTIFIER ) )
                                {
                                    alt18 = 2;
                                }
                                else
                                {
                                    if ( backtracking > 0 )
                                    {
                                        failed = true; return r_value;
                                    }
                                    NoViableAltException nvae_d18s0 =
                                        new NoViableAltException( "151:4: ( | (t1= IDENTIFIER ( TOK_COMMA t2= IDENTIFIER )* ) )", 13, 0, input );

                                    throw nvae_d18s0;
                                }
                                switch ( alt18 )
                                {
                                    case 2:
                                        {
                                            {

                                                // The first name is matched before the loop, which
                                                // then takes one ', name' pair per iteration until a
                                                // non-comma token appears.
                                                t1 = input.LT(1);
                                                Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_class_signature567 );
                                                if ( failed )
                                                    return r_value;
                                                if ( backtracking == 0 )
                                                {
                                                    classes.AddLast( t1.Text );
                                                }

                                                do
                                                {
                                                    int alt17 = 2;
                                                    int LA17_0 = input.LA( 1 );

                                                    if ( ( LA17_0 == TOK_COMMA ) )
                                                    {
                                                        alt17 = 1;
                                                    }


                                                    switch ( alt17 )
                                                    {
                                                        case 1:
                                                            {

                                                                Match( input, TOK_COMMA, FOLLOW_TOK_COMMA_in_class_signature580 );
                                                                if ( failed )
                                                                    return r_value;

                                                                t2 = input.LT(1);
                                                                Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_class_signature586 );
                                                                if ( failed )
                                                                    return r_value;
                                                                if ( backtracking == 0 )
                                                                {
                                                                    // Names are appended in source order and kept as
                                                                    // written, including any repeats.
                                                                    classes.AddLast( t2.Text );
                                                                }

                                                            }
                                                            break;
                                                        default:
                                                            goto loop17;
                                                    }
                                                }
                                                while ( true );

                                                loop17: ;
                                            }


                                        }
                                        break;

                                }

                                Match( input, RBRACE, FOLLOW_RBRACE_in_class_signature605 );
                                if ( failed )
                                    return r_value;
                                if ( backtracking == 0 )
                                {
                                    // Reached only after the closing brace has matched; if it
                                    // fails, the rule returns without building a signature.
                                    r_value = new YaccaiClassSignature( classes );
                                }

                            }


                        }
                        break;

                }
            }
            catch ( RecognitionException re )
            {
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_value;
        }

        // $ANTLR end class_signature

        // $ANTLR start belief_projection
        public BeliefProjection belief_projection()
        {
            // Parses a name, optionally followed by a braced, comma-separated list of projected
            // names, and returns a BeliefProjection. 'Person' passes a null list, 'Person {}' an
            // empty list and 'Person {name, age}' the list [name, age]. A null list and an empty
            // list therefore stand for different inputs.
            BeliefProjection r_value = null;

            IToken t = null;
            IToken t1 = null;
            IToken t2 = null;
            LinkedList<string> projections = null;
            string e_name = null;

            try
            {
                {

                    t = input.LT(1);
                    Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_belief_projection633 );
                    if ( failed )
                        return r_value;
                    if ( backtracking == 0 )
                    {
                        // The leading identifier is the only required part; its text becomes the
                        // projection's name.
                        e_name = t.Text;
                    }


                    int alt21 = 2;
                    int LA21_0 = input.LA( 1 );

                    // Without a brace, the projection is treated as absent only when the next
                    // token is one allowed to follow it: end of input, closing brackets, the
                    // listed keywords, operators or separators. Several tests are ranges of token
                    // type numbers and depend on the token constants keeping their order. Any
                    // other token, apart from a left brace, is an error.
                    if ( ( LA21_0 == EOF || LA21_0 == RPAREN || LA21_0 == RBRACE || (LA21_0 >= TOK_KW_AS && LA21_0 <= TOK_KW_WHERE) || (LA21_0 >= TOK_KW_JOIN && LA21_0 <= TOK_KW_ON) || LA21_0 == RBRACK || (LA21_0 >= TOK_KW_WITH && LA21_0 <= TOK_PLUS) || (LA21_0 >= TOK_MUL && LA21_0 <= TOK_OP_OR) || LA21_0 == TOK_SEMICOLON || LA21_0 == TOK_COLON || LA21_0 == QUESTION || LA21_0 == TOK_COMMA ) )
                    {
                        alt21 = 1;
                    }
                    else if ( ( LA21_0 == LBRACE ) )
                    {
                        alt21 = 2;
                    }
                    else
                    {
                        if ( backtracking > 0 )
                        {
                            failed = true; return r_value;
                        }
                        NoViableAltException nvae_d21s0 =
                            new NoViableAltException( "164:3: ( | ( LBRACE ( | (t1= IDENTIFIER ( TOK_COMMA t2= IDENTIFIER )* ) ) RBRACE ) )", 17, 0, input );

                        throw nvae_d21s0;
                    }
                    switch ( alt21 )
                    {
                        // Case 1 needs no code, because projections is left null.
                        case 2:
                            {

                                Match( input, LBRACE, FOLLOW_LBRACE_in_belief_projection644 );
                                if ( failed )
                                    return r_value;
                                if ( backtracking == 0 )
                                {
                                    // Created only once the brace is seen, which is what keeps the
                                    // no-brace result null.
                                    projections = new LinkedList<string>();
                                }

                                int alt22 = 2;
                                int LA22_0 = input.LA( 1 );

                                if ( ( LA22_0 == RBRACE ) )
                                {
                                    alt22 = 1;
                                }
                                else if ( ( LA22_0 == IDENTIFIER ) )
                                {
                                    alt22 = 2;
                                }
                                else
                                {
                                    if ( backtracking > 0 )
                                    {
                                        failed = true; return r_value;
                                    }
                                    NoViableAltException nvae_d22s0 =
                                        new NoViableAltException( "165:5: ( | (t1= IDENTIFIER ( TOK_COMMA t2= IDENTIFIER )* ) )", 16, 0, input );

                                    throw nvae_d22s0;
                                }
                                switch ( alt22 )
                                {
                                    case 2:
                                        {

                                            // The first projected name is read before the loop;
                                            // each later one must follow a comma.
                                            t1 = input.LT(1);
                                            Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_belief_projection662 );
                                            if ( failed )
                                                return r_value;
                                            if ( backtracking == 0 )
                                            {
                                                projections.AddLast( t1.Text );
                                            }

                                            do
                                            {
                                                int alt20 = 2;
                                                int LA20_0 = input.LA( 1 );

                                                if ( ( LA20_0 == TOK_COMMA ) )
                                                {
                                                    alt20 = 1;
                                                }


                                                switch ( alt20 )
                                                {
                                                    case 1:
                                                        {

                                                            Match( input, TOK_COMMA, FOLLOW_TOK_COMMA_in_belief_projection672 );
                                                            if ( failed )
                                                                return r_value;

                                                            t2 = input.LT(1);
                                                            Match( input, IDENTIFIER, FOLLOW_IDENTIFIER_in_belief_projection678 );
                                                            if ( failed )
                                                                return r_value;
                                                            if ( backtracking == 0 )
                                                            {
                                                                projections.AddLast( t2.Text );
                                                            }

                                                        }
                                                        break;
                                                    default:
                                                        goto loop20;
                                                }
                                            }
                                            while ( true );

                                            loop20: ;
                                        }
                                        break;

                                }


                                // The closing brace ends the list; anything else here is reported
                                // as a mismatch through the catch below.
                                Match( input, RBRACE, FOLLOW_RBRACE_in_belief_projection692 );
                                if ( failed )
                                    return r_value;

                            }
                            break;

                    }


                    if ( backtracking == 0 )
                    {
                        // Both paths build the result here: with braces, projections holds the
                        // names in order; without them, it is still null.
                        r_value = new BeliefProjection( e_name, projections );
                    }

                }

            }
            catch ( RecognitionException re )
            {
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_value;
        }

        // $ANTLR end belief_projection

        // $ANTLR start belief_add_expr
        public ExprBelief belief_add_expr()
        {
            // Parses the 'fact' keyword followed by one expression and wraps that expression in an
            // ExprBelief. Unlike the allocation rules, it returns the ExprBelief directly, with no
            // Expr wrapper and no source position of its own.
            ExprBelief r_value = null;

            Expr ee = default( Expr );

            try
            {
                {

                    // 'fact' must come first. If it does not match, the rule returns null without
                    // trying the expression.
                    Match( input, TOK_KW_FACT, FOLLOW_TOK_KW_FACT_in_belief_add_expr714 );
                    if ( failed )
                        return r_value;

                    PushFollow( FOLLOW_expression_in_belief_add_expr720 );
                    // The nested expression call is bracketed by the follow-set push and pop, like
                    // every other nested rule call here.
                    ee = expression();
                    followingStackPointer_--;
                    if ( failed )
                        return r_value;

                    if ( backtracking == 0 )
                    {
                        // Built only outside backtracking, so a speculative parse of a fact
                        // returns null even when it matches.
                        r_value = new ExprBelief( ee );
                    }
                }

            }
            catch ( RecognitionException re )
            {
                // Reports the error, which clears the success flag, then recovers; r_value is
                // returned unchanged, normally null.
                ReportError( re );
                Recover( input, re );
            }
            finally
            {
            }
            return r_value;
        }
    }
}
