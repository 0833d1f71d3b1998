using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
namespace Velvotec.Applications.ReBooter
{
    public static class Startup
    {
        [STAThread]
        public static void Main(String[] someArguments)
        {
            // Every failure, including a missing file or a denied kill, ends the program silently.
            try
            {
                // --- Make sure the assembly path / file name is in the argument list.
                if ((someArguments == null) ||
                    (someArguments.Length == 0) ||
                    (String.IsNullOrEmpty(someArguments[0])))
                {
                    return;
                }

                // --- Check file name.
                String fileName = someArguments[0];
                FileInfo targetFile = new FileInfo(fileName);
                if (!targetFile.Exists)
                {
                    return;
                }

                // --- Try to find the process to reboot.
                string processNameToReboot = Path.GetFileNameWithoutExtension(targetFile.Name);
                // Lookup is by file name without extension, so any running process with that name
                // matches, even one started from another path.
                Process[] processes = Process.GetProcessesByName(processNameToReboot);
                if (processes.Length == 0)
                {
                    // --- No process running. Simply execute.
                    Process simpleProcess = new Process();
                    simpleProcess.StartInfo = new ProcessStartInfo(fileName);
                    simpleProcess.Start();
                    return;
                }

                // --- Kill the running process.
                Process toReboot = processes[0];
                // Only the first matching process is killed; other instances with the same name
                // keep running.
                toReboot.Kill();
                // Kill only asks for the end, so the killed instance is waited for; the one-second
                // pause then gives it time to let go of what it held before the new one starts.
                toReboot.WaitForExit();
                Thread.Sleep(1000);
                Process restarted = Process.Start(fileName);

                // --- Wait while initialized.
                do
                {
                    // Polls every half second until the new instance appears, or until it has
                    // already exited before it was seen.
                    Thread.Sleep(500);
                } while (Process.GetProcessesByName(processNameToReboot).Length == 0 && !restarted.HasExited);
            }
            catch
            {
                // Intentionally ignore any errors
            }
        }
    }
}
