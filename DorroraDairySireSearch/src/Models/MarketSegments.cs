/*
 * Lists two market segments: the United States and international.
 */
namespace Dorrora.DairySireSearch.Models
{
    public enum MarketSegments
    {
        UnitedStates,
        International
    }
}
