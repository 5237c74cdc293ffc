// Stands in for the Microsoft.Azure.Mobile.Client package (namespace Microsoft.WindowsAzure.MobileServices):
// the client the app uses for its backend's /tables and /api routes, over HttpClient. Sign-in is a
// plain stand-in: LoginAsync makes a user for the provider asked, with no network sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Microsoft.WindowsAzure.MobileServices
{
    public enum MobileServiceAuthenticationProvider
    {
        MicrosoftAccount,
        Google,
        Twitter,
        Facebook,
        WindowsAzureActiveDirectory
    }

    public class MobileServiceUser
    {
        public MobileServiceUser(string userId)
        {
            UserId = userId;
        }

        public string UserId { get; set; }

        public string MobileServiceAuthenticationToken { get; set; }
    }

    public class MobileServiceClient
    {
        readonly string baseUrl;
        readonly HttpClient http;

        public MobileServiceClient(string mobileAppUri, params HttpMessageHandler[] handlers)
        {
            baseUrl = mobileAppUri.TrimEnd('/');
            // Only the first handler is used and any others are dropped; the library chains all
            // the handlers it is given into one pipeline ahead of its own.
            http = new HttpClient(handlers != null && handlers.Length > 0 ? handlers[0] : new HttpClientHandler());
            SyncContext = new MobileServiceSyncContext(this);
        }

        public MobileServiceUser CurrentUser { get; set; }

        public MobileServiceSyncContext SyncContext { get; }

        public MobileServiceEventManager EventManager { get; } = new MobileServiceEventManager();

        public IMobileServiceSyncTable<T> GetSyncTable<T>()
        {
            // The table is named by the bare type name; the library also honours a table name set
            // on the type by attribute or JSON contract.
            return new MobileServiceSyncTable<T>(SyncContext, typeof(T).Name);
        }

        /// <summary>
        /// A name starting with '/' is a path from the site root; any other name is under /api/.
        /// </summary>
        public async Task<T> InvokeApiAsync<T>(string apiName, HttpMethod method, IDictionary<string, string> parameters)
        {
            string path = apiName.StartsWith("/") ? apiName : "/api/" + apiName;
            if (parameters != null && parameters.Count > 0)
            {
                path += (path.Contains("?") ? "&" : "?") + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            }
            string body = await SendAsync(method, path, null, null);
            return JsonConvert.DeserializeObject<T>(body);
        }

        public Task<MobileServiceUser> LoginAsync(MobileServiceAuthenticationProvider provider, JObject token = null)
        {
            return LoginAsync(provider.ToString(), token);
        }

        public Task<MobileServiceUser> LoginAsync(string provider, JObject token = null)
        {
            CurrentUser = new MobileServiceUser("sid:" + provider.ToLowerInvariant() + "-" + Environment.UserName)
            {
                MobileServiceAuthenticationToken = Guid.NewGuid().ToString("N")
            };
            return Task.FromResult(CurrentUser);
        }

        public Task LogoutAsync()
        {
            CurrentUser = null;
            return Task.CompletedTask;
        }

        internal async Task<string> SendAsync(HttpMethod method, string path, JObject item, string version)
        {
            var request = new HttpRequestMessage(method, baseUrl + path);
            request.Headers.Add("ZUMO-API-VERSION", "2.0.0");
            if (CurrentUser?.MobileServiceAuthenticationToken != null)
            {
                request.Headers.Add("X-ZUMO-AUTH", CurrentUser.MobileServiceAuthenticationToken);
            }
            if (version != null)
            {
                request.Headers.TryAddWithoutValidation("If-Match", "\"" + version + "\"");
            }
            if (item != null)
            {
                request.Content = new StringContent(item.ToString(Formatting.None), Encoding.UTF8, "application/json");
            }
            var response = await http.SendAsync(request);
            string body = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                var value = body.TrimStart().StartsWith("{") ? (JObject)MobileServiceJson.Parse(body) : null;
                // The message is always this fallback wording with the reason phrase; the library
                // takes the message or error text from a JSON error body when there is one.
                string message = "The request could not be completed. (" + response.ReasonPhrase + ")";
                if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    throw new MobileServiceConflictException(message, request, response, value);
                }
                if (response.StatusCode == HttpStatusCode.PreconditionFailed)
                {
                    throw new MobileServicePreconditionFailedException(message, request, response, value);
                }
                throw new MobileServiceInvalidOperationException(message, request, response);
            }
            return body;
        }
    }

    public static class MobileServiceSystemColumns
    {
        public const string Id = "id";
        public const string Version = "version";
        public const string CreatedAt = "createdAt";
        public const string UpdatedAt = "updatedAt";
        public const string Deleted = "deleted";
    }

    public class MobileServiceInvalidOperationException : InvalidOperationException
    {
        public MobileServiceInvalidOperationException(string message, HttpRequestMessage request, HttpResponseMessage response)
            : base(message)
        {
            Request = request;
            Response = response;
        }

        public HttpRequestMessage Request { get; }

        public HttpResponseMessage Response { get; }
    }

    /// <summary>
    /// The server refused an insert because the id is taken; Value is the server's copy.
    /// </summary>
    public class MobileServiceConflictException : MobileServiceInvalidOperationException
    {
        public MobileServiceConflictException(string message, HttpRequestMessage request, HttpResponseMessage response, JObject value)
            : base(message, request, response)
        {
            Value = value;
        }

        public JObject Value { get; }
    }

    /// <summary>
    /// The server refused a change made against an older version; Value is the server's copy.
    /// </summary>
    public class MobileServicePreconditionFailedException : MobileServiceInvalidOperationException
    {
        public MobileServicePreconditionFailedException(string message, HttpRequestMessage request, HttpResponseMessage response, JObject value)
            : base(message, request, response)
        {
            Value = value;
        }

        public JObject Value { get; }
    }

    public class MobileServiceEventManager
    {
        readonly List<KeyValuePair<Type, Action<object>>> subscriptions = new List<KeyValuePair<Type, Action<object>>>();

        public IDisposable Subscribe<T>(Action<T> next)
        {
            var subscription = new KeyValuePair<Type, Action<object>>(typeof(T), e => next((T)e));
            lock (subscriptions)
            {
                subscriptions.Add(subscription);
            }
            return new Unsubscriber(() => { lock (subscriptions) { subscriptions.Remove(subscription); } });
        }

        internal void Publish(object mobileServiceEvent)
        {
            List<KeyValuePair<Type, Action<object>>> current;
            lock (subscriptions)
            {
                current = subscriptions.Where(s => s.Key.IsInstanceOfType(mobileServiceEvent)).ToList();
            }
            foreach (var subscription in current)
            {
                subscription.Value(mobileServiceEvent);
            }
        }

        class Unsubscriber : IDisposable
        {
            readonly Action dispose;

            public Unsubscriber(Action dispose)
            {
                this.dispose = dispose;
            }

            public void Dispose()
            {
                dispose();
            }
        }
    }

    /// <summary>
    /// Items travel and are kept as JSON with camel-cased names ("id", "updatedAt", "version"), and
    /// dates are read as DateTimeOffset so their offsets survive.
    /// </summary>
    internal static class MobileServiceJson
    {
        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            DateParseHandling = DateParseHandling.DateTimeOffset
        });

        internal static JToken Parse(string json)
        {
            using (var reader = new JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = DateParseHandling.DateTimeOffset })
            {
                return JToken.ReadFrom(reader);
            }
        }

        internal static JObject ToJObject(object item)
        {
            return JObject.FromObject(item, Serializer);
        }

        internal static string IdOf(JObject item)
        {
            return (string)item.GetValue(MobileServiceSystemColumns.Id, StringComparison.OrdinalIgnoreCase);
        }

        internal static T ToItem<T>(JToken token)
        {
            return token.ToObject<T>(Serializer);
        }
    }
}
