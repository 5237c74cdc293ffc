/*
 * Newtonsoft.Json attributes map snake_case identity JSON (token, provider, user id and claims)
 * onto these properties.
 */
namespace Dorrora.DairySireSearch.Models {
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class AppServiceIdentity {
        [JsonProperty(PropertyName = "id_token")]
        public string IdToken { get; set; }

        [JsonProperty(PropertyName = "provider_name")]
        public string ProviderName { get; set; }

        [JsonProperty(PropertyName = "user_id")]
        public string UserId { get; set; }

        /// <summary>
        /// Each element deserializes through UserClaim's own short-key mapping.
        /// </summary>
        [JsonProperty(PropertyName = "user_claims")]
        public List<UserClaim> UserClaims { get; set; }
    }
}
