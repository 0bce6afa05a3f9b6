using System;
using System.Diagnostics;
using System.IO;

namespace Helpers.Tests
{
    /// <summary>Starts the built programs (the shared bin folder) under Mono, as a user would.</summary>
    static class Programs
    {
        public static readonly string Bin = Path.Combine(Root(), "bin");

        /// <summary>
        /// Walks up from the test output folder to the one holding Security.sln. If none exists,
        /// GetDirectoryName ends at null and Path.Combine throws.
        /// </summary>
        static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Security.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>Copies the named files of bin into a new folder and returns it.</summary>
        public static string CopyToTemp(params string[] files)
        {
            // A fresh GUID-named folder per call keeps tests from sharing files; the folders are
            // left in place afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "sec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in files)
                File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            return dir;
        }

        public static int Run(string exe, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            // Lets Mono match paths case-insensitively and map backslashes, so Windows-style paths
            // inside the programs resolve.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(info))
            {
                // A program that runs past 60 s is killed so one stuck process cannot block the
                // suite.
                if (!p.WaitForExit(60000))
                    p.Kill();
                return p.ExitCode;
            }
        }
    }
}
