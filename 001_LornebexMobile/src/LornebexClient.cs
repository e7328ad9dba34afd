/*
 * Wraps an inner HttpClient that targets AppConfig.ApiUrl, asks for JSON responses, can carry a
 * Bearer token, and turns response bodies into typed results. Every request method catches all
 * exceptions. Most of them return default(T) on failure, and SerializeAndPostAsync returns a 400
 * response instead, so callers see failure only as a default value or an error status. Requests go
 * through _client, not through the base HttpClient.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Lornebex.WebClients.Extensions;

namespace Lornebex.Mobile
{
    public class LornebexClient : HttpClient
    {
        private readonly HttpClient _client = new HttpClient();

        public LornebexClient(string token)
        {
            _client.BaseAddress = new Uri(AppConfig.ApiUrl);
            _client.DefaultRequestHeaders.Accept.Clear();
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // 1,000,000 ms is 1,000 seconds, about 16.7 minutes per request.
            _client.Timeout = TimeSpan.FromMilliseconds(1000000);
            // With a null or empty token no Authorization header is added, and SetBearerToken can
            // set one later.
            if (!string.IsNullOrEmpty(token))
            {
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
        }

        public async Task<T> GetAsync<T>(string path = AppConfig.DefaultApiPath)
        {
            try
            {
                var response = await _client.GetAsync(path);
                // The body is read whatever the status code is, and if it does not parse as T the
                // catch returns default(T).
                string ret = await response.Content.ReadAsStringAsync();
                return Deserialize<T>(ret);
            }
            catch
            {
                return default(T);
            }
        }

        public async Task<HttpResponseMessage> SerializeAndPostAsync(object model, string path = AppConfig.DefaultApiPath)
        {
            try
            {
                return await _client.PostAsync(path, SerializeObject(model));
            }
            catch
            {
                // Network or serialization failures come back as a synthetic 400 response rather
                // than as an exception.
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }
        }

        public async Task<T> PostAsync<T>(FormUrlEncodedContent content, string path = AppConfig.DefaultApiPath)
        {
            try
            {
                var response = await _client.PostAsync(path, content);
                return await response.ReadAsJsonAsync<T>();
            }
            catch
            {
                return default(T);
            }
        }

        public async Task<T> PostAsync<T>(MultipartFormDataContent content, string path = AppConfig.DefaultApiPath)
        {
            try
            {
                var response = await _client.PostAsync(path, content);
                return await response.ReadAsJsonAsync<T>();
            }
            catch
            {
                return default(T);
            }
        }

        public async Task<T> SerializeAndPutAsync<T>(object model, string path = AppConfig.DefaultApiPath)
        {
            try
            {
                var response = await _client.PutAsync(path, SerializeObject(model));
                return await response.ReadAsJsonAsync<T>();
            }
            catch
            {
                return default(T);
            }
        }

        public async Task<T> SendAsync<T>(HttpRequestMessage message)
        {
            try
            {
                var response = await _client.SendAsync(message);
                return await response.ReadAsJsonAsync<T>();
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Sends the model as a UTF-8 JSON string with the application/json content type.
        /// </summary>
        private StringContent SerializeObject<T>(T model)
        {
            return new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
        }

        private T Deserialize<T>(string json)
        {
            // An empty body yields default(T) without calling the parser, for example null for
            // classes or false for bool.
            if (string.IsNullOrEmpty(json))
                return default(T);
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Replaces any Authorization header already set, and this affects all later requests from
        /// this instance.
        /// </summary>
        public void SetBearerToken(string token)
        {
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }
    }
}
