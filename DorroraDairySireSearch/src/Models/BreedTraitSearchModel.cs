/*
 * Carries the breed and trait codes that OpenBreedListView passes to the bull list page.
 */
using System;
namespace Dorrora.DairySireSearch.Models
{
    [Serializable]
    public class BreedTraitSearchModel
    {
        public string BreedCode { get; set; }
        public string TraitCode { get; set; }
    }
}
