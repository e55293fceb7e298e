/*
 * Parses assignment expressions, expression statements, if statements and case/default labels,
 * builds Expr and Stmt nodes for them, and sends each statement to the rule chosen by its first
 * token. Every rule reads tokens from the ANTLR input stream. Each sub-rule call sits between a
 * PushFollow and a followingStackPointer_ decrement, and the caller returns at once when the
 * shared failed flag is set. The backtracking counter is shared state: while it is above zero, the
 * shown rules build no nodes, and their decision points set failed instead of throwing. Outside
 * backtracking, a RecognitionException is reported and Recover skips input, and the rule returns
 * whatever value it had built by then, which may be null. statement picks an alternative, and
 * expression_stmt, if_stmt and label_decl_stmt call expression, which goes through
 * assignment_expression down to or_test.
 */
namespace	Yaccai {
using System.Collections.Generic;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


internal partial class YaccaiParser : Parser {
    
    /// <summary>
    /// Parses either a chain of one or more "target op" pairs followed by a value, or a plain
    /// or_test. A chain becomes one ExprAssignment node, and a plain or_test is returned unchanged.
    /// For "x -= 1" the chain path gives pr_list [x], operator_list [MINUS_EQ] and value 1. For "x
    /// + 1" the or_test path returns the or_test result with no assignment wrapper.
    /// </summary>
    public Expr assignment_expression()
    {   
        // Stays null if the rule fails, if it is only being tried during backtracking, or if an
        // error was caught and recovered from.
        Expr value = null;

        // Each operator token is read with LT(1) before Match consumes it, so its position is
        // still at hand for MakeSrcPos.
        IToken eq_tok = null;
        IToken plus_eq_tok = null;
        IToken minus_eq_tok = null;
        IToken mul_eq_tok = null;
        IToken div_eq_tok = null;
        IToken mod_eq_tok = null;
        IToken lt_lt_eq_tok = null;
        IToken gt_gt_eq_tok = null;
        IToken or_eq_tok = null;
        IToken and_eq_tok = null;
        IToken xor_eq_tok = null;
        // pr holds the latest target. eee_or and eee1_or hold the right-hand side for the chain
        // path and the plain path.
        Expr pr = null;
        Expr eee_or = null;
        Expr eee1_or = null;

        // Targets and operators are pushed with AddLast, so both lists keep source order.
        // For "a = b += c" this gives pr_list [a, b], operator_list [EQ, PLUS_EQ] and the value c.
        // The two lists always grow in step, one operator per target.
        LinkedList<Expr> pr_list = new LinkedList<Expr>();
        pr_list.Clear();
        LinkedList<Yaccai.OperatorType> operator_list = new LinkedList<Yaccai.OperatorType>();
        operator_list.Clear();
        // Overwritten by every operator matched, so it ends up at the last operator of the chain.
        // For "a = b += c" it is the position of "+=".
        SrcPos src_pos = null;

         
        try 
    	{
            // 2 means a plain or_test and 1 means an assignment chain. Tokens that could start a
            // primary defer to the synpred76 check, and the other expression starts go straight to
            // 2.
            int alt62 = 2;
            // Only the first token is switched on. LA(2) is read in the branches, but the choice
            // rests only on the predicate result.
            switch ( input.LA(1) ) 
            {
            case INT_LITERAL:
            	{
            	int LA62_1 = input.LA(2);
            	
            	// A true predicate selects the chain. Otherwise the same tokens are parsed as a
            	// plain or_test, for example an identifier followed by "+" and not by an
            	// assignment operator.
            	if ( (synpred76()) )
            	{
            	    alt62 = 1;
            	}
            	else 
            	{
            	    alt62 = 2;
            	}

            	}
            	break;
            case DOUBLE_LITERAL:
            	{
            	int LA62_2 = input.LA(2);
            	
            	if ( (synpred76()) )
            	{
            	    alt62 = 1;
            	}
            	else 
            	{
            	    alt62 = 2;
            	}

            	}
            	break;
            case STRING_LITERAL:
            	{
            	int LA62_3 = input.LA(2);
            	
            	if ( (synpred76()) )
            	{
            	    alt62 = 1;
            	}
            	else 
            	{
            	    alt62 = 2;
            	}

            	}
            	break;
            case CHAR_LITERAL:
            	{
            	int LA62_4 = input.LA(2);
            	
            	if ( (synpred76()) )
            	{
            	    alt62 = 1;
            	}
            	else 
            	{
            	    alt62 = 2;
            	}

            	}
            	break;
            case IDENTIFIER:
            	{
            	int LA62_5 = input.LA(2);
            	
            	if ( (synpred76()) )
            	{
            	    alt62 = 1;
            	}
            	else 
            	{
            	    alt62 = 2;
            	}

            	}
            	break;
            case LPAREN:
            	{
            	int LA62_6 = input.LA(2);
            	
            	if ( (synpred76()) )
            	{
            	    alt62 = 1;
            	}
            	else 
            	{
            	    alt62 = 2;
            	}

            	}
            	break;
            // These prefix and keyword tokens are not among the tokens that start a chain target
            // in this rule, so they can only begin a plain or_test.
            case TOK_KW_NEW:
            case TOK_KW_CREATE:
            case TOK_KW_AT:
            case TOK_KW_BELIEF:
            case TOK_MINUS:
            case TOK_PLUS:
            case TOK_OP_NOT:
            case TOK_BITWISE_NOT:
            	{
            	alt62 = 2;
            	}
            	break;
            // Any other first token cannot start an expression.
            default:
            	{
            	    // While backtracking, a mismatch is signalled through the failed flag and a
            	    // null value rather than an exception, so the trial can be abandoned quietly.
            	    if ( backtracking > 0 ) {failed = true; return value;}
            	    // Outside backtracking the error is thrown and caught by this method's own
            	    // handler below.
            	    NoViableAltException nvae_d62s0 =
            	        new NoViableAltException("485:4: ( ( (pr= primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_LT_LT_EQ | TOK_GT_GT_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_XOR_EQ ) )+ ) eee_or= or_test | eee1_or= or_test )", 48, 0, input);
            	
            	    throw nvae_d62s0;
            	}
            }
            
            switch (alt62) 
            {
                // Assignment chain: repeat "primary operator" pairs, then parse the final value as
                // an or_test.
                case 1 :
                    {
                    	{
                    		// Counts matched target/operator pairs, so the loop can demand at
                    		// least one.
                    		int cnt61 = 0;
                    		do 
                    		{
                    			// Defaults to 2 (stop). It becomes 1 only when the next token can
                    			// start a primary and synpred75 agrees. In "a = b = c" the loop
                    			// runs twice, and it stops before c because the predicate rejects
                    			// c as another target.
                    			int alt61 = 2;
                    			int LA61_0 = input.LA(1);
                    			
                    			// Each of these tests looks at the same six primary-starting
                    			// tokens as the first decision. Any other token ends the loop.
                    			if ( (LA61_0 == INT_LITERAL) )
                    			{
                    				int LA61_1 = input.LA(2);
                    				
                    				if ( (synpred75()) )
                    				{
                    					alt61 = 1;
                    				}
                    				
                    			}
                    			else if ( (LA61_0 == DOUBLE_LITERAL) )
                    			{
                    				int LA61_2 = input.LA(2);
                    				
                    				if ( (synpred75()) )
                    				{
                    					alt61 = 1;
                    				}
                    				
                    			}
                    			else if ( (LA61_0 == STRING_LITERAL) )
                    			{
                    				int LA61_3 = input.LA(2);
                    				
                    				if ( (synpred75()) )
                    				{
                    					alt61 = 1;
                    				}
                    				
                    			}
                    			else if ( (LA61_0 == CHAR_LITERAL) )
                    			{
                    				int LA61_4 = input.LA(2);
                    				
                    				if ( (synpred75()) )
                    				{
                    					alt61 = 1;
                    				}
                    				
                    			}
                    			else if ( (LA61_0 == IDENTIFIER) )
                    			{
                    				int LA61_5 = input.LA(2);
                    				
                    				if ( (synpred75()) )
                    				{
                    					alt61 = 1;
                    				}
                    				
                    			}
                    			else if ( (LA61_0 == LPAREN) )
                    			{
                    				int LA61_6 = input.LA(2);
                    				
                    				if ( (synpred75()) )
                    				{
                    					alt61 = 1;
                    				}
                    				
                    			}
                    			
                    
                    			switch (alt61) 
                    			{
                    				case 1 :
                    				    {
                    				    	// Registers the follow set used for error recovery
                    				    	// inside primary. The matching decrement right after
                    				    	// the call pops it again.
                    				    	PushFollow(FOLLOW_primary_in_assignment_expression2136);
                    				    	pr = primary();
                    				    	followingStackPointer_--;
                    				    	// A nested failure during backtracking propagates by
                    				    	// returning null at once.
                    				    	if (failed) return value;
                    				    	// Targets are recorded only during a real parse, so a
                    				    	// backtracking trial leaves pr_list empty.
                    				    	if ( backtracking==0 ) 
                    				    	{
                    				    	   pr_list.AddLast( pr );
                    				    	}
                    				    	// One of the eleven compound or plain assignment
                    				    	// operators must follow the target. The default value
                    				    	// is replaced in every matching case.
                    				    	int alt60 = 11;
                    				    	switch ( input.LA(1) ) 
                    				    	{
                    				    	case TOK_EQ:
                    				    		{
                    				    		alt60 = 1;
                    				    		}
                    				    		break;
                    				    	case TOK_PLUS_EQ:
                    				    		{
                    				    		alt60 = 2;
                    				    		}
                    				    		break;
                    				    	case TOK_MINUS_EQ:
                    				    		{
                    				    		alt60 = 3;
                    				    		}
                    				    		break;
                    				    	case TOK_MUL_EQ:
                    				    		{
                    				    		alt60 = 4;
                    				    		}
                    				    		break;
                    				    	case TOK_DIV_EQ:
                    				    		{
                    				    		alt60 = 5;
                    				    		}
                    				    		break;
                    				    	case TOK_MOD_EQ:
                    				    		{
                    				    		alt60 = 6;
                    				    		}
                    				    		break;
                    				    	case TOK_LT_LT_EQ:
                    				    		{
                    				    		alt60 = 7;
                    				    		}
                    				    		break;
                    				    	case TOK_GT_GT_EQ:
                    				    		{
                    				    		alt60 = 8;
                    				    		}
                    				    		break;
                    				    	case TOK_BITWISE_OR_EQ:
                    				    		{
                    				    		alt60 = 9;
                    				    		}
                    				    		break;
                    				    	case TOK_BITWISE_AND_EQ:
                    				    		{
                    				    		alt60 = 10;
                    				    		}
                    				    		break;
                    				    	case TOK_BITWISE_XOR_EQ:
                    				    		{
                    				    		alt60 = 11;
                    				    		}
                    				    		break;
                    				    		
                    				    	// A target with no assignment operator after it is an
                    				    	// error here, even though the loop has already
                    				    	// consumed the primary.
                    				    	default:
                    				    	    if ( backtracking > 0 ) {failed = true; return value;}
                    				    	    NoViableAltException nvae_d60s0 =
                    				    	        new NoViableAltException("488:5: ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_LT_LT_EQ | TOK_GT_GT_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_XOR_EQ )", 46, 0, input);
                    				    	
                    				    	    throw nvae_d60s0;
                    				    	}
                    				    
                    				    	// Every case below does the same three things: it
                    				    	// keeps the token, matches it, and appends the
                    				    	// matching OperatorType and position. This keeps
                    				    	// operator_list in step with pr_list.
                    				    	switch (alt60) 
                    				    	{
                    				    	    case 1 :
                    				    	        {
                    				    	        	// The token is kept before Match, because Match
                    				    	        	// advances the stream past it.
                    				    	        	eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_EQ,FOLLOW_TOK_EQ_in_assignment_expression2151); if (failed) return value;
                    				    	        	// The operator is appended only outside
                    				    	        	// backtracking, the same as its target, so the two
                    				    	        	// lists never differ in length.
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.EQ);
                    				    	        	   		// src_pos is replaced here on every iteration, not
                    				    	        	   		// set once.
                    				    	        	   		src_pos = MakeSrcPos(eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 2 :
                    				    	        {
                    				    	        	plus_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_PLUS_EQ,FOLLOW_TOK_PLUS_EQ_in_assignment_expression2161); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.PLUS_EQ);
                    				    	        	   		// The same pattern as the "=" case, for "+=".
                    				    	        	   		src_pos = MakeSrcPos(plus_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 3 :
                    				    	        {
                    				    	        	minus_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_MINUS_EQ,FOLLOW_TOK_MINUS_EQ_in_assignment_expression2171); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.MINUS_EQ);
                    				    	        	   	    src_pos = MakeSrcPos(minus_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 4 :
                    				    	        {
                    				    	        	mul_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_MUL_EQ,FOLLOW_TOK_MUL_EQ_in_assignment_expression2181); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.MUL_EQ);
                    				    	        	   	    src_pos = MakeSrcPos(mul_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 5 :
                    				    	        {
                    				    	        	div_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_DIV_EQ,FOLLOW_TOK_DIV_EQ_in_assignment_expression2191); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.DIV_EQ);
                    				    	        	   	    src_pos = MakeSrcPos(div_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 6 :
                    				    	        {
                    				    	        	mod_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_MOD_EQ,FOLLOW_TOK_MOD_EQ_in_assignment_expression2201); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.MOD_EQ);
                    				    	        	   	     src_pos = MakeSrcPos(mod_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 7 :
                    				    	        {
                    				    	        	lt_lt_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_LT_LT_EQ,FOLLOW_TOK_LT_LT_EQ_in_assignment_expression2211); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.LT_LT_EQ);
                    				    	        	   	    src_pos = MakeSrcPos(lt_lt_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 8 :
                    				    	        {
                    				    	        	gt_gt_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_GT_GT_EQ,FOLLOW_TOK_GT_GT_EQ_in_assignment_expression2221); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.GT_GT_EQ);
                    				    	        	   	    src_pos = MakeSrcPos(gt_gt_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 9 :
                    				    	        {
                    				    	        	or_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_BITWISE_OR_EQ,FOLLOW_TOK_BITWISE_OR_EQ_in_assignment_expression2231); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.BITWISE_OR_EQ);
                    				    	        	   	    src_pos = MakeSrcPos(or_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 10 :
                    				    	        {
                    				    	        	and_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_BITWISE_AND_EQ,FOLLOW_TOK_BITWISE_AND_EQ_in_assignment_expression2241); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.BITWISE_AND_EQ);
                    				    	        	   	  src_pos = MakeSrcPos(and_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	    case 11 :
                    				    	        {
                    				    	        	xor_eq_tok = input.LT(1);
                    				    	        	Match(input,TOK_BITWISE_XOR_EQ,FOLLOW_TOK_BITWISE_XOR_EQ_in_assignment_expression2251); if (failed) return value;
                    				    	        	if ( backtracking == 0 ) 
                    				    	        	{
                    				    	        	   operator_list.AddLast(OperatorType.BITWISE_XOR_EQ);
                    				    	        	   	   src_pos = MakeSrcPos(xor_eq_tok);
                    				    	        	}
                    				    	        
                    				    	        }
                    				    	        break;
                    				    	
                    				    	}
                    				    
                    				    }
                    				    break;
                    			
                    				// No more pairs: leave the loop if at least one pair was
                    				// found.
                    				default:
                    				    // Jumps past the loop to the label, which is how this
                    				    // do/while(true) ends.
                    				    if ( cnt61 >= 1 ) goto loop61;
                    				    // Zero pairs during backtracking is reported as failure,
                    				    // not as an exception.
                    				    if ( backtracking > 0 ) {failed = true; return value;}
                    		            // Zero pairs outside backtracking means the chain path was
                    		            // chosen but no target/operator pair was found, so an
                    		            // EarlyExitException is raised and handled below.
                    		            EarlyExitException eee = new EarlyExitException(47, input);
                    		            throw eee;
                    				}
                    				cnt61++;
                    			} while (true);
                    			
                    			loop61:
                    				;	// Stops C# compiler whining that label 'loop61' has no statements
                    
                    		}
                    		
                    		// The final value is parsed as an or_test, not as another assignment.
                    		// Right-nested chains are therefore gathered by the loop above, not by
                    		// recursion.
                    		PushFollow(FOLLOW_or_test_in_assignment_expression2281);
                    		eee_or = or_test();
                    		followingStackPointer_--;
                    		if (failed) return value;
                    		if ( backtracking==0 ) 
                    		{
                    		   // The node takes both lists and the value, with the last operator's
                    		   // position as its source position.
                    		   value = new Expr(new ExprAssignment(pr_list, operator_list, eee_or), src_pos );
                    		}
                    
                    	}
                    
                    break;
                // Plain path: no assignment, so the or_test result is passed through as is.
                case 2 :
                    {
                    	PushFollow(FOLLOW_or_test_in_assignment_expression2296);
                    	eee1_or = or_test();
                    	followingStackPointer_--;
                    	if (failed) return value;
                    	if ( backtracking==0 ) 
                    	{
                    	   value = eee1_or;
                    	}
                    
                    }
                    break;
            
            }
        }
        
            catch (RecognitionException re) 
    	{
            // The error is reported first, then Recover consumes tokens until it reaches a point
            // it can resume from. Execution then falls through and returns the current value.
            ReportError(re);
            Recover(input,re);
    	}
        finally 
    	{
        }
        // Null unless a node was built before any failure or caught error.
        return value;
    }
    /// <summary>
    /// An expression is exactly an assignment_expression, so every expression context here accepts
    /// assignment chains as well as plain or_test values.
    /// </summary>
    public Expr expression()
    {   
        Expr value = null;

        Expr eee = null;


        try 
    	{
            {
            	PushFollow(FOLLOW_assignment_expression_in_expression2327);
            	eee = assignment_expression();
            	followingStackPointer_--;
            	// If the nested rule failed during backtracking, failed is already set and null
            	// comes back without touching value.
            	if (failed) return value;
            	if ( backtracking==0 ) 
            	{
            	   // Copied only outside backtracking, so a trial parse returns null even when it
            	   // matches.
            	   value = eee;
            	}
            
            }

        }
        
            catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
    	}
        finally 
    	{
        }
        return value;
    }
    /// <summary>
    /// Chooses a statement kind from the next token alone, with no extra lookahead, and returns the
    /// sub-rule's Stmt. On failure or a caught error the result is null.
    /// </summary>
    public Stmt statement()
    {   
        Stmt value = null;

        Stmt stm = null;


        try 
    	{
            {
            	// 17 is only a starting value. Each recognised token sets it to 1..16, and
            	// anything else takes the default branch.
            	int alt63 = 17;
            	switch ( input.LA(1) ) 
            	{
            	// Every token that can start an expression, plus a bare semicolon, goes to
            	// expression_stmt. That rule tells the empty statement apart from an expression.
            	case TOK_KW_NEW:
            	case IDENTIFIER:
            	case LPAREN:
            	case TOK_KW_CREATE:
            	case TOK_KW_AT:
            	case TOK_KW_BELIEF:
            	case TOK_MINUS:
            	case TOK_PLUS:
            	case TOK_OP_NOT:
            	case TOK_BITWISE_NOT:
            	case TOK_SEMICOLON:
            	case INT_LITERAL:
            	case DOUBLE_LITERAL:
            	case STRING_LITERAL:
            	case CHAR_LITERAL:
            		{
            		alt63 = 1;
            		}
            		break;
            	case TOK_KW_IF:
            		{
            		alt63 = 2;
            		}
            		break;
            	case TOK_KW_WHILE:
            		{
            		alt63 = 3;
            		}
            		break;
            	case TOK_KW_FOR:
            		{
            		alt63 = 4;
            		}
            		break;
            	case TOK_KW_DO:
            		{
            		alt63 = 5;
            		}
            		break;
            	case TOK_KW_FOREACH:
            		{
            		alt63 = 6;
            		}
            		break;
            	case TOK_KW_CONTINUE:
            		{
            		alt63 = 7;
            		}
            		break;
            	case TOK_KW_RETURN:
            		{
            		alt63 = 8;
            		}
            		break;
            	case TOK_KW_BREAK:
            		{
            		alt63 = 9;
            		}
            		break;
            	// Both "case" and "default" lead to label_decl_stmt, which sorts out which one it
            	// has.
            	case TOK_KW_DEFAULT:
            	case TOK_KW_CASE:
            		{
            		alt63 = 10;
            		}
            		break;
            	case TOK_KW_SWITCH:
            		{
            		alt63 = 11;
            		}
            		break;
            	case LBRACE:
            		{
            		alt63 = 12;
            		}
            		break;
            	case TOK_KW_PAR:
            		{
            		alt63 = 13;
            		}
            		break;
            	case TOK_KW_AND:
            		{
            		alt63 = 14;
            		}
            		break;
            	case TOK_KW_OR:
            		{
            		alt63 = 15;
            		}
            		break;
            	case TOK_KW_MATCH:
            		{
            		alt63 = 16;
            		}
            		break;
            		
            	// A token that starts none of the sixteen statement kinds.
            	default:
            	    // While backtracking, this only sets failed, so an enclosing trial can try
            	    // another path.
            	    if ( backtracking > 0 ) {failed = true; return value;}
            	    NoViableAltException nvae_d63s0 =
            	        new NoViableAltException("518:2: (stm= expression_stmt | stm= if_stmt | stm= while_stmt | stm= for_stmt | stm= do_while_stmt | stm= foreach_stmt | stm= continue_stmt | stm= return_stmt | stm= break_stmt | stm= label_decl_stmt | stm= switch_stmt | stm= stmt_block | stm= plan_par_stmt | stm= plan_and_stmt | stm= plan_or_stmt | stm= match_stmt )", 49, 0, input);
            	
            	    throw nvae_d63s0;
            	}
            	
            	// Each branch sets up the follow set, calls its sub-rule, pops the follow set, and
            	// bails out on failure. stm carries the result to the shared assignment below.
            	switch (alt63) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_expression_stmt_in_statement2360);
            	        	stm = expression_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 2 :
            	        {
            	        	PushFollow(FOLLOW_if_stmt_in_statement2370);
            	        	stm = if_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 3 :
            	        {
            	        	PushFollow(FOLLOW_while_stmt_in_statement2380);
            	        	stm = while_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 4 :
            	        {
            	        	PushFollow(FOLLOW_for_stmt_in_statement2389);
            	        	stm = for_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 5 :
            	        {
            	        	PushFollow(FOLLOW_do_while_stmt_in_statement2398);
            	        	stm = do_while_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 6 :
            	        {
            	        	PushFollow(FOLLOW_foreach_stmt_in_statement2407);
            	        	stm = foreach_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 7 :
            	        {
            	        	PushFollow(FOLLOW_continue_stmt_in_statement2416);
            	        	stm = continue_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 8 :
            	        {
            	        	PushFollow(FOLLOW_return_stmt_in_statement2425);
            	        	stm = return_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 9 :
            	        {
            	        	PushFollow(FOLLOW_break_stmt_in_statement2434);
            	        	stm = break_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 10 :
            	        {
            	        	PushFollow(FOLLOW_label_decl_stmt_in_statement2443);
            	        	stm = label_decl_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 11 :
            	        {
            	        	PushFollow(FOLLOW_switch_stmt_in_statement2452);
            	        	stm = switch_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 12 :
            	        {
            	        	PushFollow(FOLLOW_stmt_block_in_statement2461);
            	        	stm = stmt_block();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 13 :
            	        {
            	        	PushFollow(FOLLOW_plan_par_stmt_in_statement2470);
            	        	stm = plan_par_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 14 :
            	        {
            	        	PushFollow(FOLLOW_plan_and_stmt_in_statement2479);
            	        	stm = plan_and_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 15 :
            	        {
            	        	PushFollow(FOLLOW_plan_or_stmt_in_statement2488);
            	        	stm = plan_or_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	    case 16 :
            	        {
            	        	PushFollow(FOLLOW_match_stmt_in_statement2497);
            	        	stm = match_stmt();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        
            	        }
            	        break;
            	
            	}
            	
            	// The result is taken over once, after the switch, for all sixteen alternatives.
            	if ( backtracking==0 ) 
            	{
            	   value = stm;
            	}
            
            }

        }
        
            catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
    	}
        finally 
    	{
        }
        return value;
    }
    /// <summary>
    /// Parses either a lone ";" as an empty statement, or an expression followed by ";". An empty
    /// statement is a Stmt holding only its position, and an expression statement wraps the Expr.
    /// </summary>
    public Stmt expression_stmt()
    {   
        Stmt value = null;

        IToken semi = null;
        Expr eee = null;


        try 
    	{
            // 1 is the empty statement and 2 is an expression statement. The choice needs only one
            // token.
            int alt64 = 2;
            int LA64_0 = input.LA(1);
            
            // A semicolon by itself is the empty statement.
            if ( (LA64_0 == TOK_SEMICOLON) )
            {
            	alt64 = 1;
            }
            else if ( ((LA64_0 >= TOK_KW_NEW && LA64_0 <= LPAREN) || (LA64_0 >= TOK_KW_CREATE && LA64_0 <= TOK_KW_AT) || LA64_0 == TOK_KW_BELIEF || (LA64_0 >= TOK_MINUS && LA64_0 <= TOK_BITWISE_NOT) || (LA64_0 >= INT_LITERAL && LA64_0 <= CHAR_LITERAL)) )
            {
            	// The range tests above depend on the numeric order of the token types, so
            	// reordering token types changes what starts an expression statement here.
            	alt64 = 2;
            }
            else 
            {
                // While backtracking, a non-matching token sets failed and returns null.
                if ( backtracking > 0 ) {failed = true; return value;}
                NoViableAltException nvae_d64s0 =
                    new NoViableAltException("537:1: expression_stmt returns [Stmt value] : ( TOK_SEMICOLON | eee= expression TOK_SEMICOLON );", 50, 0, input);
            
                throw nvae_d64s0;
            }
            switch (alt64) 
            {
                case 1 :
                    {
                    	// The semicolon token is kept so the empty statement can carry its
                    	// position.
                    	semi = input.LT(1);
                    	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_expression_stmt2520); if (failed) return value;
                    	if ( backtracking == 0 ) 
                    	{
                    	   // No expression and no position of its own other than the semicolon's.
                    	   value = new Stmt( MakeSrcPos(semi) );
                    	}
                    
                    }
                    break;
                case 2 :
                    {
                    	PushFollow(FOLLOW_expression_in_expression_stmt2531);
                    	eee = expression();
                    	followingStackPointer_--;
                    	if (failed) return value;
                    	if ( backtracking==0 ) 
                    	{
                    	  // The statement takes its contents from the expression and is built
                    	  // before the closing semicolon is matched.
                    	  value = new Stmt( eee );
                    	}
                    	// The closing semicolon is required after every expression statement.
                    	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_expression_stmt2537); if (failed) return value;
                    
                    }
                    break;
            
            }
        }
        
            catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
    	}
        finally 
    	{
        }
        return value;
    }
    /// <summary>
    /// Parses "if ( condition ) statement" with an optional "else statement". It builds an IfStmt
    /// whose false branch stays null when there is no else, and whose position is that of the "if"
    /// keyword.
    /// </summary>
    public Stmt if_stmt()
    {   
        Stmt value = null;

        IToken key = null;
        Expr eee = null;
        Stmt stmt_true = null;
        Stmt stmt_false = null;
        Stmt s3 = null;
        Stmt s4 = null;
        Expr cond_expr = null;


        SrcPos src_pos = null;
        try 
    	{
            {
            	// The "if" token is kept before Match so its position can be recorded.
            	key = input.LT(1);
            	Match(input,TOK_KW_IF,FOLLOW_TOK_KW_IF_in_if_stmt2560); if (failed) return value;
            	if ( backtracking == 0 )
            	{
            	   src_pos = MakeSrcPos(key);
            	}
            	// The parentheses are matched explicitly around the condition, and the condition
            	// may itself be an assignment chain, since it goes through expression.
            	Match(input,LPAREN,FOLLOW_LPAREN_in_if_stmt2563); if (failed) return value;
            	PushFollow(FOLLOW_expression_in_if_stmt2569);
            	eee = expression();
            	followingStackPointer_--;
            	if (failed) return value;
            	if ( backtracking==0 ) 
            	{
            	   cond_expr = eee;
            	}
            	Match(input,RPAREN,FOLLOW_RPAREN_in_if_stmt2572); if (failed) return value;
            	// The true branch is any single statement, including a block or another if.
            	PushFollow(FOLLOW_statement_in_if_stmt2580);
            	stmt_true = statement();
            	followingStackPointer_--;
            	if (failed) return value;
            	if ( backtracking==0 ) 
            	{
            	   s3 = stmt_true;
            	}
            	// 2 means no else branch. It becomes 1 only when "else" is next and synpred93
            	// succeeds.
            	int alt65 = 2;
            	int LA65_0 = input.LA(1);
            	
            	// The else is checked right after the true branch returns. In "if (a) if (b) x;
            	// else y;" the inner if_stmt sees the else first, so it takes it if the predicate
            	// succeeds.
            	if ( (LA65_0 == TOK_KW_ELSE) )
            	{
            		int LA65_1 = input.LA(2);
            		
            		if ( (synpred93()) )
            		{
            			alt65 = 1;
            		}
            	}
            	// Only case 1 exists. When alt65 is 2, nothing is consumed and s4 stays null.
            	switch (alt65) 
            	{
            	    case 1 :
            	        {
            	        	Match(input,TOK_KW_ELSE,FOLLOW_TOK_KW_ELSE_in_if_stmt2586); if (failed) return value;
            	        	PushFollow(FOLLOW_statement_in_if_stmt2592);
            	        	stmt_false = statement();
            	        	followingStackPointer_--;
            	        	if (failed) return value;
            	        	if ( backtracking==0 ) 
            	        	{
            	        	   s4 = stmt_false;
            	        	}
            	        
            	        }
            	        break;
            	
            	}
            	
            	// The node is built after both branches, using the copies made outside
            	// backtracking, with the position of the "if" keyword.
            	if ( backtracking==0 ) 
            	{
            	   value = new Stmt( new IfStmt(cond_expr,s3,s4), src_pos );
            	}
            
            }

        }
        
            catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
    	}
        finally 
    	{
        }
        return value;
    }
    /// <summary>
    /// Parses "case expression :" or "default :" into a LabelDeclStmt wrapped in a Stmt. The
    /// position comes from the case or default keyword.
    /// </summary>
    public Stmt label_decl_stmt()
    {   
        Stmt value = null;

        IToken case_tok = null;
        IToken default_tok = null;
        Expr eee = null;


        // ret stays null while backtracking, because it is created only when backtracking is zero.
        LabelDeclStmt ret = null;
        SrcPos src_pos = null;
        try 
    	{
            {
            	// 1 is a case label with an expression and 2 is a default label. One token
            	// decides.
            	int alt66 = 2;
            	int LA66_0 = input.LA(1);
            	
            	if ( (LA66_0 == TOK_KW_CASE) )
            	{
            		alt66 = 1;
            	}
            	else if ( (LA66_0 == TOK_KW_DEFAULT) )
            	{
            		alt66 = 2;
            	}
            	else 
            	{
            	    // Neither keyword is present. During backtracking this only sets failed.
            	    if ( backtracking > 0 ) {failed = true; return value;}
            	    NoViableAltException nvae_d66s0 =
            	        new NoViableAltException("563:3: ( ( TOK_KW_CASE eee= expression ) | ( TOK_KW_DEFAULT ) )", 52, 0, input);
            	
            	    throw nvae_d66s0;
            	}
            	switch (alt66) 
            	{
            	    case 1 :
            	        {
            	        	{
            	        		// The keyword is kept before matching so its position can be
            	        		// recorded.
            	        		case_tok = input.LT(1);
            	        		Match(input,TOK_KW_CASE,FOLLOW_TOK_KW_CASE_in_label_decl_stmt2627); if (failed) return value;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        		   src_pos = MakeSrcPos(case_tok);
            	        		}
            	        		// The label value goes through expression, so the grammar here
            	        		// accepts any expression, not just constants.
            	        		PushFollow(FOLLOW_expression_in_label_decl_stmt2634);
            	        		eee = expression();
            	        		followingStackPointer_--;
            	        		if (failed) return value;
            	        		if ( backtracking==0 ) 
            	        		{
            	        		   // Built only after the expression parsed, so a failed
            	        		   // expression leaves ret null.
            	        		   ret = new LabelDeclStmt(eee);
            	        		}
            	        
            	        	}
            	        
            	        }
            	        break;
            	    case 2 :
            	        {
            	        	{
            	        		default_tok = input.LT(1);
            	        		Match(input,TOK_KW_DEFAULT,FOLLOW_TOK_KW_DEFAULT_in_label_decl_stmt2643); if (failed) return value;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        		   src_pos = MakeSrcPos(default_tok);
            	        		   // The constructor without arguments stands for the default
            	        		   // label.
            	        		   ret = new LabelDeclStmt();
            	        		}
            	        
            	        	}
            	        
            	        }
            	        break;
            	
            	}
            	
            	// Both label kinds must end with a colon. It is matched after the node is
            	// prepared, so on a mismatch the node is not wrapped into a Stmt.
            	Match(input,TOK_COLON,FOLLOW_TOK_COLON_in_label_decl_stmt2654); if (failed) return value;
            	if ( backtracking == 0 ) 
            	{
            	   	// The LabelDeclStmt is wrapped with the keyword's position, not the colon's.
            	   	value = new Stmt( ret, src_pos);
            	}
            
            }

        }
        
            catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
    	}
        finally 
    	{
        }
        return value;
    }
    
}

}
