using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MellaBex.Lib
{
    public static class FileHelpMethods
    {
        public static void ReplaceInFile(string oldText, string newText, string filePath)
        {
            File.WriteAllText(filePath, File.ReadAllText(filePath).Replace(oldText, newText));
        }

        /// <summary>
        /// Renames the file to "&lt;file&gt;_old", replacing an older one, so a watcher starts on a
        /// fresh file. A missing file is left alone.
        /// </summary>
        public static void ChangeFileNameToOld(string path)
        {
            if (!File.Exists(path)) return;
            DeleteFile(path + "_old");
            File.Move(path, path + "_old");
        }

        /// <summary>
        /// True when the discovery produced nothing: the file is missing or empty, or the folder
        /// holds no non-empty file.
        /// </summary>
        public static bool ResultFilesEmpty(string outPath)
        {
            if (Directory.Exists(outPath))
                return Directory.GetFiles(outPath, "*", SearchOption.AllDirectories).All(f => IsFileEmpty(new[] { f }));
            return !File.Exists(outPath) || IsFileEmpty(new[] { outPath });
        }

        public static bool IsFileEmpty(string[] files)
        {
            return files.Any(f => string.IsNullOrWhiteSpace(File.ReadAllText(f)));
        }

        public static void CreateDirectory(string dir)
        {
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Moves the existing files into a new time-stamped generation folder under destinationDir;
        /// the folder is made only when a file is moved into it.
        /// </summary>
        public static void MoveAll(string destinationDir, List<string> files)
        {
            var generation = Path.Combine(destinationDir, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
            foreach (var file in files.Where(File.Exists))
            {
                CreateDirectory(generation);
                var target = Path.Combine(generation, Path.GetFileName(file));
                DeleteFile(target);
                File.Move(file, target);
            }
        }

        /// <summary>
        /// Keeps the newest generationsToKeep sub-folders of directory and deletes the others.
        /// </summary>
        public static void DeleteOldestDirectory(int generationsToKeep, string directory)
        {
            foreach (var dir in new DirectoryInfo(directory).GetDirectories()
                         .OrderByDescending(d => d.Name).Skip(generationsToKeep))
            {
                dir.Delete(true);
            }
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path)) File.Delete(path);
        }

        public static bool IsPpkFileOk(string ppkPath)
        {
            return File.ReadAllText(ppkPath).TrimStart().StartsWith("PuTTY-User-Key-File-");
        }

        public static bool IsPemFileOk(string pemPath)
        {
            var text = File.ReadAllText(pemPath).TrimStart();
            return text.StartsWith("-----BEGIN ") && text.Contains("PRIVATE KEY-----");
        }

        public static void CopyPpkAndPemToCredsFolder(string credsFolder, string pem, string ppk, string ip)
        {
            CreateDirectory(credsFolder);
            File.Copy(pem, Path.Combine(credsFolder, ip + ".pem"), true);
            File.Copy(ppk, Path.Combine(credsFolder, ip + ".ppk"), true);
        }
    }
}
