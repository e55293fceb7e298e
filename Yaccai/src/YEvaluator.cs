/*
 * The core of the tree-walking interpreter: it turns parsed statements and expressions into
 * YaccaiVal results over chains of YEnv scopes. A run starts in ExecuteFileInput or ExecuteAgent.
 * These register the native names and evaluate class, agent and include declarations from the user
 * file plus Array.yac and ColOps.yac. They then run Main or the act plan. EvalStmt dispatches
 * statements and EvalExpr expressions. Calls go through EvalExprFuncCall, InvokeYaccaiMethod or
 * EvalYPlan, which push entries on the call stack and on the per-call break, continue and
 * condition-check stacks, then pop them. Control flow returns as BREAK, CONTINUE and RETURN
 * values. A shared belief table holds facts per class name, and the main thread owns an
 * execution-turn mutex while it evaluates a statement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;
using Antlr.Runtime;
using System.Collections;
using System.Text.RegularExpressions;

namespace Yaccai
{
	partial class YEvaluator
  {
    #region Members
    static Hashtable m_hProcSock = new Hashtable();
    static Hashtable m_hProcAddress = new Hashtable();

    //Necessary info for connecting to PortManager
    string m_strPortMgrAddr;
    int m_nPortMgrPort;

    //This MPI info
    int m_nMyProcId,
        m_nMyPort;
    string m_strMyHost;
    Hashtable m_hProcMsgQueue;
    System.Threading.AutoResetEvent m_listenerReadyEvent;
    System.Threading.AutoResetEvent m_msgArrivedEvent;

    /* Native objects for Communicator */
    Hashtable m_hCommMsgList,
              m_hCommYComObj;

    object m_oCommMsgListLock,
           m_oProcConnectingLock,
           m_oProcSockLock;
    Hashtable m_hProcConnecting;

    /// <summary>
    /// Port handed to YIOConnector.exe and to child interpreters through -yiop; Init sets it.
    /// </summary>
    public int m_nIOConnectorPort;

    /* Flags*/
    bool m_bIdleWaitForMsg;
    int m_nMaxCollectiveIdentifier;
    Hashtable m_hCollectiveIdReduceObj;

    /// <summary>
    /// Frames pushed at every call and printed by PrintStackTrace, which RuntimeError also calls
    /// before exiting.
    /// </summary>
    Stack<StackTraceItem>m_callStack;
    /// <summary>
    /// The last class method named Main that EvalClassDecl saw. ExecuteFileInput runs it with 2this
    /// bound to its class.
    /// </summary>
    IntrinsicFunc m_mainFunc;
    /// <summary>
    /// Command-line arguments, passed to Main as an Array of STRING values.
    /// </summary>
    System.Collections.ArrayList m_strArgs;

    System.Collections.Generic.Stack<int> m_stkBreakLevel,
                                          m_stkContinueLevel;
    /// <summary>
    /// Belief base: a class-name or signature string mapped to an ArrayList of fact values. AddFact
    /// locks it while finding or creating a list.
    /// </summary>
    Hashtable m_belief;
    bool m_bAgent,//Is evaluating agent code
         m_bMsgSystemInited;
    /// <summary>
    /// The top entry tells EvalStmt whether to test the current plan's maintain condition before
    /// each statement. Every call frame pushes false, and a running plan body pushes true.
    /// </summary>
    System.Collections.Generic.Stack<bool> m_stkCheckCondition;
    /// <summary>
    /// A maintain-condition expression paired with the plan env it is evaluated in, one entry per
    /// running plan body.
    /// </summary>
    System.Collections.Generic.Stack<ExprEnvPair> m_stkMaintainCond;
    /// <summary>
    /// Processes started by EvalExprCreate. ExecuteFileInput waits for all of them before
    /// returning.
    /// </summary>
    ArrayList m_arrChildProcesses;

    /// <summary>
    /// Global env of a running agent, published by ExecuteAgent.
    /// </summary>
    YEnv m_gYEnv;
    /// <summary>
    /// Set once m_gYEnv is ready, so a thread waiting on it can use the global env.
    /// </summary>
    System.Threading.AutoResetEvent m_gYEnvReadyEvent;

    //execution task model
    bool m_bEvalRemote;
    /// <summary>
    /// Held by the main thread while it evaluates a statement. It is released around blocking
    /// socket I/O and at the end of each statement.
    /// </summary>
    Mutex m_mutexExecutionTurn;
    /// <summary>
    /// True while the main thread holds m_mutexExecutionTurn. Nested statements and socket calls
    /// check it before waiting or releasing, so the mutex is never acquired twice over.
    /// </summary>
    bool m_bMainThreadExecutionTurn;
    /// <summary>
    /// Signature of native delegates; y_args carries the receiver at index 0.
    /// </summary>
    public delegate YaccaiVal YDelFunc(ArrayList y_args, YEnv env);
    #endregion

    #region methods
		/// <summary>
		/// Copies each string of args into m_strArgs, and a null array leaves the list empty. Init
		/// runs last, so the calling thread becomes the main thread.
		/// </summary>
		public YEvaluator(string[] args)
		{
			m_callStack=new Stack<StackTraceItem>();
			m_callStack.Clear();
			m_mainFunc=null;
			m_strArgs = new System.Collections.ArrayList();
      m_strArgs.Clear();

      m_stkContinueLevel = new Stack<int>();
			m_stkBreakLevel=new Stack<int>();
			m_stkBreakLevel.Clear();
			m_stkContinueLevel.Clear();

			m_belief = new Hashtable();
			m_belief.Clear();
      m_gYEnv = null;
      if (args != null)
      {
        foreach (string a in args)
        {
          m_strArgs.Add(a);
        }
      }

      Init();
		}
    /// <summary>
    /// Uses argList itself as m_strArgs, so the evaluator sees later changes to that list.
    /// </summary>
    public YEvaluator(System.Collections.ArrayList argList)
    {
      m_callStack = new Stack<StackTraceItem>();
      m_callStack.Clear();
      m_mainFunc = null;
      m_strArgs = new System.Collections.ArrayList();
      m_strArgs.Clear();

      m_stkContinueLevel = new Stack<int>();
      m_stkBreakLevel = new Stack<int>();
      m_stkBreakLevel.Clear();
      m_stkContinueLevel.Clear();

      m_belief = new Hashtable();
      m_belief.Clear();
      m_strArgs = argList;
      m_bAgent = false;
      m_gYEnv = null;
      Init();
    }
    private void Init()
    {
      #region flags
      m_stkCheckCondition = new Stack<bool>();

      m_stkMaintainCond = new Stack<ExprEnvPair>();
      m_arrChildProcesses = new ArrayList();
      #endregion
      #region flags_init
      m_gYEnvReadyEvent = new AutoResetEvent(false);

      m_nIOConnectorPort = 11022;
      m_bEvalRemote = false; 
      // IsYaccaiMainThread compares against this name, so only the thread that built the evaluator
      // takes part in the execution-turn protocol.
      System.Threading.Thread.CurrentThread.Name = "YaccaiMainThread";
      // Created unowned; the main thread first acquires it in EvalStmt.
      m_mutexExecutionTurn= new Mutex(false);
      m_bMainThreadExecutionTurn = false;

      #endregion
    }
    /// <summary>
    /// Compares thread names; an unnamed thread is never the main thread.
    /// </summary>
    private bool IsYaccaiMainThread()
    {
      if (System.Threading.Thread.CurrentThread.Name == null) return false;
      return System.Threading.Thread.CurrentThread.Name.Equals("YaccaiMainThread");
    }
    /// <summary>
    /// Prepares message and collective-operation state for agent mode, then starts the message
    /// system. If InitMsgSystem fails, the process exits with status 1.
    /// </summary>
    private void AgentInit()
    {
      m_nMyPort = -1;
      m_strMyHost = "";
      m_listenerReadyEvent = new AutoResetEvent(false);

      m_hProcMsgQueue = new Hashtable();
      m_hCommMsgList = new Hashtable();

      m_oCommMsgListLock = new object();
      m_oProcConnectingLock = new object();
      m_oProcSockLock=new object();

      m_bMsgSystemInited = false;
      m_hCommYComObj = new Hashtable();

      m_msgArrivedEvent = new AutoResetEvent(false);
      m_hProcConnecting = new Hashtable();

      m_bIdleWaitForMsg = false;

      m_nMaxCollectiveIdentifier = 0;
      m_hCollectiveIdReduceObj = new Hashtable();
      m_gYEnv = null;
      if (!InitMsgSystem())
      { //Init MsgSystem
        System.Console.WriteLine("Could not init msg system");
        System.Environment.Exit(1);
      }

    }
    public void SetPortMgrAddr(string strHost,int nPort)
    {
      m_strPortMgrAddr = strHost;
      m_nPortMgrPort = nPort;
    }
    /// <summary>
    /// The Stack enumerates from top to bottom, so the innermost call is printed first.
    /// </summary>
    private void PrintStackTrace(System.Collections.Generic.Stack<StackTraceItem> cStk)
    {
      System.Collections.Generic.Stack<StackTraceItem>.Enumerator enm = cStk.GetEnumerator();
      System.Console.WriteLine("Stack trace: ");
      while (enm.MoveNext())
      {
        StackTraceItem item = enm.Current;
        System.Console.WriteLine("{0} : {1}", item.m_funcName, item.m_srcPos);
      }
    }
    /// <summary>
    /// Prints the position, message and stack trace, then exits with status 1. It never returns, so
    /// code after a call is reached only when the check before it passed.
    /// </summary>
    public void RuntimeError(SrcPos p, string strMsg)
    {
      System.Console.WriteLine("Runtime error at : {0}, line {1}, col {2}",
        p.m_strFileName, p.m_nLine, p.m_nCol);
      System.Console.WriteLine("{0}", strMsg);
      PrintStackTrace(m_callStack);
      System.Environment.Exit(1);
    }
    public void RuntimeError(SrcPos p)
    {
      RuntimeError(p, "");
    }

    /// <summary>
    /// Answers whether a value belongs to the named type. int, double, char, Array and class match
    /// the value's own type tag. Objects ask their class whether it is, or derives from, the name.
    /// Every other type answers false.
    /// </summary>
    private bool InstanceOfClass(YaccaiVal objVal, string strName, YEnv env)
    {
      switch (objVal.m_type)
      {
        case YaccaiType.INT:
          if (strName.Equals("int")) return true;
          break;
        case YaccaiType.DOUBLE:
          if (strName.Equals("double")) return true;
          break;
        case YaccaiType.CHAR:
          if (strName.Equals("char")) return true;
          break;
        case YaccaiType.ARRAY:
          if (strName.Equals("Array")) return true;
          break;
        case YaccaiType.CLASS:
          if (strName.Equals("class")) return true;
          break;
        case YaccaiType.OBJECT:
          YObject obj1 = (YObject)objVal.m_contents;
          if (obj1.m_yclass.IsSubClassOf(strName, env)) return true;
          break;
      }
      return false;
    }
    /// <summary>
    /// Evaluates each expression in order and collects the results. Arguments, for-loop clauses and
    /// new bodies rely on this left-to-right order for their side effects.
    /// </summary>
    private System.Collections.ArrayList EvalExprYLinkedList(LinkedList<Expr>arrExpr,YEnv env)
    {
      System.Collections.ArrayList valArr = new System.Collections.ArrayList();
      valArr.Clear();
      YaccaiVal expVal=null;
      foreach (Expr e in arrExpr)
      {
        expVal = EvalExpr(e, env);
        valArr.Add(expVal);
      }
      return valArr;
    }
    /// <summary>
    /// Same as EvalExprYLinkedList, for an ArrayList of expressions.
    /// </summary>
    private System.Collections.ArrayList EvalExprList(System.Collections.ArrayList arrExpr, YEnv env)
    {
      System.Collections.ArrayList valArr = new System.Collections.ArrayList();
      valArr.Clear();
      YaccaiVal expVal = null;
      foreach (Expr e in arrExpr)
      {
        expVal = EvalExpr(e, env);
        valArr.Add(expVal);
      }
      return valArr;
    }
    /// <summary>
    /// Evaluates the callee, then its arguments left to right, then dispatches on the callee's
    /// type. Each kind gets an env whose parent is the top env, not the caller's, so a callee sees
    /// globals and its own bindings but not the caller's locals. Each path pushes a call-stack
    /// entry and a false condition-check entry and pops them afterwards. A RUNTIME_ERROR result
    /// from C# or native code stops the run at the call's position.
    /// </summary>
    private YaccaiVal EvalExprFuncCall(Expr e, YEnv env)
    {
      ExprFuncCall exprCall = (ExprFuncCall)e.Contents;
      YaccaiVal valResult = null;
      YaccaiVal funcVal = EvalExpr(exprCall.m_f, env);
      System.Collections.ArrayList argsArray = EvalExprList(exprCall.m_args, env);

      YEnv funcEnv = new YEnv(env.GetTopParent());
      switch (funcVal.m_type)
      {
        // A C# member reached through a CSOBJ value. The wrapped object calls the named method
        // with the evaluated arguments and no receiver entry.
        case YaccaiType.CS_METHOD:
          CSharpMethod csMethod=(CSharpMethod)funcVal.m_contents;
          m_callStack.Push(new StackTraceItem(e.Pos, csMethod.m_strMethodName));
          m_stkBreakLevel.Push(0);
          m_stkContinueLevel.Push(0);
          m_stkCheckCondition.Push(false);
          valResult=csMethod.m_csobj.InvokeMethod(csMethod.m_strMethodName, argsArray);
          if (valResult.m_type == YaccaiType.RUNTIME_ERROR)
            RuntimeError(e.Pos, (string)valResult.m_contents);
          m_stkCheckCondition.Pop();
          m_stkBreakLevel.Pop();
          m_stkContinueLevel.Pop();
          m_callStack.Pop();
          break;
        // Script functions get fresh break and continue levels of 0, so a break inside them cannot
        // reach a loop of the caller.
        case YaccaiType.IFUNC:
          IntrinsicFunc iFunc = (IntrinsicFunc)funcVal.m_contents;
          m_stkBreakLevel.Push(0);
          m_stkContinueLevel.Push(0);
          m_callStack.Push(new StackTraceItem(e.Pos, iFunc.m_strName));
          m_stkCheckCondition.Push(false);
          // A function taken from an object carries that object in m_this; a bare call reuses the
          // caller's 2this.
          if (iFunc.m_this == null)
          {
            funcEnv.Bind("2this", env.Lookup("2this"));
          }
          else
          {
            funcEnv.Bind("2this", iFunc.m_this);
          }
          int i = 0;
          // Parameters bind to arguments by position.
          foreach (string argName in iFunc.m_paramList)
          {
            funcEnv.Bind(argName, (YaccaiVal)argsArray[i]);
            i++;
          }
          valResult = EvalStmtList(iFunc.m_body, funcEnv);
          m_callStack.Pop();
          m_stkBreakLevel.Pop();
          m_stkContinueLevel.Pop();
          m_stkCheckCondition.Pop();
          // RETURN is unwrapped to its value, or to VOID for a bare return. A body that ends
          // without return gives VOID from EvalStmtList.
          if (valResult.m_type == YaccaiType.RETURN)
          {
            if (valResult.m_contents != null)
              return (YaccaiVal)valResult.m_contents;
            else
              return new YaccaiVal(YaccaiType.VOID, null);
          }
          else
            return valResult;
        // Native functions are methods of YNativeFuncs with the receiver in front of the
        // arguments.
        case YaccaiType.NFUNC:
          NativeFunc nFunc = (NativeFunc)funcVal.m_contents;
          // m_nParams counts the receiver, so a native declared with two parameters takes one
          // script argument: 1 + 1 == 2.
          if (nFunc.m_nParams != (argsArray.Count+1))
          {
            RuntimeError(e.Pos, "Invalid argument number for " + nFunc.m_strName);
          }
          // The bound receiver, or else the caller's 2this, becomes argument 0.
          if (nFunc.m_this != null)
            argsArray.Insert(0, nFunc.m_this);
          else
            argsArray.Insert(0, env.Lookup("2this"));
          m_callStack.Push(new StackTraceItem(e.Pos, nFunc.m_strName));
          m_stkCheckCondition.Push(false);
          // The method is found by name on YNativeFuncs and invoked with the receiver-first list.
          valResult = (new CSharpObject(typeof(YNativeFuncs), null)).InvokeMethod(nFunc.m_strName, argsArray);
          m_callStack.Pop();
          m_stkCheckCondition.Pop();
          if (valResult.m_type == YaccaiType.RUNTIME_ERROR)
            RuntimeError(e.Pos, (string)valResult.m_contents);
          break;
        // C# delegates such as InstanceOf get the receiver first and a fresh env under the top
        // env.
        case YaccaiType.IDELEGATE:
          YaccaiDelegate yDel = (YaccaiDelegate)funcVal.m_contents;
          YDelFunc del = yDel.m_delegate;
          m_callStack.Push(new StackTraceItem(e.Pos, exprCall.m_f.ToString()));
          m_stkCheckCondition.Push(false);
          if (yDel.m_this != null)
            argsArray.Insert(0, yDel.m_this);
          else
            argsArray.Insert(0, env.Lookup("2this"));
          valResult = del(argsArray, new YEnv(env.GetTopParent()));
          if (valResult.m_type == YaccaiType.RUNTIME_ERROR)
          {
            RuntimeError(e.Pos, (string)valResult.m_contents);
          }
          m_callStack.Pop();
          m_stkCheckCondition.Pop();
          break;
        // Plans do their own frame handling in EvalYPlan.
        case YaccaiType.IPLAN:
          return EvalYPlan(funcVal, argsArray, env, e.Pos);
      }
      return valResult;
    }
    /// <summary>
    /// Runs a plan. It binds 2this and the parameters in an env under the top env and evaluates the
    /// precondition. Only if that holds does it run the body, checking the maintain condition
    /// before each statement. A false precondition gives INT 0 without running anything. A body
    /// that finishes gives VOID, and RETURN is unwrapped.
    /// </summary>
    private YaccaiVal EvalYPlan(YaccaiVal pVal,ArrayList argList, YEnv env, SrcPos p)
    {
      IntrinsicPlan iPlan = (IntrinsicPlan)pVal.m_contents;
      m_callStack.Push(new StackTraceItem(p, iPlan.m_strName));
      m_stkBreakLevel.Push(0);
      m_stkContinueLevel.Push(0);
      YEnv planEnv = new YEnv(env.GetTopParent());
      
      // When neither the plan nor the caller has a this value, 2this is left unbound.
      YaccaiVal thisVal = iPlan.m_this != null ? iPlan.m_this : env.Lookup("2this");

      if (thisVal.m_type != YaccaiType.NOT_FOUND)
      {
        planEnv.Bind("2this",thisVal);
      }
      // A plan declared without parameters is given an empty list, so the count check below
      // requires zero arguments.
      if(iPlan.m_paramList==null)
      {
        iPlan.m_paramList=new ArrayList();
      }
      // The argument count must equal the parameter count exactly.
      if(argList.Count!=iPlan.m_paramList.Count)
        RuntimeError(p,"Invalid argument for Plan execution");
      int i=0;
      foreach(string strAr in iPlan.m_paramList)
      {
        planEnv.Bind(strAr,(YaccaiVal)argList[i]);
        i++;
      }
      // No precondition counts as true.
      YaccaiVal preCond = new YaccaiVal(YaccaiType.INT, 1);
      if (iPlan.m_exprPreCond != null)
      {
        preCond = EvalExpr(iPlan.m_exprPreCond, planEnv);
      }
      YaccaiVal maintCond = new YaccaiVal(YaccaiType.INT, 1);
      YaccaiVal valResult = new YaccaiVal(YaccaiType.INT, 1);

      if (preCond.IsFalseVal())
      {
        valResult = new YaccaiVal(YaccaiType.INT, 0);
      }
      else
      {
        // Pushing true makes EvalStmt test this maintain condition before each body statement.
        // Calls made from the body push false, so statements of called functions are not checked.
        m_stkMaintainCond.Push(new ExprEnvPair(iPlan.m_exprMaintainCond, planEnv));
        m_stkCheckCondition.Push(true);
        valResult = EvalStmtList(iPlan.m_body, planEnv);
        m_stkCheckCondition.Pop();
        m_stkMaintainCond.Pop();
      }
      m_callStack.Pop();
      m_stkBreakLevel.Pop();
      m_stkContinueLevel.Pop();
      switch(valResult.m_type)
      {
        case(YaccaiType.RETURN):
          if(valResult.m_contents!=null)
            return (YaccaiVal)valResult.m_contents;
          else
            return new YaccaiVal(YaccaiType.VOID, null);
        default:
          return valResult;
      }
    }
    /// <summary>
    /// Dispatches on the expression type. Literals give new values, names are looked up, and other
    /// kinds go to their own evaluators. Any exception thrown below is caught here, printed with
    /// the stack trace and the expression, and ends the process with status 1, so exceptions never
    /// reach callers.
    /// </summary>
    private YaccaiVal EvalExpr(Expr e, YEnv env)
    {
      YaccaiVal valResult = null; string strTmp;
      try
      {
        switch (e.Type)
        {
          case (ExprType.LiteralChar):
            return new YaccaiVal(YaccaiType.CHAR, e.Contents);
          case (ExprType.LiteralInt):
            return new YaccaiVal(YaccaiType.INT, e.Contents);
          case (ExprType.LiteralDouble):
            return new YaccaiVal(YaccaiType.DOUBLE, e.Contents);
          case (ExprType.LiteralString):
            string s = (string)e.Contents;
            //remove the leading " and ending "
            s = s.Remove(0, 1);
            s = s.Remove(s.Length - 1, 1);
            // So the token "hi", written with its quotes, yields a String object holding hi.
            return NativeObjects.YStringObject(s);
          case (ExprType.Var):
            strTmp = (string)e.Contents;
            // Scripts write this; the env holds it under 2this.
            if (strTmp.Equals("this"))
              strTmp = "2this";
            valResult = env.Lookup(strTmp);
            if (valResult.m_type == YaccaiType.NOT_FOUND)
            {
              RuntimeError(e.Pos, "Name '" + (string)e.Contents + "' not found");
            }
            break;
          case (ExprType.Assignment):
            return EvalExprAssignment(e, env);
          case (ExprType.AttributeRef):
            return EvalExprAttributeRef(e, env);
          case (ExprType.FuncCall):
            return EvalExprFuncCall(e, env);
          case (ExprType.Operator):
            return EvalExprOperator(e, env);
          case (ExprType.ObjectAllocation):
            return EvalExprNew(e, env);
          case (ExprType.Subscript):
            return EvalExprSubscript(e, env);
          case (ExprType.BeliefExpr):
            return EvalExprBelief(e, env);
          case (ExprType.Create):
            return EvalExprCreate(e, env);
          case (ExprType.Expression):
            // A nested expression is evaluated directly.
            return EvalExpr((Expr)e.Contents, env);
          case (ExprType.StopEvalExpr):
            // A StopEvalExpr is not evaluated; the text of its expression is returned as a String.
            return NativeObjects.YStringObject(((Expr)e.Contents).ToString());
          default:
            RuntimeError(e.Pos, "Unknown expression type");
            break;
        }
      }
      catch (Exception er)
      {
        System.Console.WriteLine(er.Message);
        PrintStackTrace(m_callStack);

        if (e != null)
          System.Console.WriteLine(e.ToString());
        System.Environment.Exit(1);
      }
      return valResult;
    }

    #region Belief
    /// <summary>
    /// Routes a belief-base expression to add, query, remove or join.
    /// </summary>
    private YaccaiVal EvalExprBelief(Expr e, YEnv env)
    {
      ExprBelief exprBelief = (ExprBelief)e.Contents;
      switch (exprBelief.m_type)
      {
        case (BeliefExprType.AddFact):
          return EvalExprBeliefAddFact(e, env);

        case (BeliefExprType.Query):
          return EvalExprBeliefQuery(e, env);

        case (BeliefExprType.Remove):
          return EvalExprBeliefRemove(e, env);
        case (BeliefExprType.Join):
          return EvalExprBeliefJoin(e, env);
        default:
          RuntimeError(e.Pos, "TODO: implement other belief base operation");
          break;
      }
      return null;
    }
    /// <summary>
    /// Adds the object's value to the list for its class name, creating the list on first use. A
    /// non-object value stops with a runtime error, and any exception is printed and exits.
    /// </summary>
    private YaccaiVal EvalExprBeliefAddFact(Expr e, YEnv env)
    {
      try
      {
        ExprBelief exprBelief = (ExprBelief)e.Contents;

        YaccaiVal v = EvalExpr(exprBelief.m_expr, env);
        if (v.m_type != YaccaiType.OBJECT)
        {
          RuntimeError(exprBelief.m_expr.Pos, "belief fact requires object");
        }
        YClass yClass = ((YObject)v.m_contents).m_yclass;
        ArrayList arrFacts = null;
        // The table lock covers finding or creating the list and adding to it.
        lock (m_belief)
        {
          if (m_belief.ContainsKey(yClass.m_strName))
          {
            arrFacts = (ArrayList)m_belief[yClass.m_strName];
          }
          else
          {
            arrFacts = new ArrayList();
            arrFacts.Clear();
            m_belief[yClass.m_strName] = arrFacts;
          }
          lock (arrFacts)
          {
            // A new holder with the same type and contents is stored, so a later in-place
            // assignment to the script variable that held the fact does not rewrite the stored
            // entry.
            arrFacts.Add(new YaccaiVal(v.m_type, v.m_contents));
          }
        }
        return new YaccaiVal(YaccaiType.VOID, null);
      }
      catch (Exception er)
      {
        System.Console.WriteLine(er.Message);
        System.Console.WriteLine(er.StackTrace);
        Environment.Exit(1);
      }
      return null;
    }
    /// <summary>
    /// Returns an Array of the facts stored under the query's signature; an unknown signature gives
    /// an empty Array. With a projection, each fact may be reduced to the listed members and
    /// filtered, and a second Array holds the kept ones.
    /// </summary>
    private YaccaiVal EvalExprBeliefQuery(Expr e, YEnv env)
    {
      try
      {
        ExprBelief exprBelief = (ExprBelief)e.Contents;
        string str = exprBelief.m_signature.ToString();
        ArrayList arrFoundFact = null;
        if (m_belief.ContainsKey(str))
        {
          arrFoundFact = (ArrayList)m_belief[str];
        }
        else
        {
          arrFoundFact = new ArrayList();
        }
        //Create array object
        ExprObjectAllocation expAlloc = new ExprObjectAllocation("Array",
          new LinkedList<Expr>(), new LinkedList<Expr>());
        Expr exprArray = new Expr(expAlloc, e.Pos);

        YaccaiVal vlArray = EvalExpr(exprArray, env);
        lock (arrFoundFact)
        {
          foreach (YaccaiVal elem in arrFoundFact)
          {
            ArrayList evArgs = new System.Collections.ArrayList();
            evArgs.Add(elem);
            InvokeYaccaiMethod(vlArray, "Add", evArgs, env, e.Pos);
          }
        }
        // A plain query returns the first Array, holding every fact, directly.
        if (exprBelief.m_projection == null && exprBelief.m_filterExpr == null)
          return vlArray;

        //Has projection-based query
        LinkedList<Expr> arrNullExpr = new LinkedList<Expr>();
        ArrayList arrFilteredObj = new ArrayList();
        if (exprBelief.m_projection != null)
        {
          // The projection object is allocated with each listed member set to null, then filled
          // from the fact. A member the fact lacks stops with a runtime error.
          if (exprBelief.m_projection.m_memberNameList != null)
          {
            for (int i = 0; i < exprBelief.m_projection.m_memberNameList.Count; i++)
              arrNullExpr.Add(new Expr(ExprType.Var, "null", e.Pos));
          }
          YaccaiVal tempObj = null;
          lock (arrFoundFact)
          {
            foreach (YaccaiVal objVal in arrFoundFact)
            {
              if (exprBelief.m_projection.m_memberNameList != null)
              {
                //Make up projection results
                tempObj = EvalExprNew(new Expr(new ExprObjectAllocation(exprBelief.m_projection.m_memberNameList,
                  arrNullExpr), e.Pos), env);

                YObject origInst = ((YObject)objVal.m_contents);
                foreach (string memj in exprBelief.m_projection.m_memberNameList)
                {
                  YaccaiVal v = origInst.MemberLookup(memj, env);
                  if (v.m_type == YaccaiType.NOT_FOUND)
                    RuntimeError(e.Pos, "Member " + memj + " not found");
                  ((YObject)tempObj.m_contents).m_instanceVars[memj] = v;
                }
              }
              else
              {
                tempObj = objVal;
              }
              // The filter sees the projected object, or the whole fact, under the projection's
              // name in a child env of env. Any value other than false keeps it.
              if (exprBelief.m_filterExpr != null)
              {
                YEnv newEnv = new YEnv(env);
                newEnv.Bind(exprBelief.m_projection.m_strObjName, tempObj);
                YaccaiVal filterRes = EvalExpr(exprBelief.m_filterExpr, newEnv);
                if (!filterRes.IsFalseVal())
                  arrFilteredObj.Add(tempObj);
              }
              else
                arrFilteredObj.Add(tempObj);
            }
          }
        }
        else
        {
          // Without a projection, every found fact goes to the result.
          arrFilteredObj = arrFoundFact;
        }

        ExprObjectAllocation expAlloc2 = new ExprObjectAllocation("Array",
          new LinkedList<Expr>(), new LinkedList<Expr>());
        Expr exprArray2 = new Expr(expAlloc2, e.Pos);
        YaccaiVal vlArray2 = EvalExpr(exprArray2, env);

        lock (arrFilteredObj)
        {
          foreach (YaccaiVal elem in arrFilteredObj)
          {
            ArrayList evArgs = new System.Collections.ArrayList();
            evArgs.Add(elem);
            InvokeYaccaiMethod(vlArray2, "Add", evArgs, env, e.Pos);
          }
          return vlArray2;
        }

      }
      catch (Exception er)
      {
        System.Console.WriteLine(er.Message);
        System.Console.WriteLine(er.StackTrace);
        Environment.Exit(1);
      }
      return null;
    }
    /// <summary>
    /// Pairs every object of the left side with every object of the right side for which the on
    /// expression holds, each side's object bound under its own as name. A row holds the join's
    /// projected members (or every member of both), taken from the left object, else the right.
    /// </summary>
    private YaccaiVal EvalExprBeliefJoin(Expr e, YEnv env)
    {
      // Work is one on-expression evaluation per pair: 3 left facts and 4 right facts make 12
      // evaluations.
      ExprBelief exprBelief = (ExprBelief)e.Contents;
      // Each side is itself a belief expression. Its Array result's 2contents list is read
      // directly, and its projection supplies the name its objects are bound under.
      ArrayList arrLeft = (ArrayList)((YObject)EvalExpr(exprBelief.m_exprJoin1, env).m_contents).m_instanceVars["2contents"];
      ArrayList arrRight = (ArrayList)((YObject)EvalExpr(exprBelief.m_exprJoin2, env).m_contents).m_instanceVars["2contents"];
      BeliefProjection bpLeft = ((ExprBelief)exprBelief.m_exprJoin1.Contents).m_projection;
      BeliefProjection bpRight = ((ExprBelief)exprBelief.m_exprJoin2.Contents).m_projection;

      ExprObjectAllocation expAlloc = new ExprObjectAllocation("Array",
        new LinkedList<Expr>(), new LinkedList<Expr>());
      YaccaiVal vlArray = EvalExpr(new Expr(expAlloc, e.Pos), env);
      foreach (YaccaiVal valLeft in arrLeft)
      {
        foreach (YaccaiVal valRight in arrRight)
        {
          YEnv onEnv = new YEnv(env);
          // A side without a projection has no name, so its objects are not visible to the on
          // expression.
          if (bpLeft != null)
            onEnv.Bind(bpLeft.m_strObjName, valLeft);
          if (bpRight != null)
            onEnv.Bind(bpRight.m_strObjName, valRight);
          if (EvalExpr(exprBelief.m_expr, onEnv).IsFalseVal())
            continue;

          YObject objLeft = (YObject)valLeft.m_contents;
          YObject objRight = (YObject)valRight.m_contents;
          Hashtable hFieldValue = new Hashtable();
          if (exprBelief.m_projection != null && exprBelief.m_projection.m_memberNameList != null)
          {
            foreach (string memj in exprBelief.m_projection.m_memberNameList)
            {
              YaccaiVal v = objLeft.MemberLookup(memj, env);
              if (v.m_type == YaccaiType.NOT_FOUND)
                v = objRight.MemberLookup(memj, env);
              if (v.m_type == YaccaiType.NOT_FOUND)
                RuntimeError(e.Pos, "Member " + memj + " not found");
              hFieldValue[memj] = v;
            }
          }
          else
          {
            // Every member of both; the left one is written last, so it is kept.
            foreach (DictionaryEntry d in objRight.m_instanceVars)
              hFieldValue[d.Key] = d.Value;
            foreach (DictionaryEntry d in objLeft.m_instanceVars)
              hFieldValue[d.Key] = d.Value;
          }
          // The row's class is found or made from its sorted member names by
          // CreateObjectFromYValues.
          YaccaiVal row = CreateObjectFromYValues(hFieldValue, env);
          if (exprBelief.m_filterExpr != null)
          {
            YEnv newEnv = new YEnv(env);
            // A filter on the join binds the row under the join's own projection name, so it needs
            // that projection.
            newEnv.Bind(exprBelief.m_projection.m_strObjName, row);
            if (EvalExpr(exprBelief.m_filterExpr, newEnv).IsFalseVal())
              continue;
          }
          ArrayList evArgs = new System.Collections.ArrayList();
          evArgs.Add(row);
          InvokeYaccaiMethod(vlArray, "Add", evArgs, env, e.Pos);
        }
      }
      return vlArray;
    }
    /// <summary>
    /// Removes matching facts from the list for the signature and returns them in an Array; an
    /// unknown signature gives an empty Array.
    /// </summary>
    private YaccaiVal EvalExprBeliefRemove(Expr e,YEnv env)
    {
      ExprBelief exprBelief = (ExprBelief)e.Contents;
      string str = exprBelief.m_signature.ToString();
      // The result Array is made up front, so each exit can return it.
      YaccaiVal arrRet = CreateObjectFromYValues("Array", new ArrayList(), env);
      YObject objArray = (YObject)arrRet.m_contents;

      ArrayList arrFound = null;
      if (m_belief.ContainsKey(str))
      {
        arrFound = (ArrayList)m_belief[str];
      }
      else
      {
        return arrRet;
      }
      // With no projection or filter, the whole list is unbound from the table and handed over as
      // the Array's contents, with Length set to its count.
      if (exprBelief.m_projection == null && exprBelief.m_filterExpr == null)
      {
        lock (m_belief)
        {
          m_belief.Remove(str);
        }
        objArray.m_instanceVars["2contents"] = arrFound;
        objArray.m_instanceVars["Length"] = new YaccaiVal(YaccaiType.INT, arrFound.Count);
        return arrRet;
      }
      
      if (exprBelief.m_projection != null)
      {
        //MakeUp projection results
        ArrayList arrFilteredIndex = new ArrayList();
        ArrayList arrFilteredObj = null;
        // With member names, each fact is copied into a new object holding only those members.
        // Otherwise the facts themselves are tested and returned.
        if (exprBelief.m_projection.m_memberNameList != null)
        {
          Hashtable hFieldValue = new Hashtable();
          arrFilteredObj = new ArrayList();
          foreach (string f in exprBelief.m_projection.m_memberNameList)
          {
            hFieldValue.Add(f, null);
          }
          foreach (YaccaiVal v in arrFound)
          {
            YObject vObj = (YObject)v.m_contents;
            foreach (string f in exprBelief.m_projection.m_memberNameList)
            {
              // hFieldValue is reused for every fact. CreateObjectFromYValues copies type and
              // contents into new holders, so earlier objects are unaffected.
              hFieldValue[f] = vObj.MemberLookup(f, env);
            }
            arrFilteredObj.Add(CreateObjectFromYValues(hFieldValue, env));
          }
        }
        else
        {
          arrFilteredObj = arrFound;
        }
        if (exprBelief.m_filterExpr != null)
        {
          for (int i = 0; i < arrFilteredObj.Count; i++)
          {
            YaccaiVal v = (YaccaiVal)arrFilteredObj[i];

            YEnv newEnv = new YEnv(env);
            newEnv.Bind(exprBelief.m_projection.m_strObjName, v);
            YaccaiVal filterRes = EvalExpr(exprBelief.m_filterExpr, newEnv);
            // Indices of kept entries are gathered in ascending order. arrFilteredObj has one
            // entry per fact in the same order, so these indices also address arrFound.
            if (!filterRes.IsFalseVal())
              arrFilteredIndex.Add(i);
          }
        }
        else
        {
          for (int i = 0; i < arrFilteredObj.Count; i++)
          {
            arrFilteredIndex.Add(i);
          }
        }
        ArrayList arrRes = new ArrayList();
        foreach (int i in arrFilteredIndex)
        {
          arrRes.Add(arrFilteredObj[i]);
        }
        // Removing from the highest index down keeps the lower indices valid: kept indices 1 and 3
        // remove 3 first, then 1.
        lock (arrFound)
        {
          for (int i = arrFilteredIndex.Count - 1; i >= 0; i--)
          {
            arrFound.RemoveAt((int)(arrFilteredIndex[i]));
          }
        }
        objArray.m_instanceVars["2contents"] = arrRes;
        objArray.m_instanceVars["Length"] = new YaccaiVal(YaccaiType.INT, arrRes.Count);
        return arrRet;
      }
      return null;
    }
    #endregion

    /// <summary>
    /// a[i] calls the object's operatorSubscript method with the index value; only objects can be
    /// subscripted.
    /// </summary>
    private YaccaiVal EvalExprSubscript(Expr e, YEnv env)
    {
      ExprSubscript ss = (ExprSubscript)e.Contents;
      YaccaiVal baseVal = EvalExpr(ss.m_base, env);
      YaccaiVal indexVal = EvalExpr(ss.m_index, env);

      if (baseVal.m_type != YaccaiType.OBJECT)
      {
        RuntimeError(e.Pos, "Invalid subscript access");
      }
      System.Collections.ArrayList arrArgVal = new System.Collections.ArrayList();
      arrArgVal.Add(indexVal);
      return InvokeYaccaiMethod(baseVal, "operatorSubscript", arrArgVal, env, e.Pos);
    }

    /// <summary>
    /// Builds an instance of a script class in three steps. First it builds one parent object per
    /// name in the parent list, each recursively and with no constructor arguments. Next it creates
    /// the instance members by running their initializer assignments. Last it runs the constructor
    /// for the argument count, if the class has one. A missing constructor is skipped, so new
    /// Foo(1) on a class without "Foo 1" yields an object with only its initialized members.
    /// </summary>
    private YaccaiVal CreateYObject(YClass yClass, System.Collections.ArrayList paramList, YEnv env, SrcPos p)
    {
      ArrayList parentsArr = new ArrayList();
      parentsArr.Clear();
      if (yClass.m_parentList != null)
      {
        YaccaiVal tmpVal;
        foreach (string x in yClass.m_parentList)
        {
          tmpVal = env.LookupClass(x);
          if (tmpVal.m_type == YaccaiType.NOT_FOUND)
          {
            RuntimeError(p, "Class " + x + " not found (in parent list of " + yClass.m_strName + ")");
          }
          parentsArr.Add(
            CreateYObject((YClass)tmpVal.m_contents, new System.Collections.ArrayList(), env, p)
          );
        }
      }
      // Initializers run in an env under the top env, with 2this bound to the class value rather
      // than to the new object.
      YEnv objEnv = new YEnv(env.GetTopParent());
      Hashtable hval = new Hashtable();
      hval.Clear();

      objEnv.Bind("2this", new YaccaiVal(YaccaiType.CLASS, yClass));
      ExprAssignment ea;
      Expr eVar;
      string str;
      YaccaiVal ptrMemberVal;
      YaccaiAccessType eAccessType;
      foreach (Stmt s in yClass.m_stmtList)
      {
        switch (s.Kind)
        {
          case StmtKind.Expression:
            Expr expr = (Expr)s.Contents;
            if (expr.Type == ExprType.Assignment)
            {
              ea = (ExprAssignment)expr.Contents;
              eVar = ea.m_primaryList[0];
              str = (string)eVar.Contents;
              // Only assignment statements count. The assigned name's declared access type is put
              // on the value the initializer bound.
              eAccessType = (YaccaiAccessType)yClass.m_memberVarsAccessType[str];
              EvalStmt(s, objEnv);
              ptrMemberVal = objEnv.Lookup(str);
              ptrMemberVal.m_accessType = eAccessType;
              hval.Add(str, ptrMemberVal);
            }
            break;
        }
      }
      YObject obj = new YObject(yClass, hval, parentsArr);
      // The constructor key matches what EvalClassDecl stores: class Point called with two
      // arguments looks for "Point 2".
      string strConstructor = yClass.m_strName + " " + paramList.Count.ToString();
      YaccaiVal yObj = new YaccaiVal(YaccaiType.OBJECT, obj);

      if (obj.MemberLookup(strConstructor, env).m_type != YaccaiType.NOT_FOUND)
        InvokeYaccaiMethod(yObj, strConstructor, paramList, env, p);

      return yObj;
    }
    /// <summary>
    /// Builds an object of a named class from already evaluated argument values. Every declared
    /// instance member starts as a NULL holder with its access type. The class's statement list
    /// then runs with 2this bound to the object, and the constructor for the argument count is
    /// called. InvokeYaccaiMethod stops the run when that constructor is missing, so the class must
    /// define one for this count.
    /// </summary>
    private YaccaiVal CreateObjectFromYValues(string strClassName, ArrayList argValList, YEnv env)
    {
      YaccaiVal val = env.LookupClass(strClassName);
      if (val.m_type == YaccaiType.NOT_FOUND)
      {
        System.Console.WriteLine("---- Bindings ---");
        env.PrintBindings();
        System.Console.WriteLine("-----End Bindings ---");
        RuntimeError(new SrcPos("YaccaiEvaluator.cs:CreateObjectFromYValues", 0, 0),"Class " + strClassName + " not found");
      }
      YClass cls = (YClass)val.m_contents;
      YEnv env2=new YEnv(env.GetTopParent());
      ArrayList parentsArr = new ArrayList();
      // The object's only parent is a plain Object instance, whatever the class's parent list
      // holds.
      parentsArr.Add(NativeObjects.YObject());
      Hashtable hVal=new Hashtable();
      foreach (string key in cls.m_memberVarsAccessType.Keys)
      {
        hVal.Add(key, new YaccaiVal(YaccaiType.NULL, null, (YaccaiAccessType)cls.m_memberVarsAccessType[key]));
      }

      YObject obj = new YObject(cls, hVal,
        parentsArr);
      YaccaiVal yObj=new YaccaiVal(YaccaiType.OBJECT,obj);
      env2.Bind("2this", yObj);      
      EvalStmtList(cls.m_stmtList, env2);
      string strConstructor = cls.m_strName + " " + argValList.Count.ToString();
      InvokeYaccaiMethod(yObj, strConstructor, argValList,
        env2, new SrcPos("native", 0, 0));
      return yObj;
    }
    /// <summary>
    /// Builds an anonymous object from member-name-to-value pairs. Its class is named by the
    /// signature of the sorted member names, so two tables with the same keys in any order give the
    /// same class name.
    /// </summary>
    private YaccaiVal CreateObjectFromYValues(Hashtable memberNameVal, YEnv env)
    {
      LinkedList<string> llMemberNames = new LinkedList<string>();
      foreach (string k in memberNameVal.Keys)
      {
        llMemberNames.Add(k);
      }
      llMemberNames.Sort();
      YaccaiClassSignature sig = new YaccaiClassSignature(llMemberNames);
      string strClassName = sig.ToString();
      YaccaiVal env_val = env.LookupClass(strClassName);

      YClass cls = null;
      // A class not bound in env is made here, with parent Object and every member public. It is
      // not bound into env, so the next call with the same shape builds another.
      if (env_val.m_type == YaccaiType.NOT_FOUND)
      {
        Hashtable attributes = new Hashtable();
        foreach (string s in llMemberNames)
          attributes.Add(s, YaccaiAccessType.Public);
        ArrayList parents = new ArrayList();
        parents.Add("Object");
        cls = new YClass(strClassName, parents, new LinkedList<Stmt>(), new Hashtable(),
          new Hashtable(), attributes, YaccaiAccessType.Public);
        env_val = new YaccaiVal(YaccaiType.CLASS, cls);
      }
      else
      {
        cls = (YClass)env_val.m_contents;
      }

      ArrayList parentsArr = new ArrayList();
      parentsArr.Add(NativeObjects.YObject());
      Hashtable hValues = new Hashtable();
      foreach (string k in cls.m_memberVarsAccessType.Keys)
      {
        hValues.Add(k, new YaccaiVal(YaccaiType.NULL, null, (YaccaiAccessType)cls.m_memberVarsAccessType[k]));
      }
      YObject obj = new YObject(cls, hValues,
        parentsArr);

      YaccaiVal yObj = new YaccaiVal(YaccaiType.OBJECT, obj);
      YaccaiVal tempVal, objMemVal;
      // Each member takes the given value's type and contents in its own new holder, so the object
      // shares no holders with the table.
      foreach (string k in memberNameVal.Keys)
      {
        tempVal = (YaccaiVal)memberNameVal[k];
        objMemVal = (YaccaiVal)(obj.m_instanceVars[k]);
        objMemVal.m_contents = tempVal.m_contents;
        objMemVal.m_type = tempVal.m_type;
      }
      return yObj;
    }
    /// <summary>
    /// Evaluates new. With a class name, it looks up the class, evaluates the arguments and builds
    /// the object through CreateYObject. Without one, it builds an anonymous object whose class is
    /// named by its sorted member names.
    /// </summary>
    private YaccaiVal EvalExprNew(Expr e, YEnv env)
    {
      ExprObjectAllocation exprNew = (ExprObjectAllocation)e.Contents;
      System.Collections.ArrayList valArr;
      YaccaiVal retVal = null;
      if (exprNew.m_strClassName != null && !exprNew.m_strClassName.Equals(""))
      {
        YaccaiVal vClass = env.LookupClass(exprNew.m_strClassName);
        if (vClass.m_type == YaccaiType.NOT_FOUND)
        {
          Console.WriteLine("--- Bindings --- ");
          env.PrintBindings();
          Console.WriteLine("--- End Bindings---");
          RuntimeError(e.Pos,"Class " + exprNew.m_strClassName + " not found");
        }
        YClass cls = (YClass)vClass.m_contents;
        if (exprNew.m_memberList == null)
        {
          valArr = EvalExprYLinkedList(exprNew.m_exprList, env);
          retVal = CreateYObject(cls, valArr, env, e.Pos);
          // Body expressions run after the constructor, with 2this bound to the new object.
          if (exprNew.m_bodyLst != null)
          {
            YEnv newEnv = new YEnv(env);
            newEnv.Bind("2this", retVal);
            EvalExprYLinkedList(exprNew.m_bodyLst, newEnv);
          }
          return retVal;
        }
      }
      else
      {
        //Object decl
        ArrayList arrInherit = new ArrayList();
        ArrayList arrMemVarVal = new ArrayList();
        arrInherit.Clear();
        arrInherit.Add("Object");
        // Signature example: new {y = 2, x = 1} gives the class name {x, y}, and no members gives
        // {}.
        string strSignature = "{";
        if (exprNew.m_memberList != null && exprNew.m_memberList.Count > 0)
        {
          ArrayList arrMemberSorted = new ArrayList();
          arrMemberSorted.Clear();
          foreach (string s in exprNew.m_memberList)
          {
            arrMemberSorted.Add(s);
          }
          arrMemberSorted.Sort();
          int k = 0;
          strSignature += arrMemberSorted[0];
          for (k = 1; k < arrMemberSorted.Count; k++)
          {
            strSignature += ", " + arrMemberSorted[k];
          }
        }
        strSignature += "}";
        YClass cls = null;
        YaccaiVal vRet = env.LookupClass(strSignature);
        if(vRet.m_type==YaccaiType.NOT_FOUND)
        {
          Hashtable hMemberAccType = new Hashtable();
          if (exprNew.m_memberList != null)
            foreach (string s in exprNew.m_memberList)
              hMemberAccType[s] = YaccaiAccessType.Public;
          cls = new YClass(strSignature, arrInherit, new LinkedList<Stmt>(), new Hashtable(), new Hashtable(),
            hMemberAccType, YaccaiAccessType.Private);
          // A new anonymous class is bound in the top env, so later objects of the same shape
          // reuse it.
          env.GetTopParent().Bind(strSignature, new YaccaiVal(YaccaiType.CLASS, cls));
        }
        else
        {
          cls = (YClass)vRet.m_contents;
        }
        arrMemVarVal.Clear();
        arrMemVarVal.Add(NativeObjects.YObject());
        Hashtable hMemberVarVal = new Hashtable();
        hMemberVarVal.Clear();
        YObject objNew = new YObject(cls, hMemberVarVal, arrMemVarVal);

        // Values are evaluated in order in a child env with 2this bound to the new object. Each
        // one pairs with the member name at the same position of the unsorted list.
        if (exprNew.m_exprList != null && exprNew.m_memberList != null && exprNew.m_exprList.Count > 0)
        {
          //For class declared with inline member var (ex: new {x=1,y=2,str="abc"}) 
          //Need to evaluate expr and assign it to class
          YaccaiVal objVarVal, objVal, objMemVal;
          YEnv newEnv = new YEnv(env);
          newEnv.Bind("2this", new YaccaiVal(YaccaiType.OBJECT, objNew));
          int i = 0;
          foreach (Expr x in exprNew.m_exprList)
          {
            objVarVal = EvalExpr(x, newEnv);
            objVal = new YaccaiVal(objVarVal.m_type, objVarVal.m_contents);
            objVal.m_accessType = YaccaiAccessType.Public;
            // The new object starts with no members, so the first value for each name is added as
            // a public copy; a repeated name overwrites the earlier holder.
            objMemVal = objNew.MemberLookup(exprNew.m_memberList[i], newEnv);
            if (objMemVal.m_type == YaccaiType.NOT_FOUND)
              objNew.m_instanceVars.Add(exprNew.m_memberList[i], objVal);
            else
            {
              objMemVal.m_type = objVarVal.m_type;
              objMemVal.m_contents = objVarVal.m_contents;
            }
            i++;
          }
        }

        return new YaccaiVal(YaccaiType.OBJECT, objNew);
      }
      return null;
    }
    private System.Collections.ArrayList EvalOperatorArgumentList(ExprOperator expOp, YEnv env)
    {
      System.Collections.ArrayList valList = new ArrayList();
      YaccaiVal val;
      foreach(Expr a in expOp.m_args)
      {
        val=EvalExpr(a,env);
        valList.Add(val);
      }
      return valList;
    }
    /// <summary>
    /// Arithmetic, comparison and bitwise operators get their operands evaluated first, left to
    /// right. &amp;&amp;, || and ! get the unevaluated expressions so they can stop early.
    /// </summary>
    private YaccaiVal EvalExprOperator(Expr e, YEnv env)
    {
      ExprOperator expOp = (ExprOperator)e.Contents;

      switch (expOp.m_type)
      {
        case (OperatorType.PLUS):
          return EvalOperatorPlus(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.MINUS):
          return EvalOperatorMinus(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.MUL):
          return EvalOperatorMul(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.DIV):
          return EvalOperatorDiv(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.MOD):
          return EvalOperatorMod(EvalOperatorArgumentList(expOp, env), env, e.Pos);

        case (OperatorType.EQ_EQ):
          return EvalOperatorEqEq(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.DIFF):
          return EvalOperatorDiff(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.GT):
          return EvalOperatorGt(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.GT_EQ):
          return EvalOperatorGtEq(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.LT):
          return EvalOperatorLt(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.LT_EQ):
          return EvalOperatorLtEq(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.UMINUS):
          return EvalOperatorUminus(EvalOperatorArgumentList(expOp, env), env, e.Pos);
        case (OperatorType.UPLUS):
        case (OperatorType.BITWISE_NOT):
        case (OperatorType.GT_GT):
        case (OperatorType.LT_LT):
        case (OperatorType.BITWISE_AND):
        case (OperatorType.BITWISE_XOR):
        case (OperatorType.BITWISE_OR):
          return EvalOperatorInt(expOp.m_type, EvalOperatorArgumentList(expOp, env), e.Pos);

        case (OperatorType.AND):
          return EvalOperatorAnd(expOp.m_args, env, e.Pos);
        case (OperatorType.OR):
          return EvalOperatorOr(expOp.m_args, env, e.Pos);
        case (OperatorType.NOT):
          return EvalOperatorNot(expOp.m_args, env, e.Pos);

        default:
          RuntimeError(e.Pos, "Operator not implemented yet");
          return null;
      }
    }
    private void CheckAccessRight(YaccaiVal val,YaccaiVal thisVal,SrcPos p)
    {
    }
    /// <summary>
    /// Evaluates base.field. A NULL base stops with a null pointer error, and a C# object yields a
    /// method wrapper for the member. Script objects, classes and agents look the member up.
    /// </summary>
    private YaccaiVal EvalExprAttributeRef(Expr e, YEnv env)
    {
      ExprAttref expAttr = (ExprAttref)e.Contents;
      YaccaiVal baseVal = EvalExpr(expAttr.m_base, env);
      if (expAttr.m_field.Type != ExprType.Var)
        RuntimeError(expAttr.m_field.Pos, "Invalid attribute ref");
      string strMembVarName = (string)expAttr.m_field.Contents;
      switch (baseVal.m_type)
      {
        case (YaccaiType.NULL):
          RuntimeError(e.Pos, "Null pointer exception");
          break;
        // Any C# member that GetMember finds is returned as a CS_METHOD, so the expression is
        // expected to be called.
        case (YaccaiType.CSOBJ):
          CSharpObject csObj = (CSharpObject)baseVal.m_contents;
          if (csObj.GetMember(strMembVarName) == null)
          {
            RuntimeError(expAttr.m_field.Pos, "Member " + strMembVarName + " not found");
          }
          return new YaccaiVal(YaccaiType.CS_METHOD, new CSharpMethod(strMembVarName, csObj));
        case (YaccaiType.OBJECT):
        case (YaccaiType.CLASS):
        case (YaccaiType.AGENT):
          IYMemberSet memberSet =(IYMemberSet)baseVal.m_contents;
          YaccaiVal yVal = memberSet.MemberLookup(strMembVarName, env);
          if (yVal.m_type == YaccaiType.NOT_FOUND)
          {
            RuntimeError(e.Pos, "Member " + strMembVarName + " not found");
          }
          CheckAccessRight(yVal, env.Lookup("2this"), e.Pos);
          // Callables are copied with this base set as m_this, so a later call runs on this object
          // while the shared member is left as it was.
          if (yVal.m_type == YaccaiType.IFUNC || yVal.m_type == YaccaiType.IPLAN ||
            yVal.m_type == YaccaiType.NFUNC || yVal.m_type == YaccaiType.IDELEGATE)
          {
            YaccaiVal retVal = yVal;
            switch (retVal.m_type)
            {
              case YaccaiType.IFUNC:
                IntrinsicFunc yfunc = (IntrinsicFunc)retVal.m_contents;
                IntrinsicFunc newYFunc = new IntrinsicFunc(yfunc.m_strName,yfunc.m_paramList,yfunc.m_body,yfunc.m_bStatic,yfunc.m_pos);
                newYFunc.m_this = baseVal;
                
                retVal = new YaccaiVal(YaccaiType.IFUNC, newYFunc,yVal.m_accessType);
                return retVal;
              case YaccaiType.NFUNC:
                NativeFunc nFunc = (NativeFunc)retVal.m_contents;
                NativeFunc newNFunc = new NativeFunc(nFunc.m_strName, nFunc.m_nParams, baseVal);
                newNFunc.m_this = baseVal;
                retVal = new YaccaiVal(YaccaiType.NFUNC, newNFunc, retVal.m_accessType);
                return retVal;
              case YaccaiType.IPLAN:
                IntrinsicPlan iPlan = (IntrinsicPlan)retVal.m_contents;
                IntrinsicPlan newIPlan = new IntrinsicPlan(iPlan.m_strName,iPlan.m_paramList,iPlan.m_body,
                  iPlan.m_exprPreCond,iPlan.m_exprMaintainCond,iPlan.m_pos);
                newIPlan.m_this = baseVal;
                retVal = new YaccaiVal(YaccaiType.IPLAN, newIPlan,retVal.m_accessType);
                return retVal;
              case YaccaiType.IDELEGATE:
                YaccaiDelegate yDelegate = (YaccaiDelegate)yVal.m_contents;
                YaccaiDelegate cpyDelegate = new YaccaiDelegate(yDelegate.m_delegate, baseVal);
                return new YaccaiVal(YaccaiType.IDELEGATE,
                cpyDelegate, YaccaiAccessType.Public);
              default:
                RuntimeError(e.Pos, "Invalid function type");
                break;
            }
            break;
          }
          return yVal;
        default:
          RuntimeError(e.Pos, "Invalid attribute reference: attribute '" + strMembVarName + "'");
          break;
      }
      RuntimeError(e.Pos, "TODO: implement other attribute ref here!");
      return null;
    }
    /// <summary>
    /// Calls a static script method with cls as 2this, after checking that the method is static and
    /// that the argument count matches. Parameters are bound in an env under the top env, and the
    /// body runs in a fresh call frame. A RETURN with a value gives that value, and finishing
    /// without return gives VOID.
    /// </summary>
    private YaccaiVal InvokeStaticMethod(YaccaiVal cls, IntrinsicFunc func, System.Collections.ArrayList args, YEnv env, SrcPos pos)
    { 
      if (!func.m_bStatic)
        RuntimeError(pos, "Static method required");
      if (func.m_paramList.Count != args.Count)
      {
        RuntimeError(pos, "Method " + func.m_strName + " called with different number of arguments: " +
         "required " + func.m_paramList.Count + ", provided " + args.Count);
      }
      YEnv objEnv = new YEnv(env.GetTopParent());
      int i = 0;
      foreach (string strVarName in func.m_paramList)
      {
        objEnv.Bind(strVarName, (YaccaiVal)args[i]);
        i++;
      }
      objEnv.Bind("2this", cls);
      m_stkBreakLevel.Push(0);
      m_stkContinueLevel.Push(0);
      m_callStack.Push(new StackTraceItem(pos, func.m_strName));
      m_stkCheckCondition.Push(false);
      YaccaiVal valResult = EvalStmtList(func.m_body, objEnv);
      m_stkCheckCondition.Pop();
      m_stkBreakLevel.Pop();
      m_stkContinueLevel.Pop();
      m_callStack.Pop();
      if (valResult.m_type == YaccaiType.RETURN)
      {
        if (valResult.m_contents != null)
          return (YaccaiVal)valResult.m_contents;
        else
          return valResult;
      }
      else
        return new YaccaiVal(YaccaiType.VOID);
    }
    /// <summary>
    /// Calls a method on a script object by name; the evaluator uses it for operators, subscripts,
    /// enumerators and constructors. MethodLookup must find the method or the run stops. Script
    /// functions bind 2this to obj and their parameters by position. Native and delegate methods
    /// get obj inserted at index 0 of args, which changes the caller's list. Other member kinds,
    /// and script functions that end without return, give VOID.
    /// </summary>
    private YaccaiVal InvokeYaccaiMethod(YaccaiVal obj, string strMethodName, System.Collections.ArrayList args, YEnv env, SrcPos pos)
    {

      YObject yObj = ((YObject)obj.m_contents);
      YaccaiVal yVal = yObj.MethodLookup(strMethodName);
      if (yVal.m_type == YaccaiType.NOT_FOUND)
      {
        RuntimeError(pos, "Method " + strMethodName + " not found in class " + yObj.m_yclass.m_strName);
      }
      YaccaiVal valResult;

      if (yVal.m_type == YaccaiType.IFUNC)
      {
        IntrinsicFunc func = (IntrinsicFunc)yVal.m_contents;
        // The argument count must match exactly; there are no default parameters.
        if (func.m_paramList.Count != args.Count)
        {
          RuntimeError(pos, "Method " + strMethodName + " called with different number of arguments: " +
           "required " + func.m_paramList.Count + ", provided " + args.Count);
        }
        YEnv objEnv = new YEnv(env.GetTopParent());
        int i = 0;
        foreach (string strVarName in func.m_paramList)
        {
          objEnv.Bind(strVarName, (YaccaiVal)args[i]);
          i++;
        }
        
        objEnv.Bind("2this", obj);
        m_stkBreakLevel.Push(0);
        m_stkContinueLevel.Push(0);
        m_callStack.Push(new StackTraceItem(pos, strMethodName));
        m_stkCheckCondition.Push(false);
        valResult = EvalStmtList(func.m_body, objEnv);
        m_stkCheckCondition.Pop();
        m_stkBreakLevel.Pop();
        m_stkContinueLevel.Pop();
        m_callStack.Pop();
        if (valResult.m_type == YaccaiType.RETURN)
        {
          if (valResult.m_contents != null)
            return (YaccaiVal)valResult.m_contents;
          return valResult;
        }
      }
      else if (yVal.m_type == YaccaiType.NFUNC)
      {
        NativeFunc nFunc = (NativeFunc)yVal.m_contents;
        // A new NativeFunc with obj as receiver is built for each call, leaving the shared one
        // unchanged.
        nFunc = new NativeFunc(nFunc.m_strName, nFunc.m_nParams, obj);
        ArrayList lstArgs = args;
        if (nFunc.m_nParams != lstArgs.Count + 1)
        {
          RuntimeError(pos, "Invalid argument number for " + nFunc.m_strName);
        }
        YaccaiVal retVal = null;
        lstArgs.Insert(0, nFunc.m_this);
        m_callStack.Push(new StackTraceItem(pos, nFunc.m_strName));
        m_stkCheckCondition.Push(false);
        retVal = (new CSharpObject(typeof(YNativeFuncs), null)).InvokeMethod(nFunc.m_strName, lstArgs);
        if (retVal.m_type == YaccaiType.RUNTIME_ERROR)
        {
          RuntimeError(pos, (string)retVal.m_contents);
        }
        m_stkCheckCondition.Pop();
        m_callStack.Pop();
        return retVal;
      }
      else if (yVal.m_type == YaccaiType.IDELEGATE)
      {
        YDelFunc del = ((YaccaiDelegate)yVal.m_contents).m_delegate;
        m_callStack.Push(new StackTraceItem(pos, del.ToString()));
        m_stkCheckCondition.Push(false);
        args.Insert(0, obj);
        valResult = del(args, new YEnv(env.GetTopParent()));
        if (valResult.m_type == YaccaiType.RUNTIME_ERROR)
        {
          RuntimeError(pos, (string)valResult.m_contents);
        }
        m_stkCheckCondition.Pop();
        m_callStack.Pop();
        return valResult;
      }
      return new YaccaiVal(YaccaiType.VOID);
    }
    /// <summary>
    /// Evaluates the right side once, then assigns from the rightmost target leftward. For a = b =
    /// 5 the lists hold [a, b] and [=, =], so b is set first and a then receives b's new value. The
    /// result is the last value assigned. Targets are written in place by changing the type and
    /// contents of the holder that lookup or evaluation returned.
    /// </summary>
    private YaccaiVal EvalExprAssignment(Expr e, YEnv env)
    {
      ExprAssignment ea = (ExprAssignment)e.Contents;
      YaccaiVal valRight = EvalExpr(ea.m_orTestExpr, env);//eval Right Value

      YaccaiVal valLeft;
      Expr eLeftObj;
      ArrayList valArr;
      OperatorType eOp;
      int nIndx;

      if (ea.m_opList == null || ea.m_primaryList == null)
      {
        RuntimeError(e.Pos, "Invalid assignment statement");
      }
      // Each target has its own operator, so both lists must be the same length. With none, the
      // expression is just its right side.
      nIndx = ea.m_opList.Count;
      if (ea.m_primaryList.Count != nIndx)
      {
        RuntimeError(e.Pos, "Invalid assignment statement: opList.size != primary.size");
      }
      if (nIndx == 0)
      {
        return valRight;
      }
      YaccaiVal valResult = valRight;
      for (nIndx--; nIndx >= 0; nIndx--)
      {
        eLeftObj = ea.m_primaryList[nIndx];
        valLeft = null;
        // A plain name is looked up without error, so NOT_FOUND marks a new variable.
        if (eLeftObj.Type == ExprType.Var)
        {
          valLeft = env.Lookup((string)eLeftObj.Contents);
        }
        else if (eLeftObj.Type == ExprType.AttributeRef)
        {
          valLeft = EvalExpr(eLeftObj, env);
        }
        else
        {
          // For a[i] = v, the base a is evaluated here and the slot is fetched later in the =
          // case. Compound forms fetch the slot's holder now with operatorSubscriptLvalue, so its
          // contents can be rewritten in place.
          valLeft = EvalExpr(((ExprSubscript)eLeftObj.Contents).m_base, env);
          if (ea.m_opList[nIndx] != OperatorType.EQ)
          {
            valArr = new ArrayList();
            valArr.Add(EvalExpr(((ExprSubscript)eLeftObj.Contents).m_index, env));
            valLeft = InvokeYaccaiMethod(valLeft, "operatorSubscriptLvalue", valArr, env, eLeftObj.Pos);
          }
        }
        if (eLeftObj.Type == ExprType.Subscript || eLeftObj.Type == ExprType.AttributeRef)
        {
          if (valLeft.m_type == YaccaiType.NOT_FOUND)
          {
            RuntimeError(eLeftObj.Pos, "Member variable or array index not found");
          }
        }
        else if (eLeftObj.Type != ExprType.Var)
        {
          RuntimeError(eLeftObj.Pos, "Lvalue required");
        }
        eOp = ea.m_opList[nIndx];
        switch (eOp)
        {
          case (OperatorType.EQ):
            // A new variable gets a copy of the value, so later in-place writes to it do not reach
            // the source's holder.
            if (valLeft.m_type == YaccaiType.NOT_FOUND) //newly declared variable
            {
              env.Set((string)eLeftObj.Contents, new YaccaiVal(valResult.m_type, valResult.m_contents));
              break;
            }
            // Function, plan and native members cannot be assigned over.
            if (valLeft.m_type == YaccaiType.IFUNC || valLeft.m_type == YaccaiType.IPLAN ||
              valLeft.m_type == YaccaiType.NFUNC)
            {
              RuntimeError(eLeftObj.Pos, "Invalid Lvalue for assignment");
            }
            if (eLeftObj.Type == ExprType.Subscript && valLeft.m_type == YaccaiType.NULL)
            {
              RuntimeError(eLeftObj.Pos, "Null pointer exception");
            }
            if (valLeft.m_type == YaccaiType.OBJECT)
            {
              YObject yVal = (YObject)(valLeft.m_contents);
              // For a[i] = v on an object, operatorSubscriptLvalue returns the slot's holder. An
              // object slot whose class has operatorEq receives v through that method; any other
              // slot is overwritten with v's type and contents.
              if (eLeftObj.Type == ExprType.Subscript)
              {
                //check whether object is reference (eg: m_bs[myIndex]= val)
                YaccaiVal valIndex = EvalExpr(((ExprSubscript)eLeftObj.Contents).m_index, env);
                valArr = new System.Collections.ArrayList();
                valArr.Add(valIndex);
                YaccaiVal retLeftObj = InvokeYaccaiMethod(valLeft, "operatorSubscriptLvalue", valArr, env, eLeftObj.Pos);
                if (retLeftObj.m_type == YaccaiType.OBJECT)
                {
                  yVal = (YObject)(retLeftObj.m_contents);
                  if (yVal.MemberLookup("operatorEq", env).m_type != YaccaiType.NOT_FOUND)
                  {
                    valArr = new ArrayList();
                    valArr.Add(valResult);
                    valResult = InvokeYaccaiMethod(retLeftObj, "operatorEq", valArr, env, eLeftObj.Pos);
                    break;
                  }
                  retLeftObj.m_type = valResult.m_type;
                  retLeftObj.m_contents = valResult.m_contents;
                  break;
                }
                retLeftObj.m_type = valResult.m_type;
                retLeftObj.m_contents = valResult.m_contents;
                break;
              }
              if (yVal.MethodLookup("operatorEq").m_type != YaccaiType.NOT_FOUND)
              {
                valArr = new System.Collections.ArrayList();
                valArr.Add(valResult);
                valResult = InvokeYaccaiMethod(valLeft, "operatorEq", valArr, env.GetParent(), eLeftObj.Pos);
                break;
              }
              valLeft.m_contents = valResult.m_contents;
              valLeft.m_type = valResult.m_type;
              break;
            }//end if TYPE_OBJECT
            // A non-object target is overwritten, and the target itself becomes the value passed
            // to the next target on the left.
            valLeft.m_type = valResult.m_type;
            valLeft.m_contents = valResult.m_contents;
            valResult = valLeft;
            break;
          // &= requires INT on both sides and writes the result back into the target, so 6 &= 3
          // leaves 2.
          case (OperatorType.BITWISE_AND_EQ):
            if (valLeft.m_type == YaccaiType.NOT_FOUND)
            {
              RuntimeError(eLeftObj.Pos,
                "Identifier " + (string)eLeftObj.Contents + " not found");
            }
            if (valLeft.m_type == YaccaiType.INT && valResult.m_type == YaccaiType.INT)
            {
              int a = (int)valLeft.m_contents;
              int b = (int)valResult.m_contents;
              a &= b;
              valLeft.m_contents = a;
              valResult = valLeft;
              break;
            }
            RuntimeError(eLeftObj.Pos, "Invalid arguments for operator &=");
            break;
          // The other compound forms reuse the binary operators with the target as the left
          // operand, then write the result into the target: x = 3; x += 2 leaves 5. Shifts, | and
          // ^ go to EvalOperatorInt.
          case (OperatorType.PLUS_EQ):
          case (OperatorType.MINUS_EQ):
          case (OperatorType.MUL_EQ):
          case (OperatorType.DIV_EQ):
          case (OperatorType.MOD_EQ):
          case (OperatorType.LT_LT_EQ):
          case (OperatorType.GT_GT_EQ):
          case (OperatorType.BITWISE_OR_EQ):
          case (OperatorType.BITWISE_XOR_EQ):
            if (valLeft.m_type == YaccaiType.NOT_FOUND)
            {
              RuntimeError(eLeftObj.Pos,
                "Identifier " + (string)eLeftObj.Contents + " not found");
            }
            ArrayList arrArgs = new ArrayList();
            arrArgs.Add(valLeft);
            arrArgs.Add(valResult);
            if (eOp == OperatorType.PLUS_EQ)
              valResult = EvalOperatorPlus(arrArgs, env, eLeftObj.Pos);
            else if (eOp == OperatorType.MINUS_EQ)
              valResult = EvalOperatorMinus(arrArgs, env, eLeftObj.Pos);
            else if (eOp == OperatorType.MUL_EQ)
              valResult = EvalOperatorMul(arrArgs, env, eLeftObj.Pos);
            else if (eOp == OperatorType.DIV_EQ)
              valResult = EvalOperatorDiv(arrArgs, env, eLeftObj.Pos);
            else if (eOp == OperatorType.MOD_EQ)
              valResult = EvalOperatorMod(arrArgs, env, eLeftObj.Pos);
            else
              valResult = EvalOperatorInt(eOp, arrArgs, eLeftObj.Pos);
            valLeft.m_contents = valResult.m_contents;
            valLeft.m_type = valResult.m_type;
            break;
          default:
            RuntimeError(eLeftObj.Pos, "Unknown operator type");
            break;
        }
      }
      return valResult;
    }
    /// <summary>
    /// Unary + on INT or DOUBLE; ~, <<, >>, &, ^ and | (and their assignment forms) on INT.
    /// </summary>
    private YaccaiVal EvalOperatorInt(OperatorType op, ArrayList argVals, SrcPos p)
    {
      // Unary plus returns a copy. The other cases require INT operands, and anything else falls
      // through to the error report below.
      YaccaiVal valLeft = (YaccaiVal)argVals[0];
      if (op == OperatorType.UPLUS && (valLeft.m_type == YaccaiType.INT || valLeft.m_type == YaccaiType.DOUBLE))
        return new YaccaiVal(valLeft.m_type, valLeft.m_contents);
      if (valLeft.m_type == YaccaiType.INT &&
        (argVals.Count == 1 || ((YaccaiVal)argVals[1]).m_type == YaccaiType.INT))
      {
        int a = (int)valLeft.m_contents;
        // Unary operators arrive with one argument, so b is set to 0 and ignored.
        int b = argVals.Count == 1 ? 0 : (int)((YaccaiVal)argVals[1]).m_contents;
        switch (op)
        {
          case (OperatorType.BITWISE_NOT):
            return new YaccaiVal(YaccaiType.INT, ~a);
          // C# masks an int shift count to its low five bits, so 1 << 33 gives 2. >> keeps the
          // sign, so -8 >> 1 gives -4.
          case (OperatorType.GT_GT):
          case (OperatorType.GT_GT_EQ):
            return new YaccaiVal(YaccaiType.INT, a >> b);
          case (OperatorType.LT_LT):
          case (OperatorType.LT_LT_EQ):
            return new YaccaiVal(YaccaiType.INT, a << b);
          case (OperatorType.BITWISE_AND):
            return new YaccaiVal(YaccaiType.INT, a & b);
          case (OperatorType.BITWISE_XOR):
          case (OperatorType.BITWISE_XOR_EQ):
            return new YaccaiVal(YaccaiType.INT, a ^ b);
          case (OperatorType.BITWISE_OR):
          case (OperatorType.BITWISE_OR_EQ):
            return new YaccaiVal(YaccaiType.INT, a | b);
        }
      }
      // Operators without a fixed symbol here fall back to PrintUtil's text for the error message.
      string strOp = PrintUtil.OpType2Str(op).Trim();
      if (op == OperatorType.UPLUS) strOp = "+";
      else if (op == OperatorType.BITWISE_NOT) strOp = "~";
      else if (op == OperatorType.GT_GT) strOp = ">>";
      else if (op == OperatorType.LT_LT) strOp = "<<";
      else if (op == OperatorType.BITWISE_AND) strOp = "&";
      else if (op == OperatorType.BITWISE_XOR) strOp = "^";
      else if (op == OperatorType.BITWISE_OR) strOp = "|";
      RuntimeError(p, "Invalid argument for operator " + strOp);
      return null;
    }
    /// <summary>
    /// Negates INT or DOUBLE into a new value. Objects answer through operatorUminus with no
    /// arguments, and CHAR and other types stop with a runtime error. Under C#'s default unchecked
    /// arithmetic, negating int.MinValue gives int.MinValue.
    /// </summary>
    private YaccaiVal EvalOperatorUminus(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 1)
      {
        RuntimeError(p, "Operator - requires 1 argument");
      }
      YaccaiVal val = (YaccaiVal)argVals[0];

      switch (val.m_type)
      {
        case (YaccaiType.INT):
          return new YaccaiVal(YaccaiType.INT, -(int)val.m_contents);
        case (YaccaiType.DOUBLE):
          return new YaccaiVal(YaccaiType.DOUBLE, -(double)(val.m_contents));
        case (YaccaiType.CHAR):
          RuntimeError(p, "Operator - not supported for CHAR");
          break;
        case (YaccaiType.OBJECT):
          return InvokeYaccaiMethod(val, "operatorUminus", new ArrayList(), env, p);
        default:
          RuntimeError(p, "Operator - not supported for this type");
          break;
      }
      return null;
    }
    /// <summary>
    /// Gives INT 1 or 0 for two numbers or two chars, and hands objects to their own operator
    /// method.
    /// </summary>
    private YaccaiVal EvalOperatorGt(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 2)
      {
        RuntimeError(p, "Operator > requires 2 arguments (provided: " + argVals.Count + ")");
      }
      YaccaiVal tmpVal1, tmpVal2;
      int nGt = 0;
      ArrayList arrArgs = new ArrayList();
      arrArgs.Clear();
      tmpVal1 = (YaccaiVal)argVals[0];
      tmpVal2 = (YaccaiVal)argVals[1];
      // INT and DOUBLE mix freely, with the int widened, so 2 > 1.5 gives 1. CHAR compares only
      // with CHAR, by code value, so 'b' > 'a' gives 1. An object passes the right side to its
      // operatorGt method, and that result is returned unchanged.
      switch (tmpVal1.m_type)
      {
        case (YaccaiType.INT):
          int n1 = (int)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (n1 > n2)
              nGt = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (n1 > dbl2)
              nGt = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator >");
          }
          break;
        case (YaccaiType.DOUBLE):
          double dbl1 = (double)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (dbl1 > n2)
              nGt = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (dbl1 > dbl2)
              nGt = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator >");
          }
          break;
        case (YaccaiType.CHAR):
          char ch1 = (char)tmpVal1.m_contents;
          if (tmpVal2.m_type != YaccaiType.CHAR)
          {
            RuntimeError(p, "Invalid argument for operator >");
          }
          char ch2 = (char)tmpVal2.m_contents;

          if (ch1 > ch2)
            nGt = 1;
          break;

        case (YaccaiType.OBJECT):
          arrArgs.Add(tmpVal2);
          return InvokeYaccaiMethod(tmpVal1, "operatorGt", arrArgs, env, p);
        default:
          RuntimeError(p, "Operator > not supported for this type");
          break;
      }
      YaccaiVal retVal = new YaccaiVal(YaccaiType.INT,nGt);
      return retVal;
    }
    /// <summary>
    /// Same type rules as &gt;, with the number comparisons using &gt;=.
    /// </summary>
    private YaccaiVal EvalOperatorGtEq(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 2)
      {
        RuntimeError(p, "Operator >= requires 2 arguments (provided: " + argVals.Count + ")");
      }
      YaccaiVal tmpVal1, tmpVal2;
      int nGtEq = 0;
      ArrayList arrArgs = new ArrayList();
      arrArgs.Clear();

      tmpVal1 = (YaccaiVal)argVals[0];
      tmpVal2 = (YaccaiVal)argVals[1];
      switch (tmpVal1.m_type)
      {
        case (YaccaiType.INT):
          int n1 = (int)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (n1 >= n2)
              nGtEq = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (n1 >= dbl2)
              nGtEq = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator >=");
          }
          break;
        case (YaccaiType.DOUBLE):
          double dbl1 = (double)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (dbl1 >= n2)
              nGtEq = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (dbl1 >= dbl2)
              nGtEq = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator >=");
          }
          break;
        case (YaccaiType.CHAR):
          char ch1 = (char)tmpVal1.m_contents;
          if (tmpVal2.m_type != YaccaiType.CHAR)
          {
            RuntimeError(p, "Invalid argument for operator >=");
          }
          char ch2 = (char)tmpVal2.m_contents;

          if (ch1 >= ch2)
            nGtEq = 1;
          break;

        // Calls operatorGt and then operatorEqEq, both every time, and gives 1 if either result is
        // true.
        case (YaccaiType.OBJECT):
          arrArgs.Add(tmpVal2);
          YaccaiVal r1 = InvokeYaccaiMethod(tmpVal1, "operatorGt", arrArgs, env, p);
          YaccaiVal r2 = InvokeYaccaiMethod(tmpVal1, "operatorEqEq", arrArgs, env, p);
          if (r1.IsFalseVal() && r2.IsFalseVal())
            nGtEq = 0;
          else
            nGtEq = 1;
          break;
        default:
          RuntimeError(p, "Operator >= not supported for this type");
          break;
      }
      YaccaiVal retVal = new YaccaiVal(YaccaiType.INT, nGtEq);
      return retVal;
    }
    /// <summary>
    /// Same rules as &gt;, with objects answering through operatorLt.
    /// </summary>
    private YaccaiVal EvalOperatorLt(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 2)
      {
        RuntimeError(p, "Operator < requires 2 arguments (provided: " + argVals.Count + ")");
      }
      YaccaiVal tmpVal1, tmpVal2;
      int nLt = 0;
      ArrayList arrArgs = new ArrayList();
      arrArgs.Clear();

      tmpVal1 = (YaccaiVal)argVals[0];
      tmpVal2 = (YaccaiVal)argVals[1];
      switch (tmpVal1.m_type)
      {
        case (YaccaiType.INT):
          int n1 = (int)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (n1 < n2)
              nLt = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (n1 < dbl2)
              nLt = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator <");
          }
          break;
        case (YaccaiType.DOUBLE):
          double dbl1 = (double)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (dbl1 < n2)
              nLt = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (dbl1 < dbl2)
              nLt = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator <");
          }
          break;
        case (YaccaiType.CHAR):
          char ch1 = (char)tmpVal1.m_contents;
          if (tmpVal2.m_type != YaccaiType.CHAR)
          {
            RuntimeError(p, "Invalid argument for operator <");
          }
          char ch2 = (char)tmpVal2.m_contents;

          if (ch1 < ch2)
            nLt = 1;
          break;

        case (YaccaiType.OBJECT):
          arrArgs.Add(tmpVal2);
          return InvokeYaccaiMethod(tmpVal1, "operatorLt", arrArgs, env, p);
        default:
          RuntimeError(p, "Operator < not supported for this type");
          break;
      }
      YaccaiVal retVal = new YaccaiVal(YaccaiType.INT,nLt);
      return retVal;
    }
    /// <summary>
    /// Like &gt;= with &lt; in place of &gt;. Objects give 1 when either operatorLt or operatorEqEq
    /// is true.
    /// </summary>
    private YaccaiVal EvalOperatorLtEq(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 2)
      {
        RuntimeError(p, "Operator <= requires 2 arguments (provided: " + argVals.Count + ")");
      }
      YaccaiVal tmpVal1, tmpVal2;
      int nLtEq = 0;
      ArrayList arrArgs = new ArrayList();
      arrArgs.Clear();

      tmpVal1 = (YaccaiVal)argVals[0];
      tmpVal2 = (YaccaiVal)argVals[1];
      switch (tmpVal1.m_type)
      {
        case (YaccaiType.INT):
          int n1 = (int)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (n1 <= n2)
              nLtEq = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (n1 <= dbl2)
              nLtEq = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator <= (INT, ?)");
          }
          break;
        case (YaccaiType.DOUBLE):
          double dbl1 = (double)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (dbl1 <= n2)
              nLtEq = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (dbl1 <= dbl2)
              nLtEq = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator <= (DOUBLE, ?)");
          }
          break;
        case (YaccaiType.CHAR):
          char ch1 = (char)tmpVal1.m_contents;
          if (tmpVal2.m_type != YaccaiType.CHAR)
          {
            RuntimeError(p, "Invalid argument for operator <= (CHAR, ?)");
          }
          char ch2 = (char)tmpVal2.m_contents;

          if (ch1 <= ch2)
            nLtEq = 1;
          break;

        case (YaccaiType.OBJECT):
          arrArgs.Add(tmpVal2);
          YaccaiVal r1 = InvokeYaccaiMethod(tmpVal1, "operatorLt", arrArgs, env, p);
          YaccaiVal r2 = InvokeYaccaiMethod(tmpVal1, "operatorEqEq", arrArgs, env, p);
          if (r1.IsFalseVal() && r2.IsFalseVal())
            nLtEq = 0;
          else
            nLtEq = 1;
          break;
        default:
          RuntimeError(p, "Operator <= not supported for this type");
          break;
      }
      YaccaiVal retVal = new YaccaiVal(YaccaiType.INT, nLtEq);
      return retVal;
    }
    /// <summary>
    /// Same number and char rules as the other comparisons, and it also accepts NULL: NULL == NULL
    /// gives 1, and NULL == anything else gives 0. An object compared with NULL gives 0.
    /// </summary>
    private YaccaiVal EvalOperatorEqEq(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 2)
      {
        RuntimeError(p, "Operator == requires 2 arguments (provided: " + argVals.Count + ")");
      }
      YaccaiVal tmpVal1, tmpVal2;
      int nEqEq = 0;
      ArrayList arrArgs = new ArrayList();
      arrArgs.Clear();

      tmpVal1 = (YaccaiVal)argVals[0];
      tmpVal2 = (YaccaiVal)argVals[1];
      switch (tmpVal1.m_type)
      {
        case (YaccaiType.INT):
          int n1 = (int)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (n1 == n2)
              nEqEq = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (n1 == dbl2)
              nEqEq = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator ==");
          }
          break;
        case (YaccaiType.DOUBLE):
          double dbl1 = (double)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (dbl1 == n2)
              nEqEq = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (dbl1 == dbl2)
              nEqEq = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator ==");
          }
          break;
        case (YaccaiType.CHAR):
          char ch1 = (char)tmpVal1.m_contents;
          if (tmpVal2.m_type != YaccaiType.CHAR)
          {
            RuntimeError(p, "Invalid argument for operator ==");
          }
          char ch2 = (char)tmpVal2.m_contents;

          if (ch1 == ch2)
            nEqEq = 1;
          break;

        case (YaccaiType.NULL):
          if (tmpVal2.m_type == YaccaiType.NULL)
            nEqEq = 1;
          break;

        case (YaccaiType.OBJECT):
          if (tmpVal2.m_type == YaccaiType.NULL)
          {
            nEqEq = 0;
            break;
          }
          // An object whose class has an operatorEqEq member delegates to it. Otherwise two
          // objects are equal only when both wrap the same contents reference.
          if (tmpVal1.GetClass().GetMemberEx("operatorEqEq", env) != null)
          {
            arrArgs.Add(tmpVal2);
            return InvokeYaccaiMethod(tmpVal1, "operatorEqEq", arrArgs, env, p);
          }
          else
          {
            if (tmpVal1.m_contents == tmpVal2.m_contents)
              nEqEq = 1;
            break;
          }
        default:
          RuntimeError(p, "Operator == not supported for this type");
          break;
      }
      YaccaiVal retVal = new YaccaiVal(YaccaiType.INT, nEqEq);
      return retVal;
    }
    /// <summary>
    /// Number and char rules as for ==. NULL != NULL gives 0 and NULL != any other type gives 1,
    /// while an object with a non-NULL right side must have an operatorDiff method.
    /// </summary>
    private YaccaiVal EvalOperatorDiff(ArrayList argVals, YEnv env, SrcPos p)
    {
      if (argVals.Count != 2)
      {
        RuntimeError(p, "Operator != requires 2 arguments (provided: " + argVals.Count + ")");
      }
      YaccaiVal tmpVal1, tmpVal2;
      int nDiff = 0;
      ArrayList arrArgs = new ArrayList();
      arrArgs.Clear();
  
      tmpVal1 = (YaccaiVal)argVals[0];
      tmpVal2 = (YaccaiVal)argVals[1];
      switch (tmpVal1.m_type)
      {
        case (YaccaiType.INT):
          int n1 = (int)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (n1 != n2)
              nDiff = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (n1 != dbl2)
              nDiff = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator !=");
          }
          break;
        case (YaccaiType.DOUBLE):
          double dbl1 = (double)tmpVal1.m_contents;
          if (tmpVal2.m_type == YaccaiType.INT)
          {
            int n2 = (int)tmpVal2.m_contents;
            if (dbl1 != n2)
              nDiff = 1;
          }
          else if (tmpVal2.m_type == YaccaiType.DOUBLE)
          {
            double dbl2 = (double)tmpVal2.m_contents;
            if (dbl1 != dbl2)
              nDiff = 1;
          }
          else
          {
            RuntimeError(p, "Invalid argument for operator !=");
          }
          break;
        case (YaccaiType.CHAR):
          char ch1 = (char)tmpVal1.m_contents;
          if (tmpVal2.m_type != YaccaiType.CHAR)
          {
            RuntimeError(p, "Invalid argument for operator !=");
          }
          char ch2 = (char)tmpVal2.m_contents;

          if (ch1 != ch2)
            nDiff = 1;
          break;
        case (YaccaiType.NULL):
          if (tmpVal2.m_type != YaccaiType.NULL)
            nDiff = 1;
          break;
        case (YaccaiType.OBJECT):
          if (tmpVal2.m_type == YaccaiType.NULL)
          {
            nDiff = 0;
            break;
          }
          arrArgs.Add(tmpVal2);
          return InvokeYaccaiMethod(tmpVal1, "operatorDiff", arrArgs, env, p);
        default:
          RuntimeError(p, "Operator != not supported for this type");
          break;
      }
      YaccaiVal retVal = new YaccaiVal(YaccaiType.INT, nDiff);
      return retVal;
    }
    /// <summary>
    /// Adds numbers, widening INT to DOUBLE when they mix. It offsets a CHAR by an INT and joins
    /// two CHARs into a String. Any object on the left goes to its operatorPlus method. Every other
    /// combination stops with a runtime error.
    /// </summary>
    private YaccaiVal EvalOperatorPlus(ArrayList argVals, YEnv env, SrcPos p)
    {
      YaccaiVal valLeft, valRight;
      ArrayList valArr=new ArrayList();
      valArr.Clear();
      if (argVals.Count != 2)
        RuntimeError(p, "Operator + requires 2 arguments (provided: " + argVals.Count + ")"); 
      valLeft=(YaccaiVal)argVals[0];
      valRight=(YaccaiVal)argVals[1];
      if (valLeft.m_type == YaccaiType.INT)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.INT, (int)valLeft.m_contents + (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (int)valLeft.m_contents + (double)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.OBJECT)
        {
          // A number on the left of an object becomes a String of its text and the sum is retried,
          // so 3 + s calls the String object's operatorPlus with s.
          valArr.Add(NativeObjects.YStringObject(((int)valLeft.m_contents).ToString()));
          valArr.Add(valRight);
          return EvalOperatorPlus(valArr, env, p);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator +");
        }
      }
      else if (valLeft.m_type == YaccaiType.DOUBLE)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents + (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents + (double)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.OBJECT)
        {
          valArr.Add(NativeObjects.YStringObject(((double)valLeft.m_contents).ToString()));
          valArr.Add(valRight);
          return EvalOperatorPlus(valArr,env,p);
        }else
        {
          RuntimeError(p, "Invalid argument for operator +");
        }
      }
      else if (valLeft.m_type == YaccaiType.CHAR)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          // 'a' + 1 gives 'b'. The sum is cast back to char, so it wraps within 16 bits.
          return new YaccaiVal(YaccaiType.CHAR, (char)((char)valLeft.m_contents + (int)valRight.m_contents));
        }
        else if (valRight.m_type == YaccaiType.CHAR)
        {
          // 'a' + 'b' gives the String ab, not a char.
          char ch = (char)valLeft.m_contents;
          return NativeObjects.YStringObject(ch.ToString() + ((char)valRight.m_contents).ToString());
        }else
        {
          RuntimeError(p, "Invalid argument for operator +");
        }
      }
      else if (valLeft.m_type == YaccaiType.OBJECT)
      {
        ArrayList args = new ArrayList();
        args.Add(valRight);
        return InvokeYaccaiMethod(valLeft, "operatorPlus", args, env, p);        
      }
      RuntimeError(p, "Invalid argument for operator +");
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Like +, but with no String handling: an object on the right of a number is an error. CHAR -
    /// INT moves the character back, so 'c' - 2 gives 'a'.
    /// </summary>
    private YaccaiVal EvalOperatorMinus(ArrayList argVals, YEnv env, SrcPos p)
    {
      YaccaiVal valLeft, valRight;
      ArrayList valArr=new ArrayList();
      valArr.Clear();
      if (argVals.Count != 2)
        RuntimeError(p, "Operator - requires 2 arguments (provided: " + argVals.Count + ")"); 
      valLeft=(YaccaiVal)argVals[0];
      valRight=(YaccaiVal)argVals[1];

      if (valLeft.m_type == YaccaiType.INT)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.INT, (int)valLeft.m_contents - (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (int)valLeft.m_contents - (double)valRight.m_contents);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator -");
        }
      }
      else if (valLeft.m_type == YaccaiType.DOUBLE)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents - (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents - (double)valRight.m_contents);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator -");
        }
      }
      else if (valLeft.m_type == YaccaiType.CHAR)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.CHAR, (char)((char)valLeft.m_contents - (int)valRight.m_contents));
        }else
        {
          RuntimeError(p, "Invalid argument for operator -");
        }
      }
      else if (valLeft.m_type == YaccaiType.OBJECT)
      {
        ArrayList args = new ArrayList();
        args.Add(valRight);
        return InvokeYaccaiMethod(valLeft, "operatorMinus", args, env, p);        
      }
      RuntimeError(p, "Invalid argument for operator -");
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// INT and DOUBLE multiply with widening, and INT * INT wraps on overflow as C# int does by
    /// default.
    /// </summary>
    private YaccaiVal EvalOperatorMul(ArrayList argVals, YEnv env, SrcPos p)
    {
      YaccaiVal valLeft, valRight;
      ArrayList valArr=new ArrayList();
      valArr.Clear();
      if (argVals.Count != 2)
        RuntimeError(p, "Operator * requires 2 arguments (provided: " + argVals.Count + ")"); 
      valLeft=(YaccaiVal)argVals[0];
      valRight=(YaccaiVal)argVals[1];
      if (valLeft.m_type == YaccaiType.INT)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.INT, (int)valLeft.m_contents * (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (int)valLeft.m_contents * (double)valRight.m_contents);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator *");
        }
      }
      else if (valLeft.m_type == YaccaiType.DOUBLE)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents * (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents * (double)valRight.m_contents);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator *");
        }
      }
      else if (valLeft.m_type == YaccaiType.CHAR)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          // 'x' * 3 builds the String xxx, and a count of zero or less gives an empty String.
          string s="";
          for (int i = 0; i < (int)valRight.m_contents; i++)
            s += ((char)valLeft.m_contents).ToString();
          return NativeObjects.YStringObject(s);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator *");
        }
      }
      else if (valLeft.m_type == YaccaiType.OBJECT)
      {
        ArrayList args = new ArrayList();
        args.Add(valRight);
        return InvokeYaccaiMethod(valLeft, "operatorMul", args, env, p);        
      }
      RuntimeError(p, "Invalid argument for operator *");
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Divides numbers with widening. A zero INT divisor, or a zero DOUBLE divisor under a DOUBLE
    /// dividend, stops with a runtime error. Objects answer through operatorDiv.
    /// </summary>
    private YaccaiVal EvalOperatorDiv(ArrayList argVals, YEnv env, SrcPos p)
    {
      YaccaiVal valLeft, valRight;
      ArrayList valArr = new ArrayList();
      valArr.Clear();
      if (argVals.Count != 2)
        RuntimeError(p, "Operator / requires 2 arguments (provided: " + argVals.Count + ")");
      valLeft = (YaccaiVal)argVals[0];
      valRight = (YaccaiVal)argVals[1];
      if (valLeft.m_type == YaccaiType.INT)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          // INT / INT truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3.
          if ((int)valRight.m_contents == 0)
            RuntimeError(p, "Division by zero");
          return new YaccaiVal(YaccaiType.INT, (int)valLeft.m_contents / (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          return new YaccaiVal(YaccaiType.DOUBLE, (int)valLeft.m_contents / (double)valRight.m_contents);
        }else
        {
          RuntimeError(p, "Invalid argument for operator /");
        }
      }
      else if (valLeft.m_type == YaccaiType.DOUBLE)
      {
        if (valRight.m_type == YaccaiType.INT)
        {
          if ((int)valRight.m_contents == 0)
            RuntimeError(p, "Division by zero");
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents / (int)valRight.m_contents);
        }
        else if (valRight.m_type == YaccaiType.DOUBLE)
        {
          if ((double)valRight.m_contents == 0)
            RuntimeError(p, "Division by zero");
          return new YaccaiVal(YaccaiType.DOUBLE, (double)valLeft.m_contents / (double)valRight.m_contents);
        }
        else
        {
          RuntimeError(p, "Invalid argument for operator /");
        }
      }else if(valLeft.m_type==YaccaiType.OBJECT)
      {
        ArrayList args = new ArrayList();
        args.Add(valRight);
        return InvokeYaccaiMethod(valLeft, "operatorDiv", args, env, p);        
      }
      RuntimeError(p, "Invalid argument for operator /");
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Only INT % INT is supported, and a zero divisor stops with a runtime error.
    /// </summary>
    private YaccaiVal EvalOperatorMod(ArrayList argVals, YEnv env, SrcPos p)
    {
      YaccaiVal valLeft, valRight;
      ArrayList valArr = new ArrayList();
      valArr.Clear();
      if (argVals.Count != 2)
        RuntimeError(p, "Operator % requires 2 arguments (provided: " + argVals.Count + ")");
      valLeft = (YaccaiVal)argVals[0];
      valRight = (YaccaiVal)argVals[1];
      if (valLeft.m_type == YaccaiType.INT && valRight.m_type==YaccaiType.INT)
      {
        if ((int)valRight.m_contents == 0)
          RuntimeError(p,"Division by zero");
        // The result takes the dividend's sign: -7 % 3 gives -1.
        return new YaccaiVal(YaccaiType.INT,(int)valLeft.m_contents % (int)valRight.m_contents);
      }
      RuntimeError(p, "Invalid argument for operator %");
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Short-circuit: the second expression is evaluated only when the first is true. The result is
    /// always INT 1 or 0, never an operand's own value.
    /// </summary>
    private YaccaiVal EvalOperatorAnd(ArrayList argExpr, YEnv env, SrcPos p)
    {
      if (argExpr.Count != 2)
        RuntimeError(p, "Operator && requires 2 arguments (provided: " + argExpr.Count + ")");
      Expr e1 = (Expr)argExpr[0],
           e2 = (Expr)argExpr[1];
      YaccaiVal v1 = EvalExpr(e1, env);
      if (v1.IsFalseVal())
      {
        return new YaccaiVal(YaccaiType.INT, 0);
      }
      YaccaiVal v2 = EvalExpr(e2, env);
      if (v2.IsFalseVal())
      {
        return new YaccaiVal(YaccaiType.INT, 0);
      }
      return new YaccaiVal(YaccaiType.INT, 1);
    }
    /// <summary>
    /// Short-circuit: the second expression is evaluated only when the first is false. The result
    /// is INT 1 or 0.
    /// </summary>
    private YaccaiVal EvalOperatorOr(ArrayList argExpr, YEnv env, SrcPos p)
    {
      if (argExpr.Count != 2)
        RuntimeError(p, "Operator || requires 2 arguments (provided: " + argExpr.Count + ")");
      Expr e1 = (Expr)argExpr[0],
           e2 = (Expr)argExpr[1];
      YaccaiVal v1 = EvalExpr(e1, env);
      if (!v1.IsFalseVal())
      {
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      YaccaiVal v2 = EvalExpr(e2, env);
      if (!v2.IsFalseVal())
      {
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      return new YaccaiVal(YaccaiType.INT, 0);
    }
    /// <summary>
    /// Gives INT 1 for a false value and 0 otherwise.
    /// </summary>
    private YaccaiVal EvalOperatorNot(ArrayList argExpr, YEnv env, SrcPos p)
    {
      if (argExpr.Count != 1)
        RuntimeError(p, "Operator ! requires 2 arguments (provided: " + argExpr.Count + ")");
      Expr e = (Expr)argExpr[0];
      YaccaiVal v1 = EvalExpr(e, env);
      if (v1.IsFalseVal())
      {
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      return new YaccaiVal(YaccaiType.INT, 0);
    }
    /// <summary>
    /// Builds a YClass from a class declaration. Methods, plans and constructors go into one
    /// function table, static members are evaluated at once, and instance members become
    /// initializer statements. The class is then bound in env under its name.
    /// </summary>
    private YaccaiVal EvalClassDecl(Stmt st, YEnv env)
    {
      ClassDeclStmt s = (ClassDeclStmt)st.Contents;
      // Every class gets Object appended to its parent list; this changes the parsed statement's
      // own list.
      s.m_inheritanceList.Add("Object");
      System.Collections.Hashtable hMemberVar = new Hashtable();
      System.Collections.Hashtable hFunc = new Hashtable();
      System.Collections.Hashtable memberVarsAccType = new Hashtable();
      
      LinkedList<Stmt> memVarStms=new LinkedList<Stmt>();
      bool bMainExists = false;
      hMemberVar.Clear();
      hFunc.Clear();
      memVarStms.Clear();
      memberVarsAccType.Clear();

      YaccaiVal funcVal;
      IntrinsicFunc ifuncVal;
      int nArgNum;
      string strCons;
      YaccaiVal planVal;
      IntrinsicPlan iplanVal;

      foreach (Stmt stmt in s.m_stmtList)
      {
        switch (stmt.Kind)
        {
          case (StmtKind.MethodDeclaration):
            funcVal = EvalMethodDecl(stmt, env);
            ifuncVal = (IntrinsicFunc)funcVal.m_contents;
            // A method named after its class is a constructor, keyed by name and parameter count,
            // e.g. "Point 2"; CreateYObject builds the same key from the argument count. Plain
            // methods are keyed by name alone, so a second method of the same name throws from
            // Hashtable.Add.
            if (ifuncVal.m_strName.Equals(s.m_className))
            {
              //Constructor
              nArgNum = ifuncVal.m_paramList.Count;
              strCons = ifuncVal.m_strName + " " + nArgNum;
              hFunc.Add(strCons, new YaccaiVal(YaccaiType.IFUNC, ifuncVal));
            }
            else
              hFunc.Add(ifuncVal.m_strName, funcVal);
            if (ifuncVal.m_strName.Equals("Main"))//Check for Main
            {
              m_mainFunc = ifuncVal;
              bMainExists = true;
            }
            break;

          case (StmtKind.MemberVarDeclaration):
            EvalMemberVarDecl(stmt, env, hMemberVar, memVarStms, memberVarsAccType);
            break;

          case (StmtKind.PlanDeclaration):
            planVal=EvalPlanDecl(stmt,env);
            iplanVal=(IntrinsicPlan)planVal.m_contents;
            hFunc.Add(iplanVal.m_strName,planVal);
            break;

          default:
            RuntimeError(stmt.Pos, "Invalid statement: only Method declaration or Member var declaration permitted here!");
            break;
        }
      }
      YClass cls = new YClass(s.m_className, s.m_inheritanceList, memVarStms, hMemberVar,
        hFunc, memberVarsAccType, s.m_accessType);
      cls.m_strFileName = st.Pos.m_strFileName;
      YaccaiVal valClass = new YaccaiVal(YaccaiType.CLASS, cls);
      // Static methods are bound to the class value, so a call through EvalExprFuncCall uses the
      // class as 2this.
      foreach(YaccaiVal v in cls.m_funcTable.Values)
      {
        if (v.m_type == YaccaiType.IFUNC && ((IntrinsicFunc)v.m_contents).m_bStatic)
        {
          IntrinsicFunc iFunc = (IntrinsicFunc)v.m_contents;
          iFunc.m_this = valClass;
        }
      }

      YaccaiVal preVal = env.Lookup(s.m_className);

      if (preVal.m_type != YaccaiType.NOT_FOUND)
      {
        if(preVal.m_type==YaccaiType.CLASS)
        {
          YClass preCls = (YClass)preVal.m_contents;
          // The same class name from the same file is an error. From another file, both
          // declarations are kept in a CLASS_LIST bound under the name.
          if (preCls.m_strFileName.Equals(st.Pos.m_strFileName))
          {
            RuntimeError(st.Pos, "Duplicate class declaration: class name = " + s.m_className);
          }
          LinkedList<YaccaiVal> arrClassList = new LinkedList<YaccaiVal>();
          arrClassList.Clear();
          arrClassList.Add(preVal);
          arrClassList.Add(valClass);
          env.Set(s.m_className, new YaccaiVal(YaccaiType.CLASS_LIST, arrClassList));         
        }

        // A later declaration is appended to an existing list. preVal still holds the old value
        // here, so a CLASS just turned into a list is not added twice.
        if(preVal.m_type==YaccaiType.CLASS_LIST)
        {
          
          LinkedList<YaccaiVal>arrClassList=(LinkedList<YaccaiVal>)(preVal.m_contents);
          if (arrClassList != null)
          {
            arrClassList.Add(valClass);
          }
        }
      }
      else
      {
        env.Set(s.m_className, valClass);
      }
      // m_mainFunc may come from an earlier class; it is rebound only when this class declared
      // Main.
      if (bMainExists)
        m_mainFunc.m_this = valClass;
      return valClass;
    }
    /// <summary>
    /// Wraps a method declaration as an IFUNC value carrying its declared access type; nothing is
    /// evaluated.
    /// </summary>
    private YaccaiVal EvalMethodDecl(Stmt st, YEnv env)
    {
      MethodDeclStmt mds = (MethodDeclStmt)st.Contents;
      IntrinsicFunc y = new IntrinsicFunc(mds.m_strName, mds.m_paramList, 
        mds.m_stmtList, mds.m_bStatic, st.Pos);
      YaccaiAccessType accessType = mds.m_accessType;
      return new YaccaiVal(YaccaiType.IFUNC, y,accessType);
    }
    /// <summary>
    /// Records member variables for a class under construction.
    /// </summary>
    private void EvalMemberVarDecl(Stmt st, YEnv env,
      Hashtable staticVars, LinkedList<Stmt>stmList,Hashtable memberVarsAccType)
    {
      MemberVarDeclStmt mvd = (MemberVarDeclStmt)st.Contents;
      // Static members are evaluated once, now, in the declaring env, and stored in the class's
      // static table.
      if (mvd.m_bStatic)
      {
        YaccaiVal valNew;
        foreach (MemberVarExprPair mp in mvd.m_pairList)
        {
          if (mp.m_expr != null)
          {
            valNew = EvalExpr(mp.m_expr, env);
            valNew.m_accessType = mvd.m_accessType;
            staticVars.Add(mp.m_strName, valNew);
          }
          else
          {
            staticVars.Add(mp.m_strName, new YaccaiVal(YaccaiType.NULL, null,mvd.m_accessType));
          }
        }
      }
      else//Eval as instance var to be evalfunc'ed when instantiation
      {
        // Instance members become assignment statements, name = initializer or name = null. They
        // keep their order and run in CreateYObject for each new object.
        foreach (MemberVarExprPair mp in mvd.m_pairList)
        {
          memberVarsAccType.Add(mp.m_strName, mvd.m_accessType);
          LinkedList<Expr> lsExp = new LinkedList<Expr>();
          lsExp.Clear();
          lsExp.Add(new Expr(ExprType.Var, mp.m_strName, st.Pos));
          LinkedList<OperatorType> lsOp = new LinkedList<OperatorType>();
          lsOp.Clear();
          lsOp.Add(OperatorType.EQ);
          if (mp.m_expr == null)
          {
            mp.m_expr = new Expr(ExprType.Var, "null", st.Pos);
          }
          Stmt stm = new Stmt(new Expr(new ExprAssignment(lsExp, lsOp, mp.m_expr), st.Pos));
          stmList.Add(stm);
        }
      }
    }
    /// <summary>
    /// Wraps a plan declaration, with its precondition and maintain condition, as an IPLAN value;
    /// nothing is evaluated.
    /// </summary>
    private YaccaiVal EvalPlanDecl(Stmt st, YEnv env)
    {
      PlanDeclStmt pds = (PlanDeclStmt)st.Contents;
      IntrinsicPlan ip = new IntrinsicPlan(pds.m_strName, pds.m_paramList, pds.m_stmtList, pds.m_preCond, pds.m_maintainCond, st.Pos);
      YaccaiVal y = new YaccaiVal(YaccaiType.IPLAN, ip,pds.m_accessType);
      return y;
    }
    /// <summary>
    /// Works like EvalClassDecl for agent classes. Constructors are keyed by name and parameter
    /// count, plans and methods share one table, instance members become initializer statements,
    /// and static members are rejected. The class is marked as an agent and bound, or added to a
    /// class list, in the same way.
    /// </summary>
    private YaccaiVal EvalAgentClassDecl(Stmt st, YEnv env)
    {
      AgentClassDeclStmt agent = (AgentClassDeclStmt)st.Contents;
      Hashtable hMemberVarsAccType = new Hashtable();
      Hashtable hValFuncObj = new Hashtable();
      LinkedList<Stmt> llStmStaticVarDecl = new LinkedList<Stmt>();
      hMemberVarsAccType.Clear();
      llStmStaticVarDecl.Clear();
      hValFuncObj.Clear();

      agent.m_inheritanceList.Add("Object");
      
      foreach (Stmt s in agent.m_stmtList)
      {
        switch (s.Kind)
        {
          case (StmtKind.MethodDeclaration):
            YaccaiVal valMethDecl = EvalMethodDecl(s, env);
            IntrinsicFunc ifuncVal = (IntrinsicFunc)valMethDecl.m_contents;
            if (ifuncVal.m_strName.Equals(agent.m_agentClassName))
            {
              //Constructor
              string strCons = ifuncVal.m_strName;
              int nArgNum = ifuncVal.m_paramList.Count;
              strCons += " " + nArgNum;
              hValFuncObj.Add(strCons, valMethDecl);
            }
            else
              hValFuncObj.Add(ifuncVal.m_strName, valMethDecl);
            break;
          case (StmtKind.PlanDeclaration):
            YaccaiVal valPlanDecl = EvalPlanDecl(s, env);
            IntrinsicPlan iplanVal = (IntrinsicPlan)valPlanDecl.m_contents;
            hValFuncObj.Add(iplanVal.m_strName, valPlanDecl);
            break;
          case (StmtKind.MemberVarDeclaration):
            MemberVarDeclStmt mvd = (MemberVarDeclStmt)s.Contents;
            if (mvd.m_bStatic)
            {
              RuntimeError(st.Pos, "Static variable is not allowed for Agent");
            }
            // Agents pass no static table. A static member was already rejected above, and
            // RuntimeError exits, so the table is never written.
            EvalMemberVarDecl(s, env, null, llStmStaticVarDecl, hMemberVarsAccType);
            break;
          default:
            RuntimeError(s.Pos, "Invalid statement: only Method, Plan, MemberVar declarations allowed here");
            break;
        }
      }
      YClass cls = new YClass(agent.m_agentClassName, agent.m_inheritanceList,
        llStmStaticVarDecl, null, hValFuncObj, hMemberVarsAccType, agent.m_accessType);
      cls.m_bAgent = true;
      cls.m_strFileName = st.Pos.m_strFileName;
      YaccaiVal yClassVal = new YaccaiVal(YaccaiType.CLASS, cls, agent.m_accessType);
      

      YaccaiVal preVal = env.Lookup(agent.m_agentClassName);

      if (preVal.m_type != YaccaiType.NOT_FOUND)
      {
        if (preVal.m_type == YaccaiType.CLASS)
        {
          YClass preCls = (YClass)preVal.m_contents;
          if (preCls.m_strFileName.Equals(cls.m_strFileName))
          {
            RuntimeError(st.Pos, "Duplicate class declaration: class name = " + agent.m_agentClassName);
          }
          else
          {
            LinkedList<YaccaiVal> arrClassList = new LinkedList<YaccaiVal>();
            arrClassList.Clear();
            arrClassList.Add(preVal);
            arrClassList.Add(yClassVal);
            env.Set(agent.m_agentClassName, new YaccaiVal(YaccaiType.CLASS_LIST, arrClassList, YaccaiAccessType.Public));
          }
        }

        if (preVal.m_type == YaccaiType.CLASS_LIST)
        {

          LinkedList<YaccaiVal> arrClassList = (LinkedList<YaccaiVal>)(preVal.m_contents);
          if (arrClassList != null)
          {
            arrClassList.Add(yClassVal);
          }
        }
      }
      else
      {
        env.Set(agent.m_agentClassName, yClassVal);
      }
      return yClassVal;
    }
    /// <summary>
    /// Raises the top level of the given stack by one; an empty stack is left alone.
    /// </summary>
    private void IncContinueOrBreakLevel(Stack<int> stkLevel)
    {
      if (stkLevel.Count == 0)
        return;
      lock (stkLevel)
      {
        int nLevel = stkLevel.Pop();
        nLevel++;
        stkLevel.Push(nLevel);
      }
    }
    /// <summary>
    /// Lowers the top level by one, never below zero; an empty stack is left alone.
    /// </summary>
    private void DecContinueOrBreakLevel(Stack<int> stkLevel)
    {
      if (stkLevel.Count == 0)
        return;
      lock (stkLevel)
      {
        int nLevel = stkLevel.Pop();
        if (nLevel > 0)
          nLevel--;
        stkLevel.Push(nLevel);
      }
    }
    /// <summary>
    /// Runs statements in order and returns at once on BREAK, CONTINUE or RETURN, so the enclosing
    /// loop, switch or call can handle it. Finishing every statement gives VOID.
    /// </summary>
    private YaccaiVal EvalStmtList(LinkedList<Stmt > stmList, YEnv env)
    {
      YaccaiVal valResult = null;
      bool bNeedCheckContinue;
      foreach (Stmt s in stmList)
      {
        // Before a loop or switch, the current frame's levels are raised by one, and they are
        // lowered afterwards. So break or continue is allowed exactly while such a statement of
        // the same call encloses it. For example, a while inside a function takes the frame's
        // break level from 0 to 1 for its duration.
        bNeedCheckContinue = (s.Kind == StmtKind.For || s.Kind == StmtKind.ForEach ||
            s.Kind == StmtKind.DoWhile || s.Kind == StmtKind.While);
        if (bNeedCheckContinue)
          IncContinueOrBreakLevel(m_stkContinueLevel);
        if (bNeedCheckContinue || s.Kind == StmtKind.Switch)
          IncContinueOrBreakLevel(m_stkBreakLevel);
        valResult = EvalStmt(s, env);
        if (bNeedCheckContinue)
          DecContinueOrBreakLevel(m_stkContinueLevel);
        if (bNeedCheckContinue || s.Kind == StmtKind.Switch)
          DecContinueOrBreakLevel(m_stkBreakLevel);

        if (valResult.m_type == YaccaiType.BREAK)
        {
          return valResult;
        }
        else if (valResult.m_type == YaccaiType.CONTINUE)
        {
          return valResult;
        }
        else if (valResult.m_type == YaccaiType.RETURN)
        {
          return valResult;
        }
      }
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Runs a program. It parses the file, returning at once if the file is missing, registers the
    /// built-in names and evaluates top-level declarations. It then calls Main in a child of the
    /// global env and waits for every agent process it started.
    /// </summary>
    public void ExecuteFileInput(string strFileName)
    {
      LinkedList<Stmt> stmList = ParseFileInput(strFileName);
      if (stmList == null) return;

      YEnv globalEnv = new YEnv();
      RegisterNativeObjects(globalEnv);
      EvalFileInput(stmList, globalEnv);
      // Array.yac and ColOps.yac are evaluated after the user's file, into the same global env.
      EvalFileInput(ParseFileInput("Array.yac"), globalEnv);
      EvalFileInput(ParseFileInput("ColOps.yac"), globalEnv);
      if (m_mainFunc == null)
      {
        Console.WriteLine("Error: Main function not found");
        Environment.Exit(1);
      }
      ArrayList lstArgs = new ArrayList();
      lstArgs.Clear();
      int nArg;
      for (nArg = 0; nArg < m_strArgs.Count; nArg++)
      {
        string tok0 = (string)m_strArgs[nArg];
        // Arguments are wrapped as STRING values, not String objects.
        lstArgs.Add(new YaccaiVal(YaccaiType.STRING, tok0));
      }
      // An empty Array object, built with no constructor arguments, collects them through its Add
      // method.
      YaccaiVal valArgs = CreateYObject(NativeObjects.YArrayClass().GetClass(),
        new System.Collections.ArrayList(), globalEnv.GetTopParent(), new SrcPos(strFileName, 0, 0));

      foreach (YaccaiVal tok in lstArgs)
      {
        ArrayList evArgs = new System.Collections.ArrayList();
        evArgs.Add(tok);
        InvokeYaccaiMethod(valArgs, "Add", evArgs, globalEnv, new SrcPos(strFileName, 0, 0));
      }
      YEnv funcEnv = new YEnv(globalEnv);
      funcEnv.Bind("2this", m_mainFunc.m_this);
      // Main may take no parameter or one, which receives the argument Array; more stops with a
      // runtime error.
      if(m_mainFunc.m_paramList!=null)
      {
        if(m_mainFunc.m_paramList.Count>1)
        {
          RuntimeError(m_mainFunc.m_pos,"Main function with appropriate arguments not found");
        }
        if(m_mainFunc.m_paramList.Count==1)
        {
          funcEnv.Set((string)m_mainFunc.m_paramList[0],valArgs);
        }
      }
      m_callStack.Push(new StackTraceItem(m_mainFunc.m_pos, m_mainFunc.m_strName));
      m_stkBreakLevel.Push(0);
      m_stkContinueLevel.Push(0);
      m_stkCheckCondition.Push(false);
      EvalStmtList(m_mainFunc.m_body, funcEnv);
      m_stkCheckCondition.Pop();
      m_callStack.Pop();
      m_stkBreakLevel.Pop();
      m_stkContinueLevel.Pop();
      //wait until all external process terminate execution
      {
        // Repeats until a full pass finds every child process exited, waiting on each running one
        // in turn.
        bool b = false;
        while (!b)
        {
          b = true;
          foreach (Process p in m_arrChildProcesses)
          {
            if (!p.HasExited)
            {
              b=false;
              p.WaitForExit();
            }
          }
        }
      }
    }
    /// <summary>
    /// Resolves the name with FileLookup. An unresolved name prints a message and returns null, and
    /// a failed parse exits with status 1.
    /// </summary>
    public LinkedList<Stmt> ParseFileInput(string strFileName)
    {
      FileLookup fileLkp = new FileLookup();
      string strFileNameReal = fileLkp.LookupFile(strFileName);
      if (strFileNameReal == null)
      {
        Console.WriteLine("File not found: {0}", strFileName);
        return null;
      }
      YaccaiLexer yLex = new YaccaiLexer(new ANTLRFileStream(strFileNameReal));
      CommonTokenStream yTokenStm = new CommonTokenStream(yLex);
      YaccaiParser yaccaiParser = new YaccaiParser(yTokenStm);
      yaccaiParser.StrInputFileName = strFileNameReal;
      LinkedList<Stmt> stm = yaccaiParser.translation_unit();
      if (yaccaiParser.IsSuccessParse())
      {
        return stm;
      }
      else
      {
        Console.WriteLine("Parse failed");
        System.Environment.Exit(1);
      }
      return null;
    }
    /// <summary>
    /// At file level, only class, agent-class and include statements are acted on; every other kind
    /// is passed over.
    /// </summary>
    public void EvalFileInput(LinkedList<Stmt> stmList, YEnv env)
    {
      foreach (Stmt s in stmList)
      {
        switch (s.Kind)
        {
          case (StmtKind.ClassDeclaration):
            EvalClassDecl(s, env);
            break;
          case (StmtKind.AgentClassDeclaration):
            EvalAgentClassDecl(s, env);
            break;
          case (StmtKind.Include):
            EvalStmtInclude(s, env);
            break;
        }//end switch
      }//end for
    }
    private void EvalStmtInclude(Stmt st, YEnv env)
    {
      string strFileName = (string)((Expr)st.Contents).Contents;

      // The literal keeps its quotes, so the first and last characters are dropped.
      strFileName = strFileName.Remove(0, 1);
      strFileName = strFileName.Remove(strFileName.Length - 1, 1);
      
      LinkedList<Stmt> stmList = ParseFileInput(strFileName);
      EvalFileInput(stmList, env);
    }
    /// <summary>
    /// The true branch runs for any non-false condition value.
    /// </summary>
    private YaccaiVal EvalStmtIf(Stmt st, YEnv env)
    {
      IfStmt ifStmt = (IfStmt)st.Contents;
      YaccaiVal exprVal = EvalExpr(ifStmt.m_expr, env);
      YaccaiVal valResult = null;
      if (!exprVal.IsFalseVal())
      {
        valResult=EvalStmt(ifStmt.m_trueBranch, env);
      }
      else if (ifStmt.m_falseBranch != null)
      {
        valResult=EvalStmt(ifStmt.m_falseBranch, env);
      }
      if (valResult != null)
      {
        // BREAK and CONTINUE pass upward only while a loop or switch of this frame can take them;
        // otherwise the if yields VOID. RETURN always passes.
        if (valResult.m_type == YaccaiType.CONTINUE && m_stkContinueLevel.Peek() > 0)
          return valResult;
        if (valResult.m_type == YaccaiType.BREAK && m_stkBreakLevel.Peek() > 0)
          return valResult;
        if (valResult.m_type == YaccaiType.RETURN)
          return valResult;
        
      }

      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Runs the init expressions once, then repeats body, update and conditions.
    /// </summary>
    private YaccaiVal EvalStmtFor(Stmt st, YEnv env)
    {
      ForStmt forStmt = (ForStmt)(st.Contents);
      EvalExprYLinkedList(forStmt.m_initExpr, env);
      System.Collections.ArrayList arrCondExpr = EvalExprYLinkedList(forStmt.m_conditionExpr, env);
      bool bEnd = false;
      // Every condition expression must be true to enter the body. An empty condition list leaves
      // bEnd false, so the loop runs until break or return.
      foreach (YaccaiVal v in arrCondExpr)
      {
        if (v.IsFalseVal())
        {
          bEnd = true;
          break;
        }
      }
      while (!bEnd)
      {
        YaccaiVal val = EvalStmt(forStmt.m_stmt, env);
        if (val.m_type == YaccaiType.RETURN)
        {
          return val;
        }
        else if (val.m_type == YaccaiType.BREAK)
        {
          // BREAK ends the loop as VOID. A CONTINUE from the body falls through to the update
          // step.
          return new YaccaiVal(YaccaiType.VOID, null);
        }
        EvalExprYLinkedList(forStmt.m_updateExpr, env);
        arrCondExpr = EvalExprYLinkedList(forStmt.m_conditionExpr, env);
        bEnd = false;
        foreach (YaccaiVal v in arrCondExpr)
        {
          if (v.IsFalseVal())
          {
            bEnd = true;
            break;
          }
        }
      }
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// The condition is tested before each pass. RETURN leaves with its value, BREAK leaves as
    /// VOID, and CONTINUE goes on to the next test.
    /// </summary>
    private YaccaiVal EvalStmtWhile(Stmt st, YEnv env)
    {
      WhileStmt whileStmt = (WhileStmt)(st.Contents);

      YaccaiVal condVal = EvalExpr(whileStmt.m_expr, env);
      YaccaiVal val = null;
      while (!condVal.IsFalseVal())
      {
        val = EvalStmt(whileStmt.m_stmt, env);
        if (val.m_type == YaccaiType.RETURN)
        {
          return val;
        }
        else if (val.m_type == YaccaiType.BREAK)
        {
          return new YaccaiVal(YaccaiType.VOID, null);
        }
        condVal = EvalExpr(whileStmt.m_expr, env);
      }
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// The body runs once before the first test; RETURN, BREAK and CONTINUE are handled as in
    /// while.
    /// </summary>
    private YaccaiVal EvalStmtDoWhile(Stmt st, YEnv env)
    {
      DoWhileStmt dwhileStmt = (DoWhileStmt)(st.Contents);

      YaccaiVal condVal = null;
      YaccaiVal val = null;
      do
      {
        val = EvalStmt(dwhileStmt.m_stmt, env);
        if (val.m_type == YaccaiType.RETURN)
        {
          return val;
        }
        else if (val.m_type == YaccaiType.BREAK)
        {
          return new YaccaiVal(YaccaiType.VOID, null);
        }
        condVal = EvalExpr(dwhileStmt.m_expr, env);
      } while (!condVal.IsFalseVal());
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Drives the script-level enumerator protocol: GetEnumerator, Reset, then MoveNext before each
    /// pass and Current for the element. All calls go through InvokeYaccaiMethod, so the collection
    /// must be an object with those methods.
    /// </summary>
    private YaccaiVal EvalStmtForeach(Stmt st, YEnv env)
    {
      ForEachStmt foreachStmt = (ForEachStmt)(st.Contents);

      YaccaiVal arrVal = EvalExpr(foreachStmt.m_expr, env);
      // A false value from MoveNext ends the loop, including before the first pass.
      YaccaiVal enumVal = InvokeYaccaiMethod(arrVal, "GetEnumerator", new ArrayList(), env, foreachStmt.m_expr.Pos);
      InvokeYaccaiMethod(enumVal, "Reset", new ArrayList(), env, foreachStmt.m_expr.Pos);
      YaccaiVal returnVal = InvokeYaccaiMethod(enumVal, "MoveNext", new ArrayList(), env, foreachStmt.m_expr.Pos);

      YEnv loopEnv = new YEnv(env);
      // The loop variable lives in a child env of env that is created once for the whole loop.
      loopEnv.Bind(foreachStmt.m_strIdentifier, new YaccaiVal(YaccaiType.NULL, null));
      while (!returnVal.IsFalseVal())
      {
        // Current is called as a method with no arguments.
        YaccaiVal valCurrent = InvokeYaccaiMethod(enumVal, "Current", new System.Collections.ArrayList(), env, foreachStmt.m_expr.Pos);
        loopEnv.Set(foreachStmt.m_strIdentifier, valCurrent);
        YaccaiVal valStmt = EvalStmt(foreachStmt.m_stmt, loopEnv);
        switch (valStmt.m_type)
        {
          case (YaccaiType.RETURN):
            return valStmt;
          case (YaccaiType.BREAK):
            return new YaccaiVal(YaccaiType.VOID, null);
        }
        returnVal = InvokeYaccaiMethod(enumVal, "MoveNext", new ArrayList(), env, foreachStmt.m_expr.Pos);
      }
      return new YaccaiVal(YaccaiType.VOID, null);
    }

    /*switch(x)
    {
      label: 
    * }
    */
    public YaccaiVal EvalStmtSwitch(Stmt st, YEnv env)
    {
      // Evaluates the switch value, which may be only INT, DOUBLE or CHAR. It then scans the
      // labels in order for the first case equal to the value, remembering a default label on the
      // way. The statement list must begin with a label.
      SwitchStmt stSwitch = (SwitchStmt)(st.Contents);

      YaccaiVal switchExprVal = EvalExpr(stSwitch.m_expr, env);

      if (switchExprVal.m_type != YaccaiType.INT &&
        switchExprVal.m_type != YaccaiType.DOUBLE &&
        switchExprVal.m_type != YaccaiType.CHAR)
      {
        RuntimeError(stSwitch.m_expr.Pos, "Switch statement does not allow this type of expression");
      }
      int i = 0;
      Stmt s;
      YaccaiVal caseVal;
      System.Collections.ArrayList argsValues = new ArrayList();
      int nDefault = -1;
      if (stSwitch.m_stmtList.Count == 0)
        return new YaccaiVal(YaccaiType.VOID, null);
      for (i = 0; i < stSwitch.m_stmtList.Count; i++)
      {
        s = stSwitch.m_stmtList[i];
        if (i == 0)
        {
          if (s.Kind != StmtKind.LabelDeclaration)
          {
            RuntimeError(s.Pos, "Label declaration required for Switch statement");
          }
        }
        if (s.Kind == StmtKind.LabelDeclaration)
        {
          LabelDeclStmt labelDecl = (LabelDeclStmt)(s.Contents);
          argsValues.Clear();
          argsValues.Add(switchExprVal);
          // A label with no expression is the default. Its position is remembered and scanning
          // goes on.
          if (labelDecl.m_expr == null)
          {
            nDefault = i;
            continue;
          }
          caseVal = EvalExpr(labelDecl.m_expr, env);
          argsValues.Add(caseVal);
          // Cases are compared with EvalOperatorEqEq, so an INT switch value of 2 matches a DOUBLE
          // case of 2.0.
          YaccaiVal matchVal = EvalOperatorEqEq(argsValues, env, labelDecl.m_expr.Pos);
          if (!matchVal.IsFalseVal())
            break;
        }
      }
      if (i >= stSwitch.m_stmtList.Count)
      {
        // No case matched: run from the default label, if there is one.
        if (nDefault < 0)
          return new YaccaiVal(YaccaiType.VOID, null);
        i = nDefault;
      }
      LinkedList<Stmt> stmtListExecute = new LinkedList<Stmt>();
      int j;
      // Execution starts after the chosen label and runs to the end of the list. Later labels are
      // no-ops, so without break control falls into the next case. For example, with labels 1, 2
      // and default and a value of 2, the statements after 2 and after default both run.
      for (j = i + 1; j < stSwitch.m_stmtList.Count; j++)
      {
        s = stSwitch.m_stmtList[j];
        stmtListExecute.Add(s);
      }
      YaccaiVal valResult = EvalStmtList(stmtListExecute, env);
      // BREAK is consumed here; RETURN and CONTINUE pass on to the enclosing call or loop.
      if (valResult.m_type == YaccaiType.RETURN || valResult.m_type == YaccaiType.CONTINUE)
        return valResult;
      else if (valResult.m_type == YaccaiType.BREAK)
      {
        return new YaccaiVal(YaccaiType.VOID, null);
      }
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Returns the highest group number in the pattern. On a platform whose name contains Unix, a
    /// nonzero result is raised by one.
    /// </summary>
    private int GetRegexMaxGroupNum(string strPattern)
    {
      
      Regex r=new Regex(strPattern);
      int[] grpNums=r.GetGroupNumbers();
      int max=0;
      foreach(int i in grpNums)
      {
        if(i>max)
          max=i;
      }
      //MONO special case
      if (Environment.OSVersion.Platform.ToString().Contains("Unix"))
      {
        if(max>0)return max+1;
      }
      return max;
    }
    /// <summary>
    /// Parses one expression without evaluating it. A thrown parse error or a null result exits
    /// through RuntimeError, and a parse that reports failure returns null.
    /// </summary>
    private Expr ExprFromString(string strExpr)
    {
      YaccaiLexer yLex = new YaccaiLexer(new Antlr.Runtime.ANTLRStringStream(strExpr));
      CommonTokenStream yTokenStm = new CommonTokenStream(yLex);
      YaccaiParser yaccaiParser = new YaccaiParser(yTokenStm);
      yaccaiParser.StrInputFileName = "YaccaiEvaluator.cs";
      Expr inputExpr=null;
      try
      {
        inputExpr = yaccaiParser.expression();
      }
      catch (Exception e)
      {
        System.Console.WriteLine(e.Message);
        RuntimeError(new SrcPos("YaccaiEvaluator.cs:ExprFromString", 1, 0), "Parse failed");
      }
      if (yaccaiParser.IsSuccessParse())
      {
        if (inputExpr == null)
        {
          RuntimeError(new SrcPos("YaccaiEvaluator.cs:ExprFromString", 2, 0), "Parse failed");
        }

        return inputExpr;
      }
      else
        return null;
    }
    /// <summary>
    /// Console dump of a match attempt: the pattern, each group's text, the group-to-variable map
    /// and a binding table.
    /// </summary>
    private void PrintBinding(string strPattern, Hashtable h, Match aMatch,Hashtable hGroupIdVar)
    {
      Console.WriteLine("pattern = {0}",strPattern);
      Console.WriteLine("MaxIndex = {0}",GetRegexMaxGroupNum(strPattern));
      Console.WriteLine();
      for (int i = 0; i < aMatch.Groups.Count; i++)
      {
        Console.WriteLine("{0} => {1}", i,aMatch.Groups[i].ToString());
      }
      Console.Write("\n{");
      foreach (int i in hGroupIdVar.Keys)
      {
        Console.Write("{0} => {1}, ", i,hGroupIdVar[i]);
      }
      Console.WriteLine("}");
      Console.Write("{");
      foreach (string s in h.Keys)
      {
        Console.Write("{0} => {1}, ", s,h[s]);
      }
      Console.WriteLine("}");
    }
    /// <summary>
    /// Matches a String subject against each alternative in turn. An alternative's pieces become
    /// regex groups one by one after a leading ^, and after each piece the pattern so far must
    /// match. Captures record which group fills which variable. When the whole pattern matches with
    /// a final $, the captured text is written into the variables and the alternative's statement
    /// runs in its own env. An empty alternative list gives VOID.
    /// </summary>
    private YaccaiVal EvalStmtMatch(Stmt st, YEnv env)
    {
      MatchStmt stMatch = (MatchStmt)(st.Contents);
      YaccaiVal valStr = EvalExpr(stMatch.m_subjectExpr, env);

      if (!(InstanceOfClass(valStr,"String",env)))
      {
        RuntimeError(stMatch.m_subjectExpr.Pos,"Invalid argument type for match expression (string required)");
      }

      string strVal = (string)((YObject)valStr.m_contents).GetMemberEx("2contents", env); 
      if (stMatch.m_targetList.Count <= 0)
        return new YaccaiVal(YaccaiType.VOID, null);
      string strPattern="";
      string strRegexTemp = "";
      Hashtable hGroupIdVarName = new Hashtable();
      YaccaiMatchPair pair;
      
      int j;
      // nMaxGrpIndx holds the number the next outer group will get. Group 0 is the whole match, so
      // it starts at 1.
      int nMaxGrpIndx = 1;
      for (int i = 0; i < stMatch.m_targetList.Count; i++)
      {
        pair = stMatch.m_targetList[i];
        LinkedList<Expr> lsExpr = pair.m_exprList;
        strPattern = "^";
        int nRegexNum = 0;
        hGroupIdVarName.Clear();
        // Each alternative gets its own child env, so variables bound while trying it are dropped
        // if it fails.
        YEnv matchEnv = new YEnv(env);
        bool bMatch = true;
        nMaxGrpIndx = 1;
        for (j = 0; j < lsExpr.Count; j++)
        {
          Expr eRegex = lsExpr[j];
          ExprRegexExpr eExpr = (ExprRegexExpr)(eRegex.Contents);
          YaccaiVal valRegex = null;
          
          if (eExpr.m_expr != null)
          {
            bool bNonGroup=true;
            // A StopEvalExpr around a variable marks a capture target, and it must wrap a plain
            // variable name.
            if (eExpr.m_expr.Type == ExprType.StopEvalExpr)
            {
              bNonGroup = false;
              Expr nestExpr = (Expr)eExpr.m_expr.Contents;
              if (nestExpr == null || nestExpr.Type != ExprType.Var)
              {
                RuntimeError(eExpr.m_expr.Pos,
                  "Invalid expression for 'match'");
              }
              string strNestVarName = (string)nestExpr.Contents;
              valRegex = matchEnv.Lookup(strNestVarName);
              // An unknown name is bound here as a String holding \w and its group is recorded, so
              // the piece becomes a word capture.
              if (valRegex.m_type == YaccaiType.NOT_FOUND)
              {
                valRegex = NativeObjects.YStringObject("\\w");
                matchEnv.Bind(eExpr.m_expr.Contents.ToString(), valRegex);
                hGroupIdVarName.Add(nMaxGrpIndx, strNestVarName);
              }
              else
              {
                string tempStoreVarName = strNestVarName;
                // A variable already captured in this alternative has its text under the key "?
                // regex " plus its name. That text is then matched literally, so a repeat must
                // equal the first capture. A known variable without captured text starts a new
                // capture, with a pattern chosen by its type.
                if (matchEnv.GetBindings().ContainsKey("? regex " + tempStoreVarName))
                {
                  valRegex = NativeObjects.YStringObject((string)(matchEnv.GetBindings()["? regex " + tempStoreVarName]));
                  bNonGroup = true;
                }else
                {
                  //OldGroup, but real expr is unknown
                  hGroupIdVarName.Add(nMaxGrpIndx, strNestVarName);
                }
              }
            }
            else if (eExpr.m_expr.Type == ExprType.Var)
            {
              if (matchEnv.GetBindings().ContainsKey("? regex " + (string)(eExpr.m_expr.Contents)))
              {
                valRegex = NativeObjects.YStringObject((string)(matchEnv.GetBindings()["? regex " + (string)(eExpr.m_expr.Contents)]));
              }
              else
                valRegex = EvalExpr(eExpr.m_expr, env);
            }
            else
            {
              valRegex = EvalExpr(eExpr.m_expr, env);
            }
            // A literal value becomes its escaped text followed by optional white space, so a
            // literal 42 adds (42\s*). A capture uses a generic pattern for its type: signed
            // digits for INT, signed digits around a point for DOUBLE, one non-space character for
            // CHAR, and a word for String.
            switch (valRegex.m_type)
            {
              case (YaccaiType.INT):
                if (bNonGroup) 
                  strRegexTemp = "(" + Regex.Escape(((int)valRegex.m_contents).ToString()) + "\\s*)";
                else
                  strRegexTemp = "((\\+|-)?\\d+\\s*)";
                break;
              case (YaccaiType.DOUBLE):
                if (bNonGroup) 
                  strRegexTemp = "(" + Regex.Escape(((double)valRegex.m_contents).ToString()) + "\\s*)";
                else
                  strRegexTemp = "((\\+|-)?\\d*\\.\\d*\\s*)";
                break;
              case (YaccaiType.CHAR):
                if (bNonGroup) 
                  strRegexTemp = "(" + Regex.Escape(((char)valRegex.m_contents).ToString()) + "\\s*)";
                else
                  strRegexTemp = "(\\S\\s*)";
                break;
              case (YaccaiType.OBJECT):
                if (!InstanceOfClass(valRegex, "String", env))
                {
                  RuntimeError(eExpr.m_expr.Pos, "Only String is allowed for matching");
                }
                string strReg = (string)((YObject)valRegex.m_contents).GetMemberEx("2contents", env);
                if (bNonGroup)
                  strRegexTemp = "(" + Regex.Escape(strReg) + "\\s*)";
                else
                  strRegexTemp = "(\\w+\\s*)";
                break;
              default:
                RuntimeError(eExpr.m_expr.Pos, "Invalid argument type for Match");
                break;
            }
          
          }else
          {
            // A piece with no expression adds . for any one character and no group; a star
            // operator then makes it .*.
            strPattern += ".";
            strRegexTemp = "";
          }
          string strPrefix = "";
          if (nRegexNum > 0) strPrefix = "";
          // The piece's operator adds *, ? or + after its group.
          switch (eExpr.m_opType)
          {
            case (RegexOpType.Star):
              strPattern += strPrefix + strRegexTemp + "*";
              break;
            case (RegexOpType.Question):
              strPattern += strPrefix + strRegexTemp + "?";
              break;
            case (RegexOpType.Plus):
              strPattern += strPrefix + strRegexTemp + "+";
              break;
            default:
              strPattern += strPrefix + strRegexTemp;
              break;
          }
          nRegexNum++;
          // The pattern so far is anchored only by ^, so it must match a prefix of the subject.
          // The first piece that fails rejects this alternative.
          if (!Regex.IsMatch(strVal, strPattern))
          {
            bMatch = false;
            break;
          }
          
          Match aMatch = Regex.Match(strVal, strPattern);
          // Groups.Count is the highest group number plus one, so it is the number the next
          // piece's outer group will get. An INT capture adds two groups, since its sign is a
          // group too.
          nMaxGrpIndx = aMatch.Groups.Count;
         
          // Recorded captures are read from the latest match, and only the first text seen for a
          // name is kept.
          foreach (int key in hGroupIdVarName.Keys)
          {
            string strVarName=(string)hGroupIdVarName[key];
            string strMatchedStr = aMatch.Groups[key].ToString();
            // TrimEnd and TrimStart with an empty array remove white space, dropping the \s* that
            // each group includes.
            strMatchedStr=strMatchedStr.TrimEnd(new char[0]);
            strMatchedStr = strMatchedStr.TrimStart(new char[0]);
            if (!matchEnv.GetBindings().ContainsKey("? regex " + strVarName))
              matchEnv.GetBindings().Add("? regex " + strVarName, strMatchedStr);
          }
        }
        // After the last piece, $ anchors the end, so the whole subject must match.
        if (bMatch)
        {
          strPattern += "$";
          if (Regex.IsMatch(strVal, strPattern))
          {
            foreach (int indx in (hGroupIdVarName.Keys))
            {
              string strVarName = (string)hGroupIdVarName[indx];
              string strRegexVal=(string)(matchEnv.GetBindings()["? regex " + strVarName]);
              YaccaiVal matchedVar=matchEnv.Lookup(strVarName);
              // Each captured variable is overwritten in place with its text parsed to the
              // variable's type, so an INT given "12" becomes 12. If parsing an INT fails, details
              // are printed and the process exits. A String variable gets new 2contents, and
              // another object takes a new String's contents.
              switch (matchedVar.m_type)
              {
                case(YaccaiType.INT):
                  try 
                  { 
                    matchedVar.m_contents = int.Parse(strRegexVal); 
                  }
                  catch(Exception er)
                  {
                    Console.WriteLine(er.Message);
                    Console.WriteLine("strValue = {0}, strVal = {1}",strRegexVal,strVal);
                    Console.WriteLine("expr = {0}",stMatch.m_subjectExpr);
                    Console.WriteLine(stMatch);
                    Environment.Exit(1);
                  } 
                  break;
                case(YaccaiType.DOUBLE):
                  matchedVar.m_contents = double.Parse(strRegexVal); 
                  break;
                case(YaccaiType.CHAR):
                  matchedVar.m_contents = char.Parse(strRegexVal); 
                  break;
                case(YaccaiType.OBJECT):
                  if (InstanceOfClass(valStr, "String", matchEnv))
                  {
                    if (InstanceOfClass(matchedVar, "String", matchEnv))
                    {
                      ((YObject)matchedVar.m_contents).m_instanceVars["2contents"] = strRegexVal;
                    }
                    else
                      matchedVar.m_contents = NativeObjects.YStringObject( strRegexVal).m_contents;
                  }
                  break;
              }
            }
            
            //valReset
            foreach (string s2 in hGroupIdVarName.Values)
            {
              // The temporary "? regex " keys are removed before the body runs.
              string tempKey="? regex " + s2;
              if (matchEnv.GetBindings().ContainsKey(tempKey))
              {
                matchEnv.GetBindings().Remove(tempKey);
              }
            }

            // The first alternative whose whole pattern matches runs its statement in matchEnv and
            // ends the match with that result; if none matches, the result is VOID.
            YaccaiVal returnValue = EvalStmt(pair.m_stmt, matchEnv);
            return returnValue;
          }
        }
      }
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Evaluates one statement on top of the per-call stacks. It takes the main thread's execution
    /// turn and, when the top condition-check entry is true, checks the running plan's maintain
    /// condition. It then dispatches on the statement kind and releases the turn at the end. Blocks
    /// run in a child env.
    /// </summary>
    public YaccaiVal EvalStmt(Stmt st, YEnv env)
    {
      // Any statement clears the idle flag; ExecuteAgent sets it again before each message
      // delivery.
      m_bIdleWaitForMsg = false;

      bool bCheckMaintainCond = false;
      
      // The main thread takes the execution turn before its statement, then calls DeliverMessage
      // with env.
      if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
      {
        m_mutexExecutionTurn.WaitOne();
        m_bMainThreadExecutionTurn = true;
        DeliverMessage(env);
      }
      if (m_stkCheckCondition.Count > 0)
      {
        bCheckMaintainCond = m_stkCheckCondition.Peek();
      }
      if (bCheckMaintainCond)
      {
        ExprEnvPair ep = m_stkMaintainCond.Peek();
        Expr maintExpr = ep.m_expr;
        if (maintExpr != null)
        {
          YaccaiVal ysMaintVal = EvalExpr(maintExpr, ep.m_env);
          // A false maintain condition ends the plan body. The turn is released and a RETURN of
          // INT 0 is handed back, which EvalYPlan unwraps to 0.
          if (ysMaintVal.IsFalseVal())
          {
            //Maintain condition not met: leave the plan
            if (IsYaccaiMainThread())
            {
              m_bMainThreadExecutionTurn = false;
              m_mutexExecutionTurn.ReleaseMutex();
            }
            return new YaccaiVal(YaccaiType.RETURN, new YaccaiVal(YaccaiType.INT, 0));
          }
        }
      }
      YaccaiVal valResult = null;
      switch (st.Kind)
      {
        // break is allowed only when the frame's break level is above zero, that is, when a loop
        // or switch of this call encloses it. Otherwise details are printed and the run stops.
        case (StmtKind.Break):
          if (m_stkBreakLevel.Peek() > 0)
            valResult = new YaccaiVal(YaccaiType.BREAK, null, YaccaiAccessType.Public);
          else
          {
            Console.WriteLine("Agent{0}: Error while executing {1}", m_nMyProcId, st);
            Console.WriteLine("Agent{2}: stkBreakLevel.Peed() = {0}, count = {1}, evalRemote = {3}", m_stkBreakLevel.Peek(),
              m_stkBreakLevel.Count, m_nMyProcId, m_bEvalRemote);
            RuntimeError(st.Pos, "Break statement not allowed here");
          }
          break;
        case (StmtKind.Continue):
          if (m_stkContinueLevel.Peek() > 0) 
            valResult = new YaccaiVal(YaccaiType.CONTINUE, null, YaccaiAccessType.Public);
          else
            RuntimeError(st.Pos, "Continue statement not allowed here");
          break;
        case (StmtKind.Block):
          valResult = EvalStmtList((LinkedList<Stmt>)st.Contents, new YEnv(env));
          break;
        case (StmtKind.Expression):
          valResult = EvalExpr((Expr)st.Contents, env);
          break;
        case (StmtKind.Return):
          // A return with no expression yields RETURN with null contents, which callers turn into
          // VOID.
          if (st.Contents != null)
          {
            Expr eExpr = (Expr)st.Contents;
            if (eExpr == null)
            {
              valResult = new YaccaiVal(YaccaiType.RETURN, null);
            }
            else
            {
              YaccaiVal v = EvalExpr(eExpr, env);
              valResult = new YaccaiVal(YaccaiType.RETURN, v);
            }
          }
          else
            valResult = new YaccaiVal(YaccaiType.RETURN, null);
          break;
        case (StmtKind.If):
          valResult = EvalStmtIf(st, env);
          break;
        case (StmtKind.For):
          valResult = EvalStmtFor(st, env);
          break;
        case (StmtKind.ForEach):
          valResult = EvalStmtForeach(st, env);
          break;
        case (StmtKind.While):
          valResult = EvalStmtWhile(st, env);
          break;
        case (StmtKind.DoWhile):
          valResult = EvalStmtDoWhile(st, env);
          break;
        case (StmtKind.Switch):
          valResult = EvalStmtSwitch(st, env);
          break;
        case (StmtKind.Match):
          valResult = EvalStmtMatch(st, env);
          break;
        case (StmtKind.PlanPar):
        case (StmtKind.PlanAnd):
        case (StmtKind.PlanOr):
          // and stops at the first false value, or at the first true one, par runs them all.
          valResult = new YaccaiVal(YaccaiType.VOID, null);
          // The last evaluated plan's value becomes the statement's value, and an empty list gives
          // VOID.
          foreach (Expr planExpr in (LinkedList<Expr>)st.Contents)
          {
            valResult = EvalExpr(planExpr, env);
            if ((st.Kind == StmtKind.PlanAnd && valResult.IsFalseVal()) ||
              (st.Kind == StmtKind.PlanOr && !valResult.IsFalseVal()))
              break;
          }
          break;
        case (StmtKind.Nop):
        case (StmtKind.LabelDeclaration):
          valResult = new YaccaiVal(YaccaiType.VOID, null);
          //Do nothing, its for switch decl 
          break;
        default:
          RuntimeError(st.Pos, "Invalid statement");
          break;
      }
      // The turn is released at the end of every statement, nested ones included. So the next
      // statement on the main thread acquires it again and delivers messages first.
      if (IsYaccaiMainThread() && m_bMainThreadExecutionTurn)
      {
        m_bMainThreadExecutionTurn = false;
        m_mutexExecutionTurn.ReleaseMutex();
      }
      return valResult;
    }
    //expr/create
    public YaccaiVal EvalExprCreate(Expr e, YEnv env)
    {
      // Starts a new interpreter process that runs an agent class on a host, passing it the port
      // manager's address and the creation arguments.
      ExprCreate exprCreate = (ExprCreate)e.Contents;
      System.Collections.ArrayList argsExpr = EvalExprYLinkedList(exprCreate.m_exprList, env);

      // The first argument is the new agent's rank and must be an INT. The rest are marshalled to
      // strings and appended to the command line.
      if (argsExpr.Count < 1)
        RuntimeError(e.Pos, "Agent ID required");
      string strHostName = null;
      if (exprCreate.m_exprHostname != null)
      {
        YaccaiVal srcHost = EvalExpr(exprCreate.m_exprHostname, env);
        YObject objSrcHost = (YObject)srcHost.m_contents;
        strHostName = (string)objSrcHost.GetMemberEx("2contents", env);
      }
      else
      {
        strHostName = "localhost";
      }
      string strPortNum = null;
      // A host written as host:dir is split at its colons. The first part is the host, and the
      // second is the directory that replaces the class file's own directory.
      if (strHostName.Contains(":"))
      {//host:path
        string[] arrHostPort = strHostName.Split(':');
        strHostName = arrHostPort[0];
        strPortNum = arrHostPort[1];
      }
      YaccaiVal vProcId = (YaccaiVal)(argsExpr[0]);
      argsExpr.RemoveAt(0);
      if (vProcId.m_type != YaccaiType.INT)
        RuntimeError(e.Pos, "Agent ID must be integer");

      int nProcId = (int)(vProcId.m_contents);
      
      YaccaiVal classVal = env.LookupClass(exprCreate.m_agentClassName);
      if (classVal.m_type == YaccaiType.NOT_FOUND)
      {
        RuntimeError(e.Pos, "Agent class " + exprCreate.m_agentClassName + " not found");
      }
      YClass cl=(YClass)classVal.m_contents;

      FileLookup fl=new FileLookup();
      string strFileName=fl.LookupFile(cl.m_strFileName);
      strFileName = Path.GetFullPath(strFileName);
      if (strPortNum == null)
      {
        strPortNum = strFileName;
      }else
      {
        // For example, "node2:/work" with the class file /home/u/a.yac gives the host node2 and
        // the path /work/a.yac where the separator is /.
        strPortNum = strPortNum + "" + Path.DirectorySeparatorChar + Path.GetFileName(strFileName);
      }

      ArrayList lstStrArg = new System.Collections.ArrayList();
      foreach (YaccaiVal v in argsExpr)
      {
        lstStrArg.Add(v.Marshall().ToString());
      }

      int nNewProcId = nProcId;
      Process procMpiInterpreter = new Process();
      procMpiInterpreter.StartInfo.UseShellExecute = false;
      // On a platform whose string contains Unix, the child is started through ssh on the host.
      // Otherwise it goes through YIOConnector.exe with the host and m_nIOConnectorPort.
      if (System.Environment.OSVersion.ToString().Contains("Unix"))
      {
        procMpiInterpreter.StartInfo.FileName = "ssh";
        procMpiInterpreter.StartInfo.Arguments = strHostName + " ";
      }
      else
      {
        procMpiInterpreter.StartInfo.FileName = "YIOConnector.exe";
        procMpiInterpreter.StartInfo.Arguments = strHostName + " " + m_nIOConnectorPort + " ";
      }
      // The child interpreter gets its rank, the port-manager address and port, the connector
      // port, the agent class name and the path of the class's file.
      procMpiInterpreter.StartInfo.Arguments += "yaccai.exe ";
      procMpiInterpreter.StartInfo.Arguments += "-rank " + nNewProcId+" ";
      procMpiInterpreter.StartInfo.Arguments += "-pma " + m_strPortMgrAddr + " ";
      procMpiInterpreter.StartInfo.Arguments += "-pmp " + m_nPortMgrPort + " ";
      procMpiInterpreter.StartInfo.Arguments +="-yiop "+m_nIOConnectorPort+" ";
      procMpiInterpreter.StartInfo.Arguments += "-m " + exprCreate.m_agentClassName + " ";
      procMpiInterpreter.StartInfo.Arguments += strPortNum;

      foreach (string s in lstStrArg)
      {
        procMpiInterpreter.StartInfo.Arguments += " " + s;
      }
      // Kept so ExecuteFileInput can wait for it. The result is the local process id, not the
      // agent's rank.
      m_arrChildProcesses.Add(procMpiInterpreter);
      procMpiInterpreter.Start();
      

      return new YaccaiVal(YaccaiType.INT, procMpiInterpreter.Id);
      
    }

    /// <summary>
    /// Runs this process as an agent. It parses the file and the two libraries into a fresh global
    /// env, switches to agent mode and builds the agent object of the named class. It then runs the
    /// act plan once and keeps delivering messages for the rest of the process's life. A missing
    /// class or act binding prints an error and exits with status 1.
    /// </summary>
    public void ExecuteAgent(string strFileName, string strAgentClsName, System.Collections.ArrayList args)
    {
      LinkedList<Stmt> stmList = ParseFileInput(strFileName);
      // Pushed first, so that statements run outside any call, such as member initializers, find a
      // false condition-check entry.
      m_stkCheckCondition.Push(false);
      if (stmList == null) return;

      YEnv globalEnv = new YEnv();

      RegisterNativeObjects(globalEnv);
      EvalFileInput(stmList, globalEnv);
      EvalFileInput(ParseFileInput("Array.yac"), globalEnv);
      EvalFileInput(ParseFileInput("ColOps.yac"), globalEnv);

      System.Collections.ArrayList arrParent = new ArrayList();
      arrParent.Add(NativeObjects.YObject());

      YaccaiVal 
        yAgentCls=globalEnv.LookupClass(strAgentClsName);
      if (yAgentCls.m_type == YaccaiType.NOT_FOUND)
      {
        Console.WriteLine("Error: class " + strAgentClsName + " not found");
        Environment.Exit(1);
      }
      m_bAgent = true;
      AgentInit();
      YClass cls = (YClass)(yAgentCls.m_contents);
      ArrayList lstVal = new ArrayList();
      // Constructor arguments are the rank as an INT, then each extra argument as a String. With
      // two extras, the constructor key is the class name followed by 3.
      lstVal.Add(new YaccaiVal(YaccaiType.INT, m_nMyProcId));
      int i = 0;
      for (i = 0; i < args.Count; i++)
      {
        lstVal.Add(NativeObjects.YStringObject((string)args[i]));
      }
      YaccaiVal yAgentVal = CreateYObject(cls, lstVal, globalEnv, 
        new SrcPos("ExecuteAgent:CreateYObject",0,0));
      // Binding 2this in the global env makes the agent object the this value for code evaluated
      // there.
      globalEnv.Bind("2this", yAgentVal);
      m_gYEnv = globalEnv;
      // Signals that m_gYEnv now holds the agent's global env.
      m_gYEnvReadyEvent.Set();

      // An act binding must be reachable from the global env and hold a plan. It runs once with no
      // arguments.
      YaccaiVal valAct = globalEnv.Lookup("act");
      if (valAct.m_type == YaccaiType.NOT_FOUND)
      {
        Console.WriteLine("Error: act plan not found");
        Environment.Exit(1);
      }
      IntrinsicPlan iplanAct = (IntrinsicPlan)(valAct.m_contents);
      EvalYPlan(valAct, new ArrayList(), globalEnv,iplanAct.m_pos);
      
      
      // After act returns, the agent only delivers messages, setting the idle flag before each
      // round. The loop has no exit, so the process ends only through Exit or a runtime error.
      while (true)
      {
        m_bIdleWaitForMsg = true;
        DeliverMessage(globalEnv);
      }
    }
    #endregion
  }
}
