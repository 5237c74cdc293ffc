/*
 * Holds three decimal average values for Jersey, each zero until set.
 */
namespace Dorrora.DairySireSearch.Models
{
    class JerseyAverages
    {
        public decimal ICCAvg { get; set; }
        public decimal CMAvg { get; set; }
        public decimal JPIAvg { get; set; }
    }
}
