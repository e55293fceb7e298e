/*
 * Runs yaccai on whole scripts and checks stdout, stderr and exit code: the first README yac block
 * with three arguments, and two scripts that fail to parse.
 */
using Xunit;

namespace Yaccai.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void ReadmeExampleRunsMainWithArgs()
        {
            var r = Programs.Yaccai(Programs.ReadmeExample(0), "Ann Bob Cy");
            Assert.Equal("Hello, Ann!\nHi, Bob.\nBye, Cy\n", r.Out);
            Assert.Equal(0, r.ExitCode);
        }

        [Fact]
        public void SyntaxErrorPrintsItsPlaceAndParseFailed()
        {
            var r = Programs.Yaccai("class A\n{\n  function Main(args)\n  {\n    x = 1 2;\n  }\n}\n");
            // In "    x = 1 2;", column 11 is the stray "2": four spaces, then x at 5, = at 7, 1
            // at 9.
            Assert.Contains("line 5:11", r.Err);
            Assert.Contains("Parse failed", r.Out);
            Assert.Equal(1, r.ExitCode);

            r = Programs.Yaccai("class A\n{\n  function Main(args)\n  {\n    x = 99999999999;\n  }\n}\n");
            // The error points to column 9, where the long literal starts.
            Assert.Contains("line 5:9", r.Err);
            Assert.Contains("Parse failed", r.Out);
            Assert.Equal(1, r.ExitCode);
        }
    }
}
