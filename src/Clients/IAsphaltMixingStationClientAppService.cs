/*
 * Remote contract for clients: full and paged listing, lookup by Guid, creation, renaming and
 * deletion.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Volo.Abp;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientAppService : IRemoteService
{
    Task<ListResultDto<AsphaltMixingStationClientDto>> GetAllListAsync();

    Task<AsphaltMixingStationClientDto> CreateAsync(CreateUpdateAsphaltMixingStationClientDto input);

    Task<AsphaltMixingStationClientDto> UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationClientDto input);

    /// <summary>
    /// In AsphaltMixingStationClientAppService an unknown id is not an error; nothing is deleted.
    /// </summary>
    Task DeleteAsync(Guid id);

    Task<AsphaltMixingStationClientDto> GetAsync(Guid id);

    Task<PagedResultDto<AsphaltMixingStationClientDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}
