/*
 * Builds report data in two ways. One joins details to their batches and clients; the other loads
 * batches from a period start and buckets their times in memory by hour, day or month. GetPeriod
 * supplies both the start and the bucketing for the quantity series and for the overproof counts.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public class AsphaltMixingStationReportAppService(AsphaltMixingStationDbContext db) : IAsphaltMixingStationReportAppService, ITransientDependency
{
    /// <summary>
    /// The inner joins drop details whose batch or client is missing. The time range is inclusive,
    /// and rows come in batch time order.
    /// </summary>
    public async Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input) =>
        new(await (from detail in db.Details
                   join record in db.Records on detail.RecordId equals record.Id
                   join client in db.Clients on record.ClientId equals client.Id
                   where record.Time >= input.StartTime && record.Time <= input.EndTime
                   orderby record.Time
                   select new AsphaltMixingStationDetailReportDto(client.Name, record.ProjectName, record.Recipe, detail.MaterialTitle, detail.QtyHope, detail.Qty)).ToListAsync());

    public Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync() => GetQtyReportListAsync("hours");

    public Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync() => GetQtyReportListAsync("days");

    public Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync() => GetQtyReportListAsync("months");

    /// <summary>
    /// Gives one point per batch since midnight, named by its recipe; the values are not
    /// aggregated.
    /// </summary>
    public async Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync() =>
        new(await db.Records.Where(record => record.Time >= DateTime.Today).OrderBy(record => record.Time)
            .Select(record => new AsphaltMixingStationGroupTimeValueDto(record.Recipe, record.Time, record.AsphaltContent)).ToListAsync());

    public async Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync(string type)
    {
        var (start, period) = GetPeriod(type);
        // Loads every detail of the period before filtering, because IsOverproof is computed in
        // memory. It then counts overproof materials per material and bucket: Stone off by 10 of
        // 100 in the 14:00 hour gives Stone, 14:00, 1.
        var details = await (from detail in db.Details join record in db.Records on detail.RecordId equals record.Id where record.Time >= start select new { detail, record.Time }).ToListAsync();
        return new(details.Where(row => row.detail.IsOverproof).GroupBy(row => (row.detail.MaterialTitle, Time: period(row.Time))).OrderBy(group => group.Key.Time)
            .Select(group => new AsphaltMixingStationGroupTimeValueDto(group.Key.MaterialTitle, group.Key.Time, group.Count())).ToList());
    }

    private async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetQtyReportListAsync(string type)
    {
        var (start, period) = GetPeriod(type);
        var records = await db.Records.Where(record => record.Time >= start).ToListAsync();
        // Buckets sort ascending, and each sums its batches' Qty; a bucket with no batches
        // produces no row.
        return new(records.GroupBy(record => period(record.Time)).OrderBy(group => group.Key)
            .Select(group => new AsphaltMixingStationTimeValueDto(group.Key, group.Sum(record => record.Qty))).ToList());
    }

    // The start of the type's period and the hour, day or month of a time; another type gives no rows.
    private static (DateTime Start, Func<DateTime, DateTime> Period) GetPeriod(string type)
    {
        var today = DateTime.Today;
        // Take a batch at 14:37 on day 17. Hours gives 14:00 that day, counting from midnight.
        // Days gives day 17, counting from the month's first day. Months gives day 1 of that
        // month, counting from the first of the year.
        return type switch
        {
            "hours" => (today, time => time.Date.AddHours(time.Hour)),
            "days" => (today.AddDays(1 - today.Day), time => time.Date),
            "months" => (new DateTime(today.Year, 1, 1), time => time.AddDays(1 - time.Day).Date),
            _ => (DateTime.MaxValue, time => time)
        };
    }
}
