/*
 * Breed codes of two letters, shared by Breed and BreedName, including the XD code that also
 * appears in the naabcode check.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class BreedCode
    {
        public const string AY = "AY";
        public const string BS = "BS";
        public const string GU = "GU";
        public const string MS = "MS";
        public const string HO = "HO";
        public const string JE = "JE";
        public const string XD = "XD";
    }
}
