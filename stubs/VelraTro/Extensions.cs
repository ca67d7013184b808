// Stand-in for the maker's shared extension methods (VelraTro.Security.Model), which are not here:
// only the members that the QG provider uses.
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;

namespace VelraTro.Security.Model
{
    public static class Extensions
    {
        public static bool HasVal(this object value)
            => value != null;

        public static bool HasVal(this string value)
            => !string.IsNullOrWhiteSpace(value);

        /// <summary>
        /// The number that the text holds, or null when it holds none.
        /// </summary>
        public static int? ToInt(this string value)
            => int.TryParse(value, out var number) ? number : null;

        /// <summary>
        /// Posts the request's public properties, but the [NotParameter] ones and RequestBase's own,
        /// as form fields named in lower case to its [PostRequest] path, and reads the answer into T.
        /// </summary>
        public static async Task<T> ExecuteAsyc<T>(this HttpClient client, RequestBase request, JsonSerializerSettings settings)
        {
            var post = request.GetType().GetCustomAttribute<PostRequestAttribute>();
            var fields = request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttribute<NotParameterAttribute>() == null && typeof(RequestBase).GetProperty(p.Name) == null)
                .ToDictionary(p => p.Name.ToLowerInvariant(), p => p.GetValue(request)?.ToString() ?? string.Empty);
            using var content = new FormUrlEncodedContent(fields);
            content.Headers.ContentType = new MediaTypeHeaderValue(post.ContentType);
            var uri = new Uri(request.EndPointBaseUri.ToString().TrimEnd('/') + post.Path);
            using var response = await client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(), settings);
        }
    }
}
