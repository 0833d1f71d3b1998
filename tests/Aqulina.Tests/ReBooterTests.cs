/*
 * Checks that ReBooter.Startup.Main, given a program path, starts the program when no process of
 * that file name runs and, when one does, ends it and starts a new one. A path to a missing file
 * leaves the running copy alone. The target is a gcc-built C program that only sleeps; it is found
 * by process name and killed in the finally block.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class ReBooterTests
    {
        [Fact]
        public void StartsTheProgramThenReplacesTheRunningOne()
        {
            // ReBooter finds the running program by its file name, so the target is a native program of its own name.
            var folder = Path.Combine(Path.GetTempPath(), "rebooter-test");
            Directory.CreateDirectory(folder);
            var source = Path.Combine(folder, "target.c");
            var target = Path.Combine(folder, "rbtarget");
            File.WriteAllText(source, "#include <unistd.h>\nint main(void){sleep(60);return 0;}\n");
            // WaitForExit makes sure the binary exists before Main is asked to start it.
            Process.Start(new ProcessStartInfo("gcc", "-o \"" + target + "\" \"" + source + "\"") { UseShellExecute = false }).WaitForExit();
            try
            {
                ReBooter.Startup.Main(new[] { target });
                // SingleOrDefault throws if two copies run, so a doubled start fails here.
                var first = WaitFor(() => Process.GetProcessesByName("rbtarget").SingleOrDefault());
                Assert.NotNull(first);

                ReBooter.Startup.Main(new[] { target });
                first.WaitForExit(5000);
                Assert.True(first.HasExited);
                var second = Process.GetProcessesByName("rbtarget").Single();
                Assert.NotEqual(first.Id, second.Id);

                // No file at this path, so the one running copy must survive untouched.
                ReBooter.Startup.Main(new[] { Path.Combine(folder, "missing") });
                Assert.Single(Process.GetProcessesByName("rbtarget"));
            }
            finally
            {
                foreach (var process in Process.GetProcessesByName("rbtarget"))
                    process.Kill();
            }
        }

        static Process WaitFor(System.Func<Process> aFinder)
        {
            // 50 tries at 100 ms give about 5 seconds; null then reaches the NotNull assert.
            for (int i = 0; i < 50; i++)
            {
                var found = aFinder();
                if (found != null)
                    return found;
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }
    }
}
