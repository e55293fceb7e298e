/*
 * Runs the peer-to-peer messaging layer of agent mode. Processes register with a port manager,
 * keep one TCP socket per peer in m_hProcSock, and exchange newline-ended frames whose fields are
 * split by '!'. GetCommunicator creates a named communicator, and its first call starts
 * InitMsgSystem, which launches the accept loop and then EstablishConnections. ConnectTo dials
 * peers on demand, and ProcessConnection answers incoming hellos; a per-peer mutex in
 * m_hProcConnecting and a rank comparison decide which of two crossing connections is kept. Each
 * registered socket gets a MessageListening thread, which queues SEND and BCAST text for
 * DeliverMessage, evaluates REDUCE requests through ProcessReduceRequest, and files REDUCE replies
 * into the ReduceResult that Comm_Reduce waits on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Collections;
using System.Threading;

namespace Yaccai
{
  internal partial class YEvaluator
  {
    /* Message types:       
     * 0: Communicator SEND
     * 1: Communicator BCAST
     * 2: Communicator RED (need to specify: expression,operator)
     * 3: Reply of REDUCE
     * 4:Reply of REDUCE, but indicates that source does not allow eval-remote
     * */
    public void MessageListening(object nProcIdObj)
    {
      // Runs on its own thread, one per registered peer socket, reading frames of the form
      // comm!type!src!dst!payload…! until the stream ends (ReadLine returns null) or a read
      // throws. In either case the thread simply returns.
      int nProcId = (int)nProcIdObj;
      Socket s = (Socket)m_hProcSock[nProcId];
      // The peer gets an entry in m_hProcMsgQueue only the first time a listener starts for it;
      // later listeners for the same id reuse the existing list.
      if (!m_hProcMsgQueue.ContainsKey(nProcId))
      {
        m_hProcMsgQueue.Add(nProcId, new LinkedList<string>());
      }
      string strLine = null;
      NetworkStream stm = new NetworkStream(s);
      StreamReader sr = new StreamReader(stm);

      string[] arrTokens;
      string strRegex = "!";

      while (true)
      {
        try
        {
          strLine = sr.ReadLine();
          if (strLine == null) return;
        }
        catch
        {
          return;
        }
        // The closing '!' leaves an empty last token, so "c!0!1!2!hi!" splits into c, 0, 1, 2, hi
        // and an empty string. That is six tokens, which is why frames with fewer than five tokens
        // are rejected.
        arrTokens = Regex.Split(strLine, strRegex);

        if (arrTokens.Length < 5)
        {
          Console.WriteLine("Invalid message received");
          continue;
        }
        // Worked example: "c!0!1!2!a!b!" gives seven tokens, so the join below takes 7-5=2 tokens
        // from index 4 and rebuilds the text "a!b".
        string strCommName = arrTokens[0];
        // A non-numeric type, source or destination makes int.Parse throw here, outside the try
        // that guards the read.
        int nMesgType = int.Parse(arrTokens[1]);
        int nSrc = int.Parse(arrTokens[2]);
        int nDst = int.Parse(arrTokens[3]);

        LinkedList<YMpiMsg> llMsg;
        switch (nMesgType)
        {
          case 0:
          case 1:
            //Agent send / broadcast
            // The text runs from the fifth field to the closing '!', so it may hold '!' itself.
            string strArg0 = string.Join("!", arrTokens, 4, arrTokens.Length - 5);
            // Frames are dropped only while the communicator table is null. Otherwise the text is
            // queued under its name even if this proc has not yet called GetCommunicator for that
            // name; DeliverMessage walks m_hCommYComObj, so the text waits until that name exists.
            if (m_hCommYComObj == null) continue;
            llMsg = null;
            // m_oCommMsgListLock guards only the name-to-list table, and each list is then locked
            // on its own. Comm_Send uses the same pattern for self-sends, so both producers share
            // one list per name.
            lock (m_oCommMsgListLock)
            {
              if (!m_hCommMsgList.ContainsKey(strCommName))
              {
                llMsg = new LinkedList<YMpiMsg>();
                m_hCommMsgList.Add(strCommName, llMsg);
              }
              else
              {
                llMsg = (LinkedList<YMpiMsg>)m_hCommMsgList[strCommName];
              }
            }
            YMpiMsg msg = new YMpiMsg(nSrc, nDst, strCommName, strArg0);
            lock (llMsg)
            {
              llMsg.Add(msg);
            }
            // Wakes DeliverMessage if it is blocked waiting for new messages.
            m_msgArrivedEvent.Set();
            break;

          // A reduce request carries the reduce id, the expression text and the operator name in
          // fields 4, 5 and 6.
          case 2:
            //Reduce, resend...
            string strRedId = arrTokens[4],
                strExpr = arrTokens[5],
                strOperator = arrTokens[6];
            if (m_hCommYComObj == null) continue;
            // A proc without this communicator answers with type 4 and the placeholder result "1
            // 0". The requester then stops waiting on this rank instead of expecting a value from
            // it.
            if (!m_hCommYComObj.ContainsKey(strCommName))
            {
              //Reply to do not eval it here
              string strReply = strCommName + "!4!" + m_nMyProcId + "!" + nSrc + "!" + strRedId + "!1 0!";

              System.Net.Sockets.NetworkStream nwStm = new System.Net.Sockets.NetworkStream(s);
              StreamWriter sWr = new StreamWriter(nwStm);
              sWr.WriteLine(strReply);
              sWr.Flush();
              continue;
            }
            // Remote evaluation needs the global environment, so the request waits here until
            // m_gYEnvReadyEvent signals that m_gYEnv is ready.
            if (m_gYEnv == null)
            {
              m_gYEnvReadyEvent.WaitOne();
            }
            // Evaluation runs synchronously on this listener thread, so no further frames from
            // this peer are read until the reply has been sent.
            ProcessReduceRequest(new RemoteEvalExpr(strExpr, strOperator, int.Parse(strRedId), s, nSrc, strCommName));
            break;

          case 3:
          case 4:
            //Reply of Red
            if (nDst != m_nMyProcId)
            {

            }
            else
            {
              // A type 3 or 4 reply is used only when it is addressed to this proc; field 4 is the
              // reduce id that Comm_Reduce assigned.
              int nRedId = int.Parse(arrTokens[4]);
              // Type 4 carries no value: the sender's id is handed to RemoveId on the matching
              // ReduceResult.
              if (nMesgType == 4)
              {
                if (m_hCollectiveIdReduceObj.ContainsKey(nRedId))
                {
                  ReduceResult r = (ReduceResult)m_hCollectiveIdReduceObj[nRedId];
                  r.RemoveId(nSrc);
                }
              }
              else
              {
                // Field 5 holds "<type code> <value>", for example "1 42", which the whitespace
                // split turns into "1" and "42".
                string strResult = arrTokens[5];
                YaccaiVal valRed = new YaccaiVal(YaccaiType.NULL);
                string[] arrResult = null;
                try
                {
                  arrResult = Regex.Split(strResult, "\\s+");
                }
                catch (Exception er)
                {
                  System.Console.WriteLine("In function MessageListening @ YMpi.cs:");
                  System.Console.WriteLine(er.Message);
                  System.Console.WriteLine("strResult = {0}", strResult);
                } 
                if (arrResult != null)
                {
                  if (arrResult.Length >= 2)
                  {
                    // The codes match those written by ProcessReduceRequest: 1 int, 2 double, 3
                    // char, 4 String, 5 value/id pair. A code with no case here, such as -1,
                    // leaves valRed as the NULL-typed value created above.
                    int nValueType = int.Parse(arrResult[0]);
                    switch (nValueType)
                    {
                      case 1:
                        valRed = new YaccaiVal(YaccaiType.INT, int.Parse(arrResult[1]));
                        break;

                      case 2:
                        valRed = new YaccaiVal(YaccaiType.DOUBLE, double.Parse(arrResult[1]));
                        break;

                      case 3:
                        valRed = new YaccaiVal(YaccaiType.CHAR, char.Parse(arrResult[1]));
                        break;

                      case 4:
                        // The string is taken from the raw field rather than from the split, so
                        // inner spaces survive. For example, "4 hello world" minus the leading "4"
                        // is " hello world", which trims to "hello world".
                        string strTemp = strResult;
                        strTemp = strTemp.TrimStart(new char[] { ' ' });//remove all leading space
                        strTemp = strResult.Remove(0, arrResult[0].Length);
                        strTemp = strTemp.TrimStart(new char[] { ' ' });

                        valRed = NativeObjects.YStringObject(strTemp);
                        break;

                      case 5:
                        //Reply from Val:Id pairs
                        int[] nId=new int[1];
                        // GetValueFromStrReceived returns the value and writes the id into the
                        // one-element array nId.
                        YaccaiVal v=GetValueFromStrReceived(strResult,nId);
                        ArrayList argList=new ArrayList();
                        argList.Add(v);
                        argList.Add(new YaccaiVal(YaccaiType.INT,nId[0]));

                        // Building the object runs interpreter code, so it takes the
                        // execution-turn mutex and raises m_bEvalRemote just as
                        // ProcessReduceRequest does.
                        m_mutexExecutionTurn.WaitOne();
                        m_bEvalRemote = true;
                        valRed =  CreateObjectFromYValues("YValIdPair", argList, m_gYEnv);
                        m_bEvalRemote = false;
                        m_mutexExecutionTurn.ReleaseMutex();
                        break;
                    }

                    // A reply whose reduce id is no longer registered is ignored.
                    if (m_hCollectiveIdReduceObj.ContainsKey(nRedId))
                    {
                      ReduceResult r = (ReduceResult)(m_hCollectiveIdReduceObj[nRedId]);
                      // A null value ends the whole process, after printing the rank and the raw
                      // result.
                      if (valRed == null)
                      {
                        Console.WriteLine("rank = {0}, strResult = {1}", m_nMyProcId, strResult);
                        System.Environment.Exit(0);
                      }
                      r.AddValue(nSrc, valRed);
                    }
                  }
                }
              }
            }
            break;

          default:
            break;
        }
      }
    }

    /// <summary>
    /// Answers one REDUCE request from a peer. It evaluates the operator and the expression in the
    /// global environment, encodes the result as "&lt;code&gt; &lt;value&gt;", and writes a type 3
    /// reply back on the socket the request came in on.
    /// </summary>
    private void ProcessReduceRequest(RemoteEvalExpr rmExpr)
    {
      System.Net.Sockets.Socket sk = rmExpr.m_sock;
      string strCommName = rmExpr.m_strCommName;
      int nSrc=rmExpr.m_nSrc,
          nRedId=rmExpr.m_nId;
      //Evaluate message and eval
      m_mutexExecutionTurn.WaitOne();
      // The operator name is evaluated only to check that it resolves. Each of the two evaluations
      // takes m_mutexExecutionTurn on its own, so the main thread can run between them.
      m_bEvalRemote = true;
      YaccaiVal val=ExprValFromString(rmExpr.m_op,m_gYEnv);
      m_bEvalRemote = false;
      m_mutexExecutionTurn.ReleaseMutex();
      // An operator that does not resolve is reported through RuntimeError.
      if (val.m_type == YaccaiType.NOT_FOUND)
      {
        RuntimeError(new SrcPos("YMpi.cs", 0, 0), "Operator " + rmExpr.m_op + "not found");
      }

      m_mutexExecutionTurn.WaitOne();
      m_bEvalRemote = true;
      // The expression is evaluated against m_gYEnv, not against any caller's environment, so it
      // can refer only to names visible at the top level of this proc.
      YaccaiVal val2 = ExprValFromString(rmExpr.m_expr, m_gYEnv);
      m_bEvalRemote = false;
      m_mutexExecutionTurn.ReleaseMutex();

      string strMsgToSend;
      // The reply swaps the roles of the request: this proc is the source, the requester is the
      // destination, and the requester's reduce id is echoed back.
      strMsgToSend = strCommName+"!3!"+m_nMyProcId+"!"+nSrc+"!"+nRedId+"!";
      // Type codes: INT 1, DOUBLE 2, CHAR 3, String object 4, YValIdPair object 5, and -1 for any
      // other non-object type. MessageListening decodes the first five.
      switch(val2.m_type)
      {
        case YaccaiType.INT:
          strMsgToSend +=  "1 "+(val2.ToString());
          break;
        case YaccaiType.DOUBLE:
          strMsgToSend += "2 " + val2.ToString();
          break;
        case YaccaiType.CHAR:
          strMsgToSend += "3 " + val2.ToString();
          break;
          
        case YaccaiType.OBJECT:
          //Check if it is a string
          YObject yValObj=(YObject)val2.m_contents;
          // For a String, the raw contents follow "4 "; when the contents member is null, nothing
          // is appended after the header.
          if (yValObj.m_yclass.m_strName.Equals("String"))
          {
            if (yValObj.GetMemberEx("2contents", m_gYEnv) != null)
            {
              strMsgToSend += "4 " + (string)(yValObj).GetMemberEx("2contents", m_gYEnv);
            }
          }else
          if (yValObj.m_yclass.m_strName.Equals("YValIdPair"))
          {
            // The pair is sent as "5 <marshalled id> <value text>", which GetValueFromStrReceived
            // on the requester splits apart again.
            strMsgToSend += "5 "+((YaccaiVal)yValObj.m_instanceVars["Id"]).Marshall().ToString()+" "+
                            GetStrToSend((YaccaiVal)yValObj.m_instanceVars["Value"]);
          }else
          {
            // Objects of any other class are reported through RuntimeError, and no value is
            // appended to the reply.
            RuntimeError(new SrcPos("YMpi.cs", 0, 0), "Collective operations do not support this data type! (" + yValObj.m_yclass.m_strName+")");
          }
          break;
        default:
          strMsgToSend += "-1 " + val2.ToString();
          break;
      }
      
      //Send
      strMsgToSend += "!";
      // The lock on the socket is the one Comm_Send, Comm_Bcast and Comm_Reduce take, so whole
      // lines from different threads do not interleave on the wire.
      lock (sk)
      {
        NetworkStream nwStm = new NetworkStream(sk);
        StreamWriter sWr = new StreamWriter(nwStm);
        sWr.WriteLine(strMsgToSend);
        sWr.Flush();
      }
    }

    /*Proc connection scheme: every proc listens and connects to every other registered proc; when
     * two connect to each other at once, ProcessConnection keeps one of the two connections.
     * */
    private bool ConnectTo(int nProcId)
    {
      // Makes sure a socket to nProcId exists, and returns true when one is registered or this
      // attempt finished its handshake. It returns false when no address is known or connecting
      // failed, which makes Comm_Send call again.
      lock (m_oProcSockLock)
      {
        if (m_hProcSock.ContainsKey(nProcId)) return true;  //Already connected
      }

      int nPort;
      string strHostName = null;
      bool bMustConnectToPortMgr = false;
      nPort = -1;
      // An address with a port of zero or less counts as unknown, and the port manager is asked as
      // if none were stored.
      if (m_hProcAddress.ContainsKey(nProcId))
      {
        YProcAddress procAddr = (YProcAddress)m_hProcAddress[nProcId];
        if (procAddr.m_nPort <= 0)
          bMustConnectToPortMgr = true;
        else
        {
          nPort = procAddr.m_nPort;
          strHostName = procAddr.m_strHostName;
        }
      }
      else
      {
        //Get port from port manager
        bMustConnectToPortMgr = true;
      }

      if (bMustConnectToPortMgr)
      {
        try
        {
          TcpClient tcp = new TcpClient(m_strPortMgrAddr, m_nPortMgrPort);
          NetworkStream nwStm = tcp.GetStream();
          StreamReader sr = new StreamReader(nwStm);
          StreamWriter sw = new StreamWriter(nwStm);
          // Query 100 asks the port manager for the listening endpoint of one rank.
          sw.WriteLine("YaccaiPort 100 " + nProcId);
          sw.Flush();

          string strMsgFromPortMgr = sr.ReadLine();
          string[] arrTokenMsg = Regex.Split(strMsgFromPortMgr, "\\s+");
          if (arrTokenMsg.Length >= 2)
          {
            // The reply "YaccaiPort 100 <port> <host>" records the address for later calls. Reply
            // 102 means the rank is not known, which leaves the port at -1 so the method returns
            // false.
            if (arrTokenMsg[1].Equals("100"))
            {
              if (arrTokenMsg.Length >= 4)
              {
                nPort = int.Parse(arrTokenMsg[2]);
                strHostName = arrTokenMsg[3];
                m_hProcAddress.Add(nProcId, new YProcAddress(strHostName, nPort));
              }
            }
            else if (arrTokenMsg[1].Equals("102"))
            {
              strHostName = null;
              nPort = -1;
            }
          }
          sw.Write("YaccaiPort 10");
          sw.Flush();
          tcp.Close();
        }
        catch (Exception er)
        {
          System.Console.WriteLine("In function ConnectTo @ YMpi.cs:");
          System.Console.WriteLine(er.Message);
        }
      }

      // m_hProcSock is checked before the mutex entry exists, again before waiting, and once more
      // after the mutex is acquired, because ProcessConnection may register the peer at any of
      // these points.
      if (nPort > 0)
      {
        Socket skConnect = null;
        Mutex mxConnecting = null;
        bool bConnecting = false;
        try
        {
          if (m_hProcSock.ContainsKey(nProcId)) return true;
          
          // The per-peer mutex is shared with ProcessConnection and EstablishConnections, so only
          // one thread at a time dials or accepts a given rank.
          lock (m_oProcConnectingLock)
          {
            if (!m_hProcConnecting.ContainsKey(nProcId))
            {
              m_hProcConnecting.Add(nProcId, new Mutex());
            }
          }
          //Now connect
          mxConnecting = (Mutex)m_hProcConnecting[nProcId];
          if (m_hProcSock.ContainsKey(nProcId))
            return true;
          mxConnecting.WaitOne();
          bConnecting = true;
          if (m_hProcSock.ContainsKey(nProcId))
          {
            mxConnecting.ReleaseMutex();
            return true;
          }
          
          Socket sk = skConnect = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
          SocketConnect(sk, strHostName, nPort);
          NetworkStream nwStm = new NetworkStream(sk);
          
          StreamWriter sw2 = new StreamWriter(nwStm);
          
          // Hello 50 carries this proc's rank. The peer answers "YaccaiPort 50" if it keeps this
          // connection and "YaccaiPort 51" if it rejects it.
          sw2.WriteLine("YaccaiPort 50 "+ m_nMyProcId);
          sw2.Flush();

          string strReply = ReadLineFromSocket(sk);
          // On acceptance the socket is registered and gets its listener thread inside the
          // m_oProcSockLock section. On rejection it is closed, because the other side keeps the
          // connection it accepted from this peer.
          if (strReply.Contains("YaccaiPort 50"))
          {
            lock (m_oProcSockLock)
            {
              m_hProcSock.Add(nProcId, sk);
              Thread thListen = new Thread(new ParameterizedThreadStart(MessageListening));
              thListen.Name = "YaccaiMsgListening" + nProcId;
              thListen.Start(nProcId);
            }
          }
          else
            sk.Close();
          // The NetworkStream was built without socket ownership, so closing the writer leaves the
          // registered socket open.
          sw2.Close();
          mxConnecting.ReleaseMutex();
          // This also returns true after a 51 rejection, with the socket not yet registered;
          // Comm_Send spins until ProcessConnection registers the kept connection.
          return true;
        }
        catch (Exception er)
        {
          System.Console.WriteLine("In function ConnectTo (2) @ YMpi.cs:");
          System.Console.WriteLine(er.Message);
          // Forget the address, so that the next try asks the port manager again.
          m_hProcAddress.Remove(nProcId);
          if (skConnect != null)
            skConnect.Close();
          // The mutex is released only if this thread had acquired it, since Mutex.ReleaseMutex
          // throws on a thread that does not own it.
          if (bConnecting)
            mxConnecting.ReleaseMutex();
          return false;
        }
      }
      else
      {
        return false;
      }
    }
    /// <summary>
    /// A separate thread that processes connections from clients, which are other Yaccai processes
    /// </summary>
    /// <param name="sk"></param>
    public void ProcessConnection(object sk)
    {
      // Reads the hello line, and for type 50 decides whether to keep this incoming socket or
      // reply 51. Hellos of other types get no reply and the socket is left open.
      Socket s = (Socket)sk;
      NetworkStream nwStm = new NetworkStream(s);
      StreamReader sr = new StreamReader(nwStm);
      StreamWriter sw = new StreamWriter(nwStm);
      string strToken = sr.ReadLine();
      string[] arrToken = Regex.Split(strToken, "\\s+");
      // A hello with fewer than three tokens gets "YaccaiPort 1" and the socket is closed.
      if (arrToken.Length < 3)
      {
        Console.WriteLine("Invalid hello message");
        sw.WriteLine("YaccaiPort 1");
        sw.Flush();
        s.Close();
        return;
      }
      int nMsgType = int.Parse(arrToken[1]);
      if (nMsgType == 50)
      {
        int nProcId = int.Parse(arrToken[2]);
        // The flag stays true only when no socket for this rank is registered yet; if one already
        // exists, the else branch below rejects with 51.
        bool bConnectionExisted = true;
        lock (m_oProcSockLock)
        {
          if (m_hProcSock.ContainsKey(nProcId))
            bConnectionExisted = false;
        }
        if (bConnectionExisted)
        {
          Mutex mxConnecting = null;
          bool bHasAccepted = false;
          bool bCanAccept = false;
          lock (m_oProcConnectingLock)
          {
            if (m_hProcConnecting.ContainsKey(nProcId))
            {
              mxConnecting = (Mutex)m_hProcConnecting[nProcId];
            }
            else
            {
              mxConnecting = new Mutex();
              m_hProcConnecting.Add(nProcId, mxConnecting);
            }
          }

          if (!mxConnecting.WaitOne(0, false))
          {
            // Crossing dials are settled by rank. Suppose ranks 1 and 2 dial each other at once.
            // Rank 2 finds its mutex busy, replies 51 and spins until its own outgoing socket is
            // registered. Rank 1's ConnectTo sees the 51, closes its socket and releases the
            // mutex. Rank 1's acceptor then takes the mutex and replies 50, so rank 2's outgoing
            // connection is the one kept.
            if (m_nMyProcId >= nProcId)
            {
              sw.WriteLine("YaccaiPort 51");
              sw.Flush();
              s.Close();
              while (!m_hProcSock.ContainsKey(nProcId)) ;
              return;
            }
            else
            {
              // The lower rank waits for its own attempt to finish. It accepts only if that
              // attempt did not register a socket.
              if (!m_hProcSock.ContainsKey(nProcId))
              {
                mxConnecting.WaitOne();
                bCanAccept = true;
                if (m_hProcSock.ContainsKey(nProcId))
                {
                  mxConnecting.ReleaseMutex();
                  bCanAccept = false;
                }
              }
            }
          }
          else
          {
            // The mutex was free and is now held by this thread. If a socket appeared meanwhile,
            // the mutex is released and the request is rejected below.
            if (!m_hProcSock.ContainsKey(nProcId))
              bCanAccept = true;
            else
              mxConnecting.ReleaseMutex();
          }
          
          if (!bCanAccept)
          {

            sw.WriteLine("YaccaiPort 51");
            sw.Flush();
            s.Close();
            return;
          }

          // The socket is visible to Comm_Send as soon as it is registered, so holding its lock
          // until the 50 reply is flushed keeps that reply ahead of any message frame.
          lock (s)
          {
            lock (m_oProcSockLock)
            {
              if (!m_hProcSock.ContainsKey(nProcId))
              {
                m_hProcSock.Add(nProcId, s);
                bHasAccepted = true;

                Thread thWaitMesg = new Thread(new ParameterizedThreadStart(MessageListening));
                thWaitMesg.Name = "YaccaiMsgWaiting" + DateTime.Now.ToLongTimeString();
                thWaitMesg.Start(nProcId);
              }
            }
            if (bHasAccepted)
            {
              sw.WriteLine("YaccaiPort 50");
              sw.Flush();
            }
            else
            {
              sw.WriteLine("YaccaiPort 51");
              sw.Flush();
              s.Close();
            }
          }
          // Releases the per-peer mutex taken by the non-blocking WaitOne(0) or by the blocking
          // wait above.
          mxConnecting.ReleaseMutex();
          return;
        }
        else
        {
          sw.WriteLine("YaccaiPort 51");
          sw.Flush();
          s.Close();
        }
      }
    }

    /// <summary>
    /// Wait for incoming connections from other Yaccai agents
    /// </summary>
    private bool WaitForConnections()
    {
      // Accept loop of this proc: it binds, publishes its endpoint, and hands each connection to a
      // ProcessConnection thread.
      Socket skListener = null;
      try
      {
        skListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        // Binding to port 0 lets the OS choose a free port, which is read back from LocalEndPoint
        // and later reported to the port manager.
        skListener.Bind(new IPEndPoint(IPAddress.Any, 0));
        
        skListener.Listen(10);

        IPEndPoint localEP = (IPEndPoint)skListener.LocalEndPoint;
        m_nMyPort = localEP.Port;
        m_strMyHost = Dns.GetHostName();
        // Lets EstablishConnections send its registration only after m_nMyPort and m_strMyHost are
        // set.
        m_listenerReadyEvent.Set();

        while (true)
        {
          // Every accepted socket gets its own thread, so a slow handshake does not block further
          // accepts.
          Socket client = skListener.Accept();
          Thread thConnection = new Thread(new ParameterizedThreadStart(ProcessConnection));
          thConnection.Name = "YaccaiProcessConnection" + DateTime.Now.ToLongTimeString();
          thConnection.Start(client);
        }
      }
      catch (SocketException er)
      {
        Console.WriteLine("In function WaitForConnection @ YMpi.cs:");
        Console.WriteLine(er.Message);
        // A socket error here ends the whole process, so the false return is never reached.
        System.Environment.Exit(0);
        return false;
      }
    }
    /// <summary>
    /// Thread waiting for new connection to be established
    /// </summary>
    public void ConnectionListeningThread()
    {
      // Thread entry point that runs the accept loop.
      WaitForConnections();
    }

    /// <summary>
    /// Establish connections with port manager and all peers
    /// </summary>
    private bool EstablishConnections()
    {
      try
      {
        // Registers with the port manager, fetches the address list of all ranks, then dials every
        // other rank that lists a positive port.
        System.Console.Out.Flush();
        //1. Connect to port manager
        TcpClient tcp = new TcpClient(m_strPortMgrAddr, m_nPortMgrPort);
        NetworkStream nwStm = tcp.GetStream();
        StreamReader sr = new StreamReader(nwStm);
        // The wait below has no timeout, so the 210 registration is sent only after
        // WaitForConnections has published the port and host.
        StreamWriter sw = new StreamWriter(nwStm);
        //2. Says Hello!

        if (m_listenerReadyEvent.WaitOne())
        {
          // Listen socket is ready
          sw.WriteLine("YaccaiPort 210 " + m_nMyProcId + " " + m_strMyHost + " " + m_nMyPort);
          sw.Flush();
        }
        //3. Wait for complete message; a rank that an earlier run registered gets its new address
        if (Regex.Split(sr.ReadLine(), "\\s+")[1].Equals("211"))
        {
          // Reply 211 is answered with 250 and the current port and host, in that order. The
          // manager's single response line is read and discarded.
          sw.WriteLine("YaccaiPort 250 " + m_nMyProcId + " " + m_nMyPort + " " + m_strMyHost);
          sw.Flush();
          sr.ReadLine();
        }
        // Request 400 asks for the full list "YaccaiPort 400 <n> <id> <host> <port> …".
        sw.WriteLine("YaccaiPort 400");
        sw.Flush();
        //4. Wait for info: proc_id <hostname port> ...
        string strList = sr.ReadLine();
        string[] arrTok = Regex.Split(strList, "\\s+");
        // Fewer than three tokens means even the count is missing, so setup stops and returns
        // false.
        if (arrTok.Length < 3)
        {
          Console.WriteLine("Invalid proc-port list from server");
          return false;
        }
        int nMsgType = int.Parse(arrTok[1]);
        if (nMsgType == 400)
        {
          int nSize = int.Parse(arrTok[2]);
          // The loop reads triples from index 3 while i+2 is in range. For example, "YaccaiPort
          // 400 2 0 hA 5000 1 hB 5001" has nine tokens, so i takes 3 and 6 and yields ranks 0 and
          // 1.
          for (int i = 3; i < arrTok.Length - 2; i += 3)
          {
            int nProcId = int.Parse(arrTok[i]);
            string strHost = arrTok[i + 1];
            int nPort = int.Parse(arrTok[i + 2]);

            m_hProcAddress.Add(nProcId, new YProcAddress(strHost, nPort));
          }
        }
        else
          return false;
        //5. Connect to all other procs
        foreach (int id in m_hProcAddress.Keys)
        {

          // This proc's own entry is skipped, and so is any rank listing a port of zero or less.
          if (id != m_nMyProcId)
          {
            YProcAddress procAddr = (YProcAddress)m_hProcAddress[id];
            Socket sk = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            if (procAddr.m_nPort > 0)
            {
              lock (m_oProcSockLock)
              {
                if (m_hProcSock.ContainsKey(id))
                  continue;
              }
              // If a connecting mutex already exists for this rank, another thread is handling it
              // or has handled it, so this loop leaves that rank alone.
              lock (m_oProcConnectingLock)
              {
                if (!m_hProcConnecting.ContainsKey(id))
                {
                  m_hProcConnecting.Add(id, new Mutex());
                }
                else
                  continue;
              }
              Mutex mxConnecting = (Mutex)m_hProcConnecting[id];
              // After the mutex is acquired, m_hProcSock is checked again, because
              // ProcessConnection may have registered an incoming socket from this rank in the
              // meantime.
              mxConnecting.WaitOne();
              if (m_hProcSock.ContainsKey(id))
              {
                mxConnecting.ReleaseMutex();
                continue;
              }
              string l = null;
              try
              {
                SocketConnect(sk, procAddr.m_strHostName, procAddr.m_nPort);

                NetworkStream mNwStm = new NetworkStream(sk);
                StreamWriter sw2 = new StreamWriter(mNwStm);
                sw2.WriteLine("YaccaiPort 50 " + m_nMyProcId);
                sw2.Flush();
                l = ReadLineFromSocket(sk);
              }
              catch (Exception)
              {
                // A registered proc that has ended cannot be reached: skip it.
              }
              // A failed connect or a 51 reply leaves l unset or different, and the socket is
              // closed. A rank that could not be reached can still be dialed later by ConnectTo.
              if (l != null && l.Contains("YaccaiPort 50"))
              {
                lock (m_oProcSockLock)
                {
                  m_hProcSock.Add(id, sk);
                  Thread thWaitingMsg = new Thread(new ParameterizedThreadStart(MessageListening));
                  thWaitingMsg.Name = "YaccaiMsgListening1_" + DateTime.Now.ToLongTimeString();
                  thWaitingMsg.Start(id);
                }
              }
              else
                sk.Close();
              mxConnecting.ReleaseMutex();
            }
          }
        }
        // Message 10 ends the session with the port manager.
        sw.WriteLine("YaccaiPort 10");
        sw.Flush();
        sw.Close();
        sr.Close();
        tcp.Close();
        return true;
      }
      catch (SocketException er)
      {
        // Only SocketException is caught here; other failures, such as a parse error in the proc
        // list, leave the method as exceptions.
        System.Console.WriteLine("YaccaiError: ");
        Console.WriteLine("In function EstablishConnection @ YMpi.cs:");
        Console.WriteLine(er.Message);
        return false;
      }
    }

    //AGENT: GetCommunicator(string strCommunicatorName)
    public YaccaiVal GetCommunicator(System.Collections.ArrayList argLst, YEnv env)
    {
      // Expects three arguments: index 1 is a String object with the communicator name and index 2
      // is the listener. Index 0 is not read here.
      if (!m_bAgent)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "GetCommunicator only allowed in agentclass");
      if (argLst.Count != 3)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument number for GetCommunicator");

      YaccaiVal arg2 = (YaccaiVal)argLst[1],
          arg3 = (YaccaiVal)argLst[2],
          returnVal = null;

      if (arg2.m_type != YaccaiType.OBJECT)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument for GetCommunicator");

      YObject strArg2 = (YObject)arg2.m_contents;
      object arg2Cont = strArg2.GetMemberEx("2contents", env);
      if (arg2Cont == null)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument for GetCommunicator");
      string strCommName = (string)arg2Cont;
      // Communicators are cached by name, so repeated calls with the same name return the same
      // object and ignore the new listener.
      if (m_hCommYComObj.ContainsKey(strCommName))
        return (YaccaiVal)m_hCommYComObj[strCommName];
      Hashtable hValObj = new Hashtable();
      ArrayList alInher = new ArrayList();
      alInher.Clear();
      hValObj.Clear();
      // Listener and Name are the members that DeliverMessage and the Comm_ methods read back from
      // the communicator object.
      hValObj.Add("Listener", arg3);
      hValObj.Add("Name", NativeObjects.YStringObject(strCommName));
      alInher.Add(NativeObjects.YObject());

      YaccaiVal yObj = new YaccaiVal(YaccaiType.OBJECT,new YObject((YClass)NativeObjects.YCommunicatorClass().m_contents,
              hValObj, 
              alInher));
      m_hCommYComObj.Add(strCommName, yObj);
      returnVal = yObj;
      // The message system starts on the first new communicator; m_bMsgSystemInited is set only
      // when InitMsgSystem succeeds.
      if (!m_bMsgSystemInited)
        InitMsgSystem();
      return returnVal;
    }

    private bool InitMsgSystem()
    {
      // The accept loop must run before EstablishConnections, which waits on m_listenerReadyEvent
      // that only this thread sets.
      System.Threading.Thread thConnLstn = new Thread(new ThreadStart(ConnectionListeningThread));
      thConnLstn.Name = "YaccaiInitMsgSystem";
      thConnLstn.Start();

      if (!EstablishConnections())
        return false;
      
      m_bMsgSystemInited = true;
      return true;
    }

    private YaccaiVal DeliverMessage(YEnv env)
    {
      // Calls each communicator's listener with queued messages. It does nothing for non-agent
      // procs or when the Array class is not yet defined.
      if (!m_bAgent)
        return new YaccaiVal(YaccaiType.VOID);
      if (env.LookupClass("Array").m_type == YaccaiType.NOT_FOUND)
        return new YaccaiVal(YaccaiType.VOID);

      YaccaiVal thisArg=env.Lookup("2this");
      YaccaiVal commVal = null,
                listenerVal = null;
      IntrinsicFunc listenerFunc = null;
      YObject commObj = null;
      LinkedList<YMpiMsg> llMsg = null;
      YMpiMsg msg = null;
      ArrayList arrArgs = null;

      while (true)
      {
        // Each pass takes at most one message per communicator, so one busy communicator cannot
        // starve the others within a pass.
        int nMsgTotal = 0;
        foreach (string commName in m_hCommYComObj.Keys)
        {
          if (m_hCommMsgList.ContainsKey(commName))
          {
            llMsg = (LinkedList<YMpiMsg>)m_hCommMsgList[commName];
            if (llMsg.Count > 0)
            {
              commVal=(YaccaiVal)m_hCommYComObj[commName];
              commObj = (YObject)commVal.m_contents;
              listenerVal = (YaccaiVal)commObj.m_instanceVars["Listener"];
              listenerFunc = (IntrinsicFunc)listenerVal.m_contents;
              lock (llMsg)
              {
                msg = llMsg.First;
                llMsg.RemoveFirst();
                // nMsgTotal counts the messages still left after removal, which tells the pass
                // whether it may block.
                nMsgTotal += llMsg.Count;
              }
              arrArgs = new System.Collections.ArrayList();
              arrArgs.Add(NativeObjects.YMsgObject(msg.m_strContents, msg.m_nSrc, msg.m_nDst, msg.m_strCommName));
              m_callStack.Push(new StackTraceItem(new SrcPos("YMpi.cs", 0, 0),
                                        listenerFunc.m_strName));

              // Each listener call runs in a fresh environment whose parent is the top-level
              // environment, with the message object as its only argument.
              YEnv newEnv = new YEnv(env.GetTopParent());
              if (env.LookupClass("Array").m_type == YaccaiType.NOT_FOUND)
              {
                env.PrintBindings();
                RuntimeError(new SrcPos("YMpi.cs", 0, 0), "Class Array not found?");
              }

              InvokeYaccaiMethod(listenerFunc.m_this, listenerFunc.m_strName, arrArgs, newEnv, new SrcPos("YMpi.cs", 0, 0));

              m_callStack.Pop();
            }
          }
        }
        // If m_bIdleWaitForMsg is false, the method returns after one pass.
        if (!m_bIdleWaitForMsg)
          return new YaccaiVal(YaccaiType.VOID);
        
        // Example: with two messages queued on one communicator, the first pass delivers one and
        // counts 1 left, so it loops again without waiting. The second pass counts 0 and blocks on
        // m_msgArrivedEvent.
        if (nMsgTotal <= 0)
        {
          m_msgArrivedEvent.WaitOne();
        }
      }
    }

    public YaccaiVal Comm_Send(System.Collections.ArrayList argList,YEnv env)
    {
      //comm.Send(dst,msg);
      if (argList.Count < 3)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid number of argument for Send");
      // Arguments are the communicator, an INT destination rank and a String object with the text;
      // sending returns INT 1.
      YaccaiVal commVal = (YaccaiVal)argList[0],
                argDst = (YaccaiVal)argList[1],
                argMsg = (YaccaiVal)argList[2];
      if (argDst.m_type != YaccaiType.INT)
      {
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid source value");
      }
      object argMsgObj = ((YObject)argMsg.m_contents).GetMemberEx("2contents", env);
      if (argMsgObj == null)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid message value");
      string strMesg=(string)argMsgObj;
      int nDst=(int)argDst.m_contents;
      
      object nameVal = ((YObject)((YObject)commVal.m_contents).MemberLookup("Name", env).m_contents).GetMemberEx("2contents", env);
      string strCommName = (string)nameVal;
      int nSrc = m_nMyProcId;

      // A send to this proc's own rank goes straight into the local queue without touching the
      // network.
      if (nDst == m_nMyProcId)
      {
        YMpiMsg mpiMsg = new YMpiMsg(nSrc, nDst, strCommName, strMesg);
        LinkedList<YMpiMsg> llMsg=null;
        lock (m_oCommMsgListLock)
        {
          if (!m_hCommMsgList.ContainsKey(strCommName))
          {
            llMsg = new LinkedList<YMpiMsg>();
            m_hCommMsgList.Add(strCommName, llMsg);
          }
          else
          {
            llMsg = (LinkedList<YMpiMsg>)m_hCommMsgList[strCommName];
          }
        }
        lock (llMsg)
        {
          llMsg.Add(mpiMsg);
        }
        m_msgArrivedEvent.Set();
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      // ConnectTo is retried until it returns true. It returns false when the rank has no known
      // address, so this loop runs until one is found.
      if (!m_hProcSock.ContainsKey(nDst))
      {
        bool bConnectionEstablished = false;
        while (!bConnectionEstablished)
        {
          bConnectionEstablished = ConnectTo(nDst);
        }
      }

      // The loop spins until the socket is registered, which covers the case where ConnectTo
      // returned true after a 51 rejection and ProcessConnection registers the kept socket later.
      while(true)
      {
        lock (m_oProcSockLock)
        {
          if (m_hProcSock.ContainsKey(nDst)) break;
        }
      }
      if (m_hProcSock.ContainsKey(nDst))
      {
        Socket s = (Socket)m_hProcSock[nDst];
        
        // While the main Yaccai thread blocks on a socket write, it gives up the execution-turn
        // mutex so listener threads can evaluate remote reduce requests in the meantime.
        if (IsYaccaiMainThread() && m_bMainThreadExecutionTurn)
        {
          m_bMainThreadExecutionTurn = false;
          m_mutexExecutionTurn.ReleaseMutex();
        }

        lock (s)
        {
          NetworkStream nwStm = new NetworkStream(s);
          StreamWriter sWr = new StreamWriter(nwStm);

          string s0;
          // The frame is "comm!0!src!dst!text!", so the receiver's join restores text that
          // contains '!'.
          s0 = strCommName + "!0!" + nSrc + "!" + nDst + "!" + strMesg + "!";
          sWr.WriteLine(s0);
          sWr.Flush();
        }
        // The main thread takes its execution turn back before it returns to interpreted code.
        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }
        
        return new YaccaiVal(YaccaiType.INT, 1);
      }
      else
      {
        return new YaccaiVal(YaccaiType.INT, 0);
      }
    }

    public YaccaiVal Comm_Bcast(System.Collections.ArrayList argList,YEnv env)
    {
      // Expects exactly the communicator and a String object; the text is sent as type 1 to every
      // socket in m_hProcSock.
      if (argList.Count != 2)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid number of argument for Bcast");
      YaccaiVal commVal = (YaccaiVal)argList[0], argMsg = (YaccaiVal)argList[1];
      if (commVal.m_type != YaccaiType.OBJECT ||
          argMsg.m_type != YaccaiType.OBJECT)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid type for Bcast");

      object nameVal = ((YObject)((YObject)commVal.m_contents).MemberLookup("Name", env).m_contents).GetMemberEx("2contents", env);
      string strCommName = (string)nameVal;
      string strMesg = (string)((YObject)argMsg.m_contents).GetMemberEx("2contents", env);
      int nSrc = m_nMyProcId;

      try
      {
        // The message is not added to this proc's own queue.
        foreach (int nDst in m_hProcSock.Keys)
        {
          Socket s = (Socket)m_hProcSock[nDst];
          if (IsYaccaiMainThread() && m_bMainThreadExecutionTurn)
          {
            m_bMainThreadExecutionTurn = false;
            m_mutexExecutionTurn.ReleaseMutex();
          }
          
          lock (s)
          {
            NetworkStream nwStm = new NetworkStream(s);
            StreamWriter sWr = new StreamWriter(nwStm);

            string s0 = strCommName + "!1!" + m_nMyProcId + "!" + nDst + "!" + strMesg +"!";
            sWr.WriteLine(s0);
            sWr.Flush();
          }
          if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
          {
            m_mutexExecutionTurn.WaitOne();
            m_bMainThreadExecutionTurn = true;
          }
        }
      }
      catch (Exception er)
      {
        // Any exception stops the loop and returns 0; peers reached before the failure have
        // already received the message.
        Console.WriteLine("In function CommBcast @ YMpi.cs:");
        Console.WriteLine(er.Message);
        return new YaccaiVal(YaccaiType.INT, 0);
      }
      return new YaccaiVal(YaccaiType.INT, 1);
    }

    public YaccaiVal Comm_Reduce(System.Collections.ArrayList args, YEnv env)
    {
      //ReduceSum(int comm, exprr, operator);///a+b, opr(a,b) = a+b
      if (args.Count != 3)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument number for Reduce");

      // Starts a reduce: it sends the expression and operator to every connected peer, waits for
      // all replies, then folds the remote values into the local value of the expression.
      YaccaiVal commVal = (YaccaiVal)args[0],
        exprVal = (YaccaiVal)args[1],
        oprVal = (YaccaiVal)args[2];

      if (commVal.m_type != YaccaiType.OBJECT ||
        exprVal.m_type != YaccaiType.OBJECT ||
        oprVal.m_type != YaccaiType.OBJECT)
        return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Invalid argument type for Reduce");

      string strExpr = (string)((YObject)exprVal.m_contents).GetMemberEx("2contents", env);
      string strOpr = (string)((YObject)oprVal.m_contents).GetMemberEx("2contents", env);

      object nameVal = ((YObject)((YObject)commVal.m_contents).MemberLookup("Name", env).m_contents).GetMemberEx("2contents", env);
      string strCommName = (string)nameVal;

      // Each reduce takes a fresh id from m_nMaxCollectiveIdentifier, which replies echo back so
      // they reach the right ReduceResult.
      m_nMaxCollectiveIdentifier++;
      int nRedId = m_nMaxCollectiveIdentifier;

      // The operator is resolved once, in the top-level environment; its IntrinsicFunc is invoked
      // for each remote value below.
      YaccaiVal v = ExprValFromString(strOpr, env.GetTopParent());

      ReduceResult redRes = new ReduceResult(v);
      redRes.m_nProcId = m_nMyProcId;
      // The ReduceResult is registered before any request is sent, so a fast reply already finds
      // it in m_hCollectiveIdReduceObj.
      m_hCollectiveIdReduceObj.Add(nRedId, redRes);
      
      foreach (int id in m_hProcSock.Keys)
      {
        Socket s = (Socket)m_hProcSock[id];
        // The peer is added to the pending set before its request is written, so its reply cannot
        // arrive while it is still unlisted.
        lock (redRes.m_pendingProcIdSet)
        {
          redRes.m_pendingProcIdSet.Add(id);
        }

        if (IsYaccaiMainThread() && m_bMainThreadExecutionTurn)
        {
          m_bMainThreadExecutionTurn = false;
          m_mutexExecutionTurn.ReleaseMutex();
        }
        lock (s)
        {
          System.Net.Sockets.NetworkStream nwStm = new NetworkStream(s);
          StreamWriter sw = new StreamWriter(nwStm);

          string s0 = strCommName +
            "!2!" + m_nMyProcId + "!" + id + "!" + 
            m_nMaxCollectiveIdentifier + "!" +
            strExpr + "!" + strOpr + "!";
            
          sw.WriteLine(s0);
          sw.Flush();
        }
        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }
      }

      redRes.m_bAllRequestSent = true;

      bool bNoMoreId = false;
      {
        // The main thread releases the execution-turn mutex while waiting for replies, so this
        // proc's listener threads can still evaluate requests from peers that are reducing at the
        // same time.
        if (IsYaccaiMainThread() && m_bMainThreadExecutionTurn)
        {
          m_bMainThreadExecutionTurn = false;
          m_mutexExecutionTurn.ReleaseMutex();
        }
          
          lock (redRes.m_pendingProcIdSet)
          {
            // With no peers the pending set is empty and the wait is skipped.
            if (redRes.m_pendingProcIdSet.Count == 0)
            {
              bNoMoreId = true;
            }
          }

          if (!bNoMoreId )
          {
            if(redRes.m_readyEvent.WaitOne())
              bNoMoreId = true;
          }
        if (IsYaccaiMainThread() && !m_bMainThreadExecutionTurn)
        {
          m_mutexExecutionTurn.WaitOne();
          m_bMainThreadExecutionTurn = true;
        }
        {
          if (bNoMoreId)
          {
            IntrinsicFunc fc=(IntrinsicFunc)v.m_contents;
            YaccaiVal valResult = null;

            // The local value of the expression is the starting value of the fold.
            valResult = ExprValFromString(strExpr,env.GetTopParent());

            // Fold: result = op(result, remote) for each reply. With local 1, replies 2 and 3 and
            // an adding operator, this gives (1+2)+3 = 6. Hashtable order is not defined, so the
            // order of peers in the fold is not fixed.
            foreach (int key in redRes.m_valSet.Keys)
            {
              YaccaiVal valRemote = (YaccaiVal)redRes.m_valSet[key];
              ArrayList args3 = new ArrayList();
              args3.Add(valResult);
              if (valRemote == null)
              {
                System.Console.WriteLine("Error: reduce parameter is null");
                Environment.Exit(0);
              }
              args3.Add(valRemote);
              YEnv newEnv = new YEnv(env.GetTopParent());
              if (fc.m_bStatic)
              {
                valResult = InvokeStaticMethod(fc.m_this, fc, args3, newEnv, new SrcPos("YMpi.cs:Reduce", 0, 0));
              }
              else
              {
                valResult = InvokeYaccaiMethod(fc.m_this, fc.m_strName, args3, newEnv, new SrcPos("YMpi.cs:Reduce", 0, 0));
              }
            }

            // The reduce id is removed, so later replies carrying it are ignored.
            m_hCollectiveIdReduceObj.Remove(nRedId);
            return valResult;
          }
        }
      }
      return new YaccaiVal(YaccaiType.NULL);
    }
  }
}
