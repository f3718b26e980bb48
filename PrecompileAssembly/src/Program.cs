/*
 * Runs the runtime directory's ngen.exe with "install" for every other .exe in this program's own
 * folder, one after another. It skips itself, reads each run's output to the end before starting
 * the next, and ignores any exception from a run.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;

namespace PrecompileAssembly
{
    class Program
    {
        static void Main(string[] args)
        {
            // Get the startup path of the framwork
            string frameworkPath = RuntimeEnvironment.GetRuntimeDirectory();

            // Get the ngen executable
            string ngenExecutable = Path.Combine(frameworkPath, "ngen.exe");

            // The folder searched is the one holding this executable, not the current working
            // directory.
            string currentExecutablePath = Assembly.GetExecutingAssembly().Location;

            string currentExecutableName = Path.GetFileName(currentExecutablePath);

            // Get all executables in the current executable's folder
            string[] allExecutables = Directory.GetFiles(Path.GetDirectoryName(currentExecutablePath), "*.exe");

            // Start the pre compiling of the executables
            foreach (string executable in allExecutables)
            {
                string executableName = Path.GetFileName(executable);

                // The name comparison ignores case, so this program never passes itself to ngen.
                if (!executableName.Equals(currentExecutableName, StringComparison.CurrentCultureIgnoreCase))
                {
                    using Process ngenProcess = new Process();
                    ngenProcess.StartInfo.FileName = ngenExecutable;
                    ngenProcess.StartInfo.UseShellExecute = false;
                    // Output is redirected and then read to the end, which keeps the console quiet
                    // and holds the loop until ngen closes its output. The text itself is
                    // discarded.
                    ngenProcess.StartInfo.RedirectStandardOutput = true;
                    ngenProcess.StartInfo.CreateNoWindow = true;

                    // Just install the executable startup image
                    ngenProcess.StartInfo.Arguments = "install " + '"' + executable + '"';

                    try
                    {
                        // If ngen.exe can't be started, for example because it is absent, Start
                        // throws and the empty catch moves on to the next file. The exit code is
                        // never read, so ngen's own failures also pass unnoticed.
                        ngenProcess.Start();
                        ngenProcess.StandardOutput.ReadToEnd();
                    }
                    catch (Exception)
                    {
                        // Ignore the exceptions
                    }
                }
            }
        }
    }
}
