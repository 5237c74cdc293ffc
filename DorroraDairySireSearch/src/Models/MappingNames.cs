/*
 * Collects string constants that name traits, indexes, price fields and casein fields, so code
 * that compares or looks up these names can share one spelling. Most values equal their constant
 * names, and several equal property names on the export models in this document, such as Milk,
 * BetaCasein and UdderDepth. Because these are const, each value is compiled into every caller, so
 * changing a value means rebuilding every assembly that uses it.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class MappingNames
    {
        /// <summary>
        /// BBR matches a property on both mixed breed export models.
        /// </summary>
        public const string BBR = "BBR";
        public const string RHA = "RHA";

        public const string BetaCasein = "BetaCasein";
        public const string KappaCasein = "KappaCasein";

        /// <summary>
        /// Price and Price501 are the only constants here whose names differ from their values:
        /// they hold "FormattedRetailPrice" and "RetailPrice501".
        /// </summary>
        public const string Price = "FormattedRetailPrice";
        public const string Price501 = "RetailPrice501";
        public const string SexSemenPriceCombined = "SexSemenPriceCombined";

        /// <summary>
        /// This constant matches the ICC property name on both mixed breed export models.
        /// </summary>
        public const string ICC = "ICC";
        public const string FertilityAndFitness = "FertilityAndFitness";
        public const string Health = "Health";
        public const string ProductionEfficiency = "ProductionEfficiency";
        public const string CheeseMaximizer = "CheeseMaximizer";
        public const string Sustainability = "Sustainability";
        public const string Fertility = "Fertility";
        public const string AgeAtFirstCalving = "AgeAtFirstCalving";

        /// <summary>
        /// Both of these values are also property names on every export model in this document.
        /// </summary>
        public const string LifetimeNetMerit = "LifetimeNetMerit";
        public const string LifetimeCheeseMerit = "LifetimeCheeseMerit";

        public const string Milk = "Milk";
        public const string Fat = "Fat";
        public const string Protein = "Protein";
        public const string LifetimeNetMeritReliability = "LifetimeNetMeritReliability";

        public const string FatPercent = "FatPercent";
        public const string ProteinPercent = "ProteinPercent";
        public const string CombinedFatAndProtein = "CombinedFatAndProtein";

        public const string DairyWellnessProfit = "DairyWellnessProfit";
        public const string WellnessTrait = "WellnessTrait";
        public const string CalfWellnessTrait = "CalfWellnessTrait";
        public const string FeedSaved = "FeedSaved";
        public const string FeedSavedReliability = "FeedSavedReliability";
        public const string RobotComposite = "RobotComposite";

        /// <summary>
        /// ProductiveLife, SomaticCellScore, DaughterPregnancyRate, SireConceptionRate,
        /// BodyConditionScore, MilkingSpeed and MastitisResistance also name export model
        /// properties.
        /// </summary>
        public const string ProductiveLife = "ProductiveLife";
        public const string CowLivability = "CowLivability";
        public const string SomaticCellScore = "SomaticCellScore";
        public const string DaughterPregnancyRate = "DaughterPregnancyRate";
        public const string CowConceptionRate = "CowConceptionRate";
        public const string HeiferConceptionRate = "HeiferConceptionRate";
        public const string ExpectedFutureInbreeding = "ExpectedFutureInbreeding";
        /// <summary>
        /// These three values lack the Value suffix that the export model properties
        /// PregCheckValue, PregCheckPlusValue and PregCheckPlusTwoValue carry, so exact name
        /// matching between them fails.
        /// </summary>
        public const string PregCheck = "PregCheck";
        public const string PregCheckPlus = "PregCheckPlus";
        public const string PregCheckPlusTwo = "PregCheckPlusTwo";
        public const string BodyConditionScore = "BodyConditionScore";
        public const string MilkingSpeed = "MilkingSpeed";
        public const string MilkingTemperament = "MilkingTemperament";
        public const string MastitisResistance = "MastitisResistance";
        public const string SireConceptionRate = "SireConceptionRate";
        public const string DigitalDermatitis = "DigitalDermatitis";
        public const string HeiferLivability = "HeiferLivability";
        public const string HeiferLivabilityReliability = "HeiferLivabilityReliability";
        public const string SireCalvingEase = "SireCalvingEase";
        public const string DaughterCalvingEase = "DaughterCalvingEase";
        public const string SireStillbirth = "SireStillbirth";
        public const string DaughterStillbirth = "DaughterStillbirth";
        public const string EarlyFirstCalving = "EarlyFirstCalving";

        /// <summary>
        /// PPR is also a property name on the Milking Shorthorn export model.
        /// </summary>
        public const string TPI = "TPI";
        public const string JPI = "JPI";
        public const string PPR = "PPR";
        public const string PTI = "PTI";

        /// <summary>
        /// UdderComposite, FeetAndLegComposite, Stature, UdderDepth, FrontTeatPlacement, TeatLength
        /// and RearTeatRearView also appear as property names on the export models.
        /// </summary>
        public const string UdderComposite = "UdderComposite";
        public const string FeetAndLegComposite = "FeetAndLegComposite";
        public const string BodySizeComposite = "BodySizeComposite";
        public const string PTAT = "PTAT";
        public const string Stature = "Stature";
        public const string Strength = "Strength";
        public const string BodyDepth = "BodyDepth";
        public const string DairyForm = "DairyForm";
        public const string RumpAngle = "RumpAngle";
        public const string ThurlWidth = "ThurlWidth";
        public const string RearLegsRearView = "RearLegsRearView";
        public const string RearLegsSideView = "RearLegsSideView";
        public const string FootAngle = "FootAngle";
        public const string FeetAndLegsScore = "FeetAndLegsScore";
        /// <summary>
        /// The value is spelled exactly like its constant name, so any key compared against it must
        /// use this same spelling.
        /// </summary>
        public const string ForeUdderAttachement = "ForeUdderAttachement";
        public const string RearUdderHeight = "RearUdderHeight";
        public const string RearUdderWidth = "RearUdderWidth";
        public const string UdderCleft = "UdderCleft";
        public const string UdderDepth = "UdderDepth";
        public const string FrontTeatPlacement = "FrontTeatPlacement";
        public const string RearTeatPlacement = "RearTeatPlacement";
        public const string TeatLength = "TeatLength";
        public const string RearTeatRearView = "RearTeatRearView";
        public const string RearTeatSideView = "RearTeatSideView";

        public const string Mobility = "Mobility";
        public const string DairyComposite = "DairyComposite";
        public const string JUI = "JUI";
    }
}
