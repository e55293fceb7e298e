using System;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
using DataStack = System.Collections.Stack;

using System.Collections.Generic;

namespace  Yaccai 
{
internal partial class YaccaiParser : Parser
{
	// $ANTLR start "access_type"
	// Yaccai.g:861:1: access_type returns [YaccaiAccessTypeWrapper value] : ( TOK_KW_PUBLIC | TOK_KW_PRIVATE | TOK_KW_PROTECTED );
	public YaccaiAccessTypeWrapper access_type() // throws RecognitionException [1]
	{   

	    // Stays null when the rule fails, when it runs during a speculative check, or when
	    // recovery swallows an error, so callers must accept a null wrapper.
	    YaccaiAccessTypeWrapper value = null;


	    	// Every matched branch overwrites this, so the Public default is only a placeholder
	    	// and is never read on a path that returns a wrapper.
	    	YaccaiAccessType accessType = YaccaiAccessType.Public;

	    
	    
	    try 
	    {
	    	
	    	// Yaccai.g:865:2: ( TOK_KW_PUBLIC | TOK_KW_PRIVATE | TOK_KW_PROTECTED )
	    	int alt37 = 3;
	    	// One token of lookahead is enough here because the three keywords are distinct token
	    	// types.
	    	switch ( input.LA(1) ) 
	    	{
	    		case TOK_KW_PUBLIC:
	    			{
	    			alt37 = 1;
	    			}
	    			break;
	    		case TOK_KW_PRIVATE:
	    			{
	    			alt37 = 2;
	    			}
	    			break;
	    		case TOK_KW_PROTECTED:
	    			{
	    			alt37 = 3;
	    			}
	    			break;
	    	default:
	    	    // During a speculative check a mismatch is flagged rather than thrown, so the
	    	    // enclosing check can rewind the input and report false without unwinding through
	    	    // exceptions.
	    	    if (backtracking > 0) {failed = true; return value;}
	    	    NoViableAltException nvae_d37s0 =
	    	        new NoViableAltException("861:1: access_type returns [YaccaiAccessTypeWrapper value] : ( TOK_KW_PUBLIC | TOK_KW_PRIVATE | TOK_KW_PROTECTED );", 37, 0, input);

	    	    throw nvae_d37s0;
	    	}

	    	switch (alt37) 
	    	{
	    	    case 1 :
	    	        // Yaccai.g:866:3: TOK_KW_PUBLIC
	    	        {
	    	        	Match(input,TOK_KW_PUBLIC,FOLLOW_TOK_KW_PUBLIC_in_access_type4055); if (failed) return value;
	    	        	// Semantic actions run only when no speculative check is active, so
	    	        	// lookahead never builds objects that would then be thrown away.
	    	        	if ( backtracking == 0 ) 
	    	        	{
	    	        	  accessType = YaccaiAccessType.Public;
	    	        	}

	    	        }
	    	        break;
	    	    case 2 :
	    	        // Yaccai.g:867:5: TOK_KW_PRIVATE
	    	        {
	    	        	Match(input,TOK_KW_PRIVATE,FOLLOW_TOK_KW_PRIVATE_in_access_type4062); if (failed) return value;
	    	        	if ( backtracking == 0 ) 
	    	        	{
	    	        	  accessType = YaccaiAccessType.Private;
	    	        	}

	    	        }
	    	        break;
	    	    case 3 :
	    	        // Yaccai.g:868:5: TOK_KW_PROTECTED
	    	        {
	    	        	Match(input,TOK_KW_PROTECTED,FOLLOW_TOK_KW_PROTECTED_in_access_type4069); if (failed) return value;
	    	        	if ( backtracking == 0 ) 
	    	        	{
	    	        	  accessType = YaccaiAccessType.Protected;
	    	        	}

	    	        }
	    	        break;
	    	
	    	}

	    	// The wrapper is built once after the keyword matches, and only outside speculation.
	    	if ( backtracking == 0 )
	    	{
	      		value = new YaccaiAccessTypeWrapper(accessType);    
	      	}
	    }
	    catch (RecognitionException re)
	    {
	    	// The error is reported first and then the parser resynchronises, so this rule returns
	    	// null instead of letting the exception reach the caller.
	    	ReportError(re);
	    	Recover(input,re);
	    }
	    finally 
	    {
	    }
	    return value;
	}
	// $ANTLR end "access_type"


