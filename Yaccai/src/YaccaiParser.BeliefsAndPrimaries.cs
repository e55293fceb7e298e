/*
 * Turns token streams into Expr, ExprBelief and Stmt trees for four kinds of construct: belief
 * expressions (query, remove and fact forms with chains of JOIN clauses), primary expressions
 * (atoms followed by call, subscript and attribute trailers), match statements, and TOK_KW_AT
 * brace expressions. Each rule method reads tokens from the shared input stream and picks a branch
 * by looking ahead. Before each sub-rule call it pushes a follow set, and it pops that set
 * afterwards for error recovery. The shared backtracking counter sets the mode: above zero,
 * tree-building actions are skipped, and errors set the shared failed flag and return early
 * instead of throwing. At zero, each rule builds its node. Recognition errors are reported and
 * recovered inside the rule that hit them, and the rule then returns whatever value it holds,
 * which may be null.
 */
using System.Collections;
using System.Collections.Generic;

using Antlr.Runtime;

namespace Yaccai {
internal partial class YaccaiParser : Antlr.Runtime.Parser {

    // $ANTLR start belief_remove_expr
    public ExprBelief belief_remove_expr() {
        // Parses TOK_KW_REMOVE and a class signature. An optional TOK_KW_AS projection may follow,
        // and a TOK_KW_WHERE filter is allowed only after that projection. The result is an
        // ExprBelief of kind Remove, with the projection and filter left null when absent.
        // Example: REMOVE C AS p yields (Remove, C, p, null), and REMOVE C alone yields (Remove,
        // C, null, null).
        ExprBelief value = null;

        YaccaiClassSignature c = null;
        BeliefProjection bpe = null;
        Expr in_exp = null;


        // cls starts as c, which is still null here. These three locals are filled only by actions
        // that run when backtracking is zero, so during predicate trials they stay null.
        YaccaiClassSignature cls = c; BeliefProjection bp = null; Expr where = null;

        try {
            {
            	Match(input,TOK_KW_REMOVE,FOLLOW_TOK_KW_REMOVE_in_belief_remove_expr744); if (failed) return value;
            	PushFollow(FOLLOW_class_signature_in_belief_remove_expr753);
            	c = class_signature();
            	// The follow set pushed for class_signature is popped before failed is checked, so
            	// the follow stack stays balanced whether or not the sub-rule failed.
            	followingStackPointer_--;
            	if (failed) return value;
            	// Actions are guarded by backtracking == 0 so that a syntactic predicate trial can
            	// run this rule without building any tree.
            	if ( backtracking == 0 ) { cls = c; }
            	int alt24 = 2;
            	int LA24_0 = input.LA(1);

            	// The AS branch is taken only when TOK_KW_AS is followed by IDENTIFIER and the
            	// synpred23 trial succeeds. Otherwise alt24 stays 2, the optional part is skipped,
            	// and the AS token is left unconsumed for whatever rule called this one.
            	if ( (LA24_0 == TOK_KW_AS) ) {
            	    int LA24_1 = input.LA(2);

            	    if ( (LA24_1 == IDENTIFIER) && (synpred23()) ) {
            	        alt24 = 1;
            	    }
            	}
            	switch (alt24) {
            	    case 1 :
            	        {
            	        	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_belief_remove_expr762); if (failed) return value;
            	        	PushFollow(FOLLOW_belief_projection_in_belief_remove_expr774);
            	        	bpe = belief_projection();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        	if ( backtracking == 0 ) { bp = bpe; }

            	        	int alt25 = 2;
            	        	int LA25_0 = input.LA(1);

            	        	// TOK_KW_WHERE is looked for only inside the AS branch, so a WHERE
            	        	// with no projection before it is not taken by this rule.
            	        	if ( (LA25_0 == TOK_KW_WHERE) ) {
            	        	    alt25 = 1;
            	        	}
            	        	switch (alt25) {
            	        	    case 1 :
            	        	        {
            	        	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_belief_remove_expr784); if (failed) return value;
            	        	        	PushFollow(FOLLOW_expression_in_belief_remove_expr791);
            	        	        	in_exp = expression();
            	        	        	followingStackPointer_--;
            	        	        	if (failed) return value;
            	        	        	if ( backtracking == 0 ) { where = in_exp; }

            	        	        }
            	        	        break;

            	        	}

            	        }
            	        break;

            	}

            	// The node is built only outside backtracking and only after every optional part
            	// has been tried. The class signature is always passed in, even when no projection
            	// followed.
            	if ( backtracking == 0 ) {
            	   value = new ExprBelief(BeliefExprType.Remove, cls, bp, where); 
            	}

            }

        }

