/*
 * Maps a filter item Name to its options page group with one fixed switch, so a saved filter's
 * items can be sorted onto the right page even without a stored group; a name with no case here,
 * including null, lands in "Conformation".
 */
namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// The filter options page group ("General", "Production", ...) each filter item Name belongs
    /// to, for items stored before items carried their group.
    /// </summary>
    public static class FilterOptionGroup
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "milk" or "Milk " is not "Milk" and gets
        /// "Conformation".
        /// </summary>
        public static string GetFilterOptionGroup(string filterItemName)
        {
            switch (filterItemName)
            {
                // The company filter has a group of its own, with the same name as the item.
                case "Company":
                    return "Company";
                // Breed, index, marketing list and the other general choices or price filters
                // share the "General" page.
                case "Breed":
                case "Index":
                case "MarketingList":
                case "Genomic vs. Daughter Proven":
                case "PolledNotPolled":
                case "RedRedCarrier":
                case "VIP":
                case "BetaCasein":
                case "KappaCasein":
                case "RHA%":
                case "BBR":
                case "RetailPrice":
                    return "General";
                case "Milk":
                case "Fat":
                case "Protein":
                case "FatPercent":
                case "ProteinPercent":
                case "CombinedFatAndProtein":
                case "LifetimeNetMerit":
                case "LifetimeNetMeritReliability":
                case "LifetimeCheeseMerit":
                case "DairyWellnessProfitIndex":
                case "WellnessTraitIndex":
                case "CalfWellnessTraitIndex":
                case "FeedSaved":
                case "RobotComposite":
                    return "Production";
                case "SireCalvingEase":
                case "DaughterCalvingEase":
                case "SireStillbirth":
                case "DaughterStillbirth":
                case "EarlyFirstCalving":
                    return "Calving";
                // The item named "Health" is one of the ICC sub-indexes and so returns "ICC", not
                // the "Health" group below; renaming either one changes which page it appears on.
                case "ICC":
                case "FertilityAndFitness":
                case "Health":
                case "ProductionEfficiency":
                case "CheeseMaximizer":
                case "Sustainability":
                case "Fertility":
                    return "ICC";
                // Fertility, fitness and udder traits, e.g. "SomaticCellScore" gives "Health".
                case "DaughterPregnancyRate":
                case "PregCheck":
                case "PregCheckPlus":
                case "PregCheckPlusTwoValue":
                case "ExpectedFutureInbreeding":
                case "SireConceptionRate":
                case "BodyConditionScore":
                case "MilkingTemperament":
                case "MastitisResistance":
                case "SomaticCellScore":
                case "HeiferLivability":
                case "CowLivability":
                case "DigitalDermatitis":
                case "HeiferConceptionRate":
                case "MilkingSpeed":
                case "ProductiveLife":
                case "CowConceptionRate":
                    return "Health";
                default:
                    // Every other trait in FilterService is a type or conformation trait.
                    return "Conformation";
            }
        }
    }
}
