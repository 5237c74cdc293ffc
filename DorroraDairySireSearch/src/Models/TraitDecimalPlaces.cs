/*
 * Gives the number of decimal places each trait's values are formatted with. Counts, indexes and
 * merit values mostly take 0. Calving ease, stillbirth, the CDCB health traits and the conception
 * and pregnancy rates take 1. Linear type traits, most composites and the fat and protein
 * percentages take 2. Being const, these numbers are compiled into the code that reads them, so a
 * change only reaches callers once they are rebuilt.
 */
namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Represent the various traits with their associated decimal formatting.
    /// </summary>
    public class TraitDecimalPlaces
    {
        /// <summary>
        /// Zero places shows a whole number, for example a daughter count of 42 rather than 42.0.
        /// </summary>
        public const int NumberOfDaughters = 0;

        public const int NumberOfHerds = 0;

        public const int RHA = 0;

        public const int BBR = 0;

        public const int LifetimeNetMerit = 0;

        public const int LifetimeCheeseMerit = 0;

        public const int ICC = 0;

        public const int TPI = 0;

        public const int JPI = 0;

        public const int PPR = 0;

        public const int PTI = 0;

        public const int SireCalvingEase = 1;

        public const int DaughterCalvingEase = 1;

        public const int DaughterStillbirth = 1;

        public const int SireStillbirth = 1;

        public const int BodyConditionScore = 0;

        public const int MilkingSpeed = 0;

        public const int MilkingTemperament = 0;

        public const int MastitisResistance = 0;

        public const int DigitalDermatitis = 0;

        /// <summary>
        /// This block of type traits, down to RearTeatSideView, all take two places, for example
        /// 1.25.
        /// </summary>
        public const int PredictedTransmittingAbilityType = 2;

        public const int UdderComposite = 2;

        public const int DairyComposite = 2;

        public const int FeetAndLegComposite = 2;

        public const int BodySizeComposite = 2;

        public const int Stature = 2;

        public const int Strength = 2;

        public const int BodyDepth = 2;

        public const int DairyForm = 2;

        public const int RumpAngle = 2;

        public const int ThurlWidth = 2;

        public const int RearLegsSideView = 2;

        public const int RearLegsRearView = 2;

        public const int FootAngle = 2;

        public const int FeetAndLegsScore = 2;

        public const int ForeUdderAttachement = 2;

        public const int RearUdderHeight = 2;

        public const int RearUdderWidth = 2;

        public const int UdderCleft = 2;

        public const int UdderDepth = 2;

        public const int FrontTeatPlacement = 2;

        public const int RearTeatPlacement = 2;

        public const int TeatLength = 2;

        public const int RearTeatRearView = 2;

        public const int RearTeatSideView = 2;

        public const int Mobility = 1;

        public const int JerseyUdderIndex = 1;

        public const int ProductiveLife = 1;

        public const int CowLivability = 1;

        public const int HeiferLivability = 1;

        /// <summary>
        /// This is the only two-place value in this run; the traits around it take one.
        /// </summary>
        public const int SomaticCellScore = 2;

        public const int DaughterPregnancyRate = 1;

        public const int CowConceptionRate = 1;

        public const int HeiferConceptionRate = 1;

        public const int SireConceptionRate = 1;

        public const int ExpectedFutureInbreeding = 1;

        /// <summary>
        /// The PregCheck values, the label included, take zero places.
        /// </summary>
        public const int PregCheckValue = 0;

        public const int PregCheckPlusValue = 0;

        public const int PregCheckPlusTwoValue = 0;

        public const int PregCheckPlusLabel = 0;

        /// <summary>
        /// These CDCB health traits take one place, while the like-named Mastitis, Ketosis,
        /// DisplacedAbomasum and RetainedPlacenta further down take zero. Each is its own constant,
        /// so changing one leaves the other alone.
        /// </summary>
        public const int CDCBHypocaicemia = 1;

        public const int CDCBDisplacedAbomasum = 1;

        public const int CDCBKetosis = 1;

        public const int CDCBMastitis = 1;

        public const int CDCBMetritis = 1;

        public const int CDCBRetainedPlacenta = 1;

        public const int FertilityAndFitness = 0;

        public const int Health = 0;

        public const int ProductionEfficiency = 0;

        public const int CheeseMaximizer = 0;

        public const int Sustainability = 0;

        public const int Fertility = 0;

        public const int AgeAtFirstCalving = 0;

        public const int Milk = 0;

        public const int Fat = 0;

        /// <summary>
        /// The percentages take two places while Milk, Fat and Protein take none, for example 3.85
        /// beside 70.
        /// </summary>
        public const int FatPercent = 2;

        public const int Protein = 0;

        public const int ProteinPercent = 2;

        public const int CombinedFatAndProtein = 0;

        public const int LifetimeNetMeritRank = 0;
        
        public const int LifetimeNetMeritReliability = 0;

        public const int LifetimeFluidMerit = 0;

        public const int GrazingMerit = 0;

        public const int Mastitis = 0;

        public const int Lameness = 0;
        
        public const int Mertritis = 0;

        public const int RetainedPlacenta = 0;

        public const int DisplacedAbomasum = 0;

        public const int Ketosis = 0;

        public const int DairyWellnessProfitIndex = 0;

        public const int WellnessTraitIndex = 0;

        public const int CalfWellnessTraitIndex = 0;
        
        /// <summary>
        /// This takes one place, although AgeAtFirstCalving above takes zero.
        /// </summary>
        public const int EarlyFirstCalving = 1;
        
        public const int FeedSaved = 0;
        
        /// <summary>
        /// This takes zero places, unlike the other composites, which take two.
        /// </summary>
        public const int RobotComposite = 0;
    }
}
