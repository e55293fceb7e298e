/*
 * Test helpers that find built program output through assembly metadata, start it under the dotnet
 * host with redirected streams, and kill the process tree afterwards. Yaccai writes a script into
 * a new temp folder, runs it there, drains both output streams while waiting, and returns a Run.
 * StartMileRio starts the server on a free loopback port and polls it until a connection succeeds,
 * and LineClient then exchanges lines with it. Every Process started here is meant to end in Stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Yaccai.Tests
{
    /// <summary>
    /// Starts the built programs as processes and stops them by their ids.
    /// </summary>
    static class Programs
    {
        /// <summary>
        /// First throws if the build embedded no metadata with that key, and because Root is a
        /// static field, that failure surfaces on first use of Programs.
        /// </summary>
        static string Meta(string key) => typeof(Programs).Assembly
            .GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;

        public static readonly string Root = Meta("RepoRoot");

        /// <summary>
        /// Builds Root/project/bin/&lt;Configuration&gt;/net10.0/dll, so the fixed framework folder
        /// must match the project's target.
        /// </summary>
        public static string Output(string project, string dll) =>
            Path.Combine(Root, project, "bin", Meta("Configuration"), "net10.0", dll);

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused port, which is read back and then released
        /// before the number is returned.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Process Start(string dll, string args, string workDir = null, string path = null)
        {
            var psi = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                WorkingDirectory = workDir ?? Root,
            };
            // The dll path is quoted so that spaces in it survive, and args are appended unquoted.
            psi.Arguments = "\"" + dll + "\" " + args;
            // The extra folder goes in front of the inherited PATH, joined with ':', the
            // Unix-style separator.
            if (path != null) psi.Environment["PATH"] = path + ":" + psi.Environment["PATH"];
            return Process.Start(psi);
        }

        public static void Stop(Process p)
        {
            // Kill(true) also ends child processes; any exception, such as the process having
            // already exited, is swallowed, so Stop can be called more than once.
            try { Process.GetProcessById(p.Id).Kill(true); } catch (Exception) { }
            p.WaitForExit(5000);
        }

        /// <summary>
        /// Writes the script (and any other files) to a new folder and runs the built yaccai on it
        /// there; a run that outlasts the timeout is stopped and fails the test.
        /// </summary>
        public static Run Yaccai(string script, string args = "", string options = "", string path = null,
            int timeoutSeconds = 60, params (string name, string text)[] files)
        {
            // The "N" format gives 32 hex digits with no dashes, so every run gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "yaccai-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "main.yac"), script);
            foreach (var f in files) File.WriteAllText(Path.Combine(dir, f.name), f.text);
            // Runs in dir so the relative name main.yac resolves, with options before it and
            // script arguments after it.
            var p = Start(Output("Yaccai", "yaccai.dll"), options + " main.yac " + args, dir, path);
            try
            {
                // Closing stdin means a script that reads input sees end of stream rather than
                // waiting until the timeout.
                p.StandardInput.Close();
                // Both pipes are read asynchronously before waiting, so the child cannot block on
                // a full pipe while the test waits for it to exit.
                var err = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(timeoutSeconds * 1000))
                    throw new TimeoutException("yaccai did not end; it printed: " + (output.IsCompleted ? output.Result : ""));
                // The parameterless wait also waits for the redirected streams to finish, so the
                // results below are complete.
                p.WaitForExit();
                return new Run { Out = output.Result, Err = err.Result, ExitCode = p.ExitCode };
            }
            finally
            {
                Stop(p);
                // An IOException during cleanup is ignored, so it cannot replace the test's own
                // result.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        /// <summary>The n-th ```yac block of the README.</summary>
        public static string ReadmeExample(int n)
        {
            // After splitting on ```, fenced contents sit at odd indexes, e.g. "a```yac\nX```b"
            // gives ["a","yac\nX","b"]. Substring(4) drops "yac\n", and ElementAt throws if there
            // are fewer than n+1 such blocks.
            var parts = File.ReadAllText(Path.Combine(Root, "README.md")).Split("```");
            return parts.Where((p, i) => i % 2 == 1 && p.StartsWith("yac\n")).ElementAt(n).Substring(4);
        }

        /// <summary>Starts MileRio on a free loopback port and waits until it accepts.</summary>
        public static Process StartMileRio(out int port)
        {
            port = FreePort();
            var p = Start(Output("MileRio", "MileRio.dll"), "-p " + port);
            // Stdout is drained in the background so the server cannot stall writing to it.
            p.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // Tries up to 100 times, 100 ms apart, so it gives up after about 10 seconds.
            for (int i = 0; i < 100; i++)
            {
                // The probe connection is closed at once; it only shows that the server accepts.
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Stop(p);
            throw new Exception("MileRio did not start");
        }
    }

    /// <summary>What a finished yaccai run printed and its exit code.</summary>
    sealed class Run
    {
        public string Out;
        public string Err;
        public int ExitCode;
    }

    /// <summary>A line connection to a TCP server.</summary>
    sealed class LineClient : IDisposable
    {
        readonly TcpClient m_client;
        readonly StreamReader m_reader;
        readonly StreamWriter m_writer;

        public LineClient(int port)
        {
            m_client = new TcpClient("127.0.0.1", port);
            // A reply that never comes makes a read throw after 10 seconds instead of hanging the
            // test.
            m_client.ReceiveTimeout = 10000;
            m_reader = new StreamReader(m_client.GetStream());
            // AutoFlush sends each line at once; otherwise Ask would wait for a reply to a line
            // still held in the buffer.
            m_writer = new StreamWriter(m_client.GetStream()) { AutoFlush = true };
        }

        /// <summary>
        /// Assumes exactly one reply line per request line; a command with no reply would block
        /// until the timeout.
        /// </summary>
        public string Ask(string line)
        {
            m_writer.WriteLine(line);
            return m_reader.ReadLine();
        }

        public void Send(string line) => m_writer.WriteLine(line);

        public string ReadLine() => m_reader.ReadLine();

        public void Dispose() => m_client.Dispose();
    }
}
