/*
 * Native functions that scripts call by name, plus the registration of the built-in global names.
 * Each Nt method receives the evaluated arguments with the receiver or this value at index 0 and
 * returns a YaccaiVal. A failure comes back as a RUNTIME_ERROR value, which the evaluator's call
 * paths turn into a runtime error at the call site. The Peer methods keep a TCP socket and one
 * line reader in the receiving object's instance vars, and give up the main thread's
 * execution-turn mutex while they block. The remaining helpers resolve hosts, read socket lines,
 * parse expressions from text and convert single values to and from a numbered text form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

using Antlr.Runtime;

namespace Yaccai
{
  partial class YEvaluator
  {
    /// <summary>
    /// Prints the current call stack, innermost call first, and returns VOID.
    /// </summary>
    public YaccaiVal NtPrintStackTrace(System.Collections.ArrayList args, YEnv env)
    {
      PrintStackTrace(m_callStack);
      return new YaccaiVal(YaccaiType.VOID);
    }
    /// <summary>
    /// Ends the process with the INT status code given as the only script argument. Exactly two
    /// entries are expected: the receiver and the code.
    /// </summary>
    public YaccaiVal NtEnvironment_Exit(System.Collections.ArrayList args, YEnv env)
    {
      if (args.Count != 2)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument number");
      }
      // args[0] holds the receiver, so the script's first argument is args[1].
      YaccaiVal arg1 = (YaccaiVal)args[1];
      if (arg1.m_type != YaccaiType.INT)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument type for Exit");
      }
      int nStatusCode = (int)arg1.m_contents;
      System.Environment.Exit(nStatusCode);
      return new YaccaiVal(YaccaiType.VOID, null);
    }
    /// <summary>
    /// Pauses the calling thread for the given number of milliseconds. At least two entries are
    /// needed and later ones are ignored; the value is cast straight to int, so it must be an INT.
    /// </summary>
    public YaccaiVal NtSleep(System.Collections.ArrayList args, YEnv env)
    {
      if(args.Count<2)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR,"Invalid argument number for Sleep");
      YaccaiVal val = (YaccaiVal)args[1];
      int nInterval=(int)val.m_contents;
      Thread.Sleep(nInterval);
      return new YaccaiVal(YaccaiType.VOID, null);
    }

    #region operators/ExprVal

    /// <summary>
    /// Native == for objects. Both values must have the same type. The result is INT 1 only for two
    /// OBJECT values wrapping the same contents reference, so any other pair of equal types yields
    /// 0.
    /// </summary>
    public YaccaiVal NtObjectOperatorEqEq(System.Collections.ArrayList args, YEnv env)
    {
      if (args.Count != 2)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument number for operator==");
      }
      YaccaiVal objVal = (YaccaiVal)args[0];
      YaccaiVal objVal2 = (YaccaiVal)args[1];
      if (objVal.m_type != objVal2.m_type)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Could not compare 2 different types");
      }
      if (objVal.m_type == YaccaiType.OBJECT && objVal2.m_type == YaccaiType.OBJECT && objVal.m_contents == objVal2.m_contents)
      {
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      return new YaccaiVal(YaccaiType.INT, 0);
    }
    /// <summary>
    /// Native != for objects: INT 1 only for two OBJECT values with different contents references.
    /// Equal non-object types yield 0, and different types are an error value.
    /// </summary>
    public YaccaiVal NtObjectOperatorDiff(System.Collections.ArrayList args, YEnv env)
    {
      if (args.Count != 2)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument number for operator !=");
      }
      YaccaiVal objVal = (YaccaiVal)args[0];
      YaccaiVal objVal2 = (YaccaiVal)args[1];
      if (objVal.m_type != objVal2.m_type)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Could not compare 2 different types");
      }
      if (objVal.m_type == YaccaiType.OBJECT && objVal2.m_type == YaccaiType.OBJECT && objVal.m_contents != objVal2.m_contents)
      {
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      return new YaccaiVal(YaccaiType.INT, 0);
    }
    #endregion
    /// <summary>
    /// InstanceOf(value, Class): args[1] is the value and args[2] must be a class value. The answer
    /// is INT 1 or 0 from InstanceOfClass with the class's name, so objects of subclasses count.
    /// </summary>
    public YaccaiVal NtInstanceOf(System.Collections.ArrayList args,YEnv env)
    {
      if (args.Count != 3)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid number of argument for InstanceOf");
      
      YaccaiVal objVal=(YaccaiVal)args[1],
                classVal=(YaccaiVal)args[2];
      if (!InstanceOfClass(classVal, "class", env))
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "ClassName required for argument 2 of InstanceOf");
      }
      string strClassName = ((YClass)classVal.m_contents).m_strName;
      if(InstanceOfClass(objVal,strClassName,env))
        return new YaccaiVal(YaccaiType.INT,1);
      else
        return new YaccaiVal(YaccaiType.INT,0);
    }
    
    //Native call : EvalExpr
    public YaccaiVal NtEvalExpr(System.Collections.ArrayList args, YEnv env)
    {
      // Parses the String argument as one expression and evaluates it in the env the caller
      // passes. A thrown parse error prints its message and returns an error value, and so does a
      // parse that reports failure.
      if (args.Count != 2)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid number of argument for EvalExpr");
      
      YaccaiVal exprVal = (YaccaiVal)args[1];
      if (exprVal.m_type != YaccaiType.OBJECT)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument type for EvalExpr");

      YObject exprObj = (YObject)exprVal.m_contents;
      // The text of a String object is held in its 2contents member.
      string strExprInput = (string)exprObj.GetMemberEx("2contents",env);
      YaccaiLexer yLex = new YaccaiLexer(new Antlr.Runtime.ANTLRStringStream(strExprInput));
      CommonTokenStream yTokenStm = new CommonTokenStream(yLex);
      YaccaiParser yaccaiParser = new YaccaiParser(yTokenStm);
      yaccaiParser.StrInputFileName = "NativeFuncs.cs";
      Expr inputExpr = null;
      try
      {
        inputExpr = yaccaiParser.yaccai_expr();
      }
      catch(Exception e)
      {
        System.Console.WriteLine(e.Message);
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR,"Parse error for input expression");
      }
      if (yaccaiParser.IsSuccessParse())
      {
        YaccaiVal val = EvalExpr(inputExpr, env);
        return val;
      }
      else
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Error while evaluating embedded expression");
      }
    }
    
    /// <summary>
    /// Returns the rank set through SetMyRank.
    /// </summary>
    public YaccaiVal NtGetRank(System.Collections.ArrayList args,YEnv env)
    {
      return new YaccaiVal(YaccaiType.INT, m_nMyProcId);
    }

    /// <summary>
    /// Peer constructor. It opens a TCP connection to the host named by the String argument on the
    /// INT port. It stores the socket, one line reader over it, and the local and remote host and
    /// port in the object's instance vars. A failed resolve or connect closes the socket and
    /// returns an error value carrying the exception's message.
    /// </summary>
    public YaccaiVal Nt_Peer_Peer(System.Collections.ArrayList args, YEnv env)
    {
      YaccaiVal thisArg = (YaccaiVal)args[0];
      YaccaiVal arg1 = (YaccaiVal)args[1],
                arg2 = (YaccaiVal)args[2];
      if (arg1.m_type != YaccaiType.OBJECT || arg2.m_type != YaccaiType.INT)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid type for Peer");
      }
      
      int nPort = (int)arg2.m_contents;
      YObject hostObj = (YObject)arg1.m_contents,
              thisObj = (YObject)thisArg.m_contents;
      string strHostName=(string)hostObj.GetMemberEx("2contents",env);
      Socket localSock = null;
      try
      {
        localSock=new Socket(System.Net.Sockets.AddressFamily.InterNetwork,SocketType.Stream, ProtocolType.Tcp);
        System.Net.IPHostEntry ipAdd = Dns.GetHostEntry(strHostName);
        if (ipAdd != null)
        {
          // Only the first resolved address is tried.
          IPAddress remoteAdd = ipAdd.AddressList[0];
          localSock.Connect(new IPEndPoint(remoteAdd, nPort));

          thisObj.m_instanceVars["2Sock"] = localSock;
          // One reader is kept for the socket's lifetime. A StreamReader buffers ahead, so a
          // reader made per call could swallow lines meant for the next Recv.
          thisObj.m_instanceVars["2Reader"] = new StreamReader(new NetworkStream(localSock));
          thisObj.m_instanceVars["LocalHost"] = NativeObjects.YStringObject(Dns.GetHostName());
          thisObj.m_instanceVars["LocalPort"] = new YaccaiVal(
            YaccaiType.INT,((IPEndPoint)localSock.LocalEndPoint).Port);

          thisObj.m_instanceVars["Host"] = NativeObjects.YStringObject(strHostName);
          thisObj.m_instanceVars["Port"] = new YaccaiVal(YaccaiType.INT, nPort);
        }
      }
      catch (Exception er)
      {
        if (localSock != null)
          localSock.Close();
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, er.Message);
      }
      // The constructor returns the receiver itself.
      return thisArg;
    }
    /* Send string */
    public YaccaiVal Nt_Peer_Send(System.Collections.ArrayList args, YEnv env)
    {
      // Sends the String argument as one line and returns INT 1, or prints the exception and
      // returns INT 0. A socket that reports itself disconnected is only noted on the console
      // before the attempt.
      YaccaiVal thisArg = (YaccaiVal)args[0];//this
      
      YObject yThisObj = (YObject)thisArg.m_contents;
      Socket sk=(Socket)yThisObj.GetMemberEx("2Sock",env);
      if (!sk.Connected)
        Console.WriteLine("disconnected");
      try
      {
        NetworkStream nwStm=new NetworkStream(sk);
        StreamWriter sw=new StreamWriter(nwStm);
        YaccaiVal arg1 = (YaccaiVal)args[1];
        string strMsg = (string)((YObject)arg1.m_contents).GetMemberEx("2contents", env);
        
        // While the write may block, the main thread gives up its execution turn, so another
        // thread waiting on the mutex can run. It takes the turn back once the line is flushed.
        if (IsYaccaiMainThread()&&m_bMainThreadExecutionTurn)
        {
          m_bMainThreadExecutionTurn = false;
          m_mutexExecutionTurn.ReleaseMutex();
        }
        sw.WriteLine(strMsg);
        sw.Flush();
        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      catch (Exception er) {
        // On failure the main thread also takes the turn back before returning.
        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }
        Console.WriteLine(er.Message);
        return new YaccaiVal(YaccaiType.INT, 0);
      }
    }
    /// <summary>
    /// Reads one line through the stored reader and returns it as a String. On an exception it
    /// prints the message and returns NULL. The execution turn is released around the blocking
    /// read, as in Send.
    /// </summary>
    public YaccaiVal Nt_Peer_Recv(System.Collections.ArrayList args, YEnv env)
    {
      YaccaiVal thisArg = (YaccaiVal)args[0];//this
      
      YObject yThisObj = (YObject)thisArg.m_contents;
      Socket sk=(Socket)yThisObj.GetMemberEx("2Sock",env);
      try
      {
        StreamReader sr = (StreamReader)yThisObj.GetMemberEx("2Reader", env);
        
        if (IsYaccaiMainThread() && m_bMainThreadExecutionTurn)
        {
          m_bMainThreadExecutionTurn = false;
          m_mutexExecutionTurn.ReleaseMutex();
        }
        string strMsg=sr.ReadLine();

        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }

        return NativeObjects.YStringObject(strMsg);
      }
      catch (Exception er)
      {
        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }
        Console.WriteLine(er.Message);
        return new YaccaiVal(YaccaiType.NULL, null);
      }
    }
    /// <summary>
    /// Closes the stored socket and turns an exception into an error value. The stored reader is
    /// left in the instance vars.
    /// </summary>
    public YaccaiVal Nt_Peer_Close(System.Collections.ArrayList args, YEnv env)
    {
      YaccaiVal thisArg = (YaccaiVal)args[0];
      YObject yThisObj = (YObject)thisArg.m_contents;
      Socket sk = (Socket)yThisObj.GetMemberEx("2Sock", env);
      try
      {
        sk.Close();
        return new YaccaiVal(YaccaiType.VOID, null);
      }
      catch (Exception er)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, er.Message);
      }
    }

    #region String
    /// <summary>
    /// Compares two String objects by their text with an ordinal, case-sensitive comparison, giving
    /// INT 1 or 0.
    /// </summary>
    public YaccaiVal Nt_String_Equals(System.Collections.ArrayList args, YEnv env)
    {
      YaccaiVal thisArg=(YaccaiVal)args[0],
                strOtherVal=(YaccaiVal)args[1];

      YObject thisObj = (YObject)thisArg.m_contents,
              strOtherObj = (YObject)strOtherVal.m_contents;

      string strThis = (string)thisObj.GetMemberEx("2contents", env);
      string strOther = (string)strOtherObj.GetMemberEx("2contents", env);
      if (strThis.Equals(strOther))
        return new YaccaiVal(YaccaiType.INT, 1);
      else
        return new YaccaiVal(YaccaiType.INT, 0);
    }

    /// <summary>
    /// Splits this String at every match of the argument, which is a regular expression, not plain
    /// text. For example, "a, b,c" split with ",\s*" gives a, b and c. The pieces become String
    /// objects, added in order to a new Array through its Add method.
    /// </summary>
    public YaccaiVal Nt_String_Split(System.Collections.ArrayList args, YEnv env)
    {
      YaccaiVal thisArg = (YaccaiVal)args[0],
                strOtherVal = (YaccaiVal)args[1];

      YObject thisObj = (YObject)thisArg.m_contents,
              strOtherObj = (YObject)strOtherVal.m_contents;

      string strThis = (string)thisObj.GetMemberEx("2contents", env);
      string strOther = (string)strOtherObj.GetMemberEx("2contents", env);

      string[] arrArg = Regex.Split(strThis, strOther);

      if (arrArg == null)
        return new YaccaiVal(YaccaiType.NULL, null);

      ExprObjectAllocation expAlloc = new ExprObjectAllocation("Array",
        new LinkedList<Expr>(), new LinkedList<Expr>());
      // The Array is made by evaluating a synthetic new Array() expression, so the script-level
      // Array class and its constructor are used.
      Expr exprArray = new Expr(expAlloc,new SrcPos("NativeFuncs.cs",0,0));
      YaccaiVal vlArray =EvalExpr(exprArray, env);
      int i = 0;
      for (i = 0; i < arrArg.Length; i++)
      {
        YaccaiVal v = NativeObjects.YStringObject(arrArg[i]);
        ArrayList evArgs = new System.Collections.ArrayList();
        evArgs.Add(v);
        InvokeYaccaiMethod(vlArray,"Add",evArgs,env,new SrcPos("NativeFuncs.cs",0,0));
      }
      return vlArray;
    }
    #endregion

    #region "NativeObject registration"
    /// <summary>
    /// Binds the built-in global names in env and gives NativeObjects a reference to this
    /// evaluator. Console and Math wrap the C# types with no instance, so their static members are
    /// reached. Random wraps one instance made here, which every script use shares.
    /// </summary>
    private void RegisterNativeObjects(YEnv env)
    {
      NativeObjects.m_yEvaluator = this;
      env.Bind("Console", new YaccaiVal(YaccaiType.CSOBJ, new CSharpObject(typeof(System.Console), null)));
      env.Bind("Math", new YaccaiVal(YaccaiType.CSOBJ, new CSharpObject(typeof(System.Math), null)));

      env.Bind("Object", NativeObjects.YObjectClass());
      env.Bind("Array", NativeObjects.YArrayClass());
      env.Bind("String", NativeObjects.YStringClass());
      env.Bind("Environment", NativeObjects.YEnvironmentClass());

      env.Bind("Communicator",NativeObjects.YCommunicatorClass());
      env.Bind("YMessage",NativeObjects.YMsgClass());
      env.Bind("Peer",NativeObjects.YPeerClass());
      env.Bind("InstanceOf", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(new YDelFunc(NtInstanceOf)), YaccaiAccessType.Public));
      #region moreStdFunc
      env.Bind("Random", new YaccaiVal(YaccaiType.CSOBJ, new CSharpObject(typeof(System.Random), new Random())));
      #endregion
    }
    #endregion
    #region other helpers
    public void SetMyRank(int nRank)
    {
      m_nMyProcId = nRank;
    }

    /// <summary>
    /// Connects sk to the host's first address. A host with no addresses prints an error and exits
    /// with status 1.
    /// </summary>
    private void SocketConnect(Socket sk, string strHost, int nPort)
    {
      IPHostEntry hostEntry = Dns.GetHostEntry(strHost);
      IPAddress[] ipAdd = hostEntry.AddressList;
      if (ipAdd.Length <= 0)
      {
        Console.WriteLine("Error: Host {0} not found", strHost);
        Environment.Exit(1);
      }
      IPAddress remoteAdd = ipAdd[0];
      sk.Connect(new IPEndPoint(remoteAdd, nPort));
    }
    /// <summary>
    /// Reads one line from the socket a byte at a time, so that what follows it stays in the
    /// socket; null when the connection ends first.
    /// </summary>
    private string ReadLineFromSocket(Socket sk)
    {
      System.Text.StringBuilder sbLine = new System.Text.StringBuilder();
      byte[] buf = new byte[1];
      while (true)
      {
        // Receive returning 0 means the peer closed the connection.
        if (sk.Receive(buf) == 0)
          return null;
        // A trailing carriage return is trimmed, so CRLF and LF line endings read the same.
        if (buf[0] == '\n')
          return sbLine.ToString().TrimEnd('\r');
        // Each byte becomes one char by its numeric value.
        sbLine.Append((char)buf[0]);
      }
    }
    /// <summary>
    /// Parses the text as an expression and evaluates it in env. A thrown parse error or a null
    /// parse result exits through RuntimeError, and a parse that reports failure returns NULL.
    /// </summary>
    private YaccaiVal ExprValFromString(string strExpr, YEnv env)
    {
      YaccaiLexer yLex = new YaccaiLexer(new Antlr.Runtime.ANTLRStringStream(strExpr));
      CommonTokenStream yTokenStm = new CommonTokenStream(yLex);
      YaccaiParser yaccaiParser = new YaccaiParser(yTokenStm);
      yaccaiParser.StrInputFileName = "NativeFuncs.cs";
      
      Expr inputExpr=null;
      try
      {
         inputExpr = yaccaiParser.expression();
      }
      catch (Exception e)
      {
        System.Console.WriteLine("In function ExprValFromString @ YMpi.cs:");
        System.Console.WriteLine(e.Message);
        RuntimeError(new SrcPos("YMpi.cs:ExprValFromString", 1, 0), "Parse failed");
      }
      if (yaccaiParser.IsSuccessParse())
      {
        if (inputExpr == null)
        {
          RuntimeError(new SrcPos("YMpi.cs:ExprValFromString", 2, 0), "Parse failed");
        }

        YaccaiVal val = EvalExpr(inputExpr, env);
        return val;
      }
      else
      {
        return new YaccaiVal(YaccaiType.NULL, null);
      }

    }

    /// <summary>
    /// Encodes an INT, DOUBLE or CHAR as its type code followed by its text: INT 42 becomes "1 42"
    /// and CHAR a becomes "3 a". Every other type becomes "-1 ".
    /// </summary>
    private string GetStrToSend(YaccaiVal obj)
    {
      switch (obj.m_type)
      {
        case YaccaiType.INT:
          return ("1 " + obj.m_contents.ToString());
 
        case YaccaiType.DOUBLE:
          return ("2 "+obj.m_contents.ToString());

        case YaccaiType.CHAR:
          return ("3 " + obj.m_contents.ToString());

        default:
          return ("-1 ");
      }
    }
    /// <summary>
    /// Decodes a received line holding message type, source, value type and value text, separated
    /// by white space. For example, "0 3 1 42" stores source 3 in arrId[0] and yields INT 42. Value
    /// types 1 to 4 give INT, DOUBLE, CHAR and String, and any other gives NULL. Text with no such
    /// sequence stops with a runtime error.
    /// </summary>
    private YaccaiVal GetValueFromStrReceived(string strInput, int[] arrId)
    {
        string strArgpattern = "([0-9]+)\\s+([0-9]+)\\s+([0-9]+)\\s+(.*)";
        if (Regex.IsMatch(strInput, strArgpattern))
        {
          Match aMatch = Regex.Match(strInput,strArgpattern);
          int nMesgType = int.Parse(aMatch.Groups[1].ToString());
          int nSrc = int.Parse(aMatch.Groups[2].ToString());
          arrId[0] = nSrc;
          int nValType = int.Parse(aMatch.Groups[3].ToString());
          string strRightHandSide = aMatch.Groups[4].ToString();
          YaccaiVal valResult;
          switch (nValType)
          {
            case 1:
              // The Parse methods throw on text that does not fit the type, for instance "1.5"
              // under type 1.
              valResult = new YaccaiVal(YaccaiType.INT, int.Parse(strRightHandSide));
              break;

            case 2:
              valResult = new YaccaiVal(YaccaiType.DOUBLE, double.Parse(strRightHandSide));
              break;

            case 3:
              valResult = new YaccaiVal(YaccaiType.CHAR, char.Parse(strRightHandSide));
              break;

            case 4:
              valResult = NativeObjects.YStringObject(strRightHandSide);
              break;

            default:
              valResult = new YaccaiVal(YaccaiType.NULL, null);
              break;
          }
          return valResult;
        }
        else
        {
          RuntimeError(new SrcPos("YMpi.cs", 0, 0), "Invalid message format");
          return null;
        }
    }
    #endregion
  }
}
