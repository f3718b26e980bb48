/*
 * Checks that the localized UI texts and device error texts resolve to non-empty strings and to
 * the expected messages, and that the precompile helper asks ngen to install the other executables
 * in its folder. The first two tests read every public static string property of the resource
 * classes by reflection. The third test copies the helper build into a temp folder and launches it
 * twice through Run: once directly, and once through a bash script from the repository's
 * stubs/ngen folder. The script run must leave an ngen-calls.log that lists one install line per
 * executable.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Rendalin.AttendanceManager.Device;
using Rendalin.AttendanceManager.LangRes;
using Xunit;

namespace Rendalin.AttendanceManager.Tests
{
    public class TextAndProgramTests
    {
        [Fact]
        public void UiTextsComeFromTheirKeys()
        {
            Assert.Equal("RENDALIN Attendance Manager", Strings.AppTitle);
            Assert.Equal("SYNC SHIFT & EMPLOYEE", Strings.catSync);
            Assert.Equal("Device IP", Strings.hdrDeviceIP);
            Assert.Equal("Field Name must not be empty", String.Format(Strings.esEmptyField, "Name"));
            // Every public static string key of Strings must yield text under the current culture,
            // so a key missing from the resource file fails here.
            Assert.All(typeof(Strings).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)),
                p => Assert.False(String.IsNullOrEmpty((string)p.GetValue(null))));

            // Switching to ko-KR must be kept by Culture, and AppTitle is expected to read the
            // same under that culture.
            Strings.Culture = new CultureInfo("ko-KR");
            try
            {
                Assert.Equal("ko-KR", Strings.Culture.Name);
                Assert.Equal("RENDALIN Attendance Manager", Strings.AppTitle);
            }
            finally
            {
                // Resetting to null in finally restores the default lookup, so other tests using
                // the static Strings class are not left on ko-KR.
                Strings.Culture = null;
            }
        }

        [Fact]
        public void DeviceResourcesGiveTheErrorTexts()
        {
            var keys = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)).ToList();
            // Pins the device resource set at 17 string keys, so adding or removing a key means
            // updating this count.
            Assert.Equal(17, keys.Count);
            Assert.All(keys, p => Assert.False(String.IsNullOrEmpty((string)p.GetValue(null))));
            // A DeviceException built from a Reason alone takes its message from the same-named
            // key. With an InvalidParam, the text comes from the key named after the parameter,
            // here VCard.
            Assert.Equal(new DeviceException(DeviceException.Reason.DeviceRequestInvalid).Message, Resources.DeviceRequestInvalid);
            Assert.Equal(new DeviceException(DeviceException.Reason.DeviceRequestFailed, DeviceException.InvalidParam.VCard).Message, Resources.VCard);
        }

        [Fact]
        public void PrecompileAsksNgenToInstallEveryOtherExecutable()
        {
            // The folder holds only the PrecompileAssembly* build output and two placeholder
            // executables, so those two are the full expected install list.
            var folder = Directory.CreateTempSubdirectory("precompile").FullName;
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "PrecompileAssembly*"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "Tool.exe"), "");
            File.WriteAllText(Path.Combine(folder, "Report.exe"), "");

            // Run directly, the helper must exit with 0, write nothing to standard error and
            // produce no ngen-calls.log.
            var quiet = Run("dotnet", "PrecompileAssembly.dll", folder);
            Assert.Equal(0, quiet.ExitCode);
            Assert.Equal("", quiet.StandardError.ReadToEnd());
            Assert.False(File.Exists(Path.Combine(folder, "ngen-calls.log")));

            var root = AppContext.BaseDirectory;
            // Walks up from the test output directory to the first directory containing
            // stubs/ngen. TrimEnd('/') makes GetDirectoryName drop a whole level rather than only
            // the trailing slash.
            while (!Directory.Exists(Path.Combine(root, "stubs", "ngen")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            Assert.Equal(0, Run("bash", Path.Combine(root, "stubs", "ngen", "run-precompile.sh") + " " + folder, folder).ExitCode);
            // The lines are sorted so the comparison does not depend on the order in which the
            // helper visits the files, which is why Report.exe is listed first.
            var calls = File.ReadAllLines(Path.Combine(folder, "ngen-calls.log")).OrderBy(l => l);
            Assert.Equal(new[] { "install \"" + folder + "/Report.exe\"", "install \"" + folder + "/Tool.exe\"" }, calls);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Starts the program with both streams redirected and drains standard output before
        /// waiting, so a full output pipe cannot stall WaitForExit. Standard error is left for the
        /// caller to read.
        /// </summary>
        private static Process Run(string program, string arguments, string folder)
        {
            var process = Process.Start(new ProcessStartInfo(program, arguments) { WorkingDirectory = folder, RedirectStandardError = true, RedirectStandardOutput = true });
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return process;
        }
    }
}
