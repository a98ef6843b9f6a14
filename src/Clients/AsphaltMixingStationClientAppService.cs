/*
 * Serves client listing, lookup, creation, renaming and deletion straight through the shared
 * DbContext. The client set stores the DTO type itself, so each method returns the tracked entity
 * as its result.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public class AsphaltMixingStationClientAppService(AsphaltMixingStationDbContext db) : IAsphaltMixingStationClientAppService, ITransientDependency
{
    public async Task<ListResultDto<AsphaltMixingStationClientDto>> GetAllListAsync() => new(await db.Clients.ToListAsync());

    public async Task<AsphaltMixingStationClientDto> CreateAsync(CreateUpdateAsphaltMixingStationClientDto input)
    {
        // EF Core assigns the Guid key on Add, so the returned client already carries its Id once
        // it is saved.
        var client = db.Clients.Add(new() { Name = input.Name }).Entity;
        await db.SaveChangesAsync();
        return client;
    }

    public async Task<AsphaltMixingStationClientDto> UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationClientDto input)
    {
        var client = await db.Clients.FindAsync(id);
        client.Name = input.Name;
        await db.SaveChangesAsync();
        return client;
    }

    /// <summary>
    /// Deletes with one SQL statement, without loading or tracking the row; an unknown id deletes
    /// nothing.
    /// </summary>
    public Task DeleteAsync(Guid id) => db.Clients.Where(client => client.Id == id).ExecuteDeleteAsync();

    public async Task<AsphaltMixingStationClientDto> GetAsync(Guid id) => await db.Clients.FindAsync(id);

    /// <summary>
    /// A request with no Sorting falls back to ordering by Name.
    /// </summary>
    public Task<PagedResultDto<AsphaltMixingStationClientDto>> GetListAsync(PagedAndSortedResultRequestDto input) => db.Clients.ToPagedResultAsync(input, "Name");
}
