/*
 * Runs an executable with a hidden window and, by default, captures its error and output streams
 * line by line into one shared text buffer. Each line raises an event, and a line mentioning
 * denied access raises a second event at most once per stream. Activate returns the collected text
 * after the process exits, and KillProcess ends running processes matched by path or name.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace Tordavex.ExecutableActivation
{
    public class ExecutableActivation
    {
        public static event Action<string> OnLineReceived;
        public static event Action<string> OnAccessDenied;

        public static string Activate(string filepath, string arguments, bool readOutput = true)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = filepath,
                Arguments = arguments, UseShellExecute = false, RedirectStandardOutput = readOutput,
                RedirectStandardError = readOutput, CreateNoWindow = true
            };

            // A bare name such as "tool.exe" yields an empty directory, so the working directory
            // is left unset and the current one is used.
            var path = Path.GetDirectoryName(filepath);

            if (!string.IsNullOrEmpty(path))
                startInfo.WorkingDirectory = path;

            var stringBuilder = new StringBuilder();

            using (var process = new Process())
            {
                process.StartInfo = startInfo;
                process.Start();
                if (readOutput)
                {
                    // Both streams are drained at once on separate tasks, so a child blocked
                    // writing one pipe cannot stall the reader of the other; lines from the two
                    // streams may interleave in any order.
                    Task.WaitAll(Task.Factory.StartNew(() => ReadToEnd(process.StandardError, stringBuilder, filepath)), Task.Factory.StartNew(() => ReadToEnd(process.StandardOutput, stringBuilder, filepath)));
                }

                process.WaitForExit();
            }

            return stringBuilder.ToString();
        }

        public static void ReadToEnd(StreamReader reader, StringBuilder stringBuilder, string filepath)
        {
            var accessDenied = false;
            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                // Both reader tasks append to this same builder, so appends are serialized here.
                lock (stringBuilder)
                {
                    stringBuilder.Append(line+"\r\n");
                }
                
                // Handlers run on the reader task's thread, not the caller's.
                OnLineReceived?.Invoke(line + "\r\n");

                if (line.ToLower().Contains("access is denied"))
                {
                    // The flag is local to each call, so OnAccessDenied fires up to twice per
                    // Activate, once per stream.
                    if (!accessDenied)
                    {
                        accessDenied = true;
                        OnAccessDenied?.Invoke(filepath);
                    }
                }
            }
        }

        private static void Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            OnLineReceived?.Invoke(e.Data);
        }

        public static void KillProcess(string exePath)
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                try
                {
                    // With every ".\" removed, ".\bin\app.exe" matches module paths ending in
                    // "bin\app.exe" or process names containing "app".
                    if (p.MainModule.FileName.EndsWith(exePath.Replace(".\\", "")) || p.ProcessName.Contains(Path.GetFileNameWithoutExtension(exePath)))
                    {
                        p.Kill();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    p.Dispose();
                }
            }
        }
    }
}
