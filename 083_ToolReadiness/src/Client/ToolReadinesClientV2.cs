/*
 * Calls the version-2 module endpoints by handing the HTTP calls, serialization and response
 * parsing to a ToolReadinessClient and passing the v2 path segment. The get and update calls check
 * the status first and throw with the server's error message. The availability call skips that
 * check, so a failed request returns the type's default. Every response here is read from the bare
 * body rather than from a wrapping value property.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ToolReadiness.Shared.Models;
using ToolReadiness.Shared.Models.Dto;

namespace ToolReadiness.Client
{
    internal class ToolReadinesClientV2 : IToolReadinesClientV2
    {
        private const string ApiVersion = "v2";

        private readonly ToolReadinessClient _toolReadinessClient;

        public ToolReadinesClientV2(ToolReadinessClient toolReadinessClient)
        {
            _toolReadinessClient = toolReadinessClient;
        }

        public async Task<ModuleDto[]> GetAllModules()
        {
            var response = await _toolReadinessClient.GetApiAsync("Modules", ApiVersion);
            await ThrowIfBadRequest(response);

            // ModuleDto[] is an array type, so CreateResponse parses the body as a top-level JSON
            // array.
            return await ToolReadinessClient.CreateResponse<ModuleDto[]>(response, isContentObjectResult: false);
        }

        public async Task<ModuleDto> GetModuleById(int id)
        {
            var response = await _toolReadinessClient.GetApiAsync($"Modules/{id}", ApiVersion);
            await ThrowIfBadRequest(response);

            return await ToolReadinessClient.CreateResponse<ModuleDto>(response, isContentObjectResult: false);
        }

        public async Task UpdateModule(int id, UpdateModuleDto moduleDto)
        {
            var content = ToolReadinessClient.SerializeContent(moduleDto);
            var response = await _toolReadinessClient.PutApiAsync($"Modules/{id}", content, ApiVersion);

            await ThrowIfBadRequest(response);
        }

        public async Task<ModuleAvailable> ModuleAvailable(int id)
        {
            var response =
                await _toolReadinessClient.GetApiAsync($"Modules/IsAvailable/{id}", ApiVersion);

            // A non-success status is not checked here, so CreateResponse returns the default
            // value instead of throwing.
            return await ToolReadinessClient.CreateResponse<ModuleAvailable>(response, isContentObjectResult: false);
        }

        /// <summary>
        /// Unlike the v1 helper, this expects the error body to be a JSON object and throws with
        /// its Message field. JObject.Parse throws on a body that is not a JSON object.
        /// </summary>
        internal static async Task ThrowIfBadRequest(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                var json = JObject.Parse(await response.Content.ReadAsStringAsync()).ToString();
                var exception = JsonConvert.DeserializeObject<ErrorDto>(json, new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                });

                throw new ToolReadinessClientException(exception.Message);
            }
        }
    }
}
