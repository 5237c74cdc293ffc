/*
 * Holds the breed name keys passed to TranslationHelper and maps a BreedCode value to its
 * translated breed name.
 */
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.Models
{
    public class BreedName
    {
        public const string Ayrshire = "Ayrshire";
        public const string BrownSwiss = "BrownSwiss";
        public const string Guernsey = "Guernsey";
        public const string MilkingShorthorn = "MilkingShorthorn";
        public const string Holstein = "Holstein";
        public const string Jersey = "Jersey";
        public const string Mixed = "Mixed";

        /// <summary>
        /// Returns an empty string for a null or unrecognised code, because no case matches and the
        /// initial value is kept. naabcode is only consulted for JE.
        /// </summary>
        public static string GetTranslatedNameFromBreedCode(string breedCode, string naabcode = null)
        {
            string breedName = "";
            switch (breedCode)
            {
                case Models.BreedCode.HO:
                    breedName = TranslationHelper.Translate(BreedName.Holstein);
                    break;
                case Models.BreedCode.AY:
                    breedName = TranslationHelper.Translate(BreedName.Ayrshire);
                    break;
                case Models.BreedCode.BS:
                    breedName = TranslationHelper.Translate(BreedName.BrownSwiss);
                    break;
                case Models.BreedCode.GU:
                    breedName = TranslationHelper.Translate(BreedName.Guernsey);
                    break;
                case Models.BreedCode.JE:
                    // A JE code whose naabcode contains "XD" is reported as Mixed. A null
                    // naabcode, or one without "XD", gives Jersey.
                    if(naabcode != null && naabcode.Contains(Models.BreedCode.XD))
                    {
                        breedName = TranslationHelper.Translate(BreedName.Mixed);
                    }
                    else
                    {
                        breedName = TranslationHelper.Translate(BreedName.Jersey);
                    }
                    
                    break;
                case Models.BreedCode.MS:
                    breedName = TranslationHelper.Translate(BreedName.MilkingShorthorn);
                    break;
                case Models.BreedCode.XD:
                    // XD translates the key "MixedBreed" rather than BreedName.Mixed ("Mixed"), so
                    // its text can differ from the Mixed result of the JE case.
                    breedName = TranslationHelper.Translate("MixedBreed");
                    break;

            }
            return breedName;
        }
    }
}
