/*
 * Defines company display names and their controller numbers, builds the company filter list, and
 * maps a chosen display name back to its controller number. PopulateCompanyList produces the item
 * texts that GetControllerNumber matches against, so both depend on the same constants. The Other
 * entry is translated before display and has no controller number, so looking it up yields an
 * empty string.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models.Filters;
using System.Collections.ObjectModel;


namespace Dorrora.DairySireSearch.Models
{
    public class FilterableCompanies
    {
        /// <summary>
        /// Controller numbers are kept as strings. GetControllerNumber pairs each one with exactly
        /// one display name below.
        /// </summary>
        public const string DorroraControllerNumber = "1";
        public const string ABSControllerNumber = "29";
        public const string AcceleratedGeneticsControllerNumber = "14";
        public const string AltaControllerNumber = "11";
        public const string SelectSiresControllerNumber = "7";
        public const string SemexControllerNumber = "200";
        public const string SexingTechnologiesControllerNumber = "151";
        /// <summary>
        /// These display names also serve as switch labels, so changing one string changes both the
        /// filter text and the lookup key.
        /// </summary>
        public const string Dorrora = "DORRORA";
        public const string ABS = "ABS Global";
        public const string AcceleratedGenetics = "Accelerated Genetics";
        public const string Alta = "Alta Genetics, Inc";
        public const string SelectSires = "Select Sires, Inc.";
        public const string Semex = "Semex Alliance";
        public const string SexingTechnologies = "Sexing Technologies";
        /// <summary>
        /// Neither the list nor the lookup in this class uses this constant.
        /// </summary>
        public const string SexingTechnologiesLegalName = "Inguran LLC dba Trans-World Genetics-ST";
        public const string Other = "Other";

        /// <summary>
        /// Every branch adds the same eight items in the same order, with the first company
        /// preselected. "HO", "MS" and any other code therefore all produce the same list. A null
        /// model throws when BreedCode is read.
        /// </summary>
        public static ObservableCollection<MultipleSelectionItem> PopulateCompanyList(BreedTraitSearchModel code)
        {
            ObservableCollection<MultipleSelectionItem> filters = new ObservableCollection<MultipleSelectionItem>();
            if (code.BreedCode == "HO")
            {

                filters.Add(new MultipleSelectionItem { Text = Dorrora, IsSelected = true });
                filters.Add(new MultipleSelectionItem { Text = ABS, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = AcceleratedGenetics, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = Alta, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = SelectSires, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = Semex, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = SexingTechnologies, IsSelected = false });
                // The translated Other text comes from TranslationHelper, so it need not equal the
                // Other constant. GetControllerNumber has no case for it either way.
                filters.Add(new MultipleSelectionItem { Text = TranslationHelper.Translate(Other), IsSelected = false });
            }

            else if (code.BreedCode == "MS")
            {
                filters.Add(new MultipleSelectionItem { Text = Dorrora, IsSelected = true });
                filters.Add(new MultipleSelectionItem { Text = ABS, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = AcceleratedGenetics, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = Alta, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = SelectSires, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = Semex, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = SexingTechnologies, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = TranslationHelper.Translate(Other), IsSelected = false });
            }

            else
            {
                filters.Add(new MultipleSelectionItem { Text = Dorrora, IsSelected = true });
                filters.Add(new MultipleSelectionItem { Text = ABS, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = AcceleratedGenetics, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = Alta, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = SelectSires, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = Semex, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = SexingTechnologies, IsSelected = false });
                filters.Add(new MultipleSelectionItem { Text = TranslationHelper.Translate(Other), IsSelected = false });
            }
            return filters;
        }

        /// <summary>
        /// Matches the exact, case-sensitive display name: "Semex Alliance" returns "200". "semex
        /// alliance", "Other", null and any unknown name fall to the default case and return an
        /// empty string.
        /// </summary>
        public static string GetControllerNumber(string companyName)
        {
            switch (companyName)
            {
                case Dorrora:
                    return DorroraControllerNumber;
                case ABS:
                    return ABSControllerNumber;
                case AcceleratedGenetics:
                    return AcceleratedGeneticsControllerNumber;
                case Alta:
                    return AltaControllerNumber;
                case SelectSires:
                    return SelectSiresControllerNumber;
                case Semex:
                    return SemexControllerNumber;
                case SexingTechnologies:
                    return SexingTechnologiesControllerNumber;
                // An empty string marks a name that has no controller number.
                default:
                    return string.Empty;
            }
        }
    }
}
