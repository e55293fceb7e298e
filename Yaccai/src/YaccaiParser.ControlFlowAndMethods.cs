/*
 * Parses control-flow statements (switch, while, do-while, for, foreach, continue, break, return),
 * brace blocks, the three plan statements, parameter lists and method declarations, turning tokens
 * from input into Stmt nodes or, for parameters, a list of names. Every method follows one
 * pattern: keep the first token for a SrcPos, Match the expected tokens in order, call sub-rules
 * between PushFollow and a decrement of followingStackPointer_, and return at once when the shared
 * failed flag is set. Nodes are built only when backtracking is zero, so speculative runs consume
 * tokens without building anything. A RecognitionException is reported and recovered from inside
 * each method, which then returns whatever result it holds at that point.
 */
using System.Collections.Generic;
using Antlr.Runtime;

namespace Yaccai
{
    partial class YaccaiParser : Parser
    {
        // $ANTLR start "switch_stmt"
        public Stmt switch_stmt()
        {   
            // Parses a switch keyword, a parenthesised expression and a braced body made of label
            // declarations and ordinary statements. The body items go into one flat list in source
            // order rather than being grouped per case. The node is positioned at the switch
            // keyword, and the method returns null while backtracking or when a failure happens
            // before the closing brace.
            Stmt result = null;

            IToken srcpos = null;
            Expr expression1 = null;

            Stmt label_decl_stmt2 = default(Stmt);

            Stmt statement3 = default(Stmt);


            Expr switchExpr = null;
            // Holds body items in the order they appear; an empty body yields a SwitchStmt with an
            // empty list, not null.
            LinkedList<Stmt> stmts = new LinkedList<Stmt>();
            stmts.Clear();
            SrcPos pos = null;
            

            	try 
            	{
            	    {
            	    	// The keyword token is captured before Match consumes it, so its position
            	    	// can label the whole statement.
            	    	srcpos = input.LT(1);
            	    	// When a Match fails while backtracking, failed is set and the method
            	    	// unwinds with a null result instead of throwing; each later check of
            	    	// failed keeps that unwinding going.
            	    	Match(input, TOK_KW_SWITCH, FOLLOW_TOK_KW_SWITCH_in_switch_stmt2677); if (failed) return result;
            	    	if ( backtracking == 0 ) 
            	    	{
            	    	 pos = MakeSrcPos(srcpos); 
            	    	}
            	    	Match(input, LPAREN, FOLLOW_LPAREN_in_switch_stmt2680); if (failed) return result;
            	    	// PushFollow records what may follow the expression for recovery inside
            	    	// it; the decrement after the call pops that entry and runs before the
            	    	// failed check, so the follow stack stays balanced on both paths.
            	    	PushFollow(FOLLOW_expression_in_switch_stmt2684);
            	    	expression1 = expression();
            	    	followingStackPointer_--;
            	    	if (failed) return result;
            	    	if ( backtracking == 0 ) 
            	    	{
            	    	 switchExpr = expression1; 
            	    	}
            	    	Match(input, RPAREN, FOLLOW_RPAREN_in_switch_stmt2687); if (failed) return result;
            	    	Match(input, LBRACE, FOLLOW_LBRACE_in_switch_stmt2691); if (failed) return result;
            	    	bool more59 = true;
            	    	do 
            	    	{
            	    	    // alt59 starts at 3, the exit choice, and becomes 1 (label
            	    	    // declaration) or 2 (statement) only when the next token can begin one
            	    	    // of them.
            	    	    int alt59 = 3;
            	    	    int LA59_0 = input.LA(1);

            	    	    // A token that can only start an ordinary statement picks the
            	    	    // statement branch at once; the case and default range is left to the
            	    	    // next test because both branches can begin there.
            	    	    if ( ((LA59_0 >= TOK_KW_NEW && LA59_0 <= LPAREN) || LA59_0 == LBRACE || (LA59_0 >= TOK_KW_CREATE && LA59_0 <= TOK_KW_AT) || LA59_0 == TOK_KW_BELIEF || LA59_0 == TOK_KW_MATCH || (LA59_0 >= TOK_MINUS && LA59_0 <= TOK_BITWISE_NOT) || (LA59_0 >= TOK_SEMICOLON && LA59_0 <= TOK_KW_IF) || (LA59_0 >= TOK_KW_SWITCH && LA59_0 <= TOK_KW_FOREACH) || (LA59_0 >= TOK_KW_CONTINUE && LA59_0 <= TOK_KW_AND) || (LA59_0 >= INT_LITERAL && LA59_0 <= CHAR_LITERAL)) )
            	    	    {
            	    	        alt59 = 2;
            	    	    }
            	    	    else if ( (LA59_0 >= TOK_KW_CASE && LA59_0 <= TOK_KW_DEFAULT) )
            	    	    {
            	    	        int LA59_4 = input.LA(2);

            	    	        // synpred95 is tried before synpred96, so when both accept the
            	    	        // input the label declaration branch wins. If neither accepts it,
            	    	        // alt59 stays 3, the loop ends, and the closing brace Match below
            	    	        // reports the problem.
            	    	        if ( (synpred95()) )
            	    	        {
            	    	            alt59 = 1;
            	    	        }
            	    	        else if ( (synpred96()) )
            	    	        {
            	    	            alt59 = 2;
            	    	        }


            	    	    }


            	    	    switch (alt59) 
            		    {
            			case 1 :
            			    {
            			    	PushFollow(FOLLOW_label_decl_stmt_in_switch_stmt2706);
            			    	label_decl_stmt2 = label_decl_stmt();
            			    	followingStackPointer_--;
            			    	if (failed) return result;
            			    	if ( backtracking == 0 ) 
            			    	{
            			    	 // A case label and the statements after it end up as siblings in
            			    	 // this one list, so their grouping is recovered only from their
            			    	 // order.
            			    	 stmts.AddLast(label_decl_stmt2); 
            			    	}

            			    }
            			    break;
            			case 2 :
            			    {
            			    	PushFollow(FOLLOW_statement_in_switch_stmt2719);
            			    	statement3 = statement();
            			    	followingStackPointer_--;
            			    	if (failed) return result;
            			    	if ( backtracking == 0 ) 
            			    	{
            			    	 stmts.AddLast(statement3); 
            			    	}

            			    }
            			    break;

            		    	default:
            		    	    // Any other token, such as the closing brace, ends the body loop.
            		    	    more59 = false;
            		    	    break;
            	    	    }
            	    	} while (more59);

            	    	Match(input, RBRACE, FOLLOW_RBRACE_in_switch_stmt2731); if (failed) return result;
            	    	if ( backtracking == 0 ) 
            	    	{
            	    	 // Built only outside backtracking, so speculative passes through this
            	    	 // rule never allocate nodes.
            	    	 result = new Stmt(new SwitchStmt(switchExpr, stmts), pos); 
            	    	}

            	    }

            	}
            	catch (RecognitionException re) 
            	{
            		// A RecognitionException stops here and does not reach the caller; result is
            		// still null then, because it is only assigned after the closing brace.
            		ReportError(re);
            		Recover(input,re);
            	}
            	return result;
        }
        // $ANTLR end "switch_stmt"