	// $ANTLR start "literal"
	// Yaccai.g:870:1: literal returns [Expr value] : (litr= int_literal |litr= double_literal |litr= string_literal |litr= char_literal );
	public Expr literal() // throws RecognitionException [1]
	{   

	    // Null is returned on failure, during speculation, or after recovery from an error.
	    Expr value = null;

	    Expr litr = null;


	    try 
	    {
	    	
	    	// Yaccai.g:871:2: (litr= int_literal |litr= double_literal |litr= string_literal |litr= char_literal )
	    	int alt38 = 4;
	    	// The four literal token types are disjoint, so the sub-rule is chosen from the next
	    	// token alone.
	    	switch ( input.LA(1) ) 
	    	{
	    	case INT_LITERAL:
	    		{
	    	    alt38 = 1;
	    	    }
	    	    break;
	    	case DOUBLE_LITERAL:
	    		{
	    	    alt38 = 2;
	    	    }
	    	    break;
	    	case STRING_LITERAL:
	    		{
	    	    alt38 = 3;
	    	    }
	    	    break;
	    	case CHAR_LITERAL:
	    		{
	    	    alt38 = 4;
	    	    }
	    	    break;
	    		default:
	    		    // Inside a speculative check a token that starts no literal fails quietly so
	    		    // the check can return false.
	    		    if (backtracking > 0) {failed = true; return value;}
	    		    NoViableAltException nvae_d38s0 =
	    		        new NoViableAltException("868:4: (litr= int_literal | litr= double_literal | litr= string_literal | litr= char_literal )", 38, 0, input);

	    		    throw nvae_d38s0;
	    	}

	    	switch (alt38) 
	    	{
	    	    case 1 :
	    	        // Yaccai.g:872:3: litr= int_literal
	    	        {
	    	        	// Each PushFollow is paired with the decrement after the call, so the
	    	        	// follow stack stays balanced for error recovery even when the sub-rule
	    	        	// sets the failure flag.
	    	        	PushFollow(FOLLOW_int_literal_in_literal4088);
	    	        	litr = int_literal();
	    	        	followingStackPointer_--;
	    	        	// The failure flag is checked right after the stack pop, so the stack is
	    	        	// already balanced when the method returns early.
	    	        	if (failed) return value;

	    	        }
	    	        break;
	    	    case 2 :
	    	        // Yaccai.g:873:5: litr= double_literal
	    	        {
	    	        	PushFollow(FOLLOW_double_literal_in_literal4094);
	    	        	litr = double_literal();
	    	        	followingStackPointer_--;
	    	        	if (failed) return value;

	    	        }
	    	        break;
	    	    case 3 :
	    	        // Yaccai.g:874:5: litr= string_literal
	    	        {
	    	        	PushFollow(FOLLOW_string_literal_in_literal4100);
	    	        	litr = string_literal();
	    	        	followingStackPointer_--;
	    	        	if (failed) return value;

	    	        }
	    	        break;
	    	    case 4 :
	    	        // Yaccai.g:875:5: litr= char_literal
	    	        {
	    	        	PushFollow(FOLLOW_char_literal_in_literal4106);
	    	        	litr = char_literal();
	    	        	followingStackPointer_--;
	    	        	if (failed) return value;

	    	        }
	    	        break;
	    	
	    	}

	    	// The child's expression is passed through unchanged, and only when actions are
	    	// enabled.
	    	if ( backtracking == 0 ) 
	    	{
	    	  value = litr;
	    	}

	    }
	    catch (RecognitionException re)
	    {
	    	ReportError(re);
	    	Recover(input,re);
	    	}
	    	finally 	{
	    	}
	    	return value;
	    }
	    // $ANTLR end "literal"


	    // $ANTLR start "int_literal"
	    // Yaccai.g:878:1: int_literal returns [Expr value] : tok= INT_LITERAL ;
	    public Expr int_literal() // throws RecognitionException [1]
	    {   

	        Expr value = null;

	        IToken tok = null;


	        try 
	        {
	        	
	        	// Yaccai.g:879:2: (tok= INT_LITERAL )
	        	// Yaccai.g:880:3: tok= INT_LITERAL
	        	{
	        		// The token is captured before Match consumes it, because its text and
	        		// position are needed for the expression.
	        		tok=input.LT(1);
	        		Match(input,INT_LITERAL,FOLLOW_INT_LITERAL_in_int_literal4122); if (failed) return value;
	        		if ( backtracking == 0 ) 
	        		{
	        			// Text outside the Int32 range is reported at the literal as a recognition
	        			// error, so the parse fails instead of aborting.
	        			int nValue;
	        			if (!System.Int32.TryParse(tok.Text, out nValue))
	        				throw new RecognitionException(input) { Token = tok, Line = tok.Line, CharPositionInLine = tok.CharPositionInLine };
	        			value = new Expr (nValue, MakeSrcPos(tok));
	        		}

	        	}

	        }
	        catch (RecognitionException re)
	        {
	        	ReportError(re);
	        	Recover(input,re);
	        	}
	        	finally 	{
	        	}
	        	return value;
	        }
	        // $ANTLR end "int_literal"


