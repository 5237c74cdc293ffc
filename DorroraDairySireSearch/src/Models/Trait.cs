using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One ranking index offered for a breed (ICC, NM, CM, TPI, ...); Code is what the bull search
    /// and the Index filter rank by.
    /// </summary>
    [Serializable]
    public class Trait
    {
        public int Index { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ImageString { get; set; }
        public bool HasDisplayName { get; set; }

        /// <summary>
        /// The tile drawn for this index. Not written with a saved filter: it is a view, rebuilt by
        /// Breed.GetBreeds.
        /// </summary>
        [JsonIgnore]
        public View TraitItemTemplate { get; set; }
    }
}
