#pragma warning disable 1591

namespace Dorrora.DairySireSearch.Resources {
    
    
    /// <summary>
    ///   Represents a strongly typed resource class for language it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources_it {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_it() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dorrora.DairySireSearch.Resources.Resources.it", typeof(Resources_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AAA {
            get {
                return ResourceManager.GetString("AAA", resourceCulture);
            }
        }

        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }

        internal static string AboutThisApp {
            get {
                return ResourceManager.GetString("AboutThisApp", resourceCulture);
            }
        }

        internal static string AboutThisAppText {
            get {
                return ResourceManager.GetString("AboutThisAppText", resourceCulture);
            }
        }

        internal static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }

        internal static string AddFilters {
            get {
                return ResourceManager.GetString("AddFilters", resourceCulture);
            }
        }

        internal static string Additional {
            get {
                return ResourceManager.GetString("Additional", resourceCulture);
            }
        }

        internal static string AdditionalConformationTraits {
            get {
                return ResourceManager.GetString("AdditionalConformationTraits", resourceCulture);
            }
        }

        internal static string AdditionalGeneralTraits {
            get {
                return ResourceManager.GetString("AdditionalGeneralTraits", resourceCulture);
            }
        }

        internal static string AdditionalHealthTraits {
            get {
                return ResourceManager.GetString("AdditionalHealthTraits", resourceCulture);
            }
        }

        internal static string AdditionalICCTraits {
            get {
                return ResourceManager.GetString("AdditionalICCTraits", resourceCulture);
            }
        }

        internal static string AdditionalProductionTraits {
            get {
                return ResourceManager.GetString("AdditionalProductionTraits", resourceCulture);
            }
        }

        internal static string AdditionalTraits {
            get {
                return ResourceManager.GetString("AdditionalTraits", resourceCulture);
            }
        }

        internal static string AgeAtFirstCalving {
            get {
                return ResourceManager.GetString("AgeAtFirstCalving", resourceCulture);
            }
        }

        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }

        internal static string AllDorrora {
            get {
                return ResourceManager.GetString("AllDorrora", resourceCulture);
            }
        }

        internal static string AllIndustry {
            get {
                return ResourceManager.GetString("AllIndustry", resourceCulture);
            }
        }

        internal static string AllTraits {
            get {
                return ResourceManager.GetString("AllTraits", resourceCulture);
            }
        }

        internal static string AndProtein {
            get {
                return ResourceManager.GetString("AndProtein", resourceCulture);
            }
        }

        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        internal static string AppTitle {
            get {
                return ResourceManager.GetString("AppTitle", resourceCulture);
            }
        }

        internal static string AvailabilityStatus {
            get {
                return ResourceManager.GetString("AvailabilityStatus", resourceCulture);
            }
        }

        internal static string AverageColon {
            get {
                return ResourceManager.GetString("AverageColon", resourceCulture);
            }
        }

        internal static string Averages {
            get {
                return ResourceManager.GetString("Averages", resourceCulture);
            }
        }

        internal static string Ayrshire {
            get {
                return ResourceManager.GetString("Ayrshire", resourceCulture);
            }
        }

        internal static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }

        internal static string BBR {
            get {
                return ResourceManager.GetString("BBR", resourceCulture);
            }
        }

        internal static string BetaCasein {
            get {
                return ResourceManager.GetString("BetaCasein", resourceCulture);
            }
        }

        internal static string BodyConditionScore {
            get {
                return ResourceManager.GetString("BodyConditionScore", resourceCulture);
            }
        }

        internal static string BodyDepth {
            get {
                return ResourceManager.GetString("BodyDepth", resourceCulture);
            }
        }

        internal static string BodySizeComposite {
            get {
                return ResourceManager.GetString("BodySizeComposite", resourceCulture);
            }
        }

        internal static string Both {
            get {
                return ResourceManager.GetString("Both", resourceCulture);
            }
        }

        internal static string Breed {
            get {
                return ResourceManager.GetString("Breed", resourceCulture);
            }
        }

        internal static string BrownSwiss {
            get {
                return ResourceManager.GetString("BrownSwiss", resourceCulture);
            }
        }

        internal static string BSC {
            get {
                return ResourceManager.GetString("BSC", resourceCulture);
            }
        }

        internal static string BullNotFound {
            get {
                return ResourceManager.GetString("BullNotFound", resourceCulture);
            }
        }

        internal static string BullNotFoundMessage {
            get {
                return ResourceManager.GetString("BullNotFoundMessage", resourceCulture);
            }
        }

        internal static string Bulls {
            get {
                return ResourceManager.GetString("Bulls", resourceCulture);
            }
        }

        internal static string CalfSurvivability {
            get {
                return ResourceManager.GetString("CalfSurvivability", resourceCulture);
            }
        }

        internal static string CalfWellness {
            get {
                return ResourceManager.GetString("CalfWellness", resourceCulture);
            }
        }

        internal static string CalfWellnessTraitIndex {
            get {
                return ResourceManager.GetString("CalfWellnessTraitIndex", resourceCulture);
            }
        }

        internal static string Call {
            get {
                return ResourceManager.GetString("Call", resourceCulture);
            }
        }

        internal static string CallOurMainOffice {
            get {
                return ResourceManager.GetString("CallOurMainOffice", resourceCulture);
            }
        }

        internal static string Calving {
            get {
                return ResourceManager.GetString("Calving", resourceCulture);
            }
        }

        internal static string CalvingFilter {
            get {
                return ResourceManager.GetString("CalvingFilter", resourceCulture);
            }
        }

        internal static string CalvingTitle {
            get {
                return ResourceManager.GetString("CalvingTitle", resourceCulture);
            }
        }

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string CDCBTraits {
            get {
                return ResourceManager.GetString("CDCBTraits", resourceCulture);
            }
        }

        internal static string CDNFunctionalTraits {
            get {
                return ResourceManager.GetString("CDNFunctionalTraits", resourceCulture);
            }
        }

        internal static string CheckingForNewBullData {
            get {
                return ResourceManager.GetString("CheckingForNewBullData", resourceCulture);
            }
        }

        internal static string CheeseMerit {
            get {
                return ResourceManager.GetString("CheeseMerit", resourceCulture);
            }
        }

        internal static string CheeseMeritName {
            get {
                return ResourceManager.GetString("CheeseMeritName", resourceCulture);
            }
        }

        internal static string ChooseBreedAndIndex {
            get {
                return ResourceManager.GetString("ChooseBreedAndIndex", resourceCulture);
            }
        }

        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }

        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        internal static string CM {
            get {
                return ResourceManager.GetString("CM", resourceCulture);
            }
        }

        internal static string CMDollars {
            get {
                return ResourceManager.GetString("CMDollars", resourceCulture);
            }
        }

        internal static string CombinedFat {
            get {
                return ResourceManager.GetString("CombinedFat", resourceCulture);
            }
        }

        internal static string CombinedFatAndProtein {
            get {
                return ResourceManager.GetString("CombinedFatAndProtein", resourceCulture);
            }
        }

        internal static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }

        internal static string ConformationFilter {
            get {
                return ResourceManager.GetString("ConformationFilter", resourceCulture);
            }
        }

        internal static string ConformationTitle {
            get {
                return ResourceManager.GetString("ConformationTitle", resourceCulture);
            }
        }

        internal static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", resourceCulture);
            }
        }

        internal static string ContactUsText {
            get {
                return ResourceManager.GetString("ContactUsText", resourceCulture);
            }
        }

        internal static string ContactYourLocal {
            get {
                return ResourceManager.GetString("ContactYourLocal", resourceCulture);
            }
        }

        internal static string Conventional {
            get {
                return ResourceManager.GetString("Conventional", resourceCulture);
            }
        }

        internal static string ConventionalInternational {
            get {
                return ResourceManager.GetString("ConventionalInternational", resourceCulture);
            }
        }

        internal static string ConventionalUSDomestic {
            get {
                return ResourceManager.GetString("ConventionalUSDomestic", resourceCulture);
            }
        }

        internal static string CowConceptionRate {
            get {
                return ResourceManager.GetString("CowConceptionRate", resourceCulture);
            }
        }

        internal static string CowLivability {
            get {
                return ResourceManager.GetString("CowLivability", resourceCulture);
            }
        }

        internal static string CSV {
            get {
                return ResourceManager.GetString("CSV", resourceCulture);
            }
        }

        internal static string CurrentProof {
            get {
                return ResourceManager.GetString("CurrentProof", resourceCulture);
            }
        }

        internal static string CustomSireIndexMetritis {
            get {
                return ResourceManager.GetString("CustomSireIndexMetritis", resourceCulture);
            }
        }

        internal static string CWDollars {
            get {
                return ResourceManager.GetString("CWDollars", resourceCulture);
            }
        }

        internal static string DairyComposite {
            get {
                return ResourceManager.GetString("DairyComposite", resourceCulture);
            }
        }

        internal static string DairyForm {
            get {
                return ResourceManager.GetString("DairyForm", resourceCulture);
            }
        }

        internal static string DairyWellnessProfitIndex {
            get {
                return ResourceManager.GetString("DairyWellnessProfitIndex", resourceCulture);
            }
        }

        internal static string Dam {
            get {
                return ResourceManager.GetString("Dam", resourceCulture);
            }
        }

        internal static string DateOfBirth {
            get {
                return ResourceManager.GetString("DateOfBirth", resourceCulture);
            }
        }

        internal static string DaughterCalvingEase {
            get {
                return ResourceManager.GetString("DaughterCalvingEase", resourceCulture);
            }
        }

        internal static string DaughterPregnancyRate {
            get {
                return ResourceManager.GetString("DaughterPregnancyRate", resourceCulture);
            }
        }

        internal static string DaughterProven {
            get {
                return ResourceManager.GetString("DaughterProven", resourceCulture);
            }
        }

        internal static string DaughterStillbirth {
            get {
                return ResourceManager.GetString("DaughterStillbirth", resourceCulture);
            }
        }

        internal static string DC {
            get {
                return ResourceManager.GetString("DC", resourceCulture);
            }
        }

        internal static string Deep {
            get {
                return ResourceManager.GetString("Deep", resourceCulture);
            }
        }

        internal static string DeserializingXofYBulls {
            get {
                return ResourceManager.GetString("DeserializingXofYBulls", resourceCulture);
            }
        }

        internal static string DigitalDermatitis {
            get {
                return ResourceManager.GetString("DigitalDermatitis", resourceCulture);
            }
        }

        internal static string DirectAnimalSearchPlaceholder {
            get {
                return ResourceManager.GetString("DirectAnimalSearchPlaceholder", resourceCulture);
            }
        }

        internal static string DisplacedAbomasum {
            get {
                return ResourceManager.GetString("DisplacedAbomasum", resourceCulture);
            }
        }

        internal static string DMS {
            get {
                return ResourceManager.GetString("DMS", resourceCulture);
            }
        }

        internal static string DOB {
            get {
                return ResourceManager.GetString("DOB", resourceCulture);
            }
        }

        internal static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }

        internal static string DownloadComplete {
            get {
                return ResourceManager.GetString("DownloadComplete", resourceCulture);
            }
        }

        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        internal static string EmailUs {
            get {
                return ResourceManager.GetString("EmailUs", resourceCulture);
            }
        }

        internal static string Excel {
            get {
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }

        internal static string ExcelSlashCSV {
            get {
                return ResourceManager.GetString("ExcelSlashCSV", resourceCulture);
            }
        }

        internal static string ExpectedFutureInbreeding {
            get {
                return ResourceManager.GetString("ExpectedFutureInbreeding", resourceCulture);
            }
        }

        internal static string ExportAllCSV {
            get {
                return ResourceManager.GetString("ExportAllCSV", resourceCulture);
            }
        }

        internal static string ExportAllExcel {
            get {
                return ResourceManager.GetString("ExportAllExcel", resourceCulture);
            }
        }

        internal static string ExportOptions {
            get {
                return ResourceManager.GetString("ExportOptions", resourceCulture);
            }
        }

        internal static string ExportSelectedCSV {
            get {
                return ResourceManager.GetString("ExportSelectedCSV", resourceCulture);
            }
        }

        internal static string ExportSelectedExcel {
            get {
                return ResourceManager.GetString("ExportSelectedExcel", resourceCulture);
            }
        }

        internal static string FailedToDownloadBullsMessage {
            get {
                return ResourceManager.GetString("FailedToDownloadBullsMessage", resourceCulture);
            }
        }

        internal static string FailedToDownloadBullsTitle {
            get {
                return ResourceManager.GetString("FailedToDownloadBullsTitle", resourceCulture);
            }
        }

        internal static string Fat {
            get {
                return ResourceManager.GetString("Fat", resourceCulture);
            }
        }

        internal static string FatPercent {
            get {
                return ResourceManager.GetString("FatPercent", resourceCulture);
            }
        }

        internal static string FavoriteBullListAddListButton {
            get {
                return ResourceManager.GetString("FavoriteBullListAddListButton", resourceCulture);
            }
        }

        internal static string FavoriteBullListName {
            get {
                return ResourceManager.GetString("FavoriteBullListName", resourceCulture);
            }
        }

        internal static string FavoriteBullListSaveList {
            get {
                return ResourceManager.GetString("FavoriteBullListSaveList", resourceCulture);
            }
        }

        internal static string FavoriteDefaultListName {
            get {
                return ResourceManager.GetString("FavoriteDefaultListName", resourceCulture);
            }
        }

        internal static string FavoriteListNothingInList {
            get {
                return ResourceManager.GetString("FavoriteListNothingInList", resourceCulture);
            }
        }

        internal static string FavoriteListOfListsNothingInList {
            get {
                return ResourceManager.GetString("FavoriteListOfListsNothingInList", resourceCulture);
            }
        }

        internal static string FavoriteListSelectList {
            get {
                return ResourceManager.GetString("FavoriteListSelectList", resourceCulture);
            }
        }

        internal static string FavoritesDefaultListName {
            get {
                return ResourceManager.GetString("FavoritesDefaultListName", resourceCulture);
            }
        }

        internal static string FavoritesRemovalWarningMessage {
            get {
                return ResourceManager.GetString("FavoritesRemovalWarningMessage", resourceCulture);
            }
        }

        internal static string FavoritesWarningAcceptor {
            get {
                return ResourceManager.GetString("FavoritesWarningAcceptor", resourceCulture);
            }
        }

        internal static string FavoritesWarningDenier {
            get {
                return ResourceManager.GetString("FavoritesWarningDenier", resourceCulture);
            }
        }

        internal static string FavoritesWarningTitle {
            get {
                return ResourceManager.GetString("FavoritesWarningTitle", resourceCulture);
            }
        }

        internal static string FeetAndLegComposite {
            get {
                return ResourceManager.GetString("FeetAndLegComposite", resourceCulture);
            }
        }

        internal static string FeetAndLegsScore {
            get {
                return ResourceManager.GetString("FeetAndLegsScore", resourceCulture);
            }
        }

        internal static string FilterBulls {
            get {
                return ResourceManager.GetString("FilterBulls", resourceCulture);
            }
        }

        internal static string FilterBullsBy {
            get {
                return ResourceManager.GetString("FilterBullsBy", resourceCulture);
            }
        }

        internal static string FilterByCategory {
            get {
                return ResourceManager.GetString("FilterByCategory", resourceCulture);
            }
        }

        internal static string Filters {
            get {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }

        internal static string FindingBulls {
            get {
                return ResourceManager.GetString("FindingBulls", resourceCulture);
            }
        }

        internal static string FLC {
            get {
                return ResourceManager.GetString("FLC", resourceCulture);
            }
        }

        internal static string FluidMerit {
            get {
                return ResourceManager.GetString("FluidMerit", resourceCulture);
            }
        }

        internal static string FootAngle {
            get {
                return ResourceManager.GetString("FootAngle", resourceCulture);
            }
        }

        internal static string FootHealth {
            get {
                return ResourceManager.GetString("FootHealth", resourceCulture);
            }
        }

        internal static string ForeUdderAttachment {
            get {
                return ResourceManager.GetString("ForeUdderAttachment", resourceCulture);
            }
        }

        internal static string ForFutherInquiries {
            get {
                return ResourceManager.GetString("ForFutherInquiries", resourceCulture);
            }
        }

        internal static string FormatColon {
            get {
                return ResourceManager.GetString("FormatColon", resourceCulture);
            }
        }

        internal static string FoundNBulls {
            get {
                return ResourceManager.GetString("FoundNBulls", resourceCulture);
            }
        }

        internal static string Frail {
            get {
                return ResourceManager.GetString("Frail", resourceCulture);
            }
        }

        internal static string FrontTeatPlacement {
            get {
                return ResourceManager.GetString("FrontTeatPlacement", resourceCulture);
            }
        }

        internal static string GenChoiceAvailability {
            get {
                return ResourceManager.GetString("GenChoiceAvailability", resourceCulture);
            }
        }

        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        internal static string GeneralFilter {
            get {
                return ResourceManager.GetString("GeneralFilter", resourceCulture);
            }
        }

        internal static string GeneralTitle {
            get {
                return ResourceManager.GetString("GeneralTitle", resourceCulture);
            }
        }

        internal static string GeneralTraits {
            get {
                return ResourceManager.GetString("GeneralTraits", resourceCulture);
            }
        }

        internal static string GeneratingPDF {
            get {
                return ResourceManager.GetString("GeneratingPDF", resourceCulture);
            }
        }

        internal static string GeneticSummary {
            get {
                return ResourceManager.GetString("GeneticSummary", resourceCulture);
            }
        }

        internal static string GenomicProven {
            get {
                return ResourceManager.GetString("GenomicProven", resourceCulture);
            }
        }

        internal static string GenomicVersusDaughterProven {
            get {
                return ResourceManager.GetString("GenomicVersusDaughterProven", resourceCulture);
            }
        }

        internal static string GenomicVs {
            get {
                return ResourceManager.GetString("GenomicVs", resourceCulture);
            }
        }

        internal static string GenVsDau {
            get {
                return ResourceManager.GetString("GenVsDau", resourceCulture);
            }
        }

        internal static string GetBullDataLaterMessage {
            get {
                return ResourceManager.GetString("GetBullDataLaterMessage", resourceCulture);
            }
        }

        internal static string GetBullDataLaterTitle {
            get {
                return ResourceManager.GetString("GetBullDataLaterTitle", resourceCulture);
            }
        }

        internal static string Go {
            get {
                return ResourceManager.GetString("Go", resourceCulture);
            }
        }

        internal static string GoBackToCurrentBull {
            get {
                return ResourceManager.GetString("GoBackToCurrentBull", resourceCulture);
            }
        }

        internal static string GrazingMerit {
            get {
                return ResourceManager.GetString("GrazingMerit", resourceCulture);
            }
        }

        internal static string Guernsey {
            get {
                return ResourceManager.GetString("Guernsey", resourceCulture);
            }
        }

        internal static string HealthFilter {
            get {
                return ResourceManager.GetString("HealthFilter", resourceCulture);
            }
        }

        internal static string HealthTitle {
            get {
                return ResourceManager.GetString("HealthTitle", resourceCulture);
            }
        }

        internal static string HeiferConceptionRate {
            get {
                return ResourceManager.GetString("HeiferConceptionRate", resourceCulture);
            }
        }

        internal static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }

        internal static string HighPins {
            get {
                return ResourceManager.GetString("HighPins", resourceCulture);
            }
        }

        internal static string HockIn {
            get {
                return ResourceManager.GetString("HockIn", resourceCulture);
            }
        }

        internal static string Holstein {
            get {
                return ResourceManager.GetString("Holstein", resourceCulture);
            }
        }

        internal static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }

        internal static string Hypocalcemia {
            get {
                return ResourceManager.GetString("Hypocalcemia", resourceCulture);
            }
        }

        internal static string ICC {
            get {
                return ResourceManager.GetString("ICC", resourceCulture);
            }
        }

        internal static string ICCFilter {
            get {
                return ResourceManager.GetString("ICCFilter", resourceCulture);
            }
        }

        internal static string ICCTraits {
            get {
                return ResourceManager.GetString("ICCTraits", resourceCulture);
            }
        }

        internal static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }

        internal static string IncludeColon {
            get {
                return ResourceManager.GetString("IncludeColon", resourceCulture);
            }
        }

        internal static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }

        internal static string IndividualBullDetails {
            get {
                return ResourceManager.GetString("IndividualBullDetails", resourceCulture);
            }
        }

        internal static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }

        internal static string International {
            get {
                return ResourceManager.GetString("International", resourceCulture);
            }
        }

        internal static string Jersey {
            get {
                return ResourceManager.GetString("Jersey", resourceCulture);
            }
        }

        internal static string JerseyUdderIndex {
            get {
                return ResourceManager.GetString("JerseyUdderIndex", resourceCulture);
            }
        }

        internal static string JPI {
            get {
                return ResourceManager.GetString("JPI", resourceCulture);
            }
        }

        internal static string JUI {
            get {
                return ResourceManager.GetString("JUI", resourceCulture);
            }
        }

        internal static string KappaCasein {
            get {
                return ResourceManager.GetString("KappaCasein", resourceCulture);
            }
        }

        internal static string Ketosis {
            get {
                return ResourceManager.GetString("Ketosis", resourceCulture);
            }
        }

        internal static string Lameness {
            get {
                return ResourceManager.GetString("Lameness", resourceCulture);
            }
        }

        internal static string LanguageChangeTextWarning {
            get {
                return ResourceManager.GetString("LanguageChangeTextWarning", resourceCulture);
            }
        }

        internal static string Later {
            get {
                return ResourceManager.GetString("Later", resourceCulture);
            }
        }

        internal static string LCMDollars {
            get {
                return ResourceManager.GetString("LCMDollars", resourceCulture);
            }
        }

        internal static string Legal {
            get {
                return ResourceManager.GetString("Legal", resourceCulture);
            }
        }

        internal static string LegalText {
            get {
                return ResourceManager.GetString("LegalText", resourceCulture);
            }
        }

        internal static string Lifetime {
            get {
                return ResourceManager.GetString("Lifetime", resourceCulture);
            }
        }

        internal static string LifetimeCheeseMerit {
            get {
                return ResourceManager.GetString("LifetimeCheeseMerit", resourceCulture);
            }
        }

        internal static string LifetimeFluidMerit {
            get {
                return ResourceManager.GetString("LifetimeFluidMerit", resourceCulture);
            }
        }

        internal static string LifetimeNetMerit {
            get {
                return ResourceManager.GetString("LifetimeNetMerit", resourceCulture);
            }
        }

        internal static string LifetimeNetMeritName {
            get {
                return ResourceManager.GetString("LifetimeNetMeritName", resourceCulture);
            }
        }

        internal static string LifetimeNetMeritReliability {
            get {
                return ResourceManager.GetString("LifetimeNetMeritReliability", resourceCulture);
            }
        }

        internal static string LNMDollars {
            get {
                return ResourceManager.GetString("LNMDollars", resourceCulture);
            }
        }

        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }

        internal static string LoadingBulls {
            get {
                return ResourceManager.GetString("LoadingBulls", resourceCulture);
            }
        }

        internal static string LoadingFilters {
            get {
                return ResourceManager.GetString("LoadingFilters", resourceCulture);
            }
        }

        internal static string LoadingPDF {
            get {
                return ResourceManager.GetString("LoadingPDF", resourceCulture);
            }
        }

        internal static string LoadingSearchResults {
            get {
                return ResourceManager.GetString("LoadingSearchResults", resourceCulture);
            }
        }

        internal static string LoadingTraitMinMaxData {
            get {
                return ResourceManager.GetString("LoadingTraitMinMaxData", resourceCulture);
            }
        }

        internal static string LoadingXofYBulls {
            get {
                return ResourceManager.GetString("LoadingXofYBulls", resourceCulture);
            }
        }

        internal static string Long {
            get {
                return ResourceManager.GetString("Long", resourceCulture);
            }
        }

        internal static string Loose {
            get {
                return ResourceManager.GetString("Loose", resourceCulture);
            }
        }

        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }

        internal static string MainOfficeNumber {
            get {
                return ResourceManager.GetString("MainOfficeNumber", resourceCulture);
            }
        }

        internal static string MakeSelection {
            get {
                return ResourceManager.GetString("MakeSelection", resourceCulture);
            }
        }

        internal static string Mastitis {
            get {
                return ResourceManager.GetString("Mastitis", resourceCulture);
            }
        }

        internal static string MastitisResistance {
            get {
                return ResourceManager.GetString("MastitisResistance", resourceCulture);
            }
        }

        internal static string MaternalGrandSire {
            get {
                return ResourceManager.GetString("MaternalGrandSire", resourceCulture);
            }
        }

        internal static string MaternalGreatGrandSire {
            get {
                return ResourceManager.GetString("MaternalGreatGrandSire", resourceCulture);
            }
        }

        internal static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }

        internal static string MC {
            get {
                return ResourceManager.GetString("MC", resourceCulture);
            }
        }

        internal static string Mertritis {
            get {
                return ResourceManager.GetString("Mertritis", resourceCulture);
            }
        }

        internal static string Metritis {
            get {
                return ResourceManager.GetString("Metritis", resourceCulture);
            }
        }

        internal static string Milk {
            get {
                return ResourceManager.GetString("Milk", resourceCulture);
            }
        }

        internal static string MilkingShorthorn {
            get {
                return ResourceManager.GetString("MilkingShorthorn", resourceCulture);
            }
        }

        internal static string MilkingSpeed {
            get {
                return ResourceManager.GetString("MilkingSpeed", resourceCulture);
            }
        }

        internal static string MilkingTemperament {
            get {
                return ResourceManager.GetString("MilkingTemperament", resourceCulture);
            }
        }

        internal static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }

        internal static string Mobility {
            get {
                return ResourceManager.GetString("Mobility", resourceCulture);
            }
        }

        internal static string MultipleBulls {
            get {
                return ResourceManager.GetString("MultipleBulls", resourceCulture);
            }
        }

        internal static string MultiSelectText {
            get {
                return ResourceManager.GetString("MultiSelectText", resourceCulture);
            }
        }

        internal static string NAAB {
            get {
                return ResourceManager.GetString("NAAB", resourceCulture);
            }
        }

        internal static string Narrow {
            get {
                return ResourceManager.GetString("Narrow", resourceCulture);
            }
        }

        internal static string NeedToSelectCompanyMessage {
            get {
                return ResourceManager.GetString("NeedToSelectCompanyMessage", resourceCulture);
            }
        }

        internal static string NetMerit {
            get {
                return ResourceManager.GetString("NetMerit", resourceCulture);
            }
        }

        internal static string NetMeritName {
            get {
                return ResourceManager.GetString("NetMeritName", resourceCulture);
            }
        }

        internal static string NewBullDataFirstRunTitle {
            get {
                return ResourceManager.GetString("NewBullDataFirstRunTitle", resourceCulture);
            }
        }

        internal static string NewBullDataMessage {
            get {
                return ResourceManager.GetString("NewBullDataMessage", resourceCulture);
            }
        }

        internal static string NewBullDataTitle {
            get {
                return ResourceManager.GetString("NewBullDataTitle", resourceCulture);
            }
        }

        internal static string NextBreed {
            get {
                return ResourceManager.GetString("NextBreed", resourceCulture);
            }
        }

        internal static string NextTrait {
            get {
                return ResourceManager.GetString("NextTrait", resourceCulture);
            }
        }

        internal static string NM {
            get {
                return ResourceManager.GetString("NM", resourceCulture);
            }
        }

        internal static string NoBullsLoadedMessage {
            get {
                return ResourceManager.GetString("NoBullsLoadedMessage", resourceCulture);
            }
        }

        internal static string NoBullsLoadedTitle {
            get {
                return ResourceManager.GetString("NoBullsLoadedTitle", resourceCulture);
            }
        }

        internal static string NoConnectionAlertMessage {
            get {
                return ResourceManager.GetString("NoConnectionAlertMessage", resourceCulture);
            }
        }

        internal static string NoConnectionAlertTitle {
            get {
                return ResourceManager.GetString("NoConnectionAlertTitle", resourceCulture);
            }
        }

        internal static string Nominator {
            get {
                return ResourceManager.GetString("Nominator", resourceCulture);
            }
        }

        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        internal static string NoNewDataMessage {
            get {
                return ResourceManager.GetString("NoNewDataMessage", resourceCulture);
            }
        }

        internal static string NoNewDataTitle {
            get {
                return ResourceManager.GetString("NoNewDataTitle", resourceCulture);
            }
        }

        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }

        internal static string NotEnoughInfo {
            get {
                return ResourceManager.GetString("NotEnoughInfo", resourceCulture);
            }
        }

        internal static string NotEnoughInfoText {
            get {
                return ResourceManager.GetString("NotEnoughInfoText", resourceCulture);
            }
        }

        internal static string NotPolled {
            get {
                return ResourceManager.GetString("NotPolled", resourceCulture);
            }
        }

        internal static string NotRedOrRedCarrier {
            get {
                return ResourceManager.GetString("NotRedOrRedCarrier", resourceCulture);
            }
        }

        internal static string NumberOfDaughters {
            get {
                return ResourceManager.GetString("NumberOfDaughters", resourceCulture);
            }
        }

        internal static string NumberOfHerds {
            get {
                return ResourceManager.GetString("NumberOfHerds", resourceCulture);
            }
        }

        internal static string NumberOfResults {
            get {
                return ResourceManager.GetString("NumberOfResults", resourceCulture);
            }
        }

        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        internal static string Oops {
            get {
                return ResourceManager.GetString("Oops", resourceCulture);
            }
        }

        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        internal static string OpenRib {
            get {
                return ResourceManager.GetString("OpenRib", resourceCulture);
            }
        }

        internal static string Or {
            get {
                return ResourceManager.GetString("Or", resourceCulture);
            }
        }

        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }

        internal static string PDF {
            get {
                return ResourceManager.GetString("PDF", resourceCulture);
            }
        }

        internal static string PDFGenerated {
            get {
                return ResourceManager.GetString("PDFGenerated", resourceCulture);
            }
        }

        internal static string Pedigree {
            get {
                return ResourceManager.GetString("Pedigree", resourceCulture);
            }
        }

        internal static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        internal static string Polled {
            get {
                return ResourceManager.GetString("Polled", resourceCulture);
            }
        }

        internal static string PolledNotPolled {
            get {
                return ResourceManager.GetString("PolledNotPolled", resourceCulture);
            }
        }

        internal static string Posty {
            get {
                return ResourceManager.GetString("Posty", resourceCulture);
            }
        }

        internal static string PPR {
            get {
                return ResourceManager.GetString("PPR", resourceCulture);
            }
        }

        internal static string PredictedTransmittingAbilityType {
            get {
                return ResourceManager.GetString("PredictedTransmittingAbilityType", resourceCulture);
            }
        }

        internal static string PregCheck {
            get {
                return ResourceManager.GetString("PregCheck", resourceCulture);
            }
        }

        internal static string PregCheckName {
            get {
                return ResourceManager.GetString("PregCheckName", resourceCulture);
            }
        }

        internal static string PregCheckPlus {
            get {
                return ResourceManager.GetString("PregCheckPlus", resourceCulture);
            }
        }

        internal static string PregCheckPlusName {
            get {
                return ResourceManager.GetString("PregCheckPlusName", resourceCulture);
            }
        }

        internal static string PregCheckPlusStringFormat {
            get {
                return ResourceManager.GetString("PregCheckPlusStringFormat", resourceCulture);
            }
        }

        internal static string PregCheckPlusTwoValue {
            get {
                return ResourceManager.GetString("PregCheckPlusTwoValue", resourceCulture);
            }
        }

        internal static string PreparingToSaveBulls {
            get {
                return ResourceManager.GetString("PreparingToSaveBulls", resourceCulture);
            }
        }

        internal static string PreviousBreed {
            get {
                return ResourceManager.GetString("PreviousBreed", resourceCulture);
            }
        }

        internal static string PreviousTrait {
            get {
                return ResourceManager.GetString("PreviousTrait", resourceCulture);
            }
        }

        internal static string PrimaryTraits {
            get {
                return ResourceManager.GetString("PrimaryTraits", resourceCulture);
            }
        }

        internal static string Production {
            get {
                return ResourceManager.GetString("Production", resourceCulture);
            }
        }

        internal static string ProductionFilter {
            get {
                return ResourceManager.GetString("ProductionFilter", resourceCulture);
            }
        }

        internal static string ProductionTitle {
            get {
                return ResourceManager.GetString("ProductionTitle", resourceCulture);
            }
        }

        internal static string ProductionTraits {
            get {
                return ResourceManager.GetString("ProductionTraits", resourceCulture);
            }
        }

        internal static string ProductiveLife {
            get {
                return ResourceManager.GetString("ProductiveLife", resourceCulture);
            }
        }

        internal static string Proof {
            get {
                return ResourceManager.GetString("Proof", resourceCulture);
            }
        }

        internal static string Protein {
            get {
                return ResourceManager.GetString("Protein", resourceCulture);
            }
        }

        internal static string ProteinPercent {
            get {
                return ResourceManager.GetString("ProteinPercent", resourceCulture);
            }
        }

        internal static string PTAT {
            get {
                return ResourceManager.GetString("PTAT", resourceCulture);
            }
        }

        internal static string PTI {
            get {
                return ResourceManager.GetString("PTI", resourceCulture);
            }
        }

        internal static string RearLegsRearView {
            get {
                return ResourceManager.GetString("RearLegsRearView", resourceCulture);
            }
        }

        internal static string RearLegsSideView {
            get {
                return ResourceManager.GetString("RearLegsSideView", resourceCulture);
            }
        }

        internal static string RearTeatPlacement {
            get {
                return ResourceManager.GetString("RearTeatPlacement", resourceCulture);
            }
        }

        internal static string RearTeatRearView {
            get {
                return ResourceManager.GetString("RearTeatRearView", resourceCulture);
            }
        }

        internal static string RearTeatSideView {
            get {
                return ResourceManager.GetString("RearTeatSideView", resourceCulture);
            }
        }

        internal static string RearUdderHeight {
            get {
                return ResourceManager.GetString("RearUdderHeight", resourceCulture);
            }
        }

        internal static string RearUdderWidth {
            get {
                return ResourceManager.GetString("RearUdderWidth", resourceCulture);
            }
        }

        internal static string RecessivesOrHaplotypes {
            get {
                return ResourceManager.GetString("RecessivesOrHaplotypes", resourceCulture);
            }
        }

        internal static string RedOrRedCarrier {
            get {
                return ResourceManager.GetString("RedOrRedCarrier", resourceCulture);
            }
        }

        internal static string RedRedCarrier {
            get {
                return ResourceManager.GetString("RedRedCarrier", resourceCulture);
            }
        }

        internal static string RefreshBullData {
            get {
                return ResourceManager.GetString("RefreshBullData", resourceCulture);
            }
        }

        internal static string RegistrationNumber {
            get {
                return ResourceManager.GetString("RegistrationNumber", resourceCulture);
            }
        }

        internal static string RegNo {
            get {
                return ResourceManager.GetString("RegNo", resourceCulture);
            }
        }

        internal static string Rel {
            get {
                return ResourceManager.GetString("Rel", resourceCulture);
            }
        }

        internal static string Reliability {
            get {
                return ResourceManager.GetString("Reliability", resourceCulture);
            }
        }

        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }

        internal static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }

        internal static string ResetFilter {
            get {
                return ResourceManager.GetString("ResetFilter", resourceCulture);
            }
        }

        internal static string ResumeBullDataMessage {
            get {
                return ResourceManager.GetString("ResumeBullDataMessage", resourceCulture);
            }
        }

        internal static string ResumeBullDataTitle {
            get {
                return ResourceManager.GetString("ResumeBullDataTitle", resourceCulture);
            }
        }

        internal static string RetainedPlacenta {
            get {
                return ResourceManager.GetString("RetainedPlacenta", resourceCulture);
            }
        }

        internal static string RHAPercentage {
            get {
                return ResourceManager.GetString("RHAPercentage", resourceCulture);
            }
        }

        internal static string RumpAngle {
            get {
                return ResourceManager.GetString("RumpAngle", resourceCulture);
            }
        }

        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        internal static string SavedFilterEntryLabel {
            get {
                return ResourceManager.GetString("SavedFilterEntryLabel", resourceCulture);
            }
        }

        internal static string SavedFilterEntryPlaceholder {
            get {
                return ResourceManager.GetString("SavedFilterEntryPlaceholder", resourceCulture);
            }
        }

        internal static string SavedFilterErrorAlreadyName {
            get {
                return ResourceManager.GetString("SavedFilterErrorAlreadyName", resourceCulture);
            }
        }

        internal static string SavedFilterErrorNameLength {
            get {
                return ResourceManager.GetString("SavedFilterErrorNameLength", resourceCulture);
            }
        }

        internal static string SavedFilterListNothingInList {
            get {
                return ResourceManager.GetString("SavedFilterListNothingInList", resourceCulture);
            }
        }

        internal static string SavedFilters {
            get {
                return ResourceManager.GetString("SavedFilters", resourceCulture);
            }
        }

        internal static string SavingBulls {
            get {
                return ResourceManager.GetString("SavingBulls", resourceCulture);
            }
        }

        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        internal static string SearchBreed {
            get {
                return ResourceManager.GetString("SearchBreed", resourceCulture);
            }
        }

        internal static string SearchCriteriaStringFormat {
            get {
                return ResourceManager.GetString("SearchCriteriaStringFormat", resourceCulture);
            }
        }

        internal static string SearchedBy {
            get {
                return ResourceManager.GetString("SearchedBy", resourceCulture);
            }
        }

        internal static string SearchForAnimal {
            get {
                return ResourceManager.GetString("SearchForAnimal", resourceCulture);
            }
        }

        internal static string SearchTrait {
            get {
                return ResourceManager.GetString("SearchTrait", resourceCulture);
            }
        }

        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }

        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }

        internal static string SelectBreed {
            get {
                return ResourceManager.GetString("SelectBreed", resourceCulture);
            }
        }

        internal static string SelectBulls {
            get {
                return ResourceManager.GetString("SelectBulls", resourceCulture);
            }
        }

        internal static string SelectedTraits {
            get {
                return ResourceManager.GetString("SelectedTraits", resourceCulture);
            }
        }

        internal static string SelectIndex {
            get {
                return ResourceManager.GetString("SelectIndex", resourceCulture);
            }
        }

        internal static string SelectLanguage {
            get {
                return ResourceManager.GetString("SelectLanguage", resourceCulture);
            }
        }

        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        internal static string SexedSemen {
            get {
                return ResourceManager.GetString("SexedSemen", resourceCulture);
            }
        }

        internal static string SexedSemenInternational {
            get {
                return ResourceManager.GetString("SexedSemenInternational", resourceCulture);
            }
        }

        internal static string SexedSemenUSDomestic {
            get {
                return ResourceManager.GetString("SexedSemenUSDomestic", resourceCulture);
            }
        }

        internal static string Shallow {
            get {
                return ResourceManager.GetString("Shallow", resourceCulture);
            }
        }

        internal static string Short {
            get {
                return ResourceManager.GetString("Short", resourceCulture);
            }
        }

        internal static string ShowColon {
            get {
                return ResourceManager.GetString("ShowColon", resourceCulture);
            }
        }

        internal static string Sickle {
            get {
                return ResourceManager.GetString("Sickle", resourceCulture);
            }
        }

        internal static string Sire {
            get {
                return ResourceManager.GetString("Sire", resourceCulture);
            }
        }

        internal static string SireCalvingEase {
            get {
                return ResourceManager.GetString("SireCalvingEase", resourceCulture);
            }
        }

        internal static string SireConceptionRate {
            get {
                return ResourceManager.GetString("SireConceptionRate", resourceCulture);
            }
        }

        internal static string SireStillbirth {
            get {
                return ResourceManager.GetString("SireStillbirth", resourceCulture);
            }
        }

        internal static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }

        internal static string Sloped {
            get {
                return ResourceManager.GetString("Sloped", resourceCulture);
            }
        }

        internal static string SomaticCellScore {
            get {
                return ResourceManager.GetString("SomaticCellScore", resourceCulture);
            }
        }

        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }

        internal static string StartViewAddFilters {
            get {
                return ResourceManager.GetString("StartViewAddFilters", resourceCulture);
            }
        }

        internal static string Stature {
            get {
                return ResourceManager.GetString("Stature", resourceCulture);
            }
        }

        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        internal static string Steep {
            get {
                return ResourceManager.GetString("Steep", resourceCulture);
            }
        }

        internal static string StorageAccess {
            get {
                return ResourceManager.GetString("StorageAccess", resourceCulture);
            }
        }

        internal static string StorageAccessText {
            get {
                return ResourceManager.GetString("StorageAccessText", resourceCulture);
            }
        }

        internal static string Straight {
            get {
                return ResourceManager.GetString("Straight", resourceCulture);
            }
        }

        internal static string Strength {
            get {
                return ResourceManager.GetString("Strength", resourceCulture);
            }
        }

        internal static string Strong {
            get {
                return ResourceManager.GetString("Strong", resourceCulture);
            }
        }

        internal static string Subclinical {
            get {
                return ResourceManager.GetString("Subclinical", resourceCulture);
            }
        }

        internal static string SubclinicalKetosis {
            get {
                return ResourceManager.GetString("SubclinicalKetosis", resourceCulture);
            }
        }

        internal static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }

        internal static string Tall {
            get {
                return ResourceManager.GetString("Tall", resourceCulture);
            }
        }

        internal static string TeatLength {
            get {
                return ResourceManager.GetString("TeatLength", resourceCulture);
            }
        }

        internal static string ThurlWidth {
            get {
                return ResourceManager.GetString("ThurlWidth", resourceCulture);
            }
        }

        internal static string TightRib {
            get {
                return ResourceManager.GetString("TightRib", resourceCulture);
            }
        }

        internal static string ToastAdded {
            get {
                return ResourceManager.GetString("ToastAdded", resourceCulture);
            }
        }

        internal static string ToastFilterSaved {
            get {
                return ResourceManager.GetString("ToastFilterSaved", resourceCulture);
            }
        }

        internal static string ToastListSaved {
            get {
                return ResourceManager.GetString("ToastListSaved", resourceCulture);
            }
        }

        internal static string ToastUpdated {
            get {
                return ResourceManager.GetString("ToastUpdated", resourceCulture);
            }
        }

        internal static string TooManyAnimals {
            get {
                return ResourceManager.GetString("TooManyAnimals", resourceCulture);
            }
        }

        internal static string TooManyBullDetailsMessage {
            get {
                return ResourceManager.GetString("TooManyBullDetailsMessage", resourceCulture);
            }
        }

        internal static string TPI {
            get {
                return ResourceManager.GetString("TPI", resourceCulture);
            }
        }

        internal static string UDC {
            get {
                return ResourceManager.GetString("UDC", resourceCulture);
            }
        }

        internal static string UdderCleft {
            get {
                return ResourceManager.GetString("UdderCleft", resourceCulture);
            }
        }

        internal static string UdderComposite {
            get {
                return ResourceManager.GetString("UdderComposite", resourceCulture);
            }
        }

        internal static string UdderDepth {
            get {
                return ResourceManager.GetString("UdderDepth", resourceCulture);
            }
        }

        internal static string UnselectAll {
            get {
                return ResourceManager.GetString("UnselectAll", resourceCulture);
            }
        }

        internal static string USDomestic {
            get {
                return ResourceManager.GetString("USDomestic", resourceCulture);
            }
        }

        internal static string USRegistrationNumber {
            get {
                return ResourceManager.GetString("USRegistrationNumber", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        internal static string ViewSelection {
            get {
                return ResourceManager.GetString("ViewSelection", resourceCulture);
            }
        }

        internal static string ViewSortedList {
            get {
                return ResourceManager.GetString("ViewSortedList", resourceCulture);
            }
        }

        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        internal static string Weak {
            get {
                return ResourceManager.GetString("Weak", resourceCulture);
            }
        }

        internal static string WellnessTraitIndex {
            get {
                return ResourceManager.GetString("WellnessTraitIndex", resourceCulture);
            }
        }

        internal static string Wide {
            get {
                return ResourceManager.GetString("Wide", resourceCulture);
            }
        }

        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        internal static string YourList {
            get {
                return ResourceManager.GetString("YourList", resourceCulture);
            }
        }

        internal static string ZoetisTraits {
            get {
                return ResourceManager.GetString("ZoetisTraits", resourceCulture);
            }
        }

        internal static string BullList {
            get {
                return ResourceManager.GetString("BullList", resourceCulture);
            }
        }

        internal static string CallCustomerService {
            get {
                return ResourceManager.GetString("CallCustomerService", resourceCulture);
            }
        }

        internal static string CFP {
            get {
                return ResourceManager.GetString("CFP", resourceCulture);
            }
        }

        internal static string DPR {
            get {
                return ResourceManager.GetString("DPR", resourceCulture);
            }
        }

        internal static string ListOfBulls {
            get {
                return ResourceManager.GetString("ListOfBulls", resourceCulture);
            }
        }

        internal static string SCE {
            get {
                return ResourceManager.GetString("SCE", resourceCulture);
            }
        }

        internal static string ShortName {
            get {
                return ResourceManager.GetString("ShortName", resourceCulture);
            }
        }

        internal static string AveragesColon {
            get {
                return ResourceManager.GetString("AveragesColon", resourceCulture);
            }
        }

        internal static string CoverSheet {
            get {
                return ResourceManager.GetString("CoverSheet", resourceCulture);
            }
        }

        internal static string Pricing {
            get {
                return ResourceManager.GetString("Pricing", resourceCulture);
            }
        }

        internal static string ProposalInfoEmailAddress {
            get {
                return ResourceManager.GetString("ProposalInfoEmailAddress", resourceCulture);
            }
        }

        internal static string ProposalInfoEnterInfo {
            get {
                return ResourceManager.GetString("ProposalInfoEnterInfo", resourceCulture);
            }
        }

        internal static string ProposalInfoFirstName {
            get {
                return ResourceManager.GetString("ProposalInfoFirstName", resourceCulture);
            }
        }

        internal static string ProposalInfoLastName {
            get {
                return ResourceManager.GetString("ProposalInfoLastName", resourceCulture);
            }
        }

        internal static string ProposalInfoNotValidEmail {
            get {
                return ResourceManager.GetString("ProposalInfoNotValidEmail", resourceCulture);
            }
        }

        internal static string ProposalInfoOrgName {
            get {
                return ResourceManager.GetString("ProposalInfoOrgName", resourceCulture);
            }
        }

        internal static string ProposalInfoPersonalMessage {
            get {
                return ResourceManager.GetString("ProposalInfoPersonalMessage", resourceCulture);
            }
        }

        internal static string ProposalInfoPhoneNumber {
            get {
                return ResourceManager.GetString("ProposalInfoPhoneNumber", resourceCulture);
            }
        }

        internal static string ProposalInfoRequired {
            get {
                return ResourceManager.GetString("ProposalInfoRequired", resourceCulture);
            }
        }

        internal static string ProposalInfoSubtitle {
            get {
                return ResourceManager.GetString("ProposalInfoSubtitle", resourceCulture);
            }
        }

        internal static string ProposalInfoTitle {
            get {
                return ResourceManager.GetString("ProposalInfoTitle", resourceCulture);
            }
        }

        internal static string ProposalInfoProposedBy {
            get {
                return ResourceManager.GetString("ProposalInfoProposedBy", resourceCulture);
            }
        }

        internal static string ProposalInfoPhoneNumberError {
            get {
                return ResourceManager.GetString("ProposalInfoPhoneNumberError", resourceCulture);
            }
        }

        internal static string SettingIsWifiOnly {
            get {
                return ResourceManager.GetString("SettingIsWifiOnly", resourceCulture);
            }
        }

        internal static string Average {
            get {
                return ResourceManager.GetString("Average", resourceCulture);
            }
        }

        internal static string CurrencyColon {
            get {
                return ResourceManager.GetString("CurrencyColon", resourceCulture);
            }
        }

        internal static string DiscountColon {
            get {
                return ResourceManager.GetString("DiscountColon", resourceCulture);
            }
        }

        internal static string FiveZeroOneTM {
            get {
                return ResourceManager.GetString("FiveZeroOneTM", resourceCulture);
            }
        }

        internal static string GenChoice501 {
            get {
                return ResourceManager.GetString("GenChoice501", resourceCulture);
            }
        }

        internal static string GenChoice601 {
            get {
                return ResourceManager.GetString("GenChoice601", resourceCulture);
            }
        }

        internal static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }

        internal static string PriceList {
            get {
                return ResourceManager.GetString("PriceList", resourceCulture);
            }
        }

        internal static string PriceSlashUnit {
            get {
                return ResourceManager.GetString("PriceSlashUnit", resourceCulture);
            }
        }

        internal static string PricingError {
            get {
                return ResourceManager.GetString("PricingError", resourceCulture);
            }
        }

        internal static string PricingPriceErrorMessage {
            get {
                return ResourceManager.GetString("PricingPriceErrorMessage", resourceCulture);
            }
        }

        internal static string PricingUnitsErrorMessage {
            get {
                return ResourceManager.GetString("PricingUnitsErrorMessage", resourceCulture);
            }
        }

        internal static string SelectYourCoverSheet {
            get {
                return ResourceManager.GetString("SelectYourCoverSheet", resourceCulture);
            }
        }

        internal static string SemenType {
            get {
                return ResourceManager.GetString("SemenType", resourceCulture);
            }
        }

        internal static string SetSemenType {
            get {
                return ResourceManager.GetString("SetSemenType", resourceCulture);
            }
        }

        internal static string SettingsIsWifiOnlyDescription {
            get {
                return ResourceManager.GetString("SettingsIsWifiOnlyDescription", resourceCulture);
            }
        }

        internal static string SettingsSyncPersonalSettings {
            get {
                return ResourceManager.GetString("SettingsSyncPersonalSettings", resourceCulture);
            }
        }

        internal static string SixZeroOneTM {
            get {
                return ResourceManager.GetString("SixZeroOneTM", resourceCulture);
            }
        }

        internal static string Syncing {
            get {
                return ResourceManager.GetString("Syncing", resourceCulture);
            }
        }

        internal static string Totals {
            get {
                return ResourceManager.GetString("Totals", resourceCulture);
            }
        }

        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        internal static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }

        internal static string WeightedAverage {
            get {
                return ResourceManager.GetString("WeightedAverage", resourceCulture);
            }
        }

        internal static string ChooseMarketSegment {
            get {
                return ResourceManager.GetString("ChooseMarketSegment", resourceCulture);
            }
        }

        internal static string DocumentPageNumbers {
            get {
                return ResourceManager.GetString("DocumentPageNumbers", resourceCulture);
            }
        }

        internal static string EarlyFirstCalving {
            get {
                return ResourceManager.GetString("EarlyFirstCalving", resourceCulture);
            }
        }

        internal static string GoToSettingToChangeMarketSegment {
            get {
                return ResourceManager.GetString("GoToSettingToChangeMarketSegment", resourceCulture);
            }
        }

        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        internal static string LoginFailureDescription {
            get {
                return ResourceManager.GetString("LoginFailureDescription", resourceCulture);
            }
        }

        internal static string LoginFailureHeader {
            get {
                return ResourceManager.GetString("LoginFailureHeader", resourceCulture);
            }
        }

        internal static string LoginSuccessDescription {
            get {
                return ResourceManager.GetString("LoginSuccessDescription", resourceCulture);
            }
        }

        internal static string LoginSuccessHeader {
            get {
                return ResourceManager.GetString("LoginSuccessHeader", resourceCulture);
            }
        }

        internal static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }

        internal static string MarketSegment {
            get {
                return ResourceManager.GetString("MarketSegment", resourceCulture);
            }
        }

        internal static string NoBullsFoundMessage {
            get {
                return ResourceManager.GetString("NoBullsFoundMessage", resourceCulture);
            }
        }

        internal static string NoBullsFoundTitle {
            get {
                return ResourceManager.GetString("NoBullsFoundTitle", resourceCulture);
            }
        }

        internal static string SaveToMyProfileOptional {
            get {
                return ResourceManager.GetString("SaveToMyProfileOptional", resourceCulture);
            }
        }

        internal static string SelectMarket {
            get {
                return ResourceManager.GetString("SelectMarket", resourceCulture);
            }
        }

        internal static string UnitedStates {
            get {
                return ResourceManager.GetString("UnitedStates", resourceCulture);
            }
        }

        internal static string URPI {
            get {
                return ResourceManager.GetString("URPI", resourceCulture);
            }
        }

        internal static string URUI {
            get {
                return ResourceManager.GetString("URUI", resourceCulture);
            }
        }

        internal static string NAABCode {
            get {
                return ResourceManager.GetString("NAABCode", resourceCulture);
            }
        }

        internal static string PedigreeLong {
            get {
                return ResourceManager.GetString("PedigreeLong", resourceCulture);
            }
        }

        internal static string MilkingAbility {
            get {
                return ResourceManager.GetString("MilkingAbility", resourceCulture);
            }
        }

        internal static string CDCBDisplacedAbomasum {
            get {
                return ResourceManager.GetString("CDCBDisplacedAbomasum", resourceCulture);
            }
        }

        internal static string Health {
            get {
                return ResourceManager.GetString("Health", resourceCulture);
            }
        }

        internal static string HoofHealth {
            get {
                return ResourceManager.GetString("HoofHealth", resourceCulture);
            }
        }

        internal static string CDCBKetosis {
            get {
                return ResourceManager.GetString("CDCBKetosis", resourceCulture);
            }
        }

        internal static string CDCBMastitis {
            get {
                return ResourceManager.GetString("CDCBMastitis", resourceCulture);
            }
        }

        internal static string CDCBMetritis {
            get {
                return ResourceManager.GetString("CDCBMetritis", resourceCulture);
            }
        }

        internal static string CDCBHypocaicemia {
            get {
                return ResourceManager.GetString("CDCBHypocaicemia", resourceCulture);
            }
        }

        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        internal static string PregCheckPlusValue {
            get {
                return ResourceManager.GetString("PregCheckPlusValue", resourceCulture);
            }
        }

        internal static string PregCheckValue {
            get {
                return ResourceManager.GetString("PregCheckValue", resourceCulture);
            }
        }

        internal static string ProductionEfficiency {
            get {
                return ResourceManager.GetString("ProductionEfficiency", resourceCulture);
            }
        }

        internal static string CDCBRetainedPlacenta {
            get {
                return ResourceManager.GetString("CDCBRetainedPlacenta", resourceCulture);
            }
        }

        internal static string RHA {
            get {
                return ResourceManager.GetString("RHA", resourceCulture);
            }
        }

        internal static string SignOut {
            get {
                return ResourceManager.GetString("SignOut", resourceCulture);
            }
        }

        internal static string CalvingAbility {
            get {
                return ResourceManager.GetString("CalvingAbility", resourceCulture);
            }
        }

        internal static string BullSearch {
            get {
                return ResourceManager.GetString("BullSearch", resourceCulture);
            }
        }

        internal static string BirthDate {
            get {
                return ResourceManager.GetString("BirthDate", resourceCulture);
            }
        }

        internal static string Sustainability {
            get {
                return ResourceManager.GetString("Sustainability", resourceCulture);
            }
        }

        internal static string Fertility {
            get {
                return ResourceManager.GetString("Fertility", resourceCulture);
            }
        }

        internal static string CheeseMaximizer {
            get {
                return ResourceManager.GetString("CheeseMaximizer", resourceCulture);
            }
        }

        internal static string BeefXDairyProgram {
            get {
                return ResourceManager.GetString("BeefXDairyProgram", resourceCulture);
            }
        }

        internal static string CreateAccount {
            get {
                return ResourceManager.GetString("CreateAccount", resourceCulture);
            }
        }

        internal static string HerdCareProducts {
            get {
                return ResourceManager.GetString("HerdCareProducts", resourceCulture);
            }
        }

        internal static string LogoutMessage {
            get {
                return ResourceManager.GetString("LogoutMessage", resourceCulture);
            }
        }

        internal static string LogoutPendingChanges {
            get {
                return ResourceManager.GetString("LogoutPendingChanges", resourceCulture);
            }
        }

        internal static string LogoutTitle {
            get {
                return ResourceManager.GetString("LogoutTitle", resourceCulture);
            }
        }

        internal static string News {
            get {
                return ResourceManager.GetString("News", resourceCulture);
            }
        }

        internal static string RepLocator {
            get {
                return ResourceManager.GetString("RepLocator", resourceCulture);
            }
        }

        internal static string SearchNow {
            get {
                return ResourceManager.GetString("SearchNow", resourceCulture);
            }
        }

        internal static string SemenBlendsNowAvailable {
            get {
                return ResourceManager.GetString("SemenBlendsNowAvailable", resourceCulture);
            }
        }

        internal static string SignIn {
            get {
                return ResourceManager.GetString("SignIn", resourceCulture);
            }
        }

        internal static string SigningOut {
            get {
                return ResourceManager.GetString("SigningOut", resourceCulture);
            }
        }

        internal static string SyncingPersonalSettings {
            get {
                return ResourceManager.GetString("SyncingPersonalSettings", resourceCulture);
            }
        }

        internal static string WhyBlendedDescription {
            get {
                return ResourceManager.GetString("WhyBlendedDescription", resourceCulture);
            }
        }

        internal static string WhyBlendedSemenQuestion {
            get {
                return ResourceManager.GetString("WhyBlendedSemenQuestion", resourceCulture);
            }
        }

        internal static string BullKey {
            get {
                return ResourceManager.GetString("BullKey", resourceCulture);
            }
        }

        internal static string HighlightsTitle {
            get {
                return ResourceManager.GetString("HighlightsTitle", resourceCulture);
            }
        }

        internal static string EULALink {
            get {
                return ResourceManager.GetString("EULALink", resourceCulture);
            }
        }

        internal static string EULALinkText {
            get {
                return ResourceManager.GetString("EULALinkText", resourceCulture);
            }
        }

        internal static string EULAUpdatedText {
            get {
                return ResourceManager.GetString("EULAUpdatedText", resourceCulture);
            }
        }

        internal static string ForeUdderAttachement {
            get {
                return ResourceManager.GetString("ForeUdderAttachement", resourceCulture);
            }
        }

        internal static string IAgree {
            get {
                return ResourceManager.GetString("IAgree", resourceCulture);
            }
        }

        internal static string LongName {
            get {
                return ResourceManager.GetString("LongName", resourceCulture);
            }
        }

        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }

        internal static string RefreshAllBullData {
            get {
                return ResourceManager.GetString("RefreshAllBullData", resourceCulture);
            }
        }

        internal static string RefreshAllBullDataMessage {
            get {
                return ResourceManager.GetString("RefreshAllBullDataMessage", resourceCulture);
            }
        }

        internal static string RefreshUpdatedBullData {
            get {
                return ResourceManager.GetString("RefreshUpdatedBullData", resourceCulture);
            }
        }

        internal static string BeefXDairyNotAvailableMessage {
            get {
                return ResourceManager.GetString("BeefXDairyNotAvailableMessage", resourceCulture);
            }
        }

        internal static string GetNewNews {
            get {
                return ResourceManager.GetString("GetNewNews", resourceCulture);
            }
        }

        internal static string BullDetails {
            get {
                return ResourceManager.GetString("BullDetails", resourceCulture);
            }
        }

        internal static string DeepLinkBullNotFoundMessage {
            get {
                return ResourceManager.GetString("DeepLinkBullNotFoundMessage", resourceCulture);
            }
        }

        internal static string DeepLinkBullNotFoundTitle {
            get {
                return ResourceManager.GetString("DeepLinkBullNotFoundTitle", resourceCulture);
            }
        }

        internal static string DeepLinkNewsItemNotFoundMessage {
            get {
                return ResourceManager.GetString("DeepLinkNewsItemNotFoundMessage", resourceCulture);
            }
        }

        internal static string DeepLinkNewsItemNotFoundTitle {
            get {
                return ResourceManager.GetString("DeepLinkNewsItemNotFoundTitle", resourceCulture);
            }
        }

        internal static string DeepLinkParsingIssueMessage {
            get {
                return ResourceManager.GetString("DeepLinkParsingIssueMessage", resourceCulture);
            }
        }

        internal static string DeepLinkParsingIssueTitle {
            get {
                return ResourceManager.GetString("DeepLinkParsingIssueTitle", resourceCulture);
            }
        }

        internal static string DownloadApp {
            get {
                return ResourceManager.GetString("DownloadApp", resourceCulture);
            }
        }

        internal static string ManagePermissions {
            get {
                return ResourceManager.GetString("ManagePermissions", resourceCulture);
            }
        }

        internal static string SearchBullsNow {
            get {
                return ResourceManager.GetString("SearchBullsNow", resourceCulture);
            }
        }

        internal static string ShareBullHighlights {
            get {
                return ResourceManager.GetString("ShareBullHighlights", resourceCulture);
            }
        }

        internal static string FailedToDownloadNewsItemTitle {
            get {
                return ResourceManager.GetString("FailedToDownloadNewsItemTitle", resourceCulture);
            }
        }

        internal static string FailedToDownloadNewsItemMessage {
            get {
                return ResourceManager.GetString("FailedToDownloadNewsItemMessage", resourceCulture);
            }
        }

        internal static string NewsNewNewsTitle {
            get {
                return ResourceManager.GetString("NewsNewNewsTitle", resourceCulture);
            }
        }

        internal static string NewsNewNewsMessage {
            get {
                return ResourceManager.GetString("NewsNewNewsMessage", resourceCulture);
            }
        }

        internal static string NewsNoNewsTitle {
            get {
                return ResourceManager.GetString("NewsNoNewsTitle", resourceCulture);
            }
        }

        internal static string NewsNoNewsMessage {
            get {
                return ResourceManager.GetString("NewsNoNewsMessage", resourceCulture);
            }
        }

        internal static string FavoritesAdd {
            get {
                return ResourceManager.GetString("FavoritesAdd", resourceCulture);
            }
        }

        internal static string FavoritesRemove {
            get {
                return ResourceManager.GetString("FavoritesRemove", resourceCulture);
            }
        }

        internal static string ActionUnavailable {
            get {
                return ResourceManager.GetString("ActionUnavailable", resourceCulture);
            }
        }

        internal static string Favorites {
            get {
                return ResourceManager.GetString("Favorites", resourceCulture);
            }
        }

        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }

        internal static string MainMenu {
            get {
                return ResourceManager.GetString("MainMenu", resourceCulture);
            }
        }

        internal static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }

        internal static string ApplyFilters {
            get {
                return ResourceManager.GetString("ApplyFilters", resourceCulture);
            }
        }

        internal static string ExportGeneticSummary {
            get {
                return ResourceManager.GetString("ExportGeneticSummary", resourceCulture);
            }
        }

        internal static string ExportBullList {
            get {
                return ResourceManager.GetString("ExportBullList", resourceCulture);
            }
        }

        internal static string ExportBullDetails {
            get {
                return ResourceManager.GetString("ExportBullDetails", resourceCulture);
            }
        }

        internal static string SaveFilters {
            get {
                return ResourceManager.GetString("SaveFilters", resourceCulture);
            }
        }

        internal static string RemoveFavoriteList {
            get {
                return ResourceManager.GetString("RemoveFavoriteList", resourceCulture);
            }
        }

        internal static string EditFavoriteList {
            get {
                return ResourceManager.GetString("EditFavoriteList", resourceCulture);
            }
        }

        internal static string RemoveBull {
            get {
                return ResourceManager.GetString("RemoveBull", resourceCulture);
            }
        }

        internal static string ExportPrimaryCSV {
            get {
                return ResourceManager.GetString("ExportPrimaryCSV", resourceCulture);
            }
        }

        internal static string ExportPrimaryExcel {
            get {
                return ResourceManager.GetString("ExportPrimaryExcel", resourceCulture);
            }
        }

        internal static string ContinueAsGuest {
            get {
                return ResourceManager.GetString("ContinueAsGuest", resourceCulture);
            }
        }

        internal static string SignInWith {
            get {
                return ResourceManager.GetString("SignInWith", resourceCulture);
            }
        }

        internal static string Subtitle {
            get {
                return ResourceManager.GetString("Subtitle", resourceCulture);
            }
        }

        internal static string PricingCaps {
            get {
                return ResourceManager.GetString("PricingCaps", resourceCulture);
            }
        }

        internal static string NoSelection {
            get {
                return ResourceManager.GetString("NoSelection", resourceCulture);
            }
        }

        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }

        internal static string CreatePDF {
            get {
                return ResourceManager.GetString("CreatePDF", resourceCulture);
            }
        }

        internal static string CoverPage {
            get {
                return ResourceManager.GetString("CoverPage", resourceCulture);
            }
        }

        internal static string ContactInformation {
            get {
                return ResourceManager.GetString("ContactInformation", resourceCulture);
            }
        }

        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        internal static string AverageWeightedAverage {
            get {
                return ResourceManager.GetString("AverageWeightedAverage", resourceCulture);
            }
        }

        internal static string CreateProposal {
            get {
                return ResourceManager.GetString("CreateProposal", resourceCulture);
            }
        }

        internal static string NoExportSelected {
            get {
                return ResourceManager.GetString("NoExportSelected", resourceCulture);
            }
        }

        internal static string Proposal {
            get {
                return ResourceManager.GetString("Proposal", resourceCulture);
            }
        }

        internal static string AddPricing {
            get {
                return ResourceManager.GetString("AddPricing", resourceCulture);
            }
        }

        internal static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }

        internal static string Mixed {
            get {
                return ResourceManager.GetString("Mixed", resourceCulture);
            }
        }

        internal static string ProposalInfoName {
            get {
                return ResourceManager.GetString("ProposalInfoName", resourceCulture);
            }
        }

        internal static string SireCalvingEaseReliability {
            get {
                return ResourceManager.GetString("SireCalvingEaseReliability", resourceCulture);
            }
        }

        internal static string MilkFever {
            get {
                return ResourceManager.GetString("MilkFever", resourceCulture);
            }
        }

        internal static string RecessivesOrHaplotypesPDF {
            get {
                return ResourceManager.GetString("RecessivesOrHaplotypesPDF", resourceCulture);
            }
        }

        internal static string AutoSignOutMessage {
            get {
                return ResourceManager.GetString("AutoSignOutMessage", resourceCulture);
            }
        }

        internal static string AutoSignOutTitle {
            get {
                return ResourceManager.GetString("AutoSignOutTitle", resourceCulture);
            }
        }

        internal static string ChooseCoverImage {
            get {
                return ResourceManager.GetString("ChooseCoverImage", resourceCulture);
            }
        }

        internal static string CoverPageNextImage {
            get {
                return ResourceManager.GetString("CoverPageNextImage", resourceCulture);
            }
        }

        internal static string CoverPagePreviousImage {
            get {
                return ResourceManager.GetString("CoverPagePreviousImage", resourceCulture);
            }
        }

        internal static string CoverSheetDefaultTitle {
            get {
                return ResourceManager.GetString("CoverSheetDefaultTitle", resourceCulture);
            }
        }

        internal static string CoverSheetStatementOfPurpose {
            get {
                return ResourceManager.GetString("CoverSheetStatementOfPurpose", resourceCulture);
            }
        }

        internal static string CoverSheetStatementOfPurposeText {
            get {
                return ResourceManager.GetString("CoverSheetStatementOfPurposeText", resourceCulture);
            }
        }

        internal static string BeefXDairyEmailAddress {
            get {
                return ResourceManager.GetString("BeefXDairyEmailAddress", resourceCulture);
            }
        }

        internal static string BeefXDairyBulletOneHeader {
            get {
                return ResourceManager.GetString("BeefXDairyBulletOneHeader", resourceCulture);
            }
        }

        internal static string BeefXDairyBulletOneText {
            get {
                return ResourceManager.GetString("BeefXDairyBulletOneText", resourceCulture);
            }
        }

        internal static string BeefXDairyBulletThreeHeader {
            get {
                return ResourceManager.GetString("BeefXDairyBulletThreeHeader", resourceCulture);
            }
        }

        internal static string BeefXDairyBulletThreeText {
            get {
                return ResourceManager.GetString("BeefXDairyBulletThreeText", resourceCulture);
            }
        }

        internal static string BeefXDairyBulletTwoHeader {
            get {
                return ResourceManager.GetString("BeefXDairyBulletTwoHeader", resourceCulture);
            }
        }

        internal static string BeefXDairyBulletTwoText {
            get {
                return ResourceManager.GetString("BeefXDairyBulletTwoText", resourceCulture);
            }
        }

        internal static string BeefXDairyFirstParaText {
            get {
                return ResourceManager.GetString("BeefXDairyFirstParaText", resourceCulture);
            }
        }

        internal static string BeefXDairyHeaderText {
            get {
                return ResourceManager.GetString("BeefXDairyHeaderText", resourceCulture);
            }
        }

        internal static string BeefXDairyMoreInfoText {
            get {
                return ResourceManager.GetString("BeefXDairyMoreInfoText", resourceCulture);
            }
        }

        internal static string BeefXDairySecondParaText {
            get {
                return ResourceManager.GetString("BeefXDairySecondParaText", resourceCulture);
            }
        }

        internal static string BeefXDairyThirdParaHeader {
            get {
                return ResourceManager.GetString("BeefXDairyThirdParaHeader", resourceCulture);
            }
        }

        internal static string BeefXDairyThirdParaText {
            get {
                return ResourceManager.GetString("BeefXDairyThirdParaText", resourceCulture);
            }
        }

        internal static string FeedSaved {
            get {
                return ResourceManager.GetString("FeedSaved", resourceCulture);
            }
        }

        internal static string FeedSavedReliability {
            get {
                return ResourceManager.GetString("FeedSavedReliability", resourceCulture);
            }
        }

        internal static string FeedSavedRel {
            get {
                return ResourceManager.GetString("FeedSavedRel", resourceCulture);
            }
        }

        internal static string HeiferLivabilityReliability {
            get {
                return ResourceManager.GetString("HeiferLivabilityReliability", resourceCulture);
            }
        }

        internal static string HeiferLivabilityRel {
            get {
                return ResourceManager.GetString("HeiferLivabilityRel", resourceCulture);
            }
        }

        internal static string FertilityAndFitness {
            get {
                return ResourceManager.GetString("FertilityAndFitness", resourceCulture);
            }
        }

        internal static string HeiferLivability {
            get {
                return ResourceManager.GetString("HeiferLivability", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
