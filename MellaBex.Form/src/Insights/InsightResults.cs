/*
 * Declares an enum with the two results Ok and Cancel.
 */
namespace MellaBex.Form.Insights
{
    public enum InsightResults
    {
        /// <summary>
        /// Ok is 0, so default(InsightResults) equals Ok.
        /// </summary>
        Ok,
        Cancel
    }
}
