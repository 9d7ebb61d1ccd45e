/*
 * Caches parsed ini files per path as section-to-entries dictionaries, and keys that come before
 * any header go under the empty section name. Read parses a file on first use or when forced. It
 * returns the cached section itself, so changing that dictionary changes the cache. Write and
 * WriteSection put a section into the cache, parsing the file first if needed so its other
 * sections survive. They then delete the file and rewrite every cached section. Comments and blank
 * lines of the original file are not carried over.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MellaBex.Lib.Configuration
{
    public class IniHandler
    {
        /// <summary>
        /// Maps file path, then section name, then key to value. Paths are matched as exact
        /// strings.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> _files;

        public IniHandler() { _files = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>(); }


        public Dictionary<string, string> Read(string filepath, string section, bool forceReload = false)
        {
            // A missing file is cached as having no sections, so later reads return empty results
            // until a forced reload.
            if (!_files.ContainsKey(filepath) | forceReload)
            {
                _files[filepath] = Dissect(filepath);
            }

            // A missing section yields a new dictionary that is not cached, so changes made to it
            // are lost.
            return _files[filepath].ContainsKey(section) ? _files[filepath][section] : new Dictionary<string, string>();
        }

        /// <summary>
        /// Reads the keys that come before any header.
        /// </summary>
        public Dictionary<string, string> Read(string filepath) { return Read(filepath, string.Empty); }

        public void Write(string filepath, string section, Dictionary<string, string> data)
        {
            // The default spacing rule never adds blank lines.
            Write(filepath, section, data, ((x, y) => (false)));
        }

        public void Write(string filepath, string section, Dictionary<string, string> data, Func<string,string,bool> addSpacing)
        {
            var dissected = _files.ContainsKey(filepath) ? _files[filepath] : Dissect(filepath);
            // The given dictionary replaces the whole section and is kept by reference.
            dissected[section] = data;
            _files[filepath] = dissected;

            if (File.Exists(filepath))
                File.Delete(filepath);

            using (var file = File.AppendText(filepath))
            {
                foreach (var key in dissected.Keys)
                {
                    // Reset for each section, so addSpacing receives an empty previous key for the
                    // first entry of every section.
                    var previousKey = string.Empty;
                    // The empty-named section is written without a header line.
                    if (!string.IsNullOrEmpty(key))
                    {
                        file.Write("[" + key + "]");
                        file.WriteLine();
                    }
                    foreach (var entry in dissected[key])
                    {
                        if (addSpacing(previousKey, entry.Key)) file.WriteLine();
                        previousKey = entry.Key;
                        file.Write(entry.Key + "=" + entry.Value);
                        file.WriteLine();
                    }
                    file.WriteLine();
                }
            }
        }

        /// <summary>
        /// Works like Write, except that the entry named key in the given section is written with
        /// value. The cache keeps the value from data, so file and cache can differ until a forced
        /// Read. If data has no such key, value is not written at all.
        /// </summary>
        public void WriteSection(string filepath, string section, Dictionary<string, string> data, string key, string value, Func<string, string, bool> addSpacing)
        {
            var dissected = _files.ContainsKey(filepath) ? _files[filepath] : Dissect(filepath);
            dissected[section] = data;
            _files[filepath] = dissected;

            if (File.Exists(filepath))
                File.Delete(filepath);

            using (var file = File.AppendText(filepath))
            {
                foreach (var k in dissected.Keys)
                {
                    var previousKey = string.Empty;
                    if (!string.IsNullOrEmpty(k))
                    {
                        file.Write("[" + k + "]");
                        file.WriteLine();
                    }
                    foreach (var entry in dissected[k])
                    {
                        if (addSpacing(previousKey, entry.Key)) file.WriteLine();
                        if (k == section)
                        {
                            if (string.Compare(entry.Key, key) == 0)
                            {
                                previousKey = entry.Key;
                                file.Write(entry.Key + "=" + value);
                            }
                            else
                            {
                                previousKey = entry.Key;
                                file.Write(entry.Key + "=" + entry.Value);
                            }
                        }
                        else
                        {
                            previousKey = entry.Key;
                            file.Write(entry.Key + "=" + entry.Value);
                        }
                        file.WriteLine();
                    }
                    file.WriteLine();
                }
            }
        }

        /// <summary>
        /// Write everything in a given ini file to a dictionary
        /// </summary>
        /// <param name="filepath"> Path of file to convert to dictionary </param>
        private Dictionary<string, Dictionary<string, string>> Dissect(string filepath)
        {
            // A missing file gives a result that lacks even the empty section.
            if (!File.Exists(filepath)) return new Dictionary<string, Dictionary<string, string>>();
            var lines = File.ReadAllLines(filepath);
            var returnValue = new Dictionary<string, Dictionary<string, string>>();

            var activeSection = string.Empty;
            returnValue[string.Empty] = new Dictionary<string, string>();

            foreach (var line in lines)
            {
                //new section
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The name is not trimmed. A repeated header starts that section over and
                    // drops its earlier entries.
                    activeSection = line.Substring(1, line.Length - 2);
                    returnValue[activeSection] = new Dictionary<string, string>();
                }
                //comment and empty
                else if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#"))
                {
                    continue;
                }
                else
                {
                    var split = line.Split('=');
                    var value = "";
                    for (var i = 1; i <= split.Length - 1; i++)
                    {
                        // A line without '=' gives the whole line as key and an empty value. Only
                        // a trailing empty piece is skipped: "a==b" splits into "a", "", "b", the
                        // middle piece is kept, and the value becomes "=b".
                        if (string.IsNullOrEmpty(split[i]))
                        {
                            if (i == split.Length - 1)
                            {
                                continue;
                            }
                        }
                        value += split[i];
                        if (i < split.Length - 1)
                        {
                            // When the line had more than one '=', the '=' between pieces is put
                            // back. For example, "a=b=c" gives "b=c" and "a=b=" gives "b=".
                            value += "=";
                        }
                    }
                    // Keys and values are trimmed of spaces only. A duplicate key within one
                    // section makes Add throw.
                    returnValue[activeSection].Add(split[0].Trim(' '), value.Trim(' '));
                }
            }
            return returnValue;
        }
    }
}