             catch (RecognitionException re) {
             // ReportError records the problem and Recover skips tokens. Because value is assigned
             // only by the final action, the method then returns null for a failed parse.
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end belief_remove_expr


    // $ANTLR start belief_query_expr
    public ExprBelief belief_query_expr() {
        // Has the same structure as belief_remove_expr, but it starts with TOK_KW_QUERY, uses
        // synpred25 to guard the AS branch, and tags the result BeliefExprType.Query. The
        // projection and filter are again null when absent.
        ExprBelief value = null;

        YaccaiClassSignature c = null;
        BeliefProjection bpe = null;
        Expr in_exp = null;


        YaccaiClassSignature cls = c; BeliefProjection bp = null; Expr where = null;

        try {
            {
            	Match(input,TOK_KW_QUERY,FOLLOW_TOK_KW_QUERY_in_belief_query_expr826); if (failed) return value;
            	PushFollow(FOLLOW_class_signature_in_belief_query_expr835);
            	c = class_signature();
            	followingStackPointer_--;
            	if (failed) return value;
            	if ( backtracking == 0 ) { cls = c; }
            	int alt26 = 2;
            	int LA26_0 = input.LA(1);

            	if ( (LA26_0 == TOK_KW_AS) ) {
            	    int LA26_1 = input.LA(2);

            	    // Both the two-token check (AS then IDENTIFIER) and the synpred25 trial must
            	    // pass. A bare AS followed by anything else leaves the projection out.
            	    if ( (LA26_1 == IDENTIFIER) && (synpred25()) ) {
            	        alt26 = 1;
            	    }
            	}
            	switch (alt26) {
            	    case 1 :
            	        {
            	        	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_belief_query_expr844); if (failed) return value;
            	        	PushFollow(FOLLOW_belief_projection_in_belief_query_expr856);
            	        	bpe = belief_projection();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        	if ( backtracking == 0 ) { bp = bpe; }

            	        	int alt27 = 2;
            	        	int LA27_0 = input.LA(1);

            	        	// As in the remove form, a filter is recognised only after a
            	        	// projection.
            	        	if ( (LA27_0 == TOK_KW_WHERE) ) {
            	        	    alt27 = 1;
            	        	}
            	        	switch (alt27) {
            	        	    case 1 :
            	        	        {
            	        	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_belief_query_expr866); if (failed) return value;
            	        	        	PushFollow(FOLLOW_expression_in_belief_query_expr873);
            	        	        	in_exp = expression();
            	        	        	followingStackPointer_--;
            	        	        	if (failed) return value;
            	        	        	if ( backtracking == 0 ) { where = in_exp; }

            	        	        }
            	        	        break;

            	        	}

            	        }
            	        break;

            	}

            	if ( backtracking == 0 ) {
            	   // Built only when not backtracking. For example, QUERY C AS p WHERE e yields
            	   // (Query, C, p, e).
            	   value = new ExprBelief(BeliefExprType.Query, cls, bp, where); 
            	}

            }

        }

