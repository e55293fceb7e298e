/*
 * Runs a line-based TCP server that keeps a table from integer process ids to host and port pairs,
 * which clients can register, look up, update, delete and list. Main reads an optional "-p" port,
 * accepts connections and starts a thread per client that runs AnswerClient. Each request line is
 * split on whitespace, and the second token picks the command. Each reply is one line,
 * "ElrorenPort" followed by a status code. Additions, updates and removals go through static
 * methods that take one shared lock, so all client threads work on the same table.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Net;

namespace MileRio
{
    /// <summary>
    /// Value stored in the table; the port is -1 when command 210 registers an entry without one.
    /// </summary>
    class YProcessAddress
    {
        public YProcessAddress(string strHost, int nPort)
        {
            m_strHostName = strHost;
            m_nPort = nPort;
        }

        // Remote address
        public String m_strHostName;

        // Remote port
        public int m_nPort;
    }

    class ProcPortMapping
    {
        /// <summary>
        /// Static so every client thread shares it; keys are boxed ints and values are
        /// YProcessAddress.
        /// </summary>
        private static Hashtable m_hProcPort = new Hashtable();  // Hash table of ProcId-to-Port
        /// <summary>
        /// Held while adding, replacing, removing or enumerating entries.
        /// </summary>
        private static Object m_hProcPortLock = new Object();

        /// <summary>
        /// Returns one more than the largest key, or 0 for an empty table. For example, keys {0, 3,
        /// 7} give 8. Gaps below the maximum are never reused. Scanning and adding under one lock
        /// stops two threads from taking the same id. Note the (port, host) parameter order.
        /// </summary>
        public static int GetNextProcId(int nPort, string strHost)
        {
            int i, nProcId = -1;

            lock (m_hProcPortLock)
            {
                foreach (int key in m_hProcPort.Keys)
                {
                    if (key > nProcId) nProcId = key;
                }
                i = nProcId + 1;
                m_hProcPort.Add(i, new YProcessAddress(strHost, nPort));
            }
            return i;
        }

        /// <summary>
        /// Unlike GetNextProcId, the caller chooses the id. A duplicate returns false and leaves
        /// the existing entry untouched.
        /// </summary>
        public static bool AddProcId(int nProcId, string strHost, int nPort)
        {
            lock (m_hProcPortLock)
            {
                if (m_hProcPort.ContainsKey(nProcId)) return false;
                m_hProcPort.Add(nProcId, new YProcessAddress(strHost, nPort));
            }
            return true;
        }

        /// <summary>
        /// Ids that are not in the table are ignored, so this is a no-op for them.
        /// </summary>
        public static void DeleteProcEntry(int nProc)
        {
            lock (m_hProcPortLock)
            {
                if (m_hProcPort.ContainsKey(nProc)) m_hProcPort.Remove(nProc);
            }
        }

        /// <summary>
        /// Only replaces an existing entry; it never creates one. Returns false when the id is
        /// absent.
        /// </summary>
        public static bool UpdateProcEntry(int nProc, int nPort, string strHost)
        {
            bool fResult = false;
            lock (m_hProcPortLock)
            {
                if (m_hProcPort.ContainsKey(nProc))
                {
                    m_hProcPort[nProc] = new YProcessAddress(strHost, nPort);
                    fResult = true;
                }
            }
            return fResult;
        }

        /// <summary>
        /// Builds " count id host port id host port ..." with a space before every token. For
        /// example, one entry 5 → (hostA, 80) gives " 1 5 hostA 80". Entries follow Hashtable
        /// order, not id order. Holding the lock keeps the count consistent with the listed
        /// entries.
        /// </summary>
        public static string MapToString()
        {
            string strReply = "";

            lock (m_hProcPortLock)
            {
                strReply = strReply + " " + m_hProcPort.Count;

                foreach (int nProc in m_hProcPort.Keys)
                {
                    YProcessAddress addr = (YProcessAddress)m_hProcPort[nProc];
                    strReply = strReply + " " + nProc;
                    strReply += " " + addr.m_strHostName;
                    strReply = strReply + " " + addr.m_nPort;
                }
            }
            return strReply;
        }



        /// <summary>
        /// Thread entry for one client. It loops reading a request, computing a reply, then writing
        /// and flushing it. It stops only on command 10, command 1000 or an exception. When the
        /// peer disconnects, ReadLine returns null and Regex.Split throws, so the catch below
        /// closes the connection.
        /// </summary>
        public static void AnswerClient(object param)
        {
            try
            {
                TcpClient tcClient = (TcpClient)param;

                NetworkStream stream = tcClient.GetStream();
                StreamReader sr = new StreamReader(stream);
                StreamWriter sw = new StreamWriter(stream);
                String data;
                String strReply = "";
                while (true)
                {

                    data = sr.ReadLine();
                    Console.WriteLine(data);
                    // Token 0 is never examined and token 1 is the command. For example, "x 200
                    // 8080 hostA" splits into ["x", "200", "8080", "hostA"]. Leading whitespace
                    // produces an empty first token.
                    String[] strArgs = Regex.Split(data, @"\s+");
                    // A line with fewer than two tokens gets status 0 and the loop waits for the
                    // next line.
                    if (strArgs.Length < 2)
                    {
                        strReply = "ElrorenPort 0";
                        sw.WriteLine(strReply);
                        sw.Flush();
                        continue;
                    }
                    // A non-numeric command throws FormatException, which ends the session through
                    // the catch.
                    int nCmdId = int.Parse(strArgs[1]);

                    int nPort;
                    string sHost;
                    int nProc;


                    switch (nCmdId)
                    {
                        // Lookup, "x 100 id". The reply gives the port before the host, and an
                        // unknown id makes the indexer return null, giving 102.
                        case 100:
                            if (strArgs.Length < 3)
                            {
                                strReply = "ElrorenPort 1 0";
                            }
                            else
                            {
                                nProc = int.Parse(strArgs[2]);
                                YProcessAddress addr = (YProcessAddress)m_hProcPort[nProc];
                                if (addr != null)
                                {
                                    strReply = "ElrorenPort 100 " + addr.m_nPort +
                                            " " + addr.m_strHostName;
                                }
                                else
                                {
                                    strReply = "ElrorenPort 102 0";
                                }
                            }
                            break;
                        // Allocate, "x 200 port host"; the reply carries the newly assigned id.
                        case 200:
                            {
                                if (strArgs.Length < 4)
                                {
                                    strReply = "ElrorenPort 1";
                                }
                                else
                                {
                                    nPort = int.Parse(strArgs[2]);
                                    sHost = strArgs[3];
                                    {
                                        int nNewProcId = GetNextProcId(nPort, sHost);
                                        if (nNewProcId >= 0)
                                        {
                                            strReply = "ElrorenPort 200 " + nNewProcId;
                                        }
                                        else
                                        {
                                            strReply = "ElrorenPort 103";
                                        }
                                    }
                                }
                                break;
                            }
                        // Register with a caller-chosen id, "x 210 id host [port]"; a missing port
                        // is stored as -1 and an existing id gives 211.
                        case 210:
                            {
                                if (strArgs.Length < 4)
                                {
                                    strReply = "ElrorenPort 1";
                                }
                                else
                                {
                                    nProc = int.Parse(strArgs[2]);
                                    sHost = strArgs[3];

                                    if (strArgs.Length >= 5)
                                        nPort = int.Parse(strArgs[4]);
                                    else
                                        nPort = -1;

                                    Console.WriteLine("Adding procid = {0}, host = {1}, port = {2}", nProc, 
                                        sHost, nPort);
                                    if (AddProcId(nProc, sHost, nPort))
                                    {
                                        strReply = "ElrorenPort 210 " + nProc;
                                    }
                                    else
                                    {
                                        strReply = "ElrorenPort 211";
                                    }
                                }
                                break;
                            }
                        // Replace, "x 250 id port host". The argument order differs from 210, and
                        // an unknown id gives 103.
                        case 250:
                            {
                                if (strArgs.Length < 5)
                                {
                                    strReply = "ElrorenPort 1";
                                }
                                else
                                {
                                    nProc = int.Parse(strArgs[2]);
                                    nPort = int.Parse(strArgs[3]);
                                    sHost = strArgs[4];
                                    {
                                        if (UpdateProcEntry(nProc, nPort, sHost))
                                        {
                                            strReply = "ElrorenPort 250";
                                        }
                                        else
                                        {
                                            strReply = "ElrorenPort 103";
                                        }

                                    }
                                }
                                break;
                            }
                        // Delete, "x 300 id"; replies 300 whether or not the id existed.
                        case 300:
                            {
                                if (strArgs.Length < 3)
                                {
                                    strReply = "ElrorenPort 1";
                                }
                                else
                                {
                                    nProc = int.Parse(strArgs[2]);
                                    DeleteProcEntry(nProc);
                                    strReply = "ElrorenPort 300";
                                }
                                break;
                            }
                        // MapToString starts with a space, so this reply has two spaces after 400.
                        case 400:
                            {
                                strReply = "ElrorenPort 400 " + MapToString();
                                break;
                            }
                        // Closes the connection and ends the thread without sending a reply.
                        case 10:
                            {
                                tcClient.Close();
                                return;
                            }
                        case 1000:
                            {
                                // Only a client on this machine may stop the server.
                                if (!IPAddress.IsLoopback(((IPEndPoint)tcClient.Client.RemoteEndPoint).Address))
                                {
                                    // A refused remote request gets the same reply as an unknown
                                    // command, and break still leads to the reply being written.
                                    strReply = "ElrorenPort 2 0";
                                    break;
                                }
                                tcClient.Close();
                                // Ends the whole process, including the listener and every other
                                // client thread.
                                Environment.Exit(0);
                                break;
                            }
                        // Any unrecognized command code gets status 2.
                        default:
                            {
                                strReply = "ElrorenPort 2 0";
                                break;
                            }
                    }
                    // Flushing after each reply delivers it before the next request is read; the
                    // reply is also echoed to the console.
                    sw.WriteLine(strReply);
                    sw.Flush();
                    Console.WriteLine(strReply);
                }

            }
            catch (Exception e)
            {
                // Parse errors, disconnects and I/O failures all land here and close only this
                // client.
                Console.WriteLine(e.Message);
                ((TcpClient)param).Close();
            }
        }
    }

    class PortMgrMain
    {
        public static bool m_bContinue = true;

        /// <summary>
        /// Reads leading "-" options into hOptions, stopping at the first token that does not start
        /// with "-". An option takes the next token as its value unless that token also starts with
        /// "-", otherwise its value is null. For example, "-p 9000 -v" gives {-p: 9000, -v: null}.
        /// A repeated option overwrites the earlier value.
        /// </summary>
        private static void ParseCmdLine(string[] argInput,
            Hashtable hOptions)
        {
            hOptions.Clear();
            int i = 0;
            if (argInput.Length <= 0) return;
            while (i < argInput.Length && argInput[i].StartsWith("-"))
            {
                string sKey = argInput[i];
                i++;
                if (!hOptions.ContainsKey(sKey))
                    hOptions.Add(sKey, null);
                else
                    hOptions[sKey] = null;
                if (i >= argInput.Length) return;

                // Check optional value
                string sValue = argInput[i];
                if (!sValue.StartsWith("-"))
                {
                    hOptions[sKey] = sValue;
                    i++;
                }
            }
        }


        static void Main(string[] args)
        {
            Hashtable hOptions = new Hashtable();
            ParseCmdLine(args, hOptions);

            // Default port, kept when "-p" is absent, has no value or is not an integer, because
            // "as string" yields null and TryParse then fails.
            int nPort = 31572;
            int nParsedPort;
            if (hOptions.ContainsKey("-p") && int.TryParse(hOptions["-p"] as string, out nParsedPort))
                nPort = nParsedPort;

            // Listens on all local interfaces.
            TcpListener tcListener = new TcpListener(IPAddress.Any, nPort);

            try
            {
                tcListener.Start();
                while (true)
                {
                    // Blocks until a client connects; each connection is handed to its own new
                    // thread, so slow clients do not stall accepting.
                    TcpClient cClient = tcListener.AcceptTcpClient();

                    Thread thClient = new Thread(new
                        ParameterizedThreadStart(ProcPortMapping.AnswerClient));
                    thClient.Start(cClient);
                }
            }
            catch (SocketException e)
            {
                // If the port is already taken, the process exits quietly with code 0; any other
                // socket error is printed and exits with code 1.
                if (e.SocketErrorCode == SocketError.AddressAlreadyInUse)
                {
                    Environment.Exit(0);
                }
                else
                {
                    Console.WriteLine(e.Message);
                    Environment.Exit(1);
                }
            }
        }
    }
}