	        // $ANTLR start "double_literal"
	        // Yaccai.g:883:1: double_literal returns [Expr value] : tok= DOUBLE_LITERAL ;
	        public Expr double_literal() // throws RecognitionException [1]
	        {   

	            Expr value = null;

	            IToken tok = null;


	            try 
	            {
	            	
	            	// Yaccai.g:884:2: (tok= DOUBLE_LITERAL )
	            	// Yaccai.g:885:3: tok= DOUBLE_LITERAL
	            	{
	            		tok=input.LT(1);
	            		Match(input,DOUBLE_LITERAL,FOLLOW_DOUBLE_LITERAL_in_double_literal4138); if (failed) return value;
	            		if ( backtracking == 0 ) 
	            		{
	            			// InvariantCulture keeps the decimal point a '.' on every machine, so
	            			// "2.5" parses to 2.5 even under a locale that writes decimals with a
	            			// comma.
	            			value = new Expr (System.Double.Parse(tok.Text, System.Globalization.CultureInfo.InvariantCulture), MakeSrcPos(tok));
	            		}

	            	}

	            }
	            catch (RecognitionException re)
	            {
	            	ReportError(re);
	            	Recover(input,re);
	            	}
	            	finally 	{
	            	}
	            	return value;
	            }
	            // $ANTLR end "double_literal"


	            // $ANTLR start "string_literal"
	            // Yaccai.g:888:1: string_literal returns [Expr value] : tok= STRING_LITERAL ;
	            public Expr string_literal() // throws RecognitionException [1]
	            {   

	                Expr value = null;

	                IToken tok = null;


	                try 
	                {
	                	
	                	// Yaccai.g:889:2: (tok= STRING_LITERAL )
	                	// Yaccai.g:890:3: tok= STRING_LITERAL
	                	{
	                		tok=input.LT(1);
	                		Match(input,STRING_LITERAL,FOLLOW_STRING_LITERAL_in_string_literal4154); if (failed) return value;
	                		if ( backtracking == 0 ) 
	                		{
	                		  	// The token text is stored exactly as the lexer produced it; this
	                		  	// action does no unescaping or trimming.
	                		  	string lt = tok.Text;
	                					
	                			value = new Expr (ExprType.LiteralString, lt, MakeSrcPos(tok));
	                		}

	                	}

	                }
	                catch (RecognitionException re)
	                {
	                	ReportError(re);
	                	Recover(input,re);
	                	}
	                	finally 	{
	                	}
	                	return value;
	                }
	                // $ANTLR end "string_literal"


	                // $ANTLR start "char_literal"
	                // Yaccai.g:898:1: char_literal returns [Expr value] : tok= CHAR_LITERAL ;
	                public Expr char_literal() // throws RecognitionException [1]
	                {   

	                    Expr value = null;

	                    IToken tok = null;


	                    try 
	                    {
	                    	
	                    	// Yaccai.g:899:2: (tok= CHAR_LITERAL )
	                    	// Yaccai.g:900:3: tok= CHAR_LITERAL
	                    	{
	                    		tok=input.LT(1);
	                    		Match(input,CHAR_LITERAL,FOLLOW_CHAR_LITERAL_in_char_literal4169); if (failed) return value;
	                    		if ( backtracking == 0 ) 
	                    		{
	                    		  	// remove quotes
	                    			string    rawInput = tok.Text;
	                    			// The first character, the opening quote, is dropped: "'x'"
	                    			// becomes "x'".
	                    			string    temp = rawInput.Remove(0,1);
	                    			// Index 1 is now the closing quote, so removing it leaves "x".
	                    			// The token text must therefore be at least three characters
	                    			// long.
	                    			temp = temp.Remove(1,1);
	                    			// Char.Parse needs a string of exactly one character and
	                    			// throws FormatException otherwise; that exception is not a
	                    			// RecognitionException and goes past the handler below.
	                    			System.Char charVal = System.Char.Parse(temp);
	                    			value = new Expr (charVal, MakeSrcPos(tok));
	                    		}

	                    	}

	                    }
	                    catch (RecognitionException re)
	                    {
	                    	ReportError(re);
	                    	Recover(input,re);
	                    	}
	                    	finally 	{
	                    	}
	                    	return value;
	                    }
	                    // $ANTLR end "char_literal"

