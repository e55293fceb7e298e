/*
 * Runs the MileRio server as a separate process and talks to it one line at a time over TCP,
 * comparing each reply line exactly. WithMileRio starts a fresh server on a free port and stops it
 * in a finally block, so each test starts with no entries and no server outlives a failed
 * assertion. Entries set by earlier lines in a test are what later lines in the same test see.
 */
using System;
using Xunit;

namespace Yaccai.Tests
{
    public class MileRioTests
    {
        /// <summary>
        /// Hands the body the server's port; the finally stop runs even when an assertion inside
        /// the body throws.
        /// </summary>
        static void WithMileRio(Action<int> body)
        {
            var p = Programs.StartMileRio(out int port);
            try { body(port); }
            finally { Programs.Stop(p); }
        }

        [Fact]
        public void AddLookUpUpdateDeleteAndList()
        {
            WithMileRio(port =>
            {
                using var c = new LineClient(port);
                Assert.Equal("ElrorenPort 210 5", c.Ask("x 210 5 localhost 4000"));
                // The same "x 210 5" line with another port gets a different reply, and the next
                // lookup still returns 4000, so the first entry is kept.
                Assert.Equal("ElrorenPort 211", c.Ask("x 210 5 localhost 4001"));
                Assert.Equal("ElrorenPort 100 4000 localhost", c.Ask("x 100 5"));
                Assert.Equal("ElrorenPort 102 0", c.Ask("x 100 6"));
                // After this line, the same "x 100 5" lookup returns 4002 otherhost instead of
                // 4000 localhost, so the entry for 5 was changed in place.
                Assert.Equal("ElrorenPort 250", c.Ask("x 250 5 4002 otherhost"));
                Assert.Equal("ElrorenPort 100 4002 otherhost", c.Ask("x 100 5"));
                Assert.Equal("ElrorenPort 103", c.Ask("x 250 9 4002 otherhost"));
                // The comparison is exact, so the double space is part of the expected reply, and
                // the host comes before the port here, unlike in the lookup reply.
                Assert.Equal("ElrorenPort 400  1 5 otherhost 4002", c.Ask("x 400"));
                Assert.Equal("ElrorenPort 300", c.Ask("x 300 5"));
                // After "x 300 5", the lookup for 5 gets the same "102 0" reply as 6, which was
                // never added.
                Assert.Equal("ElrorenPort 102 0", c.Ask("x 100 5"));
            });
        }

        [Fact]
        public void AllocateTakesTheNextId()
        {
            WithMileRio(port =>
            {
                using var c = new LineClient(port);
                Assert.Equal("ElrorenPort 200 0", c.Ask("x 200 4000 localhost"));
                Assert.Equal("ElrorenPort 210 7", c.Ask("x 210 7 localhost"));
                // The first "x 200" gets 0; after 7 is set explicitly, the next one gets 8.
                Assert.Equal("ElrorenPort 200 8", c.Ask("x 200 4001 localhost"));
                Assert.Equal("ElrorenPort 100 4001 localhost", c.Ask("x 100 8"));
            });
        }

        [Fact]
        public void ShortLinesAndUnknownCommandsGetErrorReplies()
        {
            WithMileRio(port =>
            {
                using var c = new LineClient(port);
                Assert.Equal("ElrorenPort 0", c.Ask("x"));
                Assert.Equal("ElrorenPort 2 0", c.Ask("x 77"));
                Assert.Equal("ElrorenPort 1 0", c.Ask("x 100"));
                Assert.Equal("ElrorenPort 1", c.Ask("x 200 4000"));
                Assert.Equal("ElrorenPort 1", c.Ask("x 210 5"));
                Assert.Equal("ElrorenPort 1", c.Ask("x 250 5 4000"));
                Assert.Equal("ElrorenPort 1", c.Ask("x 300"));
                // "x 10" gets no reply at all; ReadLine returning null means the server closed the
                // stream, because a read timeout would throw instead.
                c.Send("x 10");
                Assert.Null(c.ReadLine());
            });
        }

        [Fact]
        public void StopCommandEndsTheServer()
        {
            // The server is started directly here because "x 1000" must end the process itself;
            // the finally still kills it if it never exits.
            var p = Programs.StartMileRio(out int port);
            try
            {
                using var c = new LineClient(port);
                c.Send("x 1000");
                Assert.True(p.WaitForExit(10000));
                Assert.Equal(0, p.ExitCode);
            }
            finally { Programs.Stop(p); }
        }
    }
}
