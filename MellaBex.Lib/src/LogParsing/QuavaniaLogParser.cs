/*
 * Turns log lines into display text: target lines store a total and raise NewTarget, update lines
 * raise NewUpdate and become a percentage of that total, and other lines lose a fixed prefix.
 */
using System;
using System.Linq;

namespace MellaBex.Lib.LogParsing
{
    public class QuavaniaLogParser
    {
        /// <summary>
        /// Total from the latest target line, used to divide later update values.
        /// </summary>
        private int _target;

        public event Action<int> NewTarget;
        public event Action<int> NewUpdate;

        public string GetContentOfMessage(string line)
        {
            if (line.Contains("NewTarget"))
            {
                SetTarget(line);
                return string.Empty;
            }

            if (line.Contains("NewUpdate"))
            {
                var percent = GetPercentage(line);
                // -99 marks an unparseable number, so such lines fall through to prefix removal.
                if ((int) percent != -99)
                    return $"{percent}% Completed";
            }

            // Lines shorter than 21 characters make Remove throw.
            return line.Remove(0, 21);
        }

        private void SetTarget(string targetLine)
        {
            var num = ParseNumberFromLine(targetLine);
            if (num != -99)
            {
                _target = num;
                NewTarget?.Invoke(_target);
            }
        }

        private double GetPercentage(string targetLine)
        {
            var num = ParseNumberFromLine(targetLine);
            if (num != -99)
            {
                NewUpdate?.Invoke(num);
                // Target 200 and value 50 give 25.
                return Math.Round((double) num / _target * 100, 3);
            }

            return -99;
        }

        private int ParseNumberFromLine(string targetLine)
        {
            // Only text after the last colon is parsed.
            string numberText = targetLine.Split(':').Last();
            if (int.TryParse(numberText, out int num))
                return num;

            return -99;
        }
    }
}
