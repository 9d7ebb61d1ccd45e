using FileHelpers;

namespace MellaBex.Lib.csv
{
    /// <summary>
    /// One comma-separated line holding Ip then Name. Selected is FieldHidden, so it is never read
    /// from or written to the file.
    /// </summary>
    [DelimitedRecord(",")]
    [IgnoreEmptyLines]
    public class DiscoveryDevice
    {
        [FieldHidden]
        public bool Selected { get; set; }
        [FieldOrder(0)]
        public string Ip { get; set; }
        [FieldOrder(1)]
        public string Name { get; set; }

        public DiscoveryDevice()
        {
            Selected = false;
        }

        public DiscoveryDevice(string ip, string name)
        {
            Ip = ip;
            Name = name;
            Selected = false;
        }

        /// <summary>
        /// Uses the same Ip,Name order as the file layout.
        /// </summary>
        public override string ToString()
        {
            return $"{Ip},{Name}";
        }
    }
}
