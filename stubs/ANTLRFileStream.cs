// Stand-in for ANTLRFileStream, which the netstandard build of Antlr3.Runtime 3.5.1 leaves out:
// an ANTLRStringStream over the file's text, named after the file.
using System.IO;

namespace Antlr.Runtime
{
    public class ANTLRFileStream : ANTLRStringStream
    {
        public ANTLRFileStream(string fileName)
            : base(File.ReadAllText(fileName))
        {
            name = fileName;
        }
    }
}