             catch (RecognitionException re) {
             // On error, value is still null because it is assigned only at the very end, so
             // callers receive null.
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end belief_query_expr


    // $ANTLR start belief_expr
    public Expr belief_expr() {
        // Parses TOK_KW_BELIEF, then exactly one of the query, remove or fact forms chosen by the
        // next token, then any number of JOIN clauses. Each join wraps the tree built so far as
        // its left side, so chained joins nest to the left.
        Expr value = null;

        IToken beliefTok = null;
        IToken joinTok = null;
        ExprBelief eee = null;

        ExprBelief eee1 = null;

        ExprBelief eee3 = null;

        Expr right = null;

        BeliefProjection bpe1 = null;
        Expr in_exp = null;
        Expr expression2 = null;


        ExprBelief bop = null; Expr where = null; BeliefProjection bp = null;

        try {
            {
            	// The BELIEF token is captured before it is matched so that its source position
            	// can label the outer Expr built after the inner form.
            	beliefTok = input.LT(1);
            	Match(input,TOK_KW_BELIEF,FOLLOW_TOK_KW_BELIEF_in_belief_expr915); if (failed) return value;
            	int alt29 = 3;
            	// Dispatch uses one token of lookahead: TOK_KW_QUERY goes to belief_query_expr,
            	// TOK_KW_REMOVE to belief_remove_expr, and TOK_KW_FACT to belief_add_expr.
            	switch ( input.LA(1) ) {
            	case TOK_KW_QUERY:
            		{
            	    alt29 = 1;
            	    }
            	    break;
            	case TOK_KW_REMOVE:
            		{
            	    alt29 = 2;
            	    }
            	    break;
            	case TOK_KW_FACT:
            		{
            	    alt29 = 3;
            	    }
            	    break;
            	default:
            	    // Inside a predicate trial, a token that fits none of the three forms just
            	    // marks failed and returns. Otherwise a NoViableAltException is thrown and
            	    // handled by the catch at the end of this method.
            	    if (backtracking > 0) {failed = true; return value;}
            	    NoViableAltException nvae_d29s0 =
            	        new NoViableAltException("230:4: ( (eee= belief_query_expr ) | (eee1= belief_remove_expr ) | (eee3= belief_add_expr ) )", 22, 0, input);

            	    throw nvae_d29s0;
            	}

            	switch (alt29) {
            	    case 1 :
            	        {
            	        	{
            	        		PushFollow(FOLLOW_belief_query_expr_in_belief_expr928);
            	        		eee = belief_query_expr();
            	        		followingStackPointer_--;
            	        		if (failed) return value;
            	        		if ( backtracking == 0 ) {
            	        		   bop = eee; 
            	        		}

            	        	}


            	        }
            	        break;
            	    case 2 :
            	        {
            	        	{
            	        		PushFollow(FOLLOW_belief_remove_expr_in_belief_expr943);
            	        		eee1 = belief_remove_expr();
            	        		followingStackPointer_--;
            	        		if (failed) return value;
            	        		if ( backtracking == 0 ) {
            	        		   bop = eee1; 
            	        		}

            	        	}


            	        }
            	        break;
            	    case 3 :
            	        {
            	        	{
            	        		PushFollow(FOLLOW_belief_add_expr_in_belief_expr958);
            	        		eee3 = belief_add_expr();
            	        		followingStackPointer_--;
            	        		if (failed) return value;
            	        		if ( backtracking == 0 ) {
            	        		   bop = eee3; 
            	        		}

            	        	}


            	        }
            	        break;

            	}

            	if ( backtracking == 0 ) {
            	   // The chosen ExprBelief is wrapped in an Expr positioned at the BELIEF token.
            	   // This wrapped value becomes the left operand of the first join, if any.
            	   value = new Expr(bop, MakeSrcPos(beliefTok)); 
            	}
            	do {
            	    int alt33 = 2;
            	    int LA33_0 = input.LA(1);

            	    // Each loop pass needs the next token to be TOK_KW_JOIN and the synpred30
            	    // trial to succeed. When either is missing the loop ends and the value built
            	    // so far is returned.
            	    if ( (LA33_0 == TOK_KW_JOIN) ) {
            	        int LA33_1 = input.LA(2);

            	        if ( (synpred30()) ) {
            	            alt33 = 1;
            	        }


            	    }


            	    if (alt33 != 1) break;

            	    // The JOIN token is captured so that the join node carries its position rather
            	    // than the BELIEF token's.
            	    joinTok = input.LT(1);
            	    Match(input,TOK_KW_JOIN,FOLLOW_TOK_KW_JOIN_in_belief_expr989); if (failed) return value;
            	    // The right side is a full belief_expr with its own JOIN loop, and that nested
            	    // call runs first. A following JOIN is therefore consumed there whenever its
            	    // synpred30 trial succeeds, and this loop sees only the JOINs the nested call
            	    // declines.
            	    PushFollow(FOLLOW_belief_expr_in_belief_expr997);
            	    right = belief_expr();
            	    followingStackPointer_--;
            	    if (failed) return value;
            	    // TOK_KW_ON is required after the right side, and the expression after it is
            	    // the join condition, passed as the third constructor argument.
            	    Match(input,TOK_KW_ON,FOLLOW_TOK_KW_ON_in_belief_expr1001); if (failed) return value;
            	    PushFollow(FOLLOW_expression_in_belief_expr1010);
            	    expression2 = expression();
            	    followingStackPointer_--;
            	    if (failed) return value;
            	    // bp and where are reset on each pass, so a projection or filter from an
            	    // earlier join is not carried into a later join that lacks its own AS clause.
            	    bp = null; where = null;
            	    int alt31 = 2;
            	    int LA31_0 = input.LA(1);

            	    if ( (LA31_0 == TOK_KW_AS) ) {
            	        int LA31_1 = input.LA(2);

            	        // The AS clause of a join is decided by the synpred29 trial once TOK_KW_AS
            	        // is seen. As in the other forms, WHERE is accepted only after a
            	        // projection.
            	        if ( (synpred29()) ) {
            	            alt31 = 1;
            	        }
            	    }
            	    switch (alt31) {
            	        case 1 :
            	            {
            	            	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_belief_expr1016); if (failed) return value;
            	            	PushFollow(FOLLOW_belief_projection_in_belief_expr1026);
            	            	bpe1 = belief_projection();
            	            	followingStackPointer_--;
            	            	if (failed) return value;
            	            	if ( backtracking == 0 ) { bp = bpe1; }

            	            	int alt32 = 2;
            	            	int LA32_0 = input.LA(1);

            	            	if ( (LA32_0 == TOK_KW_WHERE) ) {
            	            	    alt32 = 1;
            	            	}
            	            	switch (alt32) {
            	            	    case 1 :
            	            	        {
            	            	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_belief_expr1035); if (failed) return value;
            	            	        	PushFollow(FOLLOW_expression_in_belief_expr1041);
            	            	        	in_exp = expression();
            	            	        	followingStackPointer_--;
            	            	        	if (failed) return value;
            	            	        	if ( backtracking == 0 ) { where = in_exp; }

            	            	        }
            	            	        break;

            	            	}

            	            }
            	            break;

            	    }

            	    if ( backtracking == 0 ) {
            	       // Example: with left side L, JOIN R ON e AS p replaces value with an Expr
            	       // wrapping ExprBelief(L, R, e, p, null), positioned at the JOIN token. A
            	       // second join then wraps that whole result as its own left side.
            	       value = new Expr(new ExprBelief(value, right, expression2, bp, where), MakeSrcPos(joinTok)); 
            	    }

            	} while (true);

            }

        }

