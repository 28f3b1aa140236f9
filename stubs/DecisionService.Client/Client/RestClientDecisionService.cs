// Stand-in for the decision service client library's REST client: GETs a resource and reads its JSON.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using DecisionService.Infrastructure.Services;
using Newtonsoft.Json;

namespace DecisionService.Client
{
    public class RestClientDecisionService
    {
        private OAuthTokenService TokenService { get; }

        public RestClientDecisionService(OAuthTokenService tokenService)
        {
            TokenService = tokenService;
        }

        public async Task<string> GetStringAsync(string url, TimeSpan timeout)
        {
            using var client = new HttpClient { Timeout = timeout };
            if (TokenService?.AccessToken is { } token)
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            using var response = await client.GetAsync(url);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<T> GetAsync<T>(string url, TimeSpan timeout)
        {
            return JsonConvert.DeserializeObject<T>(await GetStringAsync(url, timeout));
        }
    }
}
