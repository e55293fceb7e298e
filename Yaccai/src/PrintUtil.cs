/*
 * Turns the parsed Yaccai statement tree back into source-like text, and defines the plain data
 * classes that the tree's statements carry. Each Stmt holds a StmtKind, a source position and a
 * Contents object whose runtime type depends on the kind. PrintUtil.PrettyPrint switches on that
 * kind, casts Contents to the matching class, and recurses through nested statements and statement
 * lists, adding indentation as it goes. The ToString overrides give a flatter, unindented
 * rendering of the same nodes, and Stmt.ToString hands any kind it does not format itself to the
 * Contents object. FileLookup resolves include file names against an ordered list of directories,
 * and two small holder classes pair a source position with a function name and an expression with
 * an environment.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Yaccai
{
	/// <summary>
	/// All members are static and return strings, so output builds up through return values rather
	/// than being written anywhere.
	/// </summary>
	internal class PrintUtil {
    //convert a list ( generic ) to a string, separated by ", "
    public static string List2Str<T> (LinkedList<T> inputList)
    {
      // A null or empty list gives an empty string. Otherwise the first element is written bare
      // and each later one gets a ", " prefix, so a, b, c gives "a, b, c" with no trailing
      // separator. Elements are rendered with ToString, so a null element throws
      // NullReferenceException.
      string strRet = "";

      if (inputList == null) {
        return strRet;
      }

      if (inputList.Count > 0) {
        int i = 0;
        strRet += inputList[i].ToString();
        for (i = 1; i < inputList.Count; i ++) {
          strRet += (", " + inputList[i].ToString());
        }
      }

      return strRet;
    }

    //convert array list to a string, separated by ", "
    public static string List2Str (ArrayList inputList) 
    {
      // Uses the same joining rule as the generic overload, for untyped lists such as parameter
      // and inheritance lists: one element gives just its text, and none or null gives "".
      string strRet = "";

      if (inputList == null) {
        return strRet;
      }

      if (inputList.Count > 0) {
        int i = 0;
        strRet += inputList[i].ToString();
        for (i = 1; i < inputList.Count; i ++) {
          strRet += (", " + inputList[i].ToString());
        }
      }

      return strRet;
    }

    /// <summary>
    /// Each name ends with a space so callers can append a keyword directly, as in "public " +
    /// "class ". Values outside the three handled cases give a placeholder text instead of
    /// throwing.
    /// </summary>
    public static string AccessType2Str (YaccaiAccessType y)
    {
      switch (y) {
        case YaccaiAccessType.Private:
        return "private ";
        case YaccaiAccessType.Protected:
        return "protected ";
        case YaccaiAccessType.Public:
        return "public ";
        default: break;
      }
      return "unknown access type ";
    }

    /// <summary>
    /// Maps an assignment operator to its symbol with a space on each side, so the result can sit
    /// directly between two operand strings. Any other operator value yields a placeholder message
    /// rather than an exception.
    /// </summary>
    public static string OpType2Str (OperatorType t)
    {
      string strRet = "";
      switch( t ) {
        case OperatorType.BITWISE_OR_EQ:
        strRet = " |= ";
        break;
        case OperatorType.BITWISE_AND_EQ:
        strRet = " &= ";
        break;
        case OperatorType.BITWISE_XOR_EQ:
        strRet = " ^= ";
        break;
        case OperatorType.DIV_EQ:
        strRet = " /= ";
        break;
        case OperatorType.EQ:
        strRet = " = ";
        break;
        case OperatorType.GT_GT_EQ:
        strRet = " >>= ";
        break;
        case OperatorType.LT_LT_EQ:
        strRet = " <<= ";
        break;
        case OperatorType.MINUS_EQ:
        strRet = " -= ";
        break;
        case OperatorType.MUL_EQ:
        strRet = " *= ";
        break;
        case OperatorType.PLUS_EQ:
        strRet = " += ";
        break;
        case OperatorType.MOD_EQ:
        strRet = " %= ";
        break;
        default:
        strRet = " unknown assignment operator type ";
        break;
      }

      return strRet;
    }

    /// <summary>
    /// Renders one statement and everything nested in it, indenting two spaces per level. Nested
    /// bodies are passed at nTabLevel + 1, and the list overload adds one more level per statement.
    /// So the members of a class printed at level 0 land at level 2 (four spaces), while the class
    /// braces stay at level 0.
    /// </summary>
    public static string PrettyPrint (Stmt st, int nTabLevel)
    {
      string strRet = "";
      string strTabs = "";
      string strTabs2 = "";

      if (st == null) {
        return strRet;
      }

      // strTabs indents the statement itself. strTabs2 is one level shallower and is used only for
      // block braces; when nTabLevel is 0 or less, the second loop does not run and strTabs2 is
      // empty.
      int i = 0;
      for (i = 0; i < nTabLevel; i ++)
      {
        strTabs += "  ";
      }
      for (i = 0; i < (nTabLevel - 1); i ++) {
        strTabs2 += "  ";
      }

      // Contents is cast according to Kind, so each case relies on the Stmt having been built by
      // the constructor that pairs that kind with that contents type. A mismatch throws
      // InvalidCastException here.
      switch (st.Kind) {
        //Agent class declaration
        case StmtKind.AgentClassDeclaration:
        {
          AgentClassDeclStmt dcl = (AgentClassDeclStmt) st.Contents;
          strRet += (strTabs + AccessType2Str (dcl.m_accessType) + "agentclass " + dcl.m_agentClassName
            + " ");
          // Only a non-empty inheritance list produces an extends clause, and it is written on the
          // header line before the newline.
          if (dcl.m_inheritanceList != null && dcl.m_inheritanceList.Count > 0) {
            strRet += ("extends {" + PrintUtil.List2Str (dcl.m_inheritanceList) + "}");
          }
          strRet += "\n";
          strRet += (strTabs + "{\n");
          strRet += PrettyPrint (dcl.m_stmtList, nTabLevel + 1);
          strRet += (strTabs + "}\n");
        }
        break;
        //
        //Block
        //
        case StmtKind.Block:
          // A block is normally reached as the body of an if, loop or similar printed at level n +
          // 1, so its braces use the level n - 1 indent to line up with the owning keyword.
          // Example: an if at level 2 prints "if" after four spaces and its block braces after
          // four spaces. The block's statements, passed at level 3 and raised to 4 by the list
          // overload, come after eight spaces.
          strRet += strTabs2 + "{\n";
          strRet += PrettyPrint ((LinkedList<Stmt>) st.Contents, nTabLevel);
          strRet += strTabs2 + "}\n";
          break;
        //
        //Break/Continue/Expression/Include/LabelDeclaration/Nop/PlanPar/PlanAnd/PlanOr/Return
        //
        case StmtKind.Expression:
        case StmtKind.Return:
        case StmtKind.Break:
        case StmtKind.Continue:
        case StmtKind.Include:
        case StmtKind.LabelDeclaration:
        case StmtKind.Nop:
        case StmtKind.PlanPar:
        case StmtKind.PlanAnd:
        case StmtKind.PlanOr:
        case StmtKind.MemberVarDeclaration: //this one just ignore the access types...
          // These kinds fit on one line, so their text comes from Stmt.ToString, which formats
          // some kinds itself and defers to the Contents object for the others.
          strRet += (strTabs + st.ToString() + "\n");
          break;
        //
        //ClassDeclaration
        //
        case StmtKind.ClassDeclaration:
        {
          ClassDeclStmt dcl = (ClassDeclStmt) st.Contents;
          strRet += (strTabs + AccessType2Str (dcl.m_accessType) + "class " + dcl.m_className
            + " ");
          if (dcl.m_inheritanceList != null && dcl.m_inheritanceList.Count > 0) {
            strRet += ("extends {" + PrintUtil.List2Str (dcl.m_inheritanceList) + "}");
          }
          strRet += "\n";
          strRet += (strTabs + "{\n");
          strRet += PrettyPrint (dcl.m_stmtList, nTabLevel + 1);
          strRet += (strTabs + "}\n");
        }
        break;
        //
        //DoWhile
        //
        case StmtKind.DoWhile:
          {
            DoWhileStmt dowhile = (DoWhileStmt) st.Contents;
            // The body goes on its own lines one level deeper, and the condition follows it at the
            // same indent as "do".
            strRet += (strTabs + "do\n");
            strRet += PrettyPrint (dowhile.m_stmt, nTabLevel + 1);
            strRet += (strTabs + "while( " 
              + dowhile.m_expr + " );\n");
          }
          break;
        //
        //For
        //
        case StmtKind.For:
          {
            ForStmt forStmt = (ForStmt) st.Contents;
            strRet += (strTabs + "for( ");
            // Each of the three clauses is a list of expressions joined with ", ". An empty or
            // null clause prints as nothing, so a loop with no clauses shows as "for( ; ;  )".
            strRet += (PrintUtil.List2Str (forStmt.m_initExpr) + "; ");
            strRet += (PrintUtil.List2Str (forStmt.m_conditionExpr) + "; ");
            strRet += (PrintUtil.List2Str (forStmt.m_updateExpr) + " )\n");
            strRet += PrettyPrint (forStmt.m_stmt, nTabLevel + 1);
          }
          break;
        //
        //ForEach
        //
        case StmtKind.ForEach:
          {
            ForEachStmt forEachStmt = (ForEachStmt) st.Contents;
            strRet += (strTabs + "foreach( "
              + forEachStmt.m_strIdentifier + " in "
              + forEachStmt.m_expr + " )\n");
            strRet += PrettyPrint (forEachStmt.m_stmt, nTabLevel + 1);
          }
          break;
        //
        //If
        //
        case StmtKind.If:
          {
            IfStmt ifStmt = (IfStmt) st.Contents;
            strRet += (strTabs + "if( " + ifStmt.m_expr + " )\n");
            strRet += PrettyPrint (ifStmt.m_trueBranch, nTabLevel + 1);
            // The else line and its branch are written only when a false branch exists.
            if (ifStmt.m_falseBranch != null) {
              strRet += (strTabs + "else\n");
              strRet += PrettyPrint (ifStmt.m_falseBranch, nTabLevel + 1);
            }
          }
          break;
        case StmtKind.MethodDeclaration:
          {
            MethodDeclStmt methodDecl = (MethodDeclStmt) st.Contents;
            strRet += (strTabs + AccessType2Str (methodDecl.m_accessType) + "function " 
              + methodDecl.m_strName + "( ");
            strRet += PrintUtil.List2Str (methodDecl.m_paramList);
            strRet += " )\n";
            strRet += (strTabs + "{\n");
            strRet += PrintUtil.PrettyPrint (methodDecl.m_stmtList, nTabLevel + 1);
            strRet += (strTabs + "}\n");
          }
          break;
        //
        //PlanDeclaration
        //
        case StmtKind.PlanDeclaration:
          {
            PlanDeclStmt planDecl = (PlanDeclStmt) st.Contents;
            strRet += (strTabs + AccessType2Str (planDecl.m_accessType) + "plan " + planDecl.m_strName
              + "( ");
            strRet += PrintUtil.List2Str (planDecl.m_paramList);
            strRet += " )\n";
            // The precondition and maintain clauses are optional, and each gets its own line
            // between the header and the body braces.
            if (planDecl.m_preCond != null) {
              strRet += (strTabs + "precond( " + planDecl.m_preCond + " )\n");
            }
            if (planDecl.m_maintainCond != null) {
              strRet += (strTabs + "maintains( " + planDecl.m_maintainCond + " )\n");              
            }
            strRet += (strTabs + "{\n");
            strRet += (PrintUtil.PrettyPrint (planDecl.m_stmtList, nTabLevel + 1));
            strRet += (strTabs + "}\n");
          }
          break;
        //
        //Switch
        //
        case StmtKind.Switch:
          {
            SwitchStmt switchStmt = (SwitchStmt) st.Contents;
            strRet += (strTabs + "switch( " + switchStmt.m_expr + " ) {\n");
            // The switch body is a flat statement list, so case and default labels are
            // LabelDeclaration statements printed at the same depth as the statements that follow
            // them.
            strRet += (PrettyPrint (switchStmt.m_stmtList, nTabLevel + 1));
            strRet += (strTabs + "}\n");
          }
          break;
        //
        //While
        //
        case StmtKind.While:
          {
            WhileStmt wStmt = (WhileStmt) st.Contents;
            strRet += (strTabs + "while( " + wStmt.m_expr + " )\n");
            strRet += (PrettyPrint (wStmt.m_stmt, nTabLevel + 1));
          }
          break;
        //
        //match
        //
        case StmtKind.Match:
          {
            MatchStmt mStmt = (MatchStmt) st.Contents;
            // nArmCount separates the first arm from the rest: only later arms get a "| " prefix,
            // so three arms print as "x -> ", "| y -> ", "| z -> ". An arm with a null or empty
            // expression list prints just " -> ".
            int nArmCount = 0;
            strRet += (strTabs + "match " + mStmt.m_subjectExpr + " with{\n");
            foreach (YaccaiMatchPair x in mStmt.m_targetList) {
              strRet += (strTabs );
              if (nArmCount > 0) {
                strRet += ("| ");
              }
              if (x.m_exprList != null && x.m_exprList.Count > 0) {
                strRet += PrintUtil.List2Str (x.m_exprList);
              }
              strRet += (" -> \n");
              strRet += (PrintUtil.PrettyPrint (x.m_stmt, nTabLevel+ 1));
              nArmCount ++;
            }
            strRet += (strTabs + "}\n");
          }
          break;
        // An unhandled kind leaves an unindented marker line rather than failing.
        default:
          strRet += (" unknown statement kind \n");
          break;
      }

      return strRet;
    }

    /// <summary>
    /// Prints each statement at nTabLevel + 1, so callers pass the level of the enclosing construct
    /// and the list sits one level deeper. An empty list yields "".
    /// </summary>
    public static string PrettyPrint (LinkedList<Stmt> stmtList, int nTabLevel) {
      string strRet = "";
      foreach(Stmt st in stmtList) {
        strRet += (PrettyPrint (st, nTabLevel+ 1));
      }
      return strRet;
    }

	} // PrintUtil

	// For/foreach statements' contents, bundle them into one piece...
	internal class ForStmt {
		public LinkedList<Expr> m_initExpr;
		public LinkedList<Expr> m_conditionExpr;
		public LinkedList<Expr> m_updateExpr;
		public Stmt m_stmt;

		/// <summary>
		/// Holds a for loop's three expression lists and its body as one object, so a single Stmt
		/// can carry it as Contents.
		/// </summary>
		public ForStmt (LinkedList<Expr> iE, LinkedList<Expr> cE, LinkedList<Expr> uE, Stmt s) {
			m_initExpr = iE;
			m_conditionExpr = cE;
			m_updateExpr = uE;
			m_stmt = s;
		}

    /// <summary>
    /// Produces a one-line form, "for( init; cond; update ) " followed by the body's own ToString,
    /// with no indentation. PrettyPrint builds its own text for For statements instead of calling
    /// this.
    /// </summary>
    public override string ToString()
    {
      string strRet = "for( ";

      strRet += PrintUtil.List2Str (m_initExpr);
      strRet += "; ";
      strRet += PrintUtil.List2Str (m_conditionExpr);
      strRet += "; ";
      strRet += PrintUtil.List2Str (m_updateExpr);
      strRet += " ) ";
      strRet += (m_stmt);

      return strRet;
    }
	} // ForStmt

	/// <summary>
	/// Keeps the loop variable as a plain name string, not an expression; m_expr is the collection
	/// written after "in".
	/// </summary>
	internal class ForEachStmt {
		public string m_strIdentifier;
		public Expr m_expr;
		public Stmt m_stmt;

		public ForEachStmt (string id, Expr exp, Stmt s) {
			m_strIdentifier = id;
			m_expr = exp;
			m_stmt = s;
		}

    public override string ToString()
    {
      string strRet = "foreach( ";
      strRet += m_strIdentifier;
      strRet += " in ";
      strRet += (m_expr);
      strRet += " ) ";
      strRet += (m_stmt);

      return strRet;
    }
	} // ForEachStmt

	/// <summary>
	/// A null expression marks the default label and any other value makes a case label, which is
	/// why the parameterless constructor renders as "default: ".
	/// </summary>
	internal class LabelDeclStmt {
		public Expr m_expr;

		public LabelDeclStmt ( Expr e ) {
			m_expr = e;
		}
		public LabelDeclStmt () {
			m_expr = null;
		}
    public override string ToString()
    {
			string strRet = "";

      if (m_expr != null) {
        strRet += ("case " + m_expr + ": ");
      }
      else {
        strRet += ("default: ");
      }
      return strRet;
    }
	} // LabelDeclarationStmt

  /// <summary>
  /// Contents of a Switch statement: the subject expression and the whole body as one list, with
  /// labels as ordinary statements inside it.
  /// </summary>
  internal class SwitchStmt {
    public LinkedList<Stmt> m_stmtList;
    public Expr m_expr;
    public SwitchStmt (Expr e, LinkedList<Stmt> stmtList) {
      m_expr = e;
      m_stmtList = stmtList;
    }
    public override string ToString()
    {
      string strRet = "switch( ";

      strRet += (m_expr);
      strRet += " ) {\n";
      // Each body statement is appended with its own ToString, with no separator or indentation in
      // between.
      foreach ( Stmt s in m_stmtList ) {
        strRet += (s);
      }
      strRet += "}";

      return strRet;
    }
  } // switch.

  /// <summary>
  /// Contents of a DoWhile statement: the loop condition and the single body statement.
  /// </summary>
  internal class DoWhileStmt {
    public Expr m_expr;
    public Stmt m_stmt;

    public DoWhileStmt (Expr e, Stmt s) {
      m_expr = e;
      m_stmt = s;
    }


    public override string ToString()
    {
      string strRet = "do( ";

      strRet += (m_expr);
      strRet += " ) ";
      strRet += (m_stmt);
      strRet += "while( " + m_expr + "); ";

      return strRet;
    }
  } // DoWhileStmt

  /// <summary>
  /// Contents of a MemberVarDeclaration statement: one or more names, each with an optional initial
  /// value, all sharing one access type and static flag.
  /// </summary>
  internal class MemberVarDeclStmt {
    public LinkedList<MemberVarExprPair> m_pairList;
    public bool m_bStatic;
    public YaccaiAccessType m_accessType;

    public MemberVarDeclStmt (LinkedList<MemberVarExprPair> pL, bool bStatic, YaccaiAccessType a) {
      m_pairList = pL;
      m_bStatic = bStatic;
      m_accessType = a;
    }

    public override string ToString()
    {
      string strRet = PrintUtil.AccessType2Str(m_accessType);
      if (m_bStatic) {
        strRet += "static ";
      }
      // Example: pairs a with value 1 and b with none, private and static, give "private static a
      // = 1, b;". A null or empty pair list still yields the access text followed by ";".
      if (m_pairList != null && m_pairList.Count > 0) {
        strRet += m_pairList[0].m_strName;
        if (m_pairList[0].m_expr != null) {
          strRet += (" = " + m_pairList[0].m_expr);
        }
        for (int i = 1; i < m_pairList.Count; i ++) {
          strRet += (", " + m_pairList[i].m_strName);
          if (m_pairList[i].m_expr != null) {
            strRet += (" = " + m_pairList[i].m_expr);
          }
        }
      }
      strRet += ";";
      return strRet;
    }
  } //MemberVarDeclStmt

  /// <summary>
  /// Contents of a MethodDeclaration statement: name, untyped parameter list, body statements,
  /// access type and static flag.
  /// </summary>
  internal class MethodDeclStmt {
    public string m_strName;
    public ArrayList m_paramList;
    public LinkedList<Stmt> m_stmtList;
    public YaccaiAccessType m_accessType;
    public bool m_bStatic;

    public MethodDeclStmt (string n, ArrayList p, LinkedList<Stmt> lst, YaccaiAccessType yat, bool bStatic) {
      m_strName = n;
      m_paramList = p;
      m_stmtList = lst;
      m_accessType = yat;
      m_bStatic = bStatic;
    }

    /// <summary>
    /// Body statements are appended back to back using their own ToString, between a header line
    /// and a closing brace.
    /// </summary>
    public override string ToString()
    {
      string strRet = PrintUtil.AccessType2Str(m_accessType) + "function ";

      strRet += (m_strName + "( ");
      strRet += PrintUtil.List2Str (m_paramList);
      strRet += " ) {\n";

      foreach (Stmt st in m_stmtList) {
        strRet += st;
      }
      strRet += "}";

      return strRet;
    }
  } // MethodDeclStmt

  /// <summary>
  /// Contents of a PlanDeclaration statement. The shorter constructor sets both conditions to null,
  /// which both printers read as "no clause".
  /// </summary>
  internal class PlanDeclStmt {
    public string m_strName;
    public ArrayList m_paramList;
    public LinkedList<Stmt> m_stmtList;
    public Expr m_preCond;
    public Expr m_maintainCond;
    public YaccaiAccessType m_accessType;

    public PlanDeclStmt (string n, ArrayList p, LinkedList<Stmt> lst, YaccaiAccessType yat) {
      m_strName = n;
      m_paramList = p;
      m_stmtList = lst;
      m_preCond = null;
      m_maintainCond = null;
      m_accessType = yat;
    }//Plan decl. plan name (plist) [PreCond] [MaintainCond] {Slist}
    public PlanDeclStmt (string n, ArrayList p, Expr preCond, Expr maintainCond, LinkedList<Stmt> lst, YaccaiAccessType yat) {
      m_strName = n;
      m_paramList = p;
      m_preCond = preCond;
      m_maintainCond = maintainCond;
      m_stmtList = lst;
      m_accessType = yat;
    }//Plan decl. plan name (plist) [PreCond] [MaintainCond] {Slist}

    public override string ToString()
    {
      string strRet = PrintUtil.AccessType2Str(m_accessType) + "plan ";

      strRet += (m_strName);
      strRet += ("( ");
      strRet += PrintUtil.List2Str (m_paramList);
      strRet += (")\n");

      // Each condition line is written only when its expression is set.
      if (m_preCond != null) {
        strRet += ("precond (" + m_preCond + ")\n");
      }
      if (m_maintainCond != null) {
        strRet += ("maintains (" + m_maintainCond + ")\n");
      }
      strRet += ( "{\n" );
      strRet += (PrintUtil.List2Str(m_stmtList));
      strRet += ( "}\n" );

      return (strRet);
    }
  }//PlanDeclStmt

  // Class declaration
  internal class ClassDeclStmt {
    public string m_className;
    /// <summary>
    /// Holds the names written after extends. PrettyPrint omits the clause when this list is null
    /// or empty.
    /// </summary>
    public ArrayList m_inheritanceList;
    public LinkedList<Stmt> m_stmtList;
    public YaccaiAccessType m_accessType;

    //Class declaration. class classname {slist}
    public ClassDeclStmt (string n, ArrayList h, LinkedList<Stmt> lst, YaccaiAccessType yat) {
      m_className = n;
      m_inheritanceList = h;
      m_stmtList = lst;
      m_accessType = yat;
    }

    /// <summary>
    /// Writes the extends clause for any non-null list, even an empty one. It renders the members
    /// by joining their ToString texts with ", ".
    /// </summary>
    public override string ToString()
    {
      string strRet = PrintUtil.AccessType2Str(m_accessType) + "class ";

      strRet += m_className;
      if (m_inheritanceList != null) { 
        strRet += (" extends { " + PrintUtil.List2Str (m_inheritanceList) + " }\n");
      }
      strRet += ("{\n");
      strRet += (PrintUtil.List2Str (m_stmtList));
      strRet += ("}\n");

      return strRet;
    }
  }//ClassDeclStmt

  // Agent Class declaration
  internal class AgentClassDeclStmt {
    /// <summary>
    /// Same shape as ClassDeclStmt, carried by a Stmt of kind AgentClassDeclaration and printed
    /// with the agentclass keyword.
    /// </summary>
    public string m_agentClassName;
    public ArrayList m_inheritanceList;
    public LinkedList<Stmt> m_stmtList;
    public YaccaiAccessType m_accessType;

    //Class declaration. class classname {slist}
    public AgentClassDeclStmt (string n, ArrayList h, LinkedList<Stmt> lst, YaccaiAccessType yat) {
      m_agentClassName = n;
      m_inheritanceList = h;
      m_stmtList = lst;
      m_accessType = yat;
    }

    public override string ToString()
    {
      string strRet = PrintUtil.AccessType2Str(m_accessType) + "agentclass ";

      strRet += m_agentClassName;
      if (m_inheritanceList != null && m_inheritanceList.Count > 0) { 
        strRet += (" extends { " + PrintUtil.List2Str (m_inheritanceList) + " }\n");
      }
      strRet += ("{\n");
      foreach ( Stmt x in m_stmtList) {
        strRet += x;
      }
      strRet += ("}\n");

      return strRet;
    }
  } // AgentclassDecl
	
	/// <summary>
	/// A statement node. The Kind chosen by the constructor is never changed afterwards, while Pos
	/// and Contents can be replaced. Each constructor pairs one kind with one contents type, and
	/// the Kind-based casts in PrettyPrint and ToString depend on that pairing.
	/// </summary>
	internal class Stmt {
		private StmtKind m_kind;
		private SrcPos  m_pos;
		private object m_contents;

    public StmtKind Kind {
      get {
        return (m_kind);
      }
    }
    public SrcPos Pos {
      get {
        return m_pos;
      }
      set {
        m_pos = value;
      }
    }
    public object Contents {
      get {
        return m_contents;
      }
      set {
        m_contents = value;
      }
    }
		//Nop. Statement containing no content. E.g. ';'
		public Stmt( SrcPos p ) {
			// Nop leaves Contents null.
			m_kind = StmtKind.Nop;
			m_pos = p;
		}
		//Expr stmt.
		public Stmt( Expr e ) {
			m_kind = StmtKind.Expression;
			m_contents = e;
			// The position is taken from the expression itself, so e must not be null.
			m_pos = e.Pos;
		}

		//IF statement.
		public Stmt( IfStmt ifs, SrcPos p ) {
			m_pos = p;
			m_kind = StmtKind.If;
			m_contents = ifs;
		}

		//Break/Continue
		public Stmt( StmtKind k, SrcPos p ) {
			// The caller supplies the kind, and Contents stays null.
			m_kind = k;
			m_pos = p;
			m_contents =null;
		}		

		//Return stmt.
		public Stmt( StmtKind k, SrcPos p, Expr e ) {
			// For Return, ToString reads Contents as a single Expr, and a null expression prints
			// as a bare "return;".
			m_kind = k;
			m_pos = p;
			m_contents =e;
		}

		//While stmt.
		public Stmt( WhileStmt w, SrcPos p ) {
			m_kind = StmtKind.While;
			m_contents = w;
			m_pos = p;
		}		

		//For stmt.
		public Stmt( ForStmt f, SrcPos p ) {
			m_kind = StmtKind.For;
			m_contents = f;
			m_pos = p;
		}		

		//For stmt. ForEach
		public Stmt( ForEachStmt f, SrcPos p ) {
			m_kind = StmtKind.ForEach;
			m_contents = f;
			m_pos = p;
		}		

		//DoWhile stmt.
		public Stmt( DoWhileStmt dw, SrcPos p ) {
			m_kind = StmtKind.DoWhile;
			m_contents = dw;
			m_pos = p;
		}		

		//Switch statement
		public Stmt( SwitchStmt sw, SrcPos p ) {
			m_kind = StmtKind.Switch;
			m_contents = sw;
			m_pos = p;
		}

		//LabelDeclaration
		public Stmt( LabelDeclStmt lds, SrcPos p ) {
			m_kind = StmtKind.LabelDeclaration;
			m_contents = lds;
			m_pos = p;
		}

    //Include. Include external source file.
    public Stmt (string strFilePath, SrcPos p) {
      m_kind = StmtKind.Include;
      // The path is stored in Contents as a plain string.
      m_contents = strFilePath;
      m_pos = p;
    }

    //Method decl.
    public Stmt (MethodDeclStmt s, SrcPos p) {
      m_pos = p;
      m_contents = s;
      m_kind = StmtKind.MethodDeclaration;
    }

    //Class decl.
    public Stmt (ClassDeclStmt c, SrcPos p) {
      m_pos = p;
      m_contents = c;
      m_kind = StmtKind.ClassDeclaration;
    }
    //Agent Class decl.
    public Stmt (AgentClassDeclStmt a, SrcPos p) {
      m_pos = p;
      m_contents = a;
      m_kind = StmtKind.AgentClassDeclaration;
    }

    //Stately block
    public Stmt (LinkedList<Stmt> b, SrcPos p) {
      m_pos = p;
      m_contents = b;
      m_kind = StmtKind.Block;
    }
    //And, Or, Par, return.
    public Stmt (StmtKind k, LinkedList<Expr> eList, SrcPos p) {
      // The caller chooses the kind. ToString reads Contents as an expression list for PlanAnd,
      // PlanOr and PlanPar, rendered like "and (a, b);".
      m_kind = k;
      m_pos = p;
      m_contents = eList;
    }
    //plan declaration
    public Stmt (PlanDeclStmt pl, SrcPos p) {
      m_contents = pl;
      m_pos = p;
      m_kind = StmtKind.PlanDeclaration;
    }
    //Member variable declaration
    public Stmt (MemberVarDeclStmt mds, SrcPos p) {
      m_contents = mds;
      m_pos = p;
      m_kind = StmtKind.MemberVarDeclaration;
    }
    public Stmt (MatchStmt m, SrcPos p) {
      m_contents = m;
      m_pos = p;
      m_kind = StmtKind.Match;
    }
    /// <summary>
    /// Formats the simple kinds directly and hands every other kind to the Contents object's own
    /// ToString, so the data classes above decide how compound statements look.
    /// </summary>
    public override string ToString() 
    {
      string strRet = "";

 			switch (m_kind) {
				case StmtKind.Break:
					strRet = "break;";
          break;
				case StmtKind.Continue:
					strRet = "continue;";
					break;
				case StmtKind.Return:
          Expr x = (Expr) m_contents;
          strRet = "return";
          if (x == null) {
            strRet += ";";              
          }
          else {
            strRet += (" " + x.ToString() + ";");
          }
          break;
        case StmtKind.Nop:
          strRet += ";";
          break;
        case StmtKind.Include:
          strRet += ("include " + ((Expr) m_contents).ToString ());
          break;
        // The block's statements are concatenated with their own ToString, without indentation,
        // between brace lines.
        case StmtKind.Block:
          strRet += "{\n";
          LinkedList<Stmt> y = (LinkedList<Stmt>) m_contents;
          foreach ( Stmt z in y ) {
            strRet += z.ToString();
          }
          strRet += "}\n";
          break;
        case StmtKind.Expression:
          strRet = ((Expr) m_contents).ToString() + ";";
          break;
        case StmtKind.PlanAnd:
          strRet = "and (" + PrintUtil.List2Str((LinkedList<Expr>)m_contents) + ");";
          break;
        case StmtKind.PlanOr:
          strRet = "or (" + PrintUtil.List2Str((LinkedList<Expr>)m_contents) + ");";
          break;
        case StmtKind.PlanPar:
          strRet = "par (" + PrintUtil.List2Str((LinkedList<Expr>)m_contents) + ");";
          break;
        default:
          // Compound kinds such as If, While, For and the declarations land here and use their
          // contents class's ToString.
          strRet = m_contents.ToString();
          break;
      }
      return strRet;
    }
	} // Stmt

// Path related things.
// Path resolving/searching for 'include'.
// We'll search the path of the executable as well as the current working local path.
internal class FileLookup {
  /// <summary>
  /// Directories are tried in list order, and the first one that contains the file wins.
  /// </summary>
  public ArrayList m_arrSearchDirs;
  public string m_strBinDir;
  public string m_strCurDir;

  /// <summary>
  /// The default search order is the current working directory, then the executable's directory,
  /// then the preload subfolder of the executable's directory.
  /// </summary>
  public FileLookup () {
    // Location is the full path of the running assembly file; GetDirectoryName then strips the
    // file name to leave its folder.
    m_strBinDir = System.IO.Path.GetFullPath(System.Reflection.Assembly.GetExecutingAssembly().Location);
    m_strBinDir = System.IO.Path.GetDirectoryName(m_strBinDir);
    m_strBinDir.Trim(m_arrTrimChars);

    m_strCurDir = System.Environment.CurrentDirectory;
    m_strCurDir.Trim (m_arrTrimChars);

    //Build the default search path.
    m_arrSearchDirs = new ArrayList ();
    m_arrSearchDirs.Clear ();
    m_arrSearchDirs.Add (m_strCurDir);
    m_arrSearchDirs.Add (m_strBinDir);

    // Preload files
    AddLookupSubDir ("preload", LookupSubDirType.BIN_DIR);
  }

  /// <summary>
  /// Inserting at index 0 gives a directory added here priority over every entry already present,
  /// including the defaults.
  /// </summary>
  public void AddLookupDir (string strDir) {
    m_arrSearchDirs.Insert (0, strDir);
  }
  
  /// <summary>
  /// Joins the chosen base directory, the platform separator and the subfolder name, then appends
  /// the result, so it is searched after everything already listed. Example: "preload" with BIN_DIR
  /// on a system using '/' becomes the executable's folder followed by "/preload".
  /// </summary>
  public void AddLookupSubDir (string strSubDir, LookupSubDirType t) {
    String str = strSubDir;
    str.Trim (m_arrTrimChars);

    string strNewDir = "";

    switch (t) {
      case LookupSubDirType.BIN_DIR:
      strNewDir = m_strBinDir + System.IO.Path.DirectorySeparatorChar + str;
      break;
      case LookupSubDirType.CUR_DIR:
      strNewDir = m_strCurDir + System.IO.Path.DirectorySeparatorChar + str;
      break;
      default: break;
    }

    m_arrSearchDirs.Add (strNewDir);
  }//Add a subdir of the search path

  /// <summary>
  /// Tries the name as given first, which covers absolute paths and paths relative to the working
  /// directory. A name starting with "/" that is not found there is not searched further. Otherwise
  /// each search directory is tried in order and the first existing match is returned; null means
  /// the file was not found.
  /// </summary>
  public string LookupFile (string strFileName) {
    if (System.IO.File.Exists (strFileName) == true) {
      return strFileName;
    }

    if (strFileName.StartsWith ("/")) {
      return null;
    }

    string strTmp = "";

    foreach ( object t in m_arrSearchDirs ) {
      strTmp = ((string)t + System.IO.Path.DirectorySeparatorChar + strFileName );
      if (System.IO.File.Exists (strTmp) == true ) {
        return strTmp;
      }
    }

    return null;
  }

  /// <summary>
  /// Because this array is static, it is initialized before any instance constructor runs, so it is
  /// ready when the constructor uses it.
  /// </summary>
  private static char [] m_arrTrimChars = {System.IO.Path.DirectorySeparatorChar};
}

// stack trace item contains a source position plus a function name
internal class StackTraceItem 
{
  /// <summary>
  /// Source position paired with the function name recorded for one trace entry.
  /// </summary>
  public SrcPos m_srcPos;
  public string m_funcName;
  public StackTraceItem (SrcPos p, string strName) {
    m_srcPos = p;
    m_funcName = strName;
  }
}

/// <summary>
/// Bundles an expression with an environment object so the two travel together as one value.
/// </summary>
internal class ExprEnvPair
{
  public Expr m_expr;
  public YEnv m_env;
  public ExprEnvPair (Expr e, YEnv env) {
    m_expr = e;
    m_env = env;
  }
}
} // Yaccai
