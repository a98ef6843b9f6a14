/*
 * Exposes clients, records and details as sets of their DTO types. It adds a helper that counts
 * any query, sorts it by a text expression and returns one page.
 */
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class AsphaltMixingStationDbContext(DbContextOptions<AsphaltMixingStationDbContext> options) : DbContext(options)
{
    public DbSet<AsphaltMixingStationClientDto> Clients => Set<AsphaltMixingStationClientDto>();

    public DbSet<AsphaltMixingStationRecordDto> Records => Set<AsphaltMixingStationRecordDto>();

    public DbSet<AsphaltMixingStationDetailDto> Details => Set<AsphaltMixingStationDetailDto>();
}

public static class AsphaltMixingStationQueryableExtensions
{
    /// <summary>
    /// Counts the whole query before paging, then sorts by the request's dynamic LINQ text, such as
    /// "name desc", or by the default when that text is null. For example, two rows with
    /// MaxResultCount 1 give TotalCount 2 and one item.
    /// </summary>
    public static async Task<PagedResultDto<T>> ToPagedResultAsync<T>(this IQueryable<T> query, PagedAndSortedResultRequestDto input, string defaultSorting) =>
        new(await query.CountAsync(), await query.OrderBy(input.Sorting ?? defaultSorting).PageBy(input.SkipCount, input.MaxResultCount).ToListAsync());
}
