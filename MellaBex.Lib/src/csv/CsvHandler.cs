/*
 * Wraps a non-generic FileHelpers engine for record type T and casts between object and T on reads
 * and writes. Parse clears the error list first, so GetErrors reports only the latest read.
 * Because of SaveAndContinue, bad lines are collected instead of thrown. Each write resets the
 * header text so it does not carry into the next write, then rereads the file to strip trailing
 * commas.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FileHelpers;

namespace MellaBex.Lib.csv
{
    public class CsvHandler<T>
    {
        private readonly FileHelperEngine _engine;

        public CsvHandler()
        {
            _engine = new FileHelperEngine(typeof(T));
            _engine.ErrorMode = ErrorMode.SaveAndContinue;
        }

        public ErrorInfo[] GetErrors()
        {
            return _engine.ErrorManager.Errors;
        }

        public IEnumerable<T> Parse(string filePath)
        {
            _engine.ErrorManager.ClearErrors();
            var objects = _engine.ReadFile(filePath);
            return objects.Select(o => (T)o);
        }

        public void WriteToFile(string filePath, IEnumerable<T> objects)
        {
            _engine.WriteFile(filePath, objects.Select(o => (object)o));
            CleanUp();
            CleanCommas(filePath);
        }

        public void WriteToFile(string filePath, IEnumerable<T> objects, bool writeHeader)
        {
            if (writeHeader)
            {
                // GetFileHeader builds the header from the fields of T.
                _engine.HeaderText = _engine.GetFileHeader();
            }
            WriteToFile(filePath, objects);
        }

        public void WriteToFile(string filePath, IEnumerable<T> objects, string fileHeader)
        {
            _engine.HeaderText = fileHeader;

            WriteToFile(filePath, objects, true);
        }

        private void CleanUp()
        {
            _engine.HeaderText = string.Empty;
        }

        private void CleanCommas(string filename)
        {
            var lines = File.ReadAllLines(filename);
            for (int i = 0; i < lines.Length; i++)
            {
                // Every trailing comma goes, so "a,b,," becomes "a,b".
                lines[i] = lines[i].TrimEnd(',');
            }

            File.WriteAllLines(filename, lines);
        }
    }
}
