/*
 * Runs agent scripts against a MileRio process started for each test and checks what the agents
 * print. WithMileRio owns that process and stops it even when an assertion throws. RunAgents hands
 * its port to yaccai through -pmp and fails the test with the captured output on a nonzero exit.
 * Agents run concurrently, so their line order varies, and most tests compare SortedLines rather
 * than raw output. The last two tests speak lines over raw sockets: one plays a peer against a
 * listening agent, the other a server for a script's Peer object.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Yaccai.Tests
{
    /// <summary>Agents started through the stand-ins in stubs/, against a MileRio on a free port.</summary>
    public class AgentTests
    {
        static readonly string Stubs = Path.Combine(Programs.Root, "stubs");

        static void WithMileRio(Action<int> body)
        {
            var p = Programs.StartMileRio(out int port);
            try { body(port); }
            finally { Programs.Stop(p); }
        }

        /// <summary>
        /// "-pmp port" is placed before the caller's options, so a test can add -rank and -m after
        /// it, as ScriptRunAsAnAgent does.
        /// </summary>
        static Run RunAgents(int port, string script, string options = "", string args = "")
        {
            var r = Programs.Yaccai(script, args, "-pmp " + port + " " + options, Stubs);
            // Out and Err form the assertion message, so a failed run shows what the script
            // printed.
            Assert.True(r.ExitCode == 0, r.Out + r.Err);
            return r;
        }

        /// <summary>
        /// An ordinal sort of the non-empty lines makes the comparison independent of which agent
        /// printed first. Removing empty entries also drops the piece after the final newline.
        /// </summary>
        static string[] SortedLines(string output) =>
            output.Split('\n', StringSplitOptions.RemoveEmptyEntries).OrderBy(l => l, StringComparer.Ordinal).ToArray();

        [Fact]
        public void CreateStartsAgentsWithTheirRankAndArgs()
        {
            WithMileRio(port =>
            {
                // Each create passes the rank as the constructor's first argument, and the second
                // create names a host with @. Each plan exits after printing, so the run ends once
                // both agents are done.
                var r = RunAgents(port, """
                    agentclass Worker
                    {
                      m_strName;
                      function Worker(rank, name) { m_strName = name; }
                      plan act()
                      {
                        Console.WriteLine("worker " + Environment.GetRank() + " " + m_strName);
                        Environment.Exit(0);
                      }
                    }
                    class M { function Main(args) { create Worker(1, "a"); create Worker(2, "b") @ "localhost"; } }
                    """);
                Assert.Equal(new[] { "worker 1 a", "worker 2 b" }, SortedLines(r.Out));
            });
        }

        [Fact]
        public void ReadmeExampleSendsToAListenerAndASecondRunReusesTheRanks()
        {
            WithMileRio(port =>
            {
                // Running the example twice on the same MileRio checks that the second run gets
                // ranks 1 and 2 again. Only lines starting with "agent" are compared.
                foreach (var run in new[] { 1, 2 })
                {
                    var r = RunAgents(port, Programs.ReadmeExample(1));
                    Assert.Equal(new[] { "agent 1 got pong from 2", "agent 2 got ping from 1" },
                        SortedLines(r.Out).Where(l => l.StartsWith("agent")).ToArray());
                }
            });
        }

        [Fact]
        public void BcastReachesEveryOtherAgent()
        {
            WithMileRio(port =>
            {
                // Ranks 2 and 3 each send "ready" to rank 1, which broadcasts only after counting
                // two. Both receivers therefore have communicators before "hello" goes out. Rank 1
                // prints nothing, since its handler only counts.
                var r = RunAgents(port, """
                    agentclass B
                    {
                      m_nRank;
                      m_comm;
                      m_nReady = 0;
                      function B(rank) { m_nRank = rank; }
                      function OnMsg(msg)
                      {
                        if (m_nRank == 1)
                        {
                          m_nReady += 1;
                          if (m_nReady == 2) { m_comm.Bcast("hello"); Environment.Exit(0); }
                        }
                        else
                        {
                          Console.WriteLine("rank " + m_nRank + " got " + msg.Value + " from " + msg.Src);
                          Environment.Exit(0);
                        }
                      }
                      plan act()
                      {
                        m_comm = Environment.GetCommunicator("c", this.OnMsg);
                        if (m_nRank != 1)
                          m_comm.Send(1, "ready");
                      }
                    }
                    class M { function Main(args) { create B(3); create B(2); create B(1); } }
                    """);
                Assert.Equal(new[] { "rank 2 got hello from 1", "rank 3 got hello from 1" }, SortedLines(r.Out));
            });
        }

        [Fact]
        public void ReduceCombinesEveryAgentsValue()
        {
            WithMileRio(port =>
            {
                // Values are rank times 10, that is 10, 20 and 30, so R.Add folds them to 60.
                // R.Max over YValIdPair(value, rank) keeps the pair with the larger Value, (30,
                // 3). Ranks other than 1 exit whenever their OnMsg is called.
                var r = RunAgents(port, """
                    agentclass R
                    {
                      m_nRank;
                      m_comm;
                      m_nReady = 0;
                      m_nValue;
                      function R(rank) { m_nRank = rank; m_nValue = rank * 10; }
                      static function Add(a, b) { return a + b; }
                      static function Max(a, b) { if (a.Value > b.Value) return a; return b; }
                      function OnMsg(msg)
                      {
                        if (m_nRank != 1)
                          Environment.Exit(0);
                        m_nReady += 1;
                        if (m_nReady == 2)
                        {
                          Console.WriteLine("sum " + m_comm.Reduce("m_nValue", "R.Add"));
                          p = m_comm.Reduce("new YValIdPair(m_nValue, m_nRank)", "R.Max");
                          Console.WriteLine("max " + p.Value + " at " + p.Id);
                          m_comm.Bcast("done");
                          Environment.Exit(0);
                        }
                      }
                      plan act()
                      {
                        m_comm = Environment.GetCommunicator("c", this.OnMsg);
                        if (m_nRank != 1)
                          m_comm.Send(1, "ready");
                      }
                    }
                    class M { function Main(args) { create R(3); create R(2); create R(1); } }
                    """);
                // Raw output is compared because only rank 1 prints.
                Assert.Equal("sum 60\nmax 30 at 3\n", r.Out);
            });
        }

        [Fact]
        public void ScriptRunAsAnAgent()
        {
            WithMileRio(port =>
            {
                // "-rank 0 -m A" runs the file itself as a single agent of class A. Its rank 0 and
                // the extra arguments "a b" become the constructor's rank, x and y.
                var r = RunAgents(port, """
                    agentclass A
                    {
                      m_strWho;
                      function A(rank, x, y) { m_strWho = "rank " + rank + " args " + x + " " + y; }
                      plan act()
                      {
                        Console.WriteLine(m_strWho + " GetRank " + Environment.GetRank());
                        Environment.Exit(0);
                      }
                    }
                    """, "-rank 0 -m A", "a b");
                Assert.Equal("rank 0 args a b GetRank 0\n", r.Out);
            });
        }

        [Fact]
        public void ListenerStopsReadingAConnectionThatPeerClosed()
        {
            WithMileRio(port =>
            {
                // A unique directory keeps this run's main.yac apart from other tests. It is
                // deleted in the finally block.
                string dir = Path.Combine(Path.GetTempPath(), "yaccai-test-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "main.yac"), """
                    agentclass L
                    {
                      function L(rank) { }
                      function On(msg) { }
                      plan act() { Environment.GetCommunicator("c", this.On); Console.WriteLine("ready"); Environment.Sleep(30000); }
                    }
                    """);
                // Started directly rather than through Programs.Yaccai, so the test can read
                // stdout while the agent keeps running.
                var p = Programs.Start(Programs.Output("Yaccai", "yaccai.dll"), "-pmp " + port + " -rank 0 -m L main.yac", dir);
                try
                {
                    // Waits until the agent has created its communicator and printed "ready"
                    // before connecting.
                    Assert.Equal("ready", p.StandardOutput.ReadLine());
                    using (var pm = new LineClient(port))
                    using (var peer = new LineClient(int.Parse(pm.Ask("x 100 0").Split(' ')[2])))
                        Assert.Equal("YaccaiPort 50", peer.Ask("YaccaiPort 50 7"));
                    // After the peer has closed, the agent only sleeps. Less than 500 ms of CPU
                    // over a 1 s window shows it stopped reading that connection.
                    Thread.Sleep(500);
                    var before = p.TotalProcessorTime;
                    Thread.Sleep(1000);
                    Assert.True(p.TotalProcessorTime - before < TimeSpan.FromMilliseconds(500));
                }
                finally
                {
                    Programs.Stop(p);
                    Directory.Delete(dir, true);
                }
            });
        }

        [Fact]
        public void PeerSendsAndReceivesLines()
        {
            // Port 0 lets the OS pick a free loopback port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The server answers the script's first line with two lines, then reads two lines.
            // After the script's Close, the second ReadLine returns null, which concatenates as
            // empty, giving "bye|".
            var server = Task.Run(() =>
            {
                using var client = listener.AcceptTcpClient();
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream());
                string line = reader.ReadLine();
                writer.Write("echo " + line + "\nsecond\n");
                writer.Flush();
                return reader.ReadLine() + "|" + reader.ReadLine();
            });
            try
            {
                var r = Programs.Yaccai("""
                    class P
                    {
                      function Main(args)
                      {
                        p = new Peer("127.0.0.1", args[0].ToInt());
                        p.Send("hi");
                        Console.WriteLine(p.Recv());
                        Console.WriteLine(p.Recv());
                        p.Send("bye");
                        p.Close();
                      }
                    }
                    """, port.ToString());
                // Each Recv returns one line without its newline, which Console.WriteLine adds
                // back.
                Assert.Equal("echo hi\nsecond\n", r.Out);
                // Waits at most 10 s, so a stuck server fails the test instead of hanging it.
                Assert.True(server.Wait(10000));
                Assert.Equal("bye|", server.Result);
            }
            finally { listener.Stop(); }
        }
    }
}
