namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Represent the various traits and their column display names as defined by the
    /// current {culture}.
    /// </summary>
    public class TraitName
    {
        /// <summary>
        /// Display names of index columns; ICC, TPI, JPI, URPI, PPR and PTI hold the literal code,
        /// while NetMerit and CheeseMerit hold a resource key name.
        /// </summary>
        public const string ICC = "ICC";

        public const string NetMerit = "NetMeritName";

        public const string CheeseMerit = "CheeseMeritName";

        public const string TPI = "TPI";

        public const string JPI = "JPI";

        public const string URPI = "URPI";

        public const string PPR = "PPR";

        public const string PTI = "PTI";
    }
}