             catch (RecognitionException re) {
             // Because value is reassigned after each completed part, an error in a later join
             // leaves the tree built up to the last finished join as the returned value.
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end belief_expr


    // $ANTLR start atom
    public Expr atom() {
        // Chooses among three forms by one token. Any of the four literal token kinds go to
        // literal(), IDENTIFIER becomes a variable reference, and LPAREN starts a parenthesised
        // expression.
        Expr value = null;

        IToken pt = null;
        Expr lt = null;

        Expr eee = null;


        try {
            int alt34 = 3;
            switch ( input.LA(1) ) {
            case INT_LITERAL:
            case DOUBLE_LITERAL:
            case STRING_LITERAL:
            case CHAR_LITERAL:
            	{
                alt34 = 1;
                }
                break;
            case IDENTIFIER:
            	{
                alt34 = 2;
                }
                break;
            case LPAREN:
            	{
                alt34 = 3;
                }
                break;
            default:
                // A token that cannot start an atom fails silently during predicate trials, and
                // otherwise raises NoViableAltException, which the catch below reports.
                if (backtracking > 0) {failed = true; return value;}
                NoViableAltException nvae_d34s0 =
                    new NoViableAltException("248:1: atom returns [Expr value] : (lt= literal | IDENTIFIER | LPAREN eee= expression RPAREN );", 26, 0, input);

                throw nvae_d34s0;
            }

            switch (alt34) {
                case 1 :
                    {
                    	PushFollow(FOLLOW_literal_in_atom1078);
                    	lt = literal();
                    	followingStackPointer_--;
                    	if (failed) return value;
                    	if ( backtracking == 0 ) {
                    	   // The literal rule's Expr is returned unchanged, with no extra
                    	   // wrapping.
                    	   value = lt; 
                    	}

                    }
                    break;
                case 2 :
                    {
                    	pt = input.LT(1);
                    	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_atom1090); if (failed) return value;
                    	if ( backtracking == 0 ) {
                    	   // A variable Expr stores the identifier's text and the identifier
                    	   // token's position.
                    	   value = new Expr(ExprType.Var, pt.Text, MakeSrcPos(pt));
                    	}

                    }
                    break;
                case 3 :
                    {
                    	pt = input.LT(1);
                    	Match(input,LPAREN,FOLLOW_LPAREN_in_atom1102); if (failed) return value;
                    	PushFollow(FOLLOW_expression_in_atom1108);
                    	eee = expression();
                    	followingStackPointer_--;
                    	if (failed) return value;
                    	if ( backtracking == 0 ) {
                    	   // The inner expression is not returned bare. It is kept inside an
                    	   // ExprType.Expression node positioned at the opening parenthesis, so
                    	   // the grouping stays visible in the tree. This node is assigned before
                    	   // RPAREN is matched.
                    	   value = new Expr(ExprType.Expression, eee, MakeSrcPos(pt));
                    	}
                    	Match(input,RPAREN,FOLLOW_RPAREN_in_atom1112); if (failed) return value;

                    }
                    break;

            }
        }

             catch (RecognitionException re) {
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end atom


    // $ANTLR start primary
    public Expr primary() {
        // Parses an atom, then folds each following trailer onto it from left to right, so every
        // trailer applies to everything parsed before it. Example a.b[0](x): Var a, then Attref(a,
        // b), then Subscript(that, 0), then FuncCall(that, [x]).
        Expr value = null;

        Expr tt = null;

        ExprTrailer trailer3 = null;


        try {
            {
            	PushFollow(FOLLOW_atom_in_primary1134);
            	tt = atom();
            	followingStackPointer_--;
            	if (failed) return value;
            	if ( backtracking == 0 ) {
            	   value = tt; 
            	}
            	do {
            	    int alt35 = 2;
            	    int LA35_0 = input.LA(1);

            	    // A trailer is recognised only by its first token: LPAREN, TOK_DOT or LBRACK.
            	    // Any other token ends the loop and returns the value folded so far.
            	    if ( (LA35_0 == LPAREN || LA35_0 == TOK_DOT || LA35_0 == LBRACK) ) {
            	        alt35 = 1;
            	    }


            	    if (alt35 != 1) break;

            	    PushFollow(FOLLOW_trailer_in_primary1151);
            	    trailer3 = trailer();
            	    followingStackPointer_--;
            	    if (failed) return value;
            	    if ( backtracking == 0 ) {

            	        // The cast of m_contents depends on the trailer kind: an Expr for
            	        // attribute references and subscripts, and an ArrayList of arguments for
            	        // calls. Each new node takes the trailer's position, not the atom's.
            	        switch (trailer3.m_type) {
            	            case TrailerType.AttributeRef:
            	                value = new Expr(new ExprAttref(value, (Expr)trailer3.m_contents), trailer3.m_pos);
            	                break;

            	            case TrailerType.Subscript:
            	                value = new Expr(new ExprSubscript(value, (Expr)trailer3.m_contents), trailer3.m_pos);
            	                break;

            	            case TrailerType.Call:
            	                value = new Expr(new ExprFuncCall(value, (ArrayList)trailer3.m_contents), trailer3.m_pos);
            	                break;
            	        };
            	    };

            	} while (true);

            }

        }

             catch (RecognitionException re) {
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end primary


    // $ANTLR start trailer
    public ExprTrailer trailer() {
        // Picks one of three trailer kinds by its opening token: a call in parentheses, a
        // subscript in brackets, or a dotted attribute name.
        ExprTrailer value = null;

        IToken t = null;
        IToken n = null;
        IToken d = null;
        ArrayList el = null;

        Expr e = null;


        try {
            int alt37 = 3;
            switch ( input.LA(1) ) {
            case LPAREN:
            	{
                alt37 = 1;
                }
                break;
            case LBRACK:
            	{
                alt37 = 2;
                }
                break;
            case TOK_DOT:
            	{
                alt37 = 3;
                }
                break;
            default:
                if (backtracking > 0) {failed = true; return value;}
                NoViableAltException nvae_d37s0 =
                    new NoViableAltException("268:1: trailer returns [ExprTrailer value] : ( LPAREN (el= expression_list )? RPAREN | LBRACK e= expression RBRACK | TOK_DOT IDENTIFIER );", 29, 0, input);

                throw nvae_d37s0;
            }

            switch (alt37) {
                case 1 :
                    {
                    	t = input.LT(1);
                    	Match(input,LPAREN,FOLLOW_LPAREN_in_trailer1179); if (failed) return value;
                    	if ( backtracking == 0 ) {
                    	   // The call trailer is created with an empty ArrayList before any
                    	   // arguments are examined, so f() produces an empty argument list rather
                    	   // than null.
                    	   value = new ExprTrailer(TrailerType.Call, new ArrayList(), MakeSrcPos(t));
                    	}
                    	int alt36 = 2;
                    	int LA36_0 = input.LA(1);

                    	// Checks whether the next token can start an expression by comparing
                    	// numeric token-type ranges, so this test depends on the order in which
                    	// the token constants are numbered. If it passes, an argument list is
                    	// parsed; otherwise RPAREN must come next.
                    	if ( ((LA36_0 >= TOK_KW_NEW && LA36_0 <= LPAREN) || (LA36_0 >= TOK_KW_CREATE && LA36_0 <= TOK_KW_AT) || LA36_0 == TOK_KW_BELIEF || (LA36_0 >= TOK_MINUS && LA36_0 <= TOK_BITWISE_NOT) || (LA36_0 >= INT_LITERAL && LA36_0 <= CHAR_LITERAL)) ) {
                    	    alt36 = 1;
                    	}
                    	switch (alt36) {
                    	    case 1 :
                    	        {
                    	        	PushFollow(FOLLOW_expression_list_in_trailer1188);
                    	        	el = expression_list();
                    	        	followingStackPointer_--;
                    	        	if (failed) return value;
                    	        	// A non-empty argument list replaces the empty placeholder set
                    	        	// when LPAREN was matched.
                    	        	if ( backtracking == 0 ) { value.m_contents = el; }

                    	        }
                    	        break;

                    	}

                    	Match(input,RPAREN,FOLLOW_RPAREN_in_trailer1193); if (failed) return value;

                    }
                    break;
                case 2 :
                    {
                    	n = input.LT(1);
                    	Match(input,LBRACK,FOLLOW_LBRACK_in_trailer1199); if (failed) return value;
                    	PushFollow(FOLLOW_expression_in_trailer1205);
                    	e = expression();
                    	followingStackPointer_--;
                    	if (failed) return value;
                    	if ( backtracking == 0 ) {
                    	   // The subscript trailer holds a single index expression and is
                    	   // positioned at the opening bracket.
                    	   value = new ExprTrailer(TrailerType.Subscript, e, MakeSrcPos(n));
                    	}
                    	Match(input,RBRACK,FOLLOW_RBRACK_in_trailer1208); if (failed) return value;

                    }
                    break;
                case 3 :
                    {
                    	// The dot token is matched without being kept. Only the identifier after
                    	// it is captured.
                    	Match(input,TOK_DOT,FOLLOW_TOK_DOT_in_trailer1214); if (failed) return value;
                    	d = input.LT(1);
                    	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_trailer1216); if (failed) return value;
                    	if ( backtracking == 0 ) {
                    	   // The attribute name is stored as a Var Expr holding the identifier's
                    	   // text. Both that Expr and the trailer take the identifier's position,
                    	   // not the dot's.
                    	   value = new ExprTrailer(TrailerType.AttributeRef, new Expr(ExprType.Var, d.Text, MakeSrcPos(d)), MakeSrcPos(d));
                    	}

                    }
                    break;

            }
        }

             catch (RecognitionException re) {
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end trailer


    // $ANTLR start expression_list
    public ArrayList expression_list() {
        // Parses one or more expressions separated by TOK_COMMA and keeps them in source order;
        // every comma must be followed by another expression. Example: x, y+1 yields a two-element
        // list [x, y+1].
        ArrayList value = null;

        Expr e1 = null;

        Expr e2 = null;


        try {
            {
            	PushFollow(FOLLOW_expression_in_expression_list1236);
            	e1 = expression();
            	followingStackPointer_--;
            	if (failed) return value;
            	if ( backtracking == 0 ) {
            	   // The list is created only once the first expression has parsed and only
            	   // outside backtracking. Later Add calls carry the same guard, so they never run
            	   // against a null list.
            	   value = new ArrayList(); value.Add(e1); 
            	}
            	do {
            	    int alt38 = 2;
            	    int LA38_0 = input.LA(1);

            	    if ( (LA38_0 == TOK_COMMA) ) {
            	        alt38 = 1;
            	    }


            	    // The loop stops at the first token that is not a comma, leaving that token
            	    // for the caller, for example the RPAREN expected by trailer.
            	    if (alt38 != 1) break;

            	    Match(input,TOK_COMMA,FOLLOW_TOK_COMMA_in_expression_list1245); if (failed) return value;
            	    PushFollow(FOLLOW_expression_in_expression_list1249);
            	    e2 = expression();
            	    followingStackPointer_--;
            	    if (failed) return value;
            	    if ( backtracking == 0 ) {
            	       value.Add(e2); 
            	    }

            	} while (true);


            }

        }

             catch (RecognitionException re) {
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end expression_list


    // $ANTLR start match_stmt
    public Stmt match_stmt() {
        // Parses TOK_KW_MATCH, a subject expression, TOK_KW_WITH and LBRACE. Then come one or more
        // cases, each being a regex_expr_list, TOK_KW_ARROW and a statement, with TOK_BITWISE_OR
        // between cases. A closing RBRACE ends the statement.
        Stmt value = null;

        IToken tok = null;
        Expr in_exp = null;
        LinkedList<Expr> res11 = null;
        Stmt s11 = null;
        LinkedList<Expr> res = null;
        Stmt s = null;


        // Cases are appended in source order, so MatchStmt receives them in the order they were
        // written.
        LinkedList<YaccaiMatchPair> match_cases = new LinkedList<YaccaiMatchPair>(); match_cases.Clear();

        try {
            {
            	tok = input.LT(1);
            	Match(input,TOK_KW_MATCH,FOLLOW_TOK_KW_MATCH_in_match_stmt1278); if (failed) return value;
            	PushFollow(FOLLOW_expression_in_match_stmt1287);
            	in_exp = expression();
            	followingStackPointer_--;
            	if (failed) return value;
            	Match(input,TOK_KW_WITH,FOLLOW_TOK_KW_WITH_in_match_stmt1291); if (failed) return value;
            	Match(input,LBRACE,FOLLOW_LBRACE_in_match_stmt1296); if (failed) return value;
            	PushFollow(FOLLOW_regex_expr_list_in_match_stmt1305);
            	res11 = regex_expr_list();
            	followingStackPointer_--;
            	if (failed) return value;
            	Match(input,TOK_KW_ARROW,FOLLOW_TOK_KW_ARROW_in_match_stmt1307); if (failed) return value;
            	PushFollow(FOLLOW_statement_in_match_stmt1313);
            	s11 = statement();
            	followingStackPointer_--;
            	if (failed) return value;
            	if ( backtracking == 0 ) {
            	   // The first case is required and has no leading separator.
            	   match_cases.AddLast(new YaccaiMatchPair(res11, s11));
            	}
            	do {
            	    int alt39 = 2;
            	    int LA39_0 = input.LA(1);

            	    // Every later case must begin with TOK_BITWISE_OR. Any other token ends the
            	    // loop, and RBRACE is then required.
            	    if ( (LA39_0 == TOK_BITWISE_OR) ) {
            	        alt39 = 1;
            	    }


            	    if (alt39 != 1) break;

            	    Match(input,TOK_BITWISE_OR,FOLLOW_TOK_BITWISE_OR_in_match_stmt1329); if (failed) return value;
            	    PushFollow(FOLLOW_regex_expr_list_in_match_stmt1335);
            	    res = regex_expr_list();
            	    followingStackPointer_--;
            	    if (failed) return value;
            	    Match(input,TOK_KW_ARROW,FOLLOW_TOK_KW_ARROW_in_match_stmt1337); if (failed) return value;
            	    PushFollow(FOLLOW_statement_in_match_stmt1343);
            	    s = statement();
            	    followingStackPointer_--;
            	    if (failed) return value;
            	    if ( backtracking == 0 ) {
            	       match_cases.AddLast(new YaccaiMatchPair(res, s));
            	    }

            	} while (true);

            	Match(input,RBRACE,FOLLOW_RBRACE_in_match_stmt1358); if (failed) return value;
            	if ( backtracking == 0 ) {
            	   // The MatchStmt holds the subject and the ordered cases, and is positioned at
            	   // the MATCH token captured before it was matched.
            	   value = new Stmt(new MatchStmt(in_exp, match_cases), MakeSrcPos(tok));
            	}

            }

        }

             catch (RecognitionException re) {
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end match_stmt


    // $ANTLR start stop_eval_expr
    public Expr stop_eval_expr() {
        // Parses TOK_KW_AT, LBRACE, an expression and RBRACE, and wraps the inner expression in an
        // ExprType.StopEvalExpr node.
        Expr value = null;

        IToken bt = null;
        Expr e1 = null;


        SrcPos pos = null;

        try {
            {
            	bt = input.LT(1);
            	Match(input,TOK_KW_AT,FOLLOW_TOK_KW_AT_in_stop_eval_expr1390); if (failed) return value;
            	if ( backtracking == 0 ) {
            	   // The position is taken right after the AT token matches, before the braces, so
            	   // the node points at that token.
            	   pos = MakeSrcPos(bt);
            	}
            	Match(input,LBRACE,FOLLOW_LBRACE_in_stop_eval_expr1397); if (failed) return value;
            	PushFollow(FOLLOW_expression_in_stop_eval_expr1405);
            	e1 = expression();
            	followingStackPointer_--;
            	if (failed) return value;
            	Match(input,RBRACE,FOLLOW_RBRACE_in_stop_eval_expr1410); if (failed) return value;
            	if ( backtracking == 0 ) {
            	   // Built only outside backtracking and only after the closing brace has matched,
            	   // so a missing RBRACE leaves value null.
            	   value = new Expr(ExprType.StopEvalExpr, e1, pos);
            	}

            }

        }

             catch (RecognitionException re) {
             ReportError(re);
             Recover(input,re);
        } finally {
        }
        return value;
    }
    // $ANTLR end stop_eval_expr

}
}
