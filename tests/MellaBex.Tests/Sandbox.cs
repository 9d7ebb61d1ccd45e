using System;
using System.Diagnostics;
using System.IO;

namespace MellaBex.Tests
{
    internal static class Sandbox
    {
        /// <summary>
        /// The tests run from their output folder through the console runner copied there, so this
        /// folder is where the program looks for its settings.
        /// </summary>
        public static readonly string ProgramFolder = Path.GetDirectoryName(typeof(Sandbox).Assembly.Location);
        public static readonly string Root = Path.GetFullPath(Path.Combine(ProgramFolder, "..", "..", "..", "..", ".."));
        public static readonly string ShippedSettings = Path.Combine(Root, "002_MellaBexForm", "SensorAutoDisco_UI.ini");
        public static readonly string SettingsNextToProgram = Path.Combine(ProgramFolder, "SensorAutoDisco_UI.ini");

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
