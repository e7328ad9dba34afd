using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Lornebex.WebClients.Extensions
{
    public static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// Reads the response body as JSON into T; an empty body gives default(T).
        /// </summary>
        public static async Task<T> ReadAsJsonAsync<T>(this HttpResponseMessage response)
        {
            var json = response.Content == null ? null : await response.Content.ReadAsStringAsync();
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
