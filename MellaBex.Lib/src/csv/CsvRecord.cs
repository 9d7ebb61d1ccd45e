/*
 * Base record whose Selected flag FieldHidden keeps out of every file.
 */
using FileHelpers;

namespace MellaBex.Lib.csv
{
    public class CsvRecord
    {
        [FieldHidden]
        public bool Selected { get; set; }

        public CsvRecord()
        {
            Selected = false;
        }
    }
}
