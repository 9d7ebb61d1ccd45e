/*
 * Defines the main sensor or group row and a container that loads, edits and saves a list of such
 * rows. CsvFileDevices reads a file through CsvHandler and keeps its first line verbatim to write
 * back as the header. With UsePadding, it strips the "Sensor:Name:", "DeviceName:" and
 * "ParentGroup:" prefixes after reading and restores them only during a write. Parse errors are
 * shown through AlertsAbstraction.ShowErrorMessage, and the rows that parsed are still kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FileHelpers;

namespace MellaBex.Lib.csv
{
    [DelimitedRecord(",")]
    [IgnoreEmptyLines]
    [IgnoreFirst]
    public class GlobalCsvRecord : CsvRecord
    {
        [FieldOrder(0)]
        public string Sensor { get; set; }
        [FieldOrder(1)]
        public string Device { get; set; }
        /// <summary>
        /// Only Sensor and Device are required, and a row may end after any later column.
        /// </summary>
        [FieldOrder(2)]
        [FieldOptional]
        public string ParentGroup { get; set; }
        [FieldOrder(3)]
        [FieldOptional]
        public string Interval { get; set; }
        [FieldOrder(4)]
        [FieldOptional]
        public string Exe { get; set; }
        [FieldOrder(5)]
        [FieldOptional]
        public string BandWidth { get; set; }
        [FieldOrder(6)]
        [FieldOptional]
        public string Status { get; set; }

        public GlobalCsvRecord()
        {
            Selected = false;
        }

        /// <summary>
        /// Parameter order differs from column order: exe is the third argument but goes in the
        /// fifth column, and interval in the fourth.
        /// </summary>
        public GlobalCsvRecord(string groupOrSensor, string device, string exe, string parentGroup, string interval)
        {
            Sensor = groupOrSensor;
            Device = device;
            ParentGroup = parentGroup;
            Exe = exe;
            Interval = interval;
            Selected = false;
        }

        /// <summary>
        /// Builds a row with a Status but no Exe or Interval.
        /// </summary>
        public GlobalCsvRecord(string status, string groupOrSensor, string device, string parentGroup)
        {
            Sensor = groupOrSensor;
            Device = device;
            ParentGroup = parentGroup;
            Selected = false;
            Status = status;
        }
    }

    /// <summary>
    /// Only GlobalCsvRecord items are padded and unpadded; other CsvRecord types pass through
    /// unchanged.
    /// </summary>
    public class CsvFileDevices<T> where T : CsvRecord
    {
        private readonly CsvHandler<T> _csvHandler;

        public List<T> Records { get; set; }
        public string FirstLine { get; set; }
        public bool UsePadding { get; }

        public CsvFileDevices(List<T> records, string firstLine, bool usePadding)
        {
            Records = records;
            FirstLine = firstLine;
            UsePadding = usePadding;
            _csvHandler = new CsvHandler<T>();
        }

        public CsvFileDevices(string filePath, bool usePadding)
        {
            UsePadding = usePadding;
            _csvHandler = new CsvHandler<T>();
            Records = _csvHandler.Parse(filePath).ToList();
            // Read separately because IgnoreFirst keeps this line out of Records.
            FirstLine = File.ReadLines(filePath).First();
            if (usePadding)
            {
                UnpadListCsv();
            }

            var errors = _csvHandler.GetErrors();

            if (errors.Length > 0)
            {
                // Only the line numbers of failed rows are listed, joined with commas.
                var errorMessage = "Errors were found on " + filePath + " lines: " + string.Join(",", errors.Select(e => $"{e.LineNumber}")) + Environment.NewLine + Environment.NewLine + "Discovery results are available, however some of the information contained errors." + Environment.NewLine + "Please contact our support team with this error message at support@vendor.example.";
                AlertsAbstraction.ShowErrorMessage(errorMessage, "Errors occurred while processing discovery records");
            }
        }

        public void WriteToFile(string path)
        {

            // Padding changes Records in place and is undone after the write, so callers see
            // unpadded values again.
            if (UsePadding)
            {
                PadList();
            }

            // Freshly parsed rows start unselected, so they are dropped here unless a caller
            // selects them.
            var selectedRecords = Records.FindAll(x => x.Selected);
            _csvHandler.WriteToFile(path, selectedRecords, FirstLine);

            if (UsePadding)
            {
                UnpadListCsv();
            }
        }

        private void PadList()
        {
            foreach (var x in Records)
            {
                if (!(x is GlobalCsvRecord record))
                {
                    continue;
                }

                // For example, Sensor "Ping" becomes "Sensor:Name:Ping", and a null ParentGroup
                // becomes "ParentGroup:".
                record.Sensor = "Sensor:Name:" + record.Sensor;
                record.Device = "DeviceName:" + record.Device;
                record.ParentGroup = "ParentGroup:" + record.ParentGroup;
            }
        }

        /// <summary>
        /// Sensor, Device and ParentGroup prefixes are removed wherever they occur. For example,
        /// "ParentGroup:Core" becomes "Core", and a missing ParentGroup becomes empty.
        /// </summary>
        private void UnpadListCsv()
        {
            foreach (var x in Records)
            {
                if (!(x is GlobalCsvRecord record))
                {
                    continue;
                }

                // Sensor and Device are required columns, so only ParentGroup needs the null
                // fallback.
                record.Sensor = record.Sensor.Replace("Sensor:Name:", "");
                record.Device = record.Device.Replace("DeviceName:", "");
                record.ParentGroup = (record.ParentGroup ?? "").Replace("ParentGroup:", "");
            }
        }

        private void UnpadListTxt()
        {
            foreach (var x in Records)
            {
                if (!(x is GlobalCsvRecord record))
                {
                    continue;
                }

                record.Sensor = record.Sensor.Replace("Sensor:", "");
                record.Device = record.Device.Replace("Device:", "");
                record.ParentGroup = record.ParentGroup.Remove(0, "Group:".Length);
            }
        }

    }
}
