/*
 * Newtonsoft.Json attributes map a claim's JSON keys "typ" and "val" onto Type and Value.
 */
namespace Dorrora.DairySireSearch.Models {
    using Newtonsoft.Json;

    public class UserClaim {
        [JsonProperty(PropertyName = "typ")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "val")]
        public string Value { get; set; }
    }
}
