/*
 * Offers a deep copy made by a JSON round trip and a helper that capitalises the first letter.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    public static class UtilitiesHelper
    {
        public static T DeepCopy<T>(this T source)
        {
            if (source == null)
                return default(T);

            // Replace makes Json.NET overwrite collections that a constructor already created
            // instead of appending to them, so copies do not gain duplicate items.
            var settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
            return JsonConvert.DeserializeObject<T>(
                JsonConvert.SerializeObject(source),
                settings);
        }

        public static string UppercaseFirstCharacter(string s)
        {
            // Null and empty both become an empty string; otherwise "abc" becomes "Abc" with the
            // rest unchanged.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            
            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }
    }
}
