/*
 * Defines record types for process, service and file-list rows whose fields are separated by the
 * three-character delimiter ";;;" rather than commas. Each inherits Selected and skips empty
 * lines. ToString joins the fields with commas and lower-cases the result, so records that differ
 * only in letter case print the same.
 */
using FileHelpers;

namespace MellaBex.Lib.csv
{
    [DelimitedRecord(";;;")]
    [IgnoreEmptyLines]
    public class ProcessRecord : CsvRecord
    {
        [FieldOrder(0)]
        public string DeviceName { get; set; }
        [FieldOrder(1)]
        public string User { get; set; }
        [FieldOrder(2)]
        public string Name { get; set; }
        /// <summary>
        /// A row may end after the Name column.
        /// </summary>
        [FieldOrder(3)]
        [FieldOptional()]
        public string Arguments { get; set; }

        public override string ToString()
        {
            return $"{DeviceName},{User},{Name},{Arguments}".ToLower();
        }
    }

    [DelimitedRecord(";;;")]
    [IgnoreEmptyLines]
    public class ServiceRecord : CsvRecord
    {
        [FieldOrder(0)]
        public string DeviceName { get; set; }
        [FieldOrder(1)]
        public string Name { get; set; }

        public override string ToString()
        {
            return $"{DeviceName},{Name}".ToLower();
        }
    }

    [DelimitedRecord(";;;")]
    [IgnoreEmptyLines]
    public class FileListRecord : CsvRecord
    {
        [FieldOrder(0)]
        public string DeviceName { get; set; }
        [FieldOrder(1)]
        public string User { get; set; }

        public override string ToString()
        {
            return $"{DeviceName},{User}".ToLower();
        }
    }
}