        // $ANTLR start "while_stmt"
        public Stmt while_stmt()
        {   
            // Parses a while keyword, a parenthesised condition and a single statement as the
            // body, and positions the node at the while keyword.
            Stmt result = null;

            IToken srcpos = null;
            Expr expression4 = null;

            Stmt statement5 = default(Stmt);


            Expr cond = null;
            Stmt body = null;
            SrcPos pos = null;

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_WHILE,FOLLOW_TOK_KW_WHILE_in_while_stmt2760); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 pos = MakeSrcPos(srcpos); 
                	}
                	Match(input,LPAREN,FOLLOW_LPAREN_in_while_stmt2766); if (failed) return result;
                	PushFollow(FOLLOW_expression_in_while_stmt2774);
                	expression4 = expression();
                	followingStackPointer_--;
                	if (failed) return result;
                	// The condition is copied into cond only outside backtracking; while
                	// speculating it is never kept.
                	if ( backtracking == 0 ) 
                	{
                	 cond = expression4; 
                	}
                	Match(input,RPAREN,FOLLOW_RPAREN_in_while_stmt2779); if (failed) return result;
                	PushFollow(FOLLOW_statement_in_while_stmt2787);
                	statement5 = statement();
                	followingStackPointer_--;
                	if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 body = statement5; 
                	}
                	// This guard tests the same flag as the one before it, so body is set exactly
                	// when the node is built.
                	if ( backtracking == 0 ) 
                	{
                	 result = new Stmt(new WhileStmt(cond, body), pos); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "while_stmt"


        // $ANTLR start "do_while_stmt"
        public Stmt do_while_stmt()
        {   
            // Parses a do keyword, one statement, then a while keyword, a parenthesised condition
            // and a semicolon, keeping the source order with the body before the condition.
            Stmt result = null;

            IToken srcpos = null;
            Stmt body = default(Stmt);

            Expr expression6 = null;


            Stmt loopBody = null;
            Expr loopCondition = null;
            SrcPos pos = null;

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_DO,FOLLOW_TOK_KW_DO_in_do_while_stmt2818); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 // The position comes from the do keyword, not from the trailing while.
                	 pos = MakeSrcPos(srcpos); 
                	}
                	PushFollow(FOLLOW_statement_in_do_while_stmt2826);
                	body = statement();
                	followingStackPointer_--;
                	if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 loopBody = body; 
                	}
                	// The trailing while keyword is matched directly here, not through while_stmt,
                	// so no second loop node is created.
                	Match(input,TOK_KW_WHILE,FOLLOW_TOK_KW_WHILE_in_do_while_stmt2832); if (failed) return result;
                	Match(input,LPAREN,FOLLOW_LPAREN_in_do_while_stmt2834); if (failed) return result;
                	PushFollow(FOLLOW_expression_in_do_while_stmt2840);
                	expression6 = expression();
                	followingStackPointer_--;
                	if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 loopCondition = expression6; 
                	}
                	Match(input,RPAREN,FOLLOW_RPAREN_in_do_while_stmt2844); if (failed) return result;
                	// The semicolon is required here, unlike in while_stmt where the body
                	// statement ends the construct.
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_do_while_stmt2848); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 // DoWhileStmt takes the condition first and the body second, the reverse of
                	 // the order in which they were parsed.
                	 result = new Stmt(new DoWhileStmt(loopCondition, loopBody), pos); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "do_while_stmt"


        // $ANTLR start "for_stmt"
        public Stmt for_stmt()
        {   
            // Parses a for keyword and three clauses in parentheses separated by two semicolons,
            // then one body statement. Each clause is an expression list from expr_list rather
            // than a single expression, and the three lists and the body go into ForStmt
            // unchanged.
            Stmt result = null;

            IToken srcpos = null;
            LinkedList<Expr> init = default(LinkedList<Expr>);

            LinkedList<Expr> test = default(LinkedList<Expr>);

            LinkedList<Expr> updateStmt = default(LinkedList<Expr>);

            Stmt body = default(Stmt);


            SrcPos pos = null;

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_FOR,FOLLOW_TOK_KW_FOR_in_for_stmt2880); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 pos = MakeSrcPos(srcpos); 
                	}
                	Match(input,LPAREN,FOLLOW_LPAREN_in_for_stmt2883); if (failed) return result;
                	PushFollow(FOLLOW_expr_list_in_for_stmt2891);
                	// The clause results are stored straight into the node arguments with no copy
                	// step, unlike while_stmt and do_while_stmt.
                	init = expr_list();
                	followingStackPointer_--;
                	if (failed) return result;
                	// Both separating semicolons are matched explicitly, so every for statement
                	// has exactly three clause lists in fixed order: init, test, update.
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_for_stmt2895); if (failed) return result;
                	PushFollow(FOLLOW_expr_list_in_for_stmt2903);
                	test = expr_list();
                	followingStackPointer_--;
                	if (failed) return result;
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_for_stmt2907); if (failed) return result;
                	PushFollow(FOLLOW_expr_list_in_for_stmt2915);
                	updateStmt = expr_list();
                	followingStackPointer_--;
                	if (failed) return result;
                	Match(input,RPAREN,FOLLOW_RPAREN_in_for_stmt2919); if (failed) return result;
                	PushFollow(FOLLOW_statement_in_for_stmt2925);
                	body = statement();
                	followingStackPointer_--;
                	if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 result = new Stmt(new ForStmt(init, test, updateStmt, body), pos); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "for_stmt"


        // $ANTLR start "foreach_stmt"
        public Stmt foreach_stmt()
        {   
            // Parses a foreach keyword, then in parentheses an identifier, an in keyword and an
            // expression, followed by one body statement. Only the identifier's text is kept as
            // the loop variable name, and the node is positioned at the foreach keyword.
            Stmt result = null;

            IToken srcpos = null;
            IToken idf = null;
            Expr expr = default(Expr);

            Stmt body = default(Stmt);


            SrcPos pos = null;

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_FOREACH,FOLLOW_TOK_KW_FOREACH_in_foreach_stmt2957); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 pos = MakeSrcPos(srcpos); 
                	}
                	Match(input,LPAREN,FOLLOW_LPAREN_in_foreach_stmt2963); if (failed) return result;
                	// The identifier token is saved before Match consumes it; for an identifier x,
                	// the ForEachStmt receives the name x.
                	idf = input.LT(1);
                	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_foreach_stmt2971); if (failed) return result;
                	Match(input,TOK_KW_IN,FOLLOW_TOK_KW_IN_in_foreach_stmt2975); if (failed) return result;
                	PushFollow(FOLLOW_expression_in_foreach_stmt2983);
                	expr = expression();
                	followingStackPointer_--;
                	if (failed) return result;
                	Match(input,RPAREN,FOLLOW_RPAREN_in_foreach_stmt2987); if (failed) return result;
                	PushFollow(FOLLOW_statement_in_foreach_stmt2995);
                	body = statement();
                	followingStackPointer_--;
                	if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 result = new Stmt(new ForEachStmt(idf.Text, expr, body), pos); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "foreach_stmt"


        // $ANTLR start "continue_stmt"
        public Stmt continue_stmt()
        {   
            // Parses a continue keyword and a semicolon into a Stmt of kind Continue, positioned
            // at the keyword.
            Stmt result = null;

            IToken srcpos = null;

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_CONTINUE,FOLLOW_TOK_KW_CONTINUE_in_continue_stmt3017); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 // The node is built before the semicolon is matched, so if that match throws
                	 // a RecognitionException the catch below still returns this node rather than
                	 // null.
                	 result = new Stmt(StmtKind.Continue, MakeSrcPos(srcpos)); 
                	}
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_continue_stmt3025); if (failed) return result;

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "continue_stmt"


        // $ANTLR start "break_stmt"
        public Stmt break_stmt()
        {   
            // Parses a break keyword and a semicolon into a Stmt of kind Break, positioned at the
            // keyword.
            Stmt result = null;

            IToken srcpos = null;

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_BREAK,FOLLOW_TOK_KW_BREAK_in_break_stmt3041); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 // As in continue_stmt, the node exists before the semicolon is checked, so
                	 // the return value after a caught error is this node.
                	 result = new Stmt(StmtKind.Break, MakeSrcPos(srcpos)); 
                	}
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_break_stmt3049); if (failed) return result;

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "break_stmt"


        // $ANTLR start "return_stmt"
        public Stmt return_stmt()
        {   
            // Parses a return keyword, an optional expression and a semicolon into a Stmt of kind
            // Return whose Contents holds the expression or stays null when there is none.
            Stmt result = null;

            IToken srcpos = null;
            Expr expr = default(Expr);


             // The node is created up front, even while backtracking, so the optional expression
             // can be stored in it when found. Its position is replaced by the keyword's position
             // below, and Contents stays null for a return with no expression.
             Stmt returnStmt = new Stmt(StmtKind.Return, new SrcPos("", -1, -1), null); 
            		  
            	try 
            	{
            	    {
            	    	srcpos = input.LT(1);
            	    	Match(input, TOK_KW_RETURN, FOLLOW_TOK_KW_RETURN_in_return_stmt3068); if (failed) return result;
            	    	if ( backtracking == 0 ) 
            	    	{
            	    	 returnStmt.Pos = MakeSrcPos(srcpos); 
            	    	}
            	    	// alt60 defaults to 2, meaning no expression; only a token in the
            	    	// expression start set below picks 1, so any other token leaves the return
            	    	// without a value.
            	    	int alt60 = 2;
            	    	int LA60_0 = input.LA(1);

            	    	// This set is narrower than the statement start set used by the loops in
            	    	// this file, since only an expression may follow the keyword.
            	    	if ( ((LA60_0 >= TOK_KW_NEW && LA60_0 <= LPAREN) || (LA60_0 >= TOK_KW_CREATE && LA60_0 <= TOK_KW_AT) || LA60_0 == TOK_KW_BELIEF || (LA60_0 >= TOK_MINUS && LA60_0 <= TOK_BITWISE_NOT) || (LA60_0 >= INT_LITERAL && LA60_0 <= CHAR_LITERAL)) )
            	    	{
            	    	    alt60 = 1;
            	    	}
            	    	switch (alt60) 
            	    	{
            	    	    case 1 :
            	    	        {
            	    	        	PushFollow(FOLLOW_expression_in_return_stmt3077);
            	    	        	expr = expression();
            	    	        	followingStackPointer_--;
            	    	        	if (failed) return result;
            	    	        	if ( backtracking == 0 ) 
            	    	        	{
            	    	        	 returnStmt.Contents = expr; 
            	    	        	}

            	    	        }
            	    	        break;

            	    	}

            	    	if ( backtracking == 0 ) 
            	    	{
            	    	 // result is set before the semicolon is matched, as in continue_stmt and
            	    	 // break_stmt, so a caught error there still returns the node.
            	    	 result = returnStmt; 
            	    	}
            	    	Match(input, TOK_SEMICOLON, FOLLOW_TOK_SEMICOLON_in_return_stmt3090); if (failed) return result;

            	    }

            	}
            	catch (RecognitionException re) 
            	{
            		ReportError(re);
            		Recover(input,re);
            	}
            	return result;
        }
        // $ANTLR end "return_stmt"


        // $ANTLR start "stmt_block"
        public Stmt stmt_block()
        {   
            // Parses an opening brace, any number of statements and a closing brace into a block
            // Stmt holding the statements in order. An empty pair of braces gives a block with an
            // empty list.
            Stmt result = null;

            IToken LBRACE7 = null;
            Stmt stmt = default(Stmt);


            LinkedList<Stmt> stmts = new LinkedList<Stmt>();
            stmts.Clear();

            try 
            {
                {
                	// The brace token supplies the block's position, since there is no keyword to
                	// take it from.
                	LBRACE7 = input.LT(1);
                	Match(input,LBRACE,FOLLOW_LBRACE_in_stmt_block3114); if (failed) return result;
                	bool more61 = true;
                	do 
                	{
                	    int alt61 = 2;
                	    int LA61_0 = input.LA(1);

                	    // Unlike the set in switch_stmt, this one includes the case and default
                	    // range, so inside a plain block those tokens go straight to statement()
                	    // with no predicate check.
                	    if ( ((LA61_0 >= TOK_KW_NEW && LA61_0 <= LPAREN) || LA61_0 == LBRACE || (LA61_0 >= TOK_KW_CREATE && LA61_0 <= TOK_KW_AT) || LA61_0 == TOK_KW_BELIEF || LA61_0 == TOK_KW_MATCH || (LA61_0 >= TOK_MINUS && LA61_0 <= TOK_BITWISE_NOT) || (LA61_0 >= TOK_SEMICOLON && LA61_0 <= TOK_KW_IF) || (LA61_0 >= TOK_KW_CASE && LA61_0 <= TOK_KW_DEFAULT) || (LA61_0 >= TOK_KW_SWITCH && LA61_0 <= TOK_KW_FOREACH) || (LA61_0 >= TOK_KW_CONTINUE && LA61_0 <= TOK_KW_AND) || (LA61_0 >= INT_LITERAL && LA61_0 <= CHAR_LITERAL)) )
                	    {
                	        alt61 = 1;
                	    }


                	    switch (alt61) 
                		{
                			case 1 :
                			    {
                			    	PushFollow(FOLLOW_statement_in_stmt_block3124);
                			    	stmt = statement();
                			    	followingStackPointer_--;
                			    	if (failed) return result;
                			    	if ( backtracking == 0 ) 
                			    	{
                			    	 stmts.AddLast(stmt); 
                			    	}

                			    }
                			    break;

                			default:
                			    // Any token outside the set ends the loop; if it is not a closing
                			    // brace, the Match below reports the error.
                			    more61 = false;
                			    break;
                	    }
                	} while (more61);

                	Match(input,RBRACE,FOLLOW_RBRACE_in_stmt_block3132); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 result = new Stmt(stmts, MakeSrcPos(LBRACE7)); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "stmt_block"


        // $ANTLR start "plan_par_stmt"
        public Stmt plan_par_stmt()
        {   
            // Parses a TOK_KW_PAR keyword, a parenthesised expression list and a semicolon into a
            // Stmt of kind PlanPar positioned at the keyword; plan_or_stmt and plan_and_stmt below
            // follow the same shape with their own keyword and kind.
            Stmt result = null;

            IToken srcpos = null;
            LinkedList<Expr> plans = default(LinkedList<Expr>);

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_PAR,FOLLOW_TOK_KW_PAR_in_plan_par_stmt3162); if (failed) return result;
                	Match(input,LPAREN,FOLLOW_LPAREN_in_plan_par_stmt3164); if (failed) return result;
                	PushFollow(FOLLOW_expr_list_in_plan_par_stmt3173);
                	plans = expr_list();
                	followingStackPointer_--;
                	if (failed) return result;
                	Match(input,RPAREN,FOLLOW_RPAREN_in_plan_par_stmt3178); if (failed) return result;
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_plan_par_stmt3180); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 // The list from expr_list is stored as returned; this method does not check
                	 // its length.
                	 result = new Stmt(StmtKind.PlanPar, plans, MakeSrcPos(srcpos)); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "plan_par_stmt"


        // $ANTLR start "plan_or_stmt"
        public Stmt plan_or_stmt()
        {   
            // Same shape as plan_par_stmt, but matches TOK_KW_OR and builds a Stmt of kind PlanOr.
            Stmt result = null;

            IToken srcpos = null;
            LinkedList<Expr> plans = default(LinkedList<Expr>);

            try 
            {
                {
                	srcpos = input.LT(1);
                	Match(input,TOK_KW_OR,FOLLOW_TOK_KW_OR_in_plan_or_stmt3207); if (failed) return result;
                	Match(input,LPAREN,FOLLOW_LPAREN_in_plan_or_stmt3209); if (failed) return result;
                	PushFollow(FOLLOW_expr_list_in_plan_or_stmt3218);
                	plans = expr_list();
                	followingStackPointer_--;
                	if (failed) return result;
                	Match(input,RPAREN,FOLLOW_RPAREN_in_plan_or_stmt3223); if (failed) return result;
                	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_plan_or_stmt3225); if (failed) return result;
                	if ( backtracking == 0 ) 
                	{
                	 result = new Stmt(StmtKind.PlanOr, plans, MakeSrcPos(srcpos)); 
                	}

                }

            }
            catch (RecognitionException re) 
            {
            	ReportError(re);
            	Recover(input,re);
            }
            return result;
        }
        // $ANTLR end "plan_or_stmt"


        // $ANTLR start "plan_and_stmt"
        public Stmt plan_and_stmt()
        {   
            // Same shape as plan_par_stmt, but matches TOK_KW_AND and builds a Stmt of kind
            // PlanAnd.
            Stmt result = null;

            IToken srcpos = null;
            LinkedList<Expr> plans = default(LinkedList<Expr>);

            	   try 
            	   {
            	       {
            	       	srcpos = input.LT(1);
            	       	Match(input,TOK_KW_AND,FOLLOW_TOK_KW_AND_in_plan_and_stmt3252); if (failed) return result;
            	       	Match(input,LPAREN,FOLLOW_LPAREN_in_plan_and_stmt3254); if (failed) return result;
            	       	PushFollow(FOLLOW_expr_list_in_plan_and_stmt3263);
            	       	plans = expr_list();
            	       	followingStackPointer_--;
            	       	if (failed) return result;
            	       	Match(input,RPAREN,FOLLOW_RPAREN_in_plan_and_stmt3268); if (failed) return result;
            	       	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_plan_and_stmt3270); if (failed) return result;
            	       	if ( backtracking == 0 ) 
            	       	{
            	       	 result = new Stmt(StmtKind.PlanAnd, plans, MakeSrcPos(srcpos)); 
            	       	}

            	       }

            	   }
            	   catch (RecognitionException re) 
            	   {
            	   	ReportError(re);
            	   	Recover(input,re);
            	   }
            	   return result;
        }
        // $ANTLR end "plan_and_stmt"


        // $ANTLR start "parameter_list"
        public System.Collections.ArrayList parameter_list()
        {   
            // Parses a possibly empty, comma-separated list of identifiers and returns their texts
            // as an ArrayList of strings; the identifiers a, b and c in that order give a list of
            // three strings in the same order. The empty form is chosen only when the next token
            // is a closing parenthesis or closing brace, which is looked at but left for the
            // caller to match.
            System.Collections.ArrayList result = null;

            IToken idf = null;
            IToken idf1 = null;


            // The list is filled even while backtracking, but it is handed out as result only
            // outside backtracking, so speculative calls return null even when they succeed.
            System.Collections.ArrayList paramsList = new System.Collections.ArrayList(); 
                    paramsList.Clear();
            	   try 
            	   {
            	       int alt64 = 2;
            	       int LA64_0 = input.LA(1);

            	       if ( (LA64_0 == RPAREN || LA64_0 == RBRACE) )
            	       {
            	           alt64 = 1;
            	       }
            	       else if ( (LA64_0 == IDENTIFIER) )
            	       {
            	           alt64 = 2;
            	       }
            	       else 
            	       {
            	           // While speculating, an unexpected first token only sets failed;
            	           // otherwise a NoViableAltException is thrown and caught below, so the
            	           // caller gets null rather than a list.
            	           if (backtracking > 0) {failed = true; return result;}
            	           NoViableAltException nvae_d64s0 =
            	               new NoViableAltException("712:2: ( | idf= IDENTIFIER ( TOK_COMMA idf1= IDENTIFIER )* )", TOK_BITWISE_XOR_EQ, 0, input);

            	           throw nvae_d64s0;
            	       }
            	       switch (alt64) 
            	       {
            	           case 1 :
            	               {
            	               	// epsilon
            	               }
            	               break;
            	           case 2 :
            	               {
            	               	idf = input.LT(1);
            	               	Match(input, IDENTIFIER, FOLLOW_IDENTIFIER_in_parameter_list3308); if (failed) return result;
            	               	if ( backtracking == 0 ) 
            	               	{
            	               	 paramsList.Add((idf!=null?idf.Text:null)); 
            	               	}
            	               	bool more63 = true;
            	               	do 
            	               	{
            	               	    // Each comma must be followed by an identifier: a comma
            	               	    // directly before the closing parenthesis makes the identifier
            	               	    // Match fail.
            	               	    int alt63 = 2;
            	               	    int LA63_0 = input.LA(1);

            	               	    if ( (LA63_0 == TOK_COMMA) )
            	               	    {
            	               	        alt63 = 1;
            	               	    }


            	               	    switch (alt63) 
            	               		{
            	               			case 1 :
            	               			    {
            	               			    	Match(input, TOK_COMMA, FOLLOW_TOK_COMMA_in_parameter_list3315); if (failed) return result;
            	               			    	idf1 = input.LT(1);
            	               			    	Match(input, IDENTIFIER, FOLLOW_IDENTIFIER_in_parameter_list3321); if (failed) return result;
            	               			    	if ( backtracking == 0 ) 
            	               			    	{
            	               			    	 paramsList.Add((idf1!=null?idf1.Text:null)); 
            	               			    	}

            	               			    }
            	               			    break;

            	               			default:
            	               			    more63 = false;
            	               			    break;
            	               	    }
            	               	} while (more63);


            	               }
            	               break;

            	       }
            	   	// An empty parameter list still yields an empty ArrayList here, not null,
            	   	// outside backtracking.
            	   	if ( backtracking == 0 ) 
            	   	{
            	   	 result = paramsList; 
            	   	}
            	}
            	catch (RecognitionException re) 
            	{
            		ReportError(re);
            		Recover(input,re);
            	}
            	return result;
        }
        // $ANTLR end "parameter_list"


        // $ANTLR start "method_decl_stmt"
        public Stmt method_decl_stmt()
        {   
            // Parses an optional access modifier, an optional static keyword, then a function
            // keyword, the method name, a parenthesised parameter list and a braced statement
            // body, producing a MethodDeclStmt. Modifiers are accepted only in that order, access
            // first and static second, because the access check runs once before the static check.
            // A method with no modifiers is public and non-static.
            Stmt result = null;

            IToken srcpos = null;
            IToken methodName = null;
            YaccaiAccessTypeWrapper accessOrWorldType = null;

            System.Collections.ArrayList parameters = null;

            Stmt statement8 = default(Stmt);


            LinkedList<Stmt> stmts = new LinkedList<Stmt>();
            stmts.Clear();
            // Public is the default when no modifier is written; otherwise it is replaced by the
            // wrapper that access_type returns.
            YaccaiAccessTypeWrapper accessType = new YaccaiAccessTypeWrapper(YaccaiAccessType.Public);
            bool bStatic = false;
            

            	try 
            	{
            	    {
            	    	int alt65 = 2;
            	    	int LA65_0 = input.LA(1);

            	    	// Only tokens in the TOK_KW_PUBLIC to TOK_KW_PROTECTED range trigger
            	    	// access_type; any other token skips straight to the static check.
            	    	if ( ((LA65_0 >= TOK_KW_PUBLIC && LA65_0 <= TOK_KW_PROTECTED)) )
            	    	{
            	    	    alt65 = 1;
            	    	}
            	    	switch (alt65) 
            	    	{
            	    	    case 1 :
            	    	        {
            	    	        	PushFollow(FOLLOW_access_type_in_method_decl_stmt3359);
            	    	        	accessOrWorldType = access_type();
            	    	        	followingStackPointer_--;
            	    	        	if (failed) return result;
            	    	        	if ( backtracking == 0 ) 
            	    	        	{
            	    	        	     accessType = accessOrWorldType;  
            	    	        	}

            	    	        }
            	    	        break;

            	    	}

            	    	int alt66 = 2;
            	    	int LA66_0 = input.LA(1);

            	    	if ( (LA66_0 == TOK_KW_STATIC) )
            	    	{
            	    	    alt66 = 1;
            	    	}
            	    	switch (alt66) 
            	    	{
            	    	    case 1 :
            	    	        {
            	    	        	Match(input,TOK_KW_STATIC,FOLLOW_TOK_KW_STATIC_in_method_decl_stmt3367); if (failed) return result;
            	    	        	if ( backtracking == 0 ) 
            	    	        	{
            	    	        	     bStatic = true;  
            	    	        	}

            	    	        }
            	    	        break;

            	    	}

            	    	// The position is taken at the function keyword, after any modifiers, so
            	    	// the method's SrcPos does not point at an access or static keyword.
            	    	srcpos = input.LT(1);
            	    	Match(input,TOK_KW_FUNCTION,FOLLOW_TOK_KW_FUNCTION_in_method_decl_stmt3379); if (failed) return result;
            	    	methodName = input.LT(1);
            	    	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_method_decl_stmt3387); if (failed) return result;
            	    	Match(input,LPAREN,FOLLOW_LPAREN_in_method_decl_stmt3391); if (failed) return result;
            	    	PushFollow(FOLLOW_parameter_list_in_method_decl_stmt3399);
            	    	parameters = parameter_list();
            	    	followingStackPointer_--;
            	    	if (failed) return result;
            	    	Match(input,RPAREN,FOLLOW_RPAREN_in_method_decl_stmt3403); if (failed) return result;
            	    	Match(input,LBRACE,FOLLOW_LBRACE_in_method_decl_stmt3407); if (failed) return result;
            	    	bool more67 = true;
            	    	do 
            	    	{
            	    	    int alt67 = 2;
            	    	    int LA67_0 = input.LA(1);

            	    	    // This start set matches the one in stmt_block, so a method body
            	    	    // accepts the same statements as a plain block.
            	    	    if ( ((LA67_0 >= TOK_KW_NEW && LA67_0 <= LPAREN) || LA67_0 == LBRACE || (LA67_0 >= TOK_KW_CREATE && LA67_0 <= TOK_KW_AT) || LA67_0 == TOK_KW_BELIEF || LA67_0 == TOK_KW_MATCH || (LA67_0 >= TOK_MINUS && LA67_0 <= TOK_BITWISE_NOT) || (LA67_0 >= TOK_SEMICOLON && LA67_0 <= TOK_KW_IF) || (LA67_0 >= TOK_KW_CASE && LA67_0 <= TOK_KW_DEFAULT) || (LA67_0 >= TOK_KW_SWITCH && LA67_0 <= TOK_KW_FOREACH) || (LA67_0 >= TOK_KW_CONTINUE && LA67_0 <= TOK_KW_AND) || (LA67_0 >= INT_LITERAL && LA67_0 <= CHAR_LITERAL)) )
            	    	    {
            	    	        alt67 = 1;
            	    	    }


            	    	    switch (alt67) 
            		    {
            			case 1 :
            			    {
            			    	PushFollow(FOLLOW_statement_in_method_decl_stmt3417);
            			    	statement8 = statement();
            			    	followingStackPointer_--;
            			    	if (failed) return result;
            			    	if ( backtracking == 0 ) 
            			    	{
            			    	 stmts.AddLast(statement8); 
            			    	}

            			    }
            			    break;

            			default:
            			    more67 = false;
            			    break;
            	    	    }
            	    	} while (more67);

            	    	Match(input, RBRACE, FOLLOW_RBRACE_in_method_decl_stmt3424); if (failed) return result;
            	    	if ( backtracking == 0 ) 
            	    	{
            	    	 // accessType.m_accessType unwraps the modifier, and the body list keeps
            	    	 // statements in source order.
            	    	 result = new Stmt(new MethodDeclStmt((methodName!=null?methodName.Text:null), parameters, stmts, accessType.m_accessType, bStatic), MakeSrcPos(srcpos)); 
            	    	}

            	    }

            	}
            	catch (RecognitionException re) 
            	{
            		ReportError(re);
            		Recover(input,re);
            	}
            	return result;
        }
        // $ANTLR end "method_decl_stmt"

    }
}
