/*
 * Reads the materials of batches in three ways: one by id, a sorted page across all batches, or
 * every material of one batch without paging.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public class AsphaltMixingStationDetailAppService(AsphaltMixingStationDbContext db) : IAsphaltMixingStationDetailAppService, ITransientDependency
{
    public async Task<AsphaltMixingStationDetailDto> GetAsync(Guid id) => await db.Details.FindAsync(id);

    /// <summary>
    /// The default sort is MaterialTitle.
    /// </summary>
    public Task<PagedResultDto<AsphaltMixingStationDetailDto>> GetListAsync(PagedAndSortedResultRequestDto input) => db.Details.ToPagedResultAsync(input, "MaterialTitle");

    /// <summary>
    /// Returns every detail of the record without paging; an unknown record id gives an empty list.
    /// </summary>
    public Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId) => db.Details.Where(detail => detail.RecordId == recordId).ToListAsync();
}
