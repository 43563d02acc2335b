using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace HFI.Tests
{
    /// <summary>
    /// The programs look for files beside themselves (Application.StartupPath), which is the test
    /// host's folder inside a test run; a test that needs them runs a step in a process of its own
    /// started from this folder.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the static method named by the first argument with the other arguments.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            typeof(Program).Assembly.GetTypes().Select(t => t.GetMethod(args[0], BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                .Single(m => m != null).Invoke(null, args.Skip(1).ToArray());
        }

        /// <summary>
        /// Runs method in a new process from the tests' folder and returns what it printed.
        /// </summary>
        public static string RunFromTestFolder(string method, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(Files.ProgramFolder, "HFI.Tests.exe"), method }.Concat(args).Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = Files.ProgramFolder;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Xunit.Assert.True(process.ExitCode == 0, output);
                return output;
            }
        }
    }
}
