/*
 * Module calls of the v2 API. Every call except the list takes a module id.
 */
using System.Threading.Tasks;
using ToolReadiness.Shared.Models;
using ToolReadiness.Shared.Models.Dto;

namespace ToolReadiness.Client
{
    public interface IToolReadinesClientV2
    {
        Task<ModuleDto[]> GetAllModules();

        Task<ModuleDto> GetModuleById(int id);

        Task UpdateModule(int id, UpdateModuleDto moduleDto);

        Task<ModuleAvailable> ModuleAvailable(int id);
    }
}
