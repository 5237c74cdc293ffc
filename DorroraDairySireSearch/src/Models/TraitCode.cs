namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Represent the various traits associated with breeding selection codes.
    /// </summary>
    public class TraitCode
    {
        /// <summary>
        /// Selection index codes used as keys for breeding traits.
        /// </summary>
        public const string NM = "NM";

        public const string CM = "CM";

        public const string ICC = "ICC";

        public const string TPI = "TPI";

        public const string JPI = "JPI";

        public const string PPR = "PPR";

        public const string PTI = "PTI";
    }
}
