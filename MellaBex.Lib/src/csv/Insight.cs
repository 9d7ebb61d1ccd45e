/*
 * Maps a comma-delimited row of four columns, in FieldOrder order, and skips empty lines. The
 * parameterless constructor lets the engine create instances.
 */
using FileHelpers;

namespace MellaBex.Lib.csv
{
    [DelimitedRecord(",")]
    [IgnoreEmptyLines]
    public class Insight
    {
        [FieldOrder(0)]
        public string SubName { get; set; }
        [FieldOrder(1)]
        public string Id { get; set; }
        [FieldOrder(2)]
        public string ApiKey { get; set; }
        [FieldOrder(3)]
        public string AppInsightName { get; set; }

        public Insight()
        {
        }
    }
}
