/*
 * Command-line entry point: splits the arguments into dash options, an input file name and
 * trailing script arguments, then configures a YEvaluator from the options and runs the file.
 * Options live in a Hashtable keyed by the exact option text, so lookups such as "-pmp" must match
 * it literally. GetParser is a separate helper that feeds an ANTLR file stream through YaccaiLexer
 * and a token stream into a YaccaiParser that records the file name.
 */
using System;

using System.Collections;
using System.IO;
using Antlr.Runtime;

namespace Yaccai
{
    class YaccaiMain
    {
        public static YaccaiParser GetParser(string strFileName)
        {
            YaccaiLexer lexer = new YaccaiLexer(new ANTLRFileStream(strFileName));
            CommonTokenStream tokenStream = new CommonTokenStream(lexer);
            YaccaiParser parser = new YaccaiParser(tokenStream);
            parser.StrInputFileName = strFileName;
            return parser;
        }
        /// <summary>
        /// Filled only when -hostfile is given, one entry per line of that file; otherwise it stays
        /// null.
        /// </summary>
        static ArrayList m_arrAvailableHost;
        static string ParseCmdLine(string[] argInput,Hashtable hOptions,ArrayList argv)
        {
            if (argInput.Length < 1)
            {
                Console.WriteLine("Missing input file");
                System.Environment.Exit(1);
            }
            string strInputFname = null;
            hOptions.Clear();
            //get options and input-file
            int i = 0;
            // Example "-rank 2 prog.y a b": "-rank" takes value "2", the loop stops at "prog.y",
            // which becomes the input file, and "a", "b" go to argv.
            while (argInput[i].StartsWith("-"))
            {
                string strOption = argInput[i];
                i++;
                // A repeated option overrides the earlier one, and its value is reset to null
                // before a new value may be read.
                if (!hOptions.ContainsKey(strOption))
                    hOptions.Add(strOption, null);
                else
                    hOptions[strOption] = null;
                // Stops once only one argument remains, so the last argument is never taken as an
                // option value; "-v prog.y" leaves -v null and prog.y as the input.
                if (i >= argInput.Length - 1)
                    break;
                string strVal = argInput[i];
                if (!strVal.StartsWith("-"))
                {
                    hOptions[strOption] = strVal;
                    i++;
                }
            }
            if (i < argInput.Length && !argInput[i].StartsWith("-"))
            {
                strInputFname = argInput[i];
                i++;
            }
            //extract arguments
            while (i < argInput.Length)
            {
                argv.Add(argInput[i]);
                i++;
            }
            // Exits the process rather than returning null, so callers get a file name or no
            // return at all.
            if (strInputFname == null)
            {
                Console.WriteLine("Missing input file");
                System.Environment.Exit(1);
            }
            return strInputFname;
        }
        static void Main(string[] args)
        {
            Hashtable cmdlineOptions = new Hashtable();
            ArrayList argv = new ArrayList();
            string strInputFile = ParseCmdLine(args,cmdlineOptions,argv);

            YEvaluator evaluator;
            
            if (strInputFile != null)
            {
                evaluator = new YEvaluator(argv);
                string strPMListenerAddr;
                // Without -pma or -pmp, the evaluator's port manager falls back to localhost and a
                // fixed default port; int.Parse throws on a non-numeric port.
                if(cmdlineOptions.ContainsKey("-pma"))
                    strPMListenerAddr = (string) cmdlineOptions["-pma"];
                else
                    strPMListenerAddr = "localhost";
                int nPMListenerHostPort;
                if(cmdlineOptions.ContainsKey("-pmp"))
                    nPMListenerHostPort = int.Parse((string)cmdlineOptions["-pmp"]);
                else
                    nPMListenerHostPort = 31572;
                evaluator.SetPortMgrAddr(strPMListenerAddr,nPMListenerHostPort);
                //this rank is pass in command line temporarily
                int nMyRank = -1;
                if(cmdlineOptions.ContainsKey("-rank"))
                    nMyRank = int.Parse((string)cmdlineOptions["-rank"]);

                // Overrides the evaluator's IO connector port directly, only when -yiop is
                // present.
                if(cmdlineOptions.ContainsKey("-yiop"))
                    evaluator.m_nIOConnectorPort = int.Parse((string)cmdlineOptions["-yiop"]);

                evaluator.SetMyRank(nMyRank);

                if (cmdlineOptions.ContainsKey("-hostfile"))
                {
                    m_arrAvailableHost = new ArrayList();
                    FileLookup hostFileLookup = new FileLookup();
                    // The host file name is resolved through FileLookup before it is opened, and
                    // each line read becomes one host entry.
                    string strHostFname = hostFileLookup.LookupFile((string) cmdlineOptions["-hostfile"]);
                    FileStream hostFile = File.Open(strHostFname,
                    FileMode.Open);
                    StreamReader sr = new StreamReader(hostFile);
                    string strLine = null;
                    while ((strLine = sr.ReadLine()) != null)
                        m_arrAvailableHost.Add(strLine);
                    sr.Close();
                }
                // With -m, its value is passed along with the input file and argv to ExecuteAgent;
                // otherwise the file is executed directly.
                if(cmdlineOptions.ContainsKey("-m"))
                    evaluator.ExecuteAgent(strInputFile,(string) cmdlineOptions["-m"],argv);
                else
                    evaluator.ExecuteFileInput(strInputFile);
            }
        }
    }
}
