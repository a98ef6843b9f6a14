/*
 * Read-only remote contract for batch materials: one by id, a sorted page, or all materials of one
 * batch.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationDetailAppService : IRemoteService
{
    Task<AsphaltMixingStationDetailDto> GetAsync(Guid id);

    Task<PagedResultDto<AsphaltMixingStationDetailDto>> GetListAsync(PagedAndSortedResultRequestDto input);

    Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId);
}
