using System;
using System.Diagnostics;
using System.IO;

namespace MellaBex.Tests
{
    internal static class Sandbox
    {
        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "mellabex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void MakeExecutable(string file)
        {
            Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
        }
    }
}
