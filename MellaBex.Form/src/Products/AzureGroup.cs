/*
 * Holds one Azure group's name, subscription and scan settings; a new instance starts with Inherit
 * off and a Scanning_Interval of "300".
 */
namespace MellaBex.Form.Products
{
    public class AzureGroup
    {
        public string Name { get; set; }
        public string Subscription { get; set; }
        public bool Inherit { get; set; }
        public string Scanning_Interval { get; set; }


        public AzureGroup()
        {
            Inherit = false;
            Scanning_Interval = "300";
        }
    }
}