	    // $ANTLR start synpred23
	    public void synpred23_fragment() {
	        // Yaccai.g:625:5: ( TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )? )
	        // Yaccai.g:625:5: TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )?
	        {
	        	// This fragment only tests whether an AS projection with an optional WHERE clause
	        	// follows; it builds nothing and is run solely under a speculative check.
	        	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_synpred23762); if (failed) return ;
	        	PushFollow(FOLLOW_belief_projection_in_synpred23774);
	        	belief_projection();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	// Yaccai.g:626:11: ( TOK_KW_WHERE expression )?
	        	int alt42 = 2;
	        	int LA42_0 = input.LA(1);

	        	// The WHERE clause is taken only when the very next token is WHERE; any other
	        	// token leaves the optional part empty.
	        	if ( (LA42_0 == TOK_KW_WHERE) )
	        	{
	        	    alt42 = 1;
	        	}
	        	switch (alt42) 
	        	{
	        	    case 1 :
	        	        // Yaccai.g:627:13: TOK_KW_WHERE expression
	        	        {
	        	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_synpred23784); if (failed) return ;
	        	        	PushFollow(FOLLOW_expression_in_synpred23791);
	        	        	expression();
	        	        	followingStackPointer_--;
	        	        	if (failed) return ;

	        	        }
	        	        break;
	        	
	        	}


	        }
	    }
	    // $ANTLR end synpred23

	    // $ANTLR start synpred25
	    public void synpred25_fragment() {
	        // Yaccai.g:641:5: ( TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )? )
	        // Yaccai.g:641:5: TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )?
	        {
	        	// This has the same shape as the check above but serves a different decision point
	        	// in the grammar, so the two must be kept separate.
	        	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_synpred25844); if (failed) return ;
	        	PushFollow(FOLLOW_belief_projection_in_synpred25856);
	        	belief_projection();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	// Yaccai.g:642:11: ( TOK_KW_WHERE expression )?
	        	int alt45 = 2;
	        	int LA45_0 = input.LA(1);

	        	if ( (LA45_0 == TOK_KW_WHERE) )
	        	{
	        	    alt45 = 1;
	        	}
	        	switch (alt45) 
	        	{
	        	    case 1 :
	        	        // Yaccai.g:643:13: TOK_KW_WHERE expression
	        	        {
	        	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_synpred25866); if (failed) return ;
	        	        	PushFollow(FOLLOW_expression_in_synpred25873);
	        	        	expression();
	        	        	followingStackPointer_--;
	        	        	if (failed) return ;

	        	        }
	        	        break;
	        	
	        	}


	        }
	    }
	    // $ANTLR end synpred25

	    // $ANTLR start synpred29
	    public void synpred29_fragment() {
	        // Yaccai.g:683:3: ( TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )? )
	        // Yaccai.g:683:3: TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )?
	        {
	        	// This is the same AS and optional WHERE test again, for a third decision point.
	        	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_synpred291016); if (failed) return ;
	        	PushFollow(FOLLOW_belief_projection_in_synpred291026);
	        	belief_projection();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	// Yaccai.g:684:11: ( TOK_KW_WHERE expression )?
	        	int alt47 = 2;
	        	int LA47_0 = input.LA(1);

	        	if ( (LA47_0 == TOK_KW_WHERE) )
	        	{
	        	    alt47 = 1;
	        	}
	        	switch (alt47) 
	        	{
	        	    case 1 :
	        	        // Yaccai.g:685:13: TOK_KW_WHERE expression
	        	        {
	        	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_synpred291035); if (failed) return ;
	        	        	PushFollow(FOLLOW_expression_in_synpred291041);
	        	        	expression();
	        	        	followingStackPointer_--;
	        	        	if (failed) return ;

	        	        }
	        	        break;
	        	
	        	}


	        }
	    }
	    // $ANTLR end synpred29

	    // $ANTLR start synpred30
	    public void synpred30_fragment() {
	        // Yaccai.g:667:5: ( TOK_KW_JOIN belief_expr TOK_KW_ON expression ( TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )? )? )
	        // Yaccai.g:667:5: TOK_KW_JOIN belief_expr TOK_KW_ON expression ( TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )? )?
	        {
	        	// The whole JOIN clause, including its ON expression, must parse before the
	        	// optional projection is considered, so a JOIN that is not followed by a valid ON
	        	// makes the check fail.
	        	Match(input,TOK_KW_JOIN,FOLLOW_TOK_KW_JOIN_in_synpred30989); if (failed) return ;
	        	PushFollow(FOLLOW_belief_expr_in_synpred30997);
	        	belief_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	Match(input,TOK_KW_ON,FOLLOW_TOK_KW_ON_in_synpred301001); if (failed) return ;
	        	PushFollow(FOLLOW_expression_in_synpred301010);
	        	expression();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	// Yaccai.g:669:11: ( TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )? )?
	        	int alt49 = 2;
	        	int LA49_0 = input.LA(1);

	        	// The projection is entered only on AS; WHERE is checked only inside it, so a
	        	// WHERE with no AS in front of it is not part of this JOIN.
	        	if ( (LA49_0 == TOK_KW_AS) )
	        	{
	        	    alt49 = 1;
	        	}
	        	switch (alt49) 
	        	{
	        	    case 1 :
	        	        // Yaccai.g:670:13: TOK_KW_AS belief_projection ( TOK_KW_WHERE expression )?
	        	        {
	        	        	Match(input,TOK_KW_AS,FOLLOW_TOK_KW_AS_in_synpred301016); if (failed) return ;
	        	        	PushFollow(FOLLOW_belief_projection_in_synpred301026);
	        	        	belief_projection();
	        	        	followingStackPointer_--;
	        	        	if (failed) return ;
	        	        	// Yaccai.g:671:13: ( TOK_KW_WHERE expression )?
	        	        	int alt48 = 2;
	        	        	int LA48_0 = input.LA(1);

	        	        	if ( (LA48_0 == TOK_KW_WHERE) )
	        	        	{
	        	        	    alt48 = 1;
	        	        	}
	        	        	switch (alt48) 
	        	        	{
	        	        	    case 1 :
	        	        	        // Yaccai.g:672:15: TOK_KW_WHERE expression
	        	        	        {
	        	        	        	Match(input,TOK_KW_WHERE,FOLLOW_TOK_KW_WHERE_in_synpred301035); if (failed) return ;
	        	        	        	PushFollow(FOLLOW_expression_in_synpred301041);
	        	        	        	expression();
	        	        	        	followingStackPointer_--;
	        	        	        	if (failed) return ;

	        	        	        }
	        	        	        break;
	        	        	
	        	        	}


	        	        }
	        	        break;
	        	
	        	}


	        }
	    }
	    // $ANTLR end synpred30

	    // $ANTLR start synpred49
	    public void synpred49_fragment() {
	        // Yaccai.g:1001:5: ( ( TOK_MUL | TOK_DIV | TOK_MOD ) u_expr )
	        // Yaccai.g:1001:5: ( TOK_MUL | TOK_DIV | TOK_MOD ) u_expr
	        {
	        	// The range test assumes the multiply, divide and modulo tokens have consecutive
	        	// type numbers from TOK_MUL to TOK_MOD; renumbering the tokens would change which
	        	// operators match.
	        	if ( (input.LA(1) >= TOK_MUL && input.LA(1) <= TOK_MOD) ) 
	        	{
	        	    input.Consume();
	        	    // A successful set match ends any error-recovery mode and clears the failure
	        	    // flag, as a single-token Match does.
	        	    errorRecovery = false;failed = false;
	        	}
	        	else 
	        	{
	        	    // Outside speculation the mismatch is reported, the parser attempts set
	        	    // recovery, and the exception is then thrown anyway.
	        	    if (backtracking > 0) {failed = true; return ;}
	        	    MismatchedSetException mse = new MismatchedSetException(null,input);
	        	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_synpred491572);    throw mse;
	        	}

	        	PushFollow(FOLLOW_u_expr_in_synpred491601);
	        	u_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred49

	    // $ANTLR start synpred51
	    public void synpred51_fragment() {
	        // Yaccai.g:1021:5: ( ( TOK_MINUS | TOK_PLUS ) m_expr )
	        // Yaccai.g:1021:5: ( TOK_MINUS | TOK_PLUS ) m_expr
	        {
	        	// Minus and plus must likewise have adjacent token numbers, with TOK_MINUS first.
	        	if ( (input.LA(1) >= TOK_MINUS && input.LA(1) <= TOK_PLUS) ) 
	        	{
	        	    input.Consume();
	        	    errorRecovery = false;failed = false;
	        	}
	        	else 
	        	{
	        	    if (backtracking > 0) {failed = true; return ;}
	        	    MismatchedSetException mse = new MismatchedSetException(null,input);
	        	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_synpred511634);    throw mse;
	        	}

	        	PushFollow(FOLLOW_m_expr_in_synpred511656);
	        	m_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred51

	    // $ANTLR start synpred53
	    public void synpred53_fragment() {
	        // Yaccai.g:1041:5: ( ( TOK_GT_GT | TOK_LT_LT ) a_expr )
	        // Yaccai.g:1041:5: ( TOK_GT_GT | TOK_LT_LT ) a_expr
	        {
	        	// The two shift tokens are matched as a contiguous range from TOK_GT_GT to
	        	// TOK_LT_LT.
	        	if ( (input.LA(1) >= TOK_GT_GT && input.LA(1) <= TOK_LT_LT) ) 
	        	{
	        	    input.Consume();
	        	    errorRecovery = false;failed = false;
	        	}
	        	else 
	        	{
	        	    if (backtracking > 0) {failed = true; return ;}
	        	    MismatchedSetException mse = new MismatchedSetException(null,input);
	        	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_synpred531696);    throw mse;
	        	}

	        	PushFollow(FOLLOW_a_expr_in_synpred531717);
	        	a_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred53

	    // $ANTLR start synpred54
	    public void synpred54_fragment() {
	        // Yaccai.g:1072:6: ( comp_operator s_expr )
	        // Yaccai.g:1072:6: comp_operator s_expr
	        {
	        	// Succeeds only when a full comparison operator and its right operand both parse,
	        	// which decides whether a comparison continues.
	        	PushFollow(FOLLOW_comp_operator_in_synpred541762);
	        	comp_operator();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	PushFollow(FOLLOW_s_expr_in_synpred541774);
	        	s_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred54

	    // $ANTLR start synpred60
	    public void synpred60_fragment() {
	        // Yaccai.g:1110:6: ( TOK_BITWISE_AND comparison )
	        // Yaccai.g:1110:6: TOK_BITWISE_AND comparison
	        {
	        	// Tests for a bitwise-and followed by a complete comparison before the loop in the
	        	// owning rule commits to another operand.
	        	Match(input,TOK_BITWISE_AND,FOLLOW_TOK_BITWISE_AND_in_synpred601874); if (failed) return ;
	        	PushFollow(FOLLOW_comparison_in_synpred601884);
	        	comparison();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred60

	    // $ANTLR start synpred61
	    public void synpred61_fragment() {
	        // Yaccai.g:1128:5: ( TOK_BITWISE_XOR ba_expr )
	        // Yaccai.g:1128:5: TOK_BITWISE_XOR ba_expr
	        {
	        	// Tests for an xor followed by a complete and-level operand.
	        	Match(input,TOK_BITWISE_XOR,FOLLOW_TOK_BITWISE_XOR_in_synpred611932); if (failed) return ;
	        	PushFollow(FOLLOW_ba_expr_in_synpred611942);
	        	ba_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred61

	    // $ANTLR start synpred62
	    public void synpred62_fragment() {
	        // Yaccai.g:1145:5: ( TOK_BITWISE_OR bx_expr )
	        // Yaccai.g:1145:5: TOK_BITWISE_OR bx_expr
	        {
	        	// Tests for a bitwise-or followed by a complete xor-level operand.
	        	Match(input,TOK_BITWISE_OR,FOLLOW_TOK_BITWISE_OR_in_synpred621989); if (failed) return ;
	        	PushFollow(FOLLOW_bx_expr_in_synpred621999);
	        	bx_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred62

	    // $ANTLR start synpred63
	    public void synpred63_fragment() {
	        // Yaccai.g:1162:5: ( TOK_OP_AND bo_expr )
	        // Yaccai.g:1162:5: TOK_OP_AND bo_expr
	        {
	        	// Tests for a logical-and followed by a complete or-level bitwise operand.
	        	Match(input,TOK_OP_AND,FOLLOW_TOK_OP_AND_in_synpred632039); if (failed) return ;
	        	PushFollow(FOLLOW_bo_expr_in_synpred632051);
	        	bo_expr();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred63

	    // $ANTLR start synpred64
	    public void synpred64_fragment() {
	        // Yaccai.g:1180:5: ( TOK_OP_OR and_test )
	        // Yaccai.g:1180:5: TOK_OP_OR and_test
	        {
	        	// Tests for a logical-or followed by a complete and-test.
	        	Match(input,TOK_OP_OR,FOLLOW_TOK_OP_OR_in_synpred642085); if (failed) return ;
	        	PushFollow(FOLLOW_and_test_in_synpred642097);
	        	and_test();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred64

	    // $ANTLR start synpred75
	    public void synpred75_fragment() {
	        // Yaccai.g:1334:8: ( primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_XOR_EQ ) )
	        // Yaccai.g:1334:8: primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_XOR_EQ )
	        {
	        	// A primary counts as an assignment target only if one of the assignment operators
	        	// comes straight after it.
	        	PushFollow(FOLLOW_primary_in_synpred752136);
	        	primary();
	        	followingStackPointer_--;
	        	if (failed) return ;
	        	// TOK_EQ is checked on its own, while the compound operators are matched as one
	        	// contiguous range from TOK_PLUS_EQ to TOK_BITWISE_XOR_EQ, so their token numbers
	        	// must stay adjacent.
	        	if ( input.LA(1) == TOK_EQ || (input.LA(1) >= TOK_PLUS_EQ && input.LA(1) <= TOK_BITWISE_XOR_EQ) ) 
	        	{
	        	    input.Consume();
	        	    errorRecovery = false;failed = false;
	        	}
	        	else 
	        	{
	        	    if (backtracking > 0) {failed = true; return ;}
	        	    MismatchedSetException mse = new MismatchedSetException(null,input);
	        	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_synpred752144);    throw mse;
	        	}


	        }
	    }
	    // $ANTLR end synpred75

	    // $ANTLR start synpred76
	    public void synpred76_fragment() {
	        // Yaccai.g:1331:5: ( ( primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_XOR_EQ ) )+ or_test )
	        // Yaccai.g:1331:5: ( primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_XOR_EQ ) )+ or_test
	        {
	        	// Yaccai.g:1331:5: ( primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_XOR_EQ ) )+
	        	int cnt50 = 0;
	        	// This loop enforces one-or-more assignment targets: cnt50 counts the completed
	        	// targets and must reach one before the loop may exit.
	        	do 
	        	{
	        	    int alt50 = 2;
	        	    // Only tokens that can start a primary are tried; any other token leaves alt50
	        	    // at 2 and ends the loop.
	        	    switch ( input.LA(1) ) 
	        	    {
	        	    case INT_LITERAL:
	        	    	{
	        	        int LA50_29 = input.LA(2);

	        	        // A nested speculative check decides each further target, so in a chain
	        	        // like "a = b = expr" the last primary is left for the trailing or_test.
	        	        if ( (synpred75()) )
	        	        {
	        	            alt50 = 1;
	        	        }


	        	        }
	        	        break;
	        	    case DOUBLE_LITERAL:
	        	    	{
	        	        int LA50_30 = input.LA(2);

	        	        if ( (synpred75()) )
	        	        {
	        	            alt50 = 1;
	        	        }


	        	        }
	        	        break;
	        	    case STRING_LITERAL:
	        	    	{
	        	        int LA50_31 = input.LA(2);

	        	        if ( (synpred75()) )
	        	        {
	        	            alt50 = 1;
	        	        }


	        	        }
	        	        break;
	        	    case CHAR_LITERAL:
	        	    	{
	        	        int LA50_32 = input.LA(2);

	        	        if ( (synpred75()) )
	        	        {
	        	            alt50 = 1;
	        	        }


	        	        }
	        	        break;
	        	    // IDENTIFIER and LPAREN also start a primary here and go through the same nested
	        	    // check.
	        	    case IDENTIFIER:
	        	    	{
	        	        int LA50_33 = input.LA(2);

	        	        if ( (synpred75()) )
	        	        {
	        	            alt50 = 1;
	        	        }


	        	        }
	        	        break;
	        	    case LPAREN:
	        	    	{
	        	        int LA50_34 = input.LA(2);

	        	        if ( (synpred75()) )
	        	        {
	        	            alt50 = 1;
	        	        }


	        	        }
	        	        break;

	        	    }

	        	    if (alt50 == 1) 
	        		{
	        			    // Yaccai.g:1332:3: primary ( TOK_EQ | TOK_PLUS_EQ | TOK_MINUS_EQ | TOK_MUL_EQ | TOK_DIV_EQ | TOK_MOD_EQ | TOK_BITWISE_AND_EQ | TOK_BITWISE_OR_EQ | TOK_BITWISE_XOR_EQ )
	        			    {
	        			    	PushFollow(FOLLOW_primary_in_synpred762136);
	        			    	primary();
	        			    	followingStackPointer_--;
	        			    	if (failed) return ;
	        			    	if ( input.LA(1) == TOK_EQ || (input.LA(1) >= TOK_PLUS_EQ && input.LA(1) <= TOK_BITWISE_XOR_EQ) ) 
	        			    	{
	        			    	    input.Consume();
	        			    	    errorRecovery = false;failed = false;
	        			    	}
	        			    	else 
	        			    	{
	        			    	    if (backtracking > 0) {failed = true; return ;}
	        			    	    MismatchedSetException mse = new MismatchedSetException(null,input);
	        			    	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_synpred762144);    throw mse;
	        			    	}


	        			    }
	        		}
	        		else
	        		{
	        		    // With no first target the whole check fails: quietly under speculation,
	        		    // otherwise with an EarlyExitException.
	        		    if ( cnt50 >= 1 ) break;
	        		    if (backtracking > 0) {failed = true; return ;}
	        	            EarlyExitException eee =
	        	                new EarlyExitException(50, input);
	        	            throw eee;
	        	    }
	        	    cnt50++;
	        	} while (true);

	        	// After the targets, a complete or_test must follow for the check to succeed.
	        	PushFollow(FOLLOW_or_test_in_synpred762281);
	        	or_test();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred76

	    // $ANTLR start synpred93
	    public void synpred93_fragment() {
	        // Yaccai.g:1249:3: ( TOK_KW_ELSE statement )
	        // Yaccai.g:1249:3: TOK_KW_ELSE statement
	        {
	        	// Succeeds only if ELSE is followed by a whole statement; the owning rule uses
	        	// this to decide whether an ELSE belongs to the current if.
	        	Match(input,TOK_KW_ELSE,FOLLOW_TOK_KW_ELSE_in_synpred932586); if (failed) return ;
	        	PushFollow(FOLLOW_statement_in_synpred932592);
	        	statement();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred93

	    // $ANTLR start synpred95
	    public void synpred95_fragment() {
	        // Yaccai.g:1264:3: ( label_decl_stmt )
	        // Yaccai.g:1264:3: label_decl_stmt
	        {
	        	// Used to decide whether the input is a label declaration before it is tried as a
	        	// plain statement.
	        	PushFollow(FOLLOW_label_decl_stmt_in_synpred952706);
	        	label_decl_stmt();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred95

	    // $ANTLR start synpred96
	    public void synpred96_fragment() {
	        // Yaccai.g:1266:3: ( statement )
	        // Yaccai.g:1266:3: statement
	        {
	        	// Used to test whether a complete statement parses at this point without consuming
	        	// it.
	        	PushFollow(FOLLOW_statement_in_synpred962719);
	        	statement();
	        	followingStackPointer_--;
	        	if (failed) return ;

	        }
	    }
	    // $ANTLR end synpred96

	   	// $ANTLR start synpred96
	   	public bool synpred96() 
	   	{
	   	    // Raising the depth switches every rule into quiet-failure mode and turns actions off;
	   	    // because it is a counter, nested checks work and each one restores its own level.
	   	    backtracking++;
	   	    // The mark records the position so the input can be rewound whether the fragment
	   	    // succeeds or fails.
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred96_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    // The result must be read before the flag is cleared below, otherwise every check
	   	    // would report success.
	   	    bool success = !failed;
	   	    // Rewinding makes the check side-effect free: the caller sees the same next token as
	   	    // before.
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    // The flag is reset so that a failed check does not leave the parser looking failed to
	   	    // the rule that called it.
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred96

	   	// $ANTLR start synpred95
	   	public bool synpred95() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred95_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred95

	   	// $ANTLR start synpred93
	   	public bool synpred93() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred93_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred93

	   	// $ANTLR start synpred75
	   	public bool synpred75() 
	   	{
	   	    // Same protocol as the other checks; it is called repeatedly from inside synpred76, so
	   	    // the depth counter can be above one here.
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred75_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred75

	   	// $ANTLR start synpred29
	   	public bool synpred29() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred29_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred29

	   	// $ANTLR start synpred49
	   	public bool synpred49() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred49_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred49

	   	// $ANTLR start synpred54
	   	public bool synpred54() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred54_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred54

	   	// $ANTLR start synpred53
	   	public bool synpred53() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred53_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred53

	   	// $ANTLR start synpred62
	   	public bool synpred62() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred62_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred62

	   	// $ANTLR start synpred61
	   	public bool synpred61() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred61_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred61

	   	// $ANTLR start synpred76
	   	public bool synpred76() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred76_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred76

	   	// $ANTLR start synpred51
	   	public bool synpred51() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred51_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred51

	   	// $ANTLR start synpred64
	   	public bool synpred64() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred64_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred64

	   	// $ANTLR start synpred63
	   	public bool synpred63() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred63_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred63

	   	// $ANTLR start synpred30
	   	public bool synpred30() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred30_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred30

	   	// $ANTLR start synpred60
	   	public bool synpred60() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred60_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred60

	   	// $ANTLR start synpred25
	   	public bool synpred25() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred25_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred25

	   	// $ANTLR start synpred23
	   	public bool synpred23() 
	   	{
	   	    backtracking++;
	   	    int start = input.Mark();
	   	    try 
	   	    {
	   	        synpred23_fragment(); // can never throw exception
	   	    }
	   	    catch (RecognitionException re)
	   	    {
	   	        Console.Error.WriteLine("impossible: " + re);
	   	    }
	   	    bool success = !failed;
	   	    input.Rewind(start);
	   	    backtracking--;
	   	    failed = false;
	   	    return success;
	   	}
	   	// $ANTLR end synpred23


	private void InitializeCyclicDFAs()
	{
	}


}
} // namespace Yaccai 
