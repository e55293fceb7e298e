/*
 * Builds expression trees for binary and prefix operators by recursive descent, one method per
 * precedence level. Each level parses its operands with the next tighter level and folds its own
 * operators left to right, so the chain runs or_test, and_test, bo_expr, bx_expr, ba_expr,
 * comparison, s_expr, a_expr, m_expr and finally u_expr. Every operator node is an Expr wrapping
 * an ExprOperator that carries the fix kind, the OperatorType and an ArrayList of operand Exprs,
 * plus a SrcPos taken from a token. All methods share the parser's backtracking counter and failed
 * flag. While backtracking is above zero no nodes are built, and a dead end sets failed instead of
 * throwing. Each nested rule call is bracketed by PushFollow before and a decrement of
 * followingStackPointer_ after.
 */
using System.Collections;
using Antlr.Runtime;
namespace Yaccai
{
	internal partial class YaccaiParser: Parser
	{

		/// <summary>
		/// Chooses one of nine alternatives from a single token of lookahead. The prefix operators
		/// recurse into u_expr, so "- - x" becomes UMINUS(UMINUS(x)). Other starting tokens go to
		/// primary or to the allocation, belief and stop-eval rules, whose result is passed through
		/// unchanged.
		/// </summary>
		public Expr u_expr() // [Expr value]
		{
			Expr value = null;
			IToken IN1 = null;
			Expr u1 = null;
			IToken IN2 = null;
			Expr u2 = null;
			IToken IN3 = null;
			Expr u3 = null;
			IToken IN4 = null;
			Expr u4 = null;
			Expr p1 = null;
			Expr oa = null;
			Expr belief_e = null;
			Expr agent_alloc = null;
			Expr stop_eval = null;
			
			// Only one case of the switch below runs, so this list receives at most one operand. A
			// nested u_expr call has its own list, so recursion does not share it.
			ArrayList lst = new ArrayList();
			lst.Clear();
			
			try 
			{
				// Every matching case below overwrites this starting value, and the default branch
				// returns or throws, so the initial 9 is never used to pick a branch.
				int alt32 = 9;
				switch (input.LA(1))
				{
				case IDENTIFIER:
				case LPAREN:
				case INT_LITERAL:
				case DOUBLE_LITERAL:
				case STRING_LITERAL:
				case CHAR_LITERAL:
					alt32 = 1;
					break;
				case TOK_MINUS:
					alt32 = 2;
					break;
				case TOK_PLUS:
					alt32 = 3;
					break;
				case TOK_OP_NOT:
					alt32 = 4;
					break;
				case TOK_BITWISE_NOT:
					alt32 = 5;
					break;
				case TOK_KW_NEW:
					alt32 = 6;
					break;
				case TOK_KW_BELIEF:
					alt32 = 7;
					break;
				case TOK_KW_CREATE:
					alt32 = 8;
					break;
				case TOK_KW_AT:
					alt32 = 9;
					break;
				default:
					// While speculating, a token that starts no alternative fails quietly and
					// returns null, so the enclosing speculative attempt is rejected. Outside
					// speculation the exception is thrown and then handled by the catch at the end
					// of this method.
					if (backtracking > 0) {this.failed = true; return value;}
					NoViableAltException nvae_d32s0 =
						new NoViableAltException("309:1: u_expr returns [Expr value] : (p1= primary | TOK_MINUS u1= u_expr | TOK_PLUS u2= u_expr | TOK_OP_NOT u3= u_expr | TOK_BITWISE_NOT u4= u_expr | oa= object_allocation | belief_e= belief_expr | agent_alloc= agent_allocation | stop_eval= stop_eval_expr );", 32, 0, input);
					
					throw nvae_d32s0;
				}
				
				switch (alt32)
				{
				case 1 :
					{
						PushFollow(FOLLOW_primary_in_u_expr1437);
						p1 = this.primary();
						// Pops the follow set pushed just before the call. The push and this pop
						// must stay paired, or error recovery in later rules would use stale
						// follow sets.
						followingStackPointer_ -= 1;
						if (failed) return value;
						// Tree-building actions run only when not speculating. During backtracking
						// the method still consumes tokens but returns null.
						if (backtracking == 0)
						{
							value = p1; 
						}
					}
					break;
				case 2 :
					{
						// The operator token is captured before Match consumes it, so the node's
						// position points at the minus sign rather than at its operand.
						IN1 = input.LT(1);
						this.Match(input,TOK_MINUS,FOLLOW_TOK_MINUS_in_u_expr1446); if (failed) return value;
						PushFollow(FOLLOW_u_expr_in_u_expr1452);
						u1 = this.u_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst.Add(u1); 
							// For input "-3" this yields Expr(ExprOperator(PreFix, UMINUS, [3]))
							// positioned at the '-' token.
							value = new Expr(new ExprOperator(OperatorFixKind.PreFix, OperatorType.UMINUS, lst), MakeSrcPos(IN1)); 
						}
					}
					break;
				case 3 :
					{
						IN2 = input.LT(1);
						this.Match(input,TOK_PLUS,FOLLOW_TOK_PLUS_in_u_expr1463); if (failed) return value;
						PushFollow(FOLLOW_u_expr_in_u_expr1469);
						u2 = this.u_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst.Add(u2); 
							// Unary plus still gets its own UPLUS node rather than returning the
							// operand, so later stages see the operator explicitly.
							value = new Expr(new ExprOperator(OperatorFixKind.PreFix, OperatorType.UPLUS, lst), MakeSrcPos(IN2)); 
						}
					}
					break;
				case 4 :
					{
						IN3 = input.LT(1);
						this.Match(input,TOK_OP_NOT,FOLLOW_TOK_OP_NOT_in_u_expr1476); if (failed) return value;
						PushFollow(FOLLOW_u_expr_in_u_expr1483);
						u3 = this.u_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst.Add(u3); 
							value = new Expr(new ExprOperator(OperatorFixKind.PreFix, OperatorType.NOT, lst), MakeSrcPos(IN3)); 
						}
					}
					break;
				case 5 :
					{
						IN4 = input.LT(1);
						this.Match(input,TOK_BITWISE_NOT,FOLLOW_TOK_BITWISE_NOT_in_u_expr1490); if (failed) return value;
						PushFollow(FOLLOW_u_expr_in_u_expr1496);
						u4 = this.u_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst.Add(u4); 
							value = new Expr(new ExprOperator(OperatorFixKind.PreFix, OperatorType.BITWISE_NOT, lst), MakeSrcPos(IN4)); 
						}
					}
					break;
				case 6 :
					{
						PushFollow(FOLLOW_object_allocation_in_u_expr1507);
						oa = this.object_allocation();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							value = oa;
						}
					}
					break;
				case 7 :
					{
						PushFollow(FOLLOW_belief_expr_in_u_expr1518);
						belief_e = this.belief_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							value = belief_e;
						}
					}
					break;
				case 8 :
					{
						PushFollow(FOLLOW_agent_allocation_in_u_expr1529);
						agent_alloc = this.agent_allocation();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							value = agent_alloc;
						}
					}
					break;
				case 9 :
					{
						PushFollow(FOLLOW_stop_eval_expr_in_u_expr1539);
						stop_eval = this.stop_eval_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							value = stop_eval;
						}
					}
					break;
				}
			}
			catch (RecognitionException e) 
			{
				// The error is reported and the input is resynchronised. The method then returns
				// whatever value held at the time of failure, which may be null or a partially
				// folded tree.
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "u_expr"
		
		// $ANTLR start "m_expr"
		public Expr m_expr() // [Expr value]
		{
			// Parses multiplicative chains left-associatively over u_expr operands. For "a * b /
			// c" the first pass builds MUL(a, b), and the second wraps that as DIV(MUL(a, b), c).
			Expr value = null;
			IToken ttt = null;
			Expr node1 = null;
			Expr node2 = null;
			
			// This only seeds the variable. Each loop pass sets the real operator before the node
			// is built.
			OperatorType operatorType = OperatorType.MUL;
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_u_expr_in_m_expr1564);
					node1 = this.u_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					// The loop continues only while the next token is *, / or % and synpred49()
					// returns true. Any other token ends the chain and leaves that token for the
					// caller.
					while (true)
					{
						int alt34 = 2;
						switch (input.LA(1))
						{
						case TOK_MUL:
						case TOK_DIV:
						case TOK_MOD:
							input.LA(2);
							if (synpred49())
							{
								alt34 = 1;
							}
							break;
						}
						if (alt34 != 1)
						{
							break;
						}
						
						int alt33 = 3;
						switch (input.LA(1))
						{
						case TOK_MUL:
							alt33 = 1;
							break;
						case TOK_DIV:
							alt33 = 2;
							break;
						case TOK_MOD:
							alt33 = 3;
							break;
						default:
							// As in u_expr, speculation reports a dead end through the failed
							// flag, while a normal parse throws.
							if (backtracking > 0) {this.failed = true; return value;}
							NoViableAltException nvae_d33s0 =
								new NoViableAltException("332:4: (ttt= TOK_MUL | ttt= TOK_DIV | ttt= TOK_MOD )", 33, 0, input);
							
							throw nvae_d33s0;
						}
						
						switch (alt33)
						{
						case 1 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_MUL,FOLLOW_TOK_MUL_in_m_expr1575); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.MUL; 
								}
							}
							break;
						case 2 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_DIV,FOLLOW_TOK_DIV_in_m_expr1581); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.DIV; 
								}
							}
							break;
						case 3 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_MOD,FOLLOW_TOK_MOD_in_m_expr1586); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.MOD; 
								}
							}
							break;
						}
						
						// The node's position comes from the operator token, not from the left
						// operand. Each pass replaces pos with the newest operator.
						if (backtracking == 0)
						{
							pos = MakeSrcPos(ttt); 
						}
						PushFollow(FOLLOW_u_expr_in_m_expr1601);
						node2 = this.u_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							// A fresh list is made for every node so earlier nodes keep their own
							// operands. The tree so far becomes the left child, which is what
							// makes the operators associate to the left.
							ArrayList lst = new ArrayList();
							lst.Add(value);
							lst.Add(node2);
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, operatorType, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "m_expr"
		
		// $ANTLR start "a_expr"
		public Expr a_expr() // [Expr value]
		{
			// Same loop shape as m_expr, for + and - with m_expr operands. Because of this, "a + b
			// * c" becomes PLUS(a, MUL(b, c)) and "a - b - c" becomes MINUS(MINUS(a, b), c).
			Expr value = null;
			IToken ttt = null;
			Expr node1 = null;
			Expr node2 = null;
			
			OperatorType operatorType = OperatorType.PLUS;
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_m_expr_in_a_expr1627);
					node1 = this.m_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt36 = 2;
						switch (input.LA(1))
						{
						case TOK_PLUS:
						case TOK_MINUS:
							input.LA(2);
							// The loop is entered only when synpred51() returns true for a + or -
							// token. Otherwise the operator is left for an outer rule.
							if (synpred51())
							{
								alt36 = 1;
							}
							break;
						}
						if (alt36 != 1)
						{
							break;
						}
						
						int alt35 = 2;
						switch (input.LA(1))
						{
						case TOK_PLUS:
							alt35 = 1;
							break;
						case TOK_MINUS:
							alt35 = 2;
							break;
						default:
							if (backtracking > 0) {this.failed = true; return value;}
							NoViableAltException nvae_d35s0 =
								new NoViableAltException("342:4: (ttt= TOK_PLUS | ttt= TOK_MINUS )", 35, 0, input);
							
							throw nvae_d35s0;
						}
						
						switch (alt35)
						{
						case 1 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_PLUS,FOLLOW_TOK_PLUS_in_a_expr1637); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.PLUS; 
								}
							}
							break;
						case 2 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_MINUS,FOLLOW_TOK_MINUS_in_a_expr1642); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.MINUS; 
								}
							}
							break;
						}
						
						if (backtracking == 0)
						{
							// The position is recorded before the right operand is parsed, so it
							// stays on the operator even if that operand spans several tokens.
							pos = MakeSrcPos(ttt); 
						}
						PushFollow(FOLLOW_m_expr_in_a_expr1656);
						node2 = this.m_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							ArrayList lst = new ArrayList();
							lst.Add(value);
							lst.Add(node2);
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, operatorType, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "a_expr"
		
		// $ANTLR start "s_expr"
		public Expr s_expr() // [Expr value]
		{
			// Shift chains use a_expr operands, so additive operators bind tighter than shifts.
			// For example, "1 << 2 + 3" becomes LT_LT(1, PLUS(2, 3)).
			Expr value = null;
			IToken ttt = null;
			Expr node1 = null;
			Expr node2 = null;
			
			OperatorType operatorType = OperatorType.PLUS;
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_a_expr_in_s_expr1682);
					node1 = this.a_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt38 = 2;
						switch (input.LA(1))
						{
						case TOK_GT_GT:
						case TOK_LT_LT:
							input.LA(2);
							// The loop enters only for a shift token for which synpred53() returns
							// true.
							if (synpred53())
							{
								alt38 = 1;
							}
							break;
						}
						if (alt38 != 1)
						{
							break;
						}
						
						int alt37 = 2;
						switch (input.LA(1))
						{
						case TOK_GT_GT:
							alt37 = 1;
							break;
						case TOK_LT_LT:
							alt37 = 2;
							break;
						default:
							if (backtracking > 0) {this.failed = true; return value;}
							NoViableAltException nvae_d37s0 =
								new NoViableAltException("354:9: ( TOK_GT_GT | TOK_LT_LT )", 37, 0, input);
							
							throw nvae_d37s0;
						}
						
						switch (alt37)
						{
						case 1 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_GT_GT,FOLLOW_TOK_GT_GT_in_s_expr1697); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.GT_GT; 
								}
							}
							break;
						case 2 :
							{
								ttt=input.LT(1);
								this.Match(input,TOK_LT_LT,FOLLOW_TOK_LT_LT_in_s_expr1702); if (failed) return value;
								if (backtracking == 0)
								{
									operatorType = OperatorType.LT_LT; 
								}
							}
							break;
						}
						
						if (backtracking == 0)
						{
							pos = MakeSrcPos(ttt); 
						}
						PushFollow(FOLLOW_a_expr_in_s_expr1717);
						node2 = this.a_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							// Each shift node owns a new two-element list: the accumulated left
							// tree, then the new right operand.
							ArrayList lst = new ArrayList();
							lst.Clear();
							lst.Add(value);
							lst.Add(node2);
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, operatorType, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "s_expr"
		public Expr comparison() // [Expr value]
		{
			// Unlike the other binary levels there is no loop here, so at most one comparison
			// operator is consumed. In "a < b < c" only "a < b" is built, and "< c" is left for
			// the caller.
			Expr value = null;
			Expr node1 = null;
			OperatorTypeWrapper comp_op = null;
			Expr node2 = null;
			
			OperatorType operatorType = OperatorType.GT;
			
			try 
			{
				{
					PushFollow(FOLLOW_s_expr_in_comparison1749);
					node1 = this.s_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					int alt39 = 2;
					switch (input.LA(1))
					{
					case TOK_GT:
					case TOK_LT:
					case TOK_EQ_EQ:
					case TOK_GT_EQ:
					case TOK_LT_EQ:
					case TOK_DIFF:
						input.LA(2);
						// The comparison branch is taken only when the next token is one of the
						// six comparison tokens and synpred54() returns true. Otherwise the s_expr
						// result is returned as is.
						if (synpred54())
						{
							alt39 = 1;
						}
						break;
					}
					
					switch (alt39)
					{
					case 1 :
						{
							PushFollow(FOLLOW_comp_operator_in_comparison1762);
							comp_op = this.comp_operator();
							followingStackPointer_ -= 1;
							if (failed) return value;
							if (backtracking == 0)
							{
								// The wrapper is read only outside speculation. That matches
								// comp_operator, which builds the wrapper only outside
								// speculation.
								operatorType = comp_op.m_type; 
							}
							PushFollow(FOLLOW_s_expr_in_comparison1774);
							node2 = this.s_expr();
							followingStackPointer_ -= 1;
							if (failed) return value;
							if (backtracking == 0)
							{
								ArrayList lst = new ArrayList();
								lst.Add(value);
								lst.Add(node2);
								// The comparison node takes its position from the right operand's
								// Pos, unlike the other binary nodes, which use the operator
								// token.
								value = new Expr(new ExprOperator(OperatorFixKind.InFix, operatorType, lst), node2.Pos); 
							}
						}
						break;
					
					}
					
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "comparison"
		
		// $ANTLR start "comp_operator"
		public OperatorTypeWrapper comp_operator() // [OperatorTypeWrapper value]
		{
			// Maps each of the six comparison tokens to an OperatorTypeWrapper holding the
			// matching OperatorType. The result is null while backtracking, and also after a
			// recognition error.
			OperatorTypeWrapper value = null;
			value = null;
			
			try 
			{
				int alt40 = 6;
				switch (input.LA(1))
				{
				case TOK_GT:
					alt40 = 1;
					break;
				case TOK_LT:
					alt40 = 2;
					break;
				case TOK_EQ_EQ:
					alt40 = 3;
					break;
				case TOK_GT_EQ:
					alt40 = 4;
					break;
				case TOK_LT_EQ:
					alt40 = 5;
					break;
				case TOK_DIFF:
					alt40 = 6;
					break;
				default:
					// A token outside the six comparison kinds fails the speculative attempt, or
					// raises NoViableAltException in a normal parse.
					if (backtracking > 0) {this.failed = true; return value;}
					NoViableAltException nvae_d40s0 =
						new NoViableAltException("374:1: comp_operator returns [OperatorTypeWrapper value] : ( TOK_GT | TOK_LT | TOK_EQ_EQ | TOK_GT_EQ | TOK_LT_EQ | TOK_DIFF );", 40, 0, input);
					
					throw nvae_d40s0;
				}
				switch (alt40)
				{
				case 1 :
					{
						this.Match(input,TOK_GT,FOLLOW_TOK_GT_in_comp_operator1795); if (failed) return value;
						if (backtracking == 0)
						{
							value = new OperatorTypeWrapper(OperatorType.GT); 
						}
					}
					break;
				case 2 :
					{
						this.Match(input,TOK_LT,FOLLOW_TOK_LT_in_comp_operator1803); if (failed) return value;
						if (backtracking == 0)
						{
							value = new OperatorTypeWrapper(OperatorType.LT); 
						}
					}
					break;
				case 3 :
					{
						this.Match(input,TOK_EQ_EQ,FOLLOW_TOK_EQ_EQ_in_comp_operator1811); if (failed) return value;
						if (backtracking == 0)
						{
							value = new OperatorTypeWrapper(OperatorType.EQ_EQ); 
						}
					}
					break;
				case 4 :
					{
						this.Match(input,TOK_GT_EQ,FOLLOW_TOK_GT_EQ_in_comp_operator1818); if (failed) return value;
						if (backtracking == 0)
						{
							value = new OperatorTypeWrapper(OperatorType.GT_EQ); 
						}
					}
					break;
				case 5 :
					{
						this.Match(input,TOK_LT_EQ,FOLLOW_TOK_LT_EQ_in_comp_operator1825); if (failed) return value;
						if (backtracking == 0)
						{
							value = new OperatorTypeWrapper(OperatorType.LT_EQ); 
						}
					}
					break;
				case 6 :
					{
						this.Match(input,TOK_DIFF,FOLLOW_TOK_DIFF_in_comp_operator1833); if (failed) return value;
						if (backtracking == 0)
						{
							value = new OperatorTypeWrapper(OperatorType.DIFF); 
						}
					}
					break;
				
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "comp_operator"
		public Expr ba_expr() // [Expr value]
		{
			// Folds & left to right over comparison operands. Since comparisons sit below this
			// level, "a == b & c" becomes BITWISE_AND(EQ_EQ(a, b), c).
			Expr value = null;
			IToken IN1 = null;
			Expr node1 = null;
			Expr node2 = null;
			
			ArrayList lst;
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_comparison_in_ba_expr1860);
					node1 = this.comparison();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt41 = 2;
						switch (input.LA(1))
						{
						case TOK_BITWISE_AND:
							input.LA(2);
							// Another & is consumed only while synpred60() returns true.
							if (synpred60())
							{
								alt41 = 1;
							}
							break;
						}
						if (alt41 != 1)
						{
							break;
						}
						
						IN1 = input.LT(1);
						this.Match(input,TOK_BITWISE_AND,FOLLOW_TOK_BITWISE_AND_in_ba_expr1874); if (failed) return value;
						if (backtracking == 0)
						{
							pos = MakeSrcPos(IN1); 
						}
						
						PushFollow(FOLLOW_comparison_in_ba_expr1884);
						node2 = this.comparison();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst = new ArrayList();
							lst.Clear();
							lst.Add(value);
							lst.Add(node2);
							// The accumulated tree becomes the left operand, giving left
							// associativity. For example, "a & b & c" becomes
							// BITWISE_AND(BITWISE_AND(a, b), c).
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, OperatorType.BITWISE_AND, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "ba_expr"
		public Expr bx_expr() // [Expr value]
		{
			// Folds ^ left to right over ba_expr operands. Because & binds tighter, "a ^ b & c"
			// becomes BITWISE_XOR(a, BITWISE_AND(b, c)).
			Expr value = null;
			IToken IN1 = null;
			Expr node1 = null;
			Expr node2 = null;
			
			ArrayList lst;
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_ba_expr_in_bx_expr1918);
					node1 = this.ba_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt43 = 2;
						switch (input.LA(1))
						{
						case TOK_BITWISE_XOR:
							input.LA(2);
							// The loop continues only while the next token is ^ and synpred61()
							// returns true.
							if (synpred61())
							{
								alt43 = 1;
							}
							break;
						}
						if (alt43 != 1)
						{
							break;
						}
						
						IN1 = input.LT(1);
						this.Match(input,TOK_BITWISE_XOR,FOLLOW_TOK_BITWISE_XOR_in_bx_expr1932); if (failed) return value;
						if (backtracking == 0)
						{
							pos = MakeSrcPos(IN1); 
						}
						
						PushFollow(FOLLOW_ba_expr_in_bx_expr1942);
						node2 = this.ba_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst = new ArrayList();
							lst.Clear();
							lst.Add(value);
							lst.Add(node2);
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, OperatorType.BITWISE_XOR, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "bx_expr"
		public Expr bo_expr() // [Expr value]
		{
			// Folds | left to right over bx_expr operands. As a result, "a | b ^ c" becomes
			// BITWISE_OR(a, BITWISE_XOR(b, c)).
			Expr value = null;
			IToken IN1 = null;
			Expr node1 = null;
			Expr node2 = null;
			
			ArrayList lst;
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_bx_expr_in_bo_expr1975);
					node1 = this.bx_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt45 = 2;
						switch (input.LA(1))
						{
						case TOK_BITWISE_OR:
							input.LA(2);
							// Another | is consumed only while synpred62() returns true.
							if (synpred62())
							{
								alt45 = 1;
							}
							break;
						}
						if (alt45 != 1)
						{
							break;
						}
						
						IN1 = input.LT(1);
						this.Match(input,TOK_BITWISE_OR,FOLLOW_TOK_BITWISE_OR_in_bo_expr1989); if (failed) return value;
						if (backtracking == 0)
						{
							pos = MakeSrcPos(IN1); 
						}
						
						PushFollow(FOLLOW_bx_expr_in_bo_expr1999);
						node2 = this.bx_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							lst = new ArrayList();
							lst.Clear();
							lst.Add(value);
							lst.Add(node2);
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, OperatorType.BITWISE_OR, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "bo_expr"
		
		// $ANTLR start "and_test"
		public Expr and_test() // [Expr value]
		{
			// Folds logical AND over bo_expr operands, so all bitwise and comparison operators
			// inside an operand are grouped first.
			Expr value = null;
			IToken IN1 = null;
			Expr node1 = null;
			Expr node2 = null;
			
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_bo_expr_in_and_test2031);
					node1 = this.bo_expr();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt47 = 2;
						switch (input.LA(1))
						{
						case TOK_OP_AND:
							input.LA(2);
							// The AND loop advances only while synpred63() returns true for the
							// AND token.
							if (synpred63())
							{
								alt47 = 1;
							}
							break;
						}
						if (alt47 != 1)
						{
							break;
						}
						
						IN1 = input.LT(1);
						this.Match(input,TOK_OP_AND,FOLLOW_TOK_OP_AND_in_and_test2039); if (failed) return value;
						if (backtracking == 0)
						{
							pos = MakeSrcPos(IN1); 
						}
						
						PushFollow(FOLLOW_bo_expr_in_and_test2051);
						node2 = this.bo_expr();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							ArrayList lst = new ArrayList();
							lst.Add(value);
							lst.Add(node2);
							// Each pass wraps the tree so far, so a chain of n AND operators
							// yields n nested nodes leaning left, each positioned at its own
							// operator.
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, OperatorType.AND, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "and_test"
		
		// $ANTLR start "or_test"
		public Expr or_test() // [Expr value]
		{
			// This is the loosest level of this chain: OR over and_test operands. So "a OR b AND
			// c" becomes OR(a, AND(b, c)).
			Expr value = null;
			IToken IN1 = null;
			Expr node1 = null;
			Expr node2 = null;
			
			SrcPos pos = null;
			
			try 
			{
				{
					PushFollow(FOLLOW_and_test_in_or_test2077);
					node1 = this.and_test();
					followingStackPointer_ -= 1;
					if (failed) return value;
					if (backtracking == 0)
					{
						value = node1;
					}
					while (true)
					{
						int alt49 = 2;
						switch (input.LA(1))
						{
						case TOK_OP_OR:
							input.LA(2);
							// The OR loop advances only while synpred64() returns true.
							if (synpred64())
							{
								alt49 = 1;
							}
							break;
						}
						if (alt49 != 1)
						{
							break;
						}
						
						IN1 = input.LT(1);
						this.Match(input,TOK_OP_OR,FOLLOW_TOK_OP_OR_in_or_test2085); if (failed) return value;
						if (backtracking == 0)
						{
							// The position is taken before and_test runs, so it names the OR token
							// that joins the two operands.
							pos = MakeSrcPos(IN1); 
						}
						
						PushFollow(FOLLOW_and_test_in_or_test2097);
						node2 = this.and_test();
						followingStackPointer_ -= 1;
						if (failed) return value;
						if (backtracking == 0)
						{
							ArrayList lst = new ArrayList();
							lst.Add(value);
							lst.Add(node2);
							value = new Expr(new ExprOperator(OperatorFixKind.InFix, OperatorType.OR, lst), pos);
						}
					}
				}
			}
			catch (RecognitionException e) 
			{
				// After recovery the partially built tree, or null, is returned, and callers treat
				// it like a normal result.
				ReportError(e);
				Recover(input,e);
			}
			return value;
		}
		// $ANTLR end "or_test"
	}
}
