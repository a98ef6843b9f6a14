/*
 * Keeps mixing batches. It recomputes stored alarm flags from material deviations, lists batches
 * and alarms, closes batches, and sums quantities and amounts for the day, price and year-to-date
 * reports. The alarm list reflects the last refresh, and closing leaves the flag set.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public class AsphaltMixingStationRecordAppService(AsphaltMixingStationDbContext db) : IAsphaltMixingStationRecordAppService, ITransientDependency
{
    // A batch is an alarm when a material is overproof; the client, while such a batch is open.
    public async Task<string> RefreshAlarmStateAsync(Guid clientId)
    {
        var records = await db.Records.Where(record => record.ClientId == clientId).ToListAsync();
        // One query loads every detail whose batch belongs to the client. IsOverproof is not a
        // column, so it is judged in memory afterwards.
        var details = await db.Details.Where(detail => db.Records.Any(record => record.Id == detail.RecordId && record.ClientId == clientId)).ToListAsync();
        // Every batch of the client is rewritten, so a batch whose materials are back within
        // tolerance is cleared too.
        records.ForEach(record => record.IsAlarm = details.Any(detail => detail.RecordId == record.Id && detail.IsOverproof));
        await db.SaveChangesAsync();
        // A client with no batches, or whose alarm batches are all closed, reads Normal.
        return records.Any(record => record.IsAlarm && !record.IsClosed) ? "Alarm" : "Normal";
    }

    public async Task<AsphaltMixingStationRecordDto> GetAsync(Guid id) => await db.Records.FindAsync(id);

    public Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input) => db.Records.ToPagedResultAsync(input, "Time desc");

    /// <summary>
    /// Groups today's batches in memory by project and recipe. For example, two Ring road AC-13
    /// batches of 4 and 3 give one row with Count 2 and Qty 7.
    /// </summary>
    public async Task<List<AsphaltMixingStationRecordDayReportDto>> GetDayReportListAsync() =>
        (await db.Records.Where(record => record.Time >= DateTime.Today).ToListAsync())
            .GroupBy(record => (record.ProjectName, record.Recipe))
            .Select(group => new AsphaltMixingStationRecordDayReportDto(group.Key.ProjectName, group.Key.Recipe, group.Count(), group.Sum(record => record.Qty)))
            .ToList();

    public async Task<AsphaltMixingStationRecordPriceReportDto> GetPriceReportAsync(DateTime startTime, DateTime endTime)
    {
        // Both bounds are inclusive. Amount sums Qty times Price per batch, so one batch of Qty 4
        // at Price 300 gives Qty 4 and Amount 1200.
        var records = await db.Records.Where(record => record.Time >= startTime && record.Time <= endTime).ToListAsync();
        return new(records.Sum(record => record.Qty), records.Sum(record => record.Qty * record.Price));
    }

    public async Task<AsphaltMixingStationRecordQtyReportDto> GetQtyReportAsync()
    {
        var today = DateTime.Today;
        var records = await db.Records.Where(record => record.Time >= new DateTime(today.Year, 1, 1)).ToListAsync();
        decimal QtySince(DateTime start) => records.Where(record => record.Time >= start).Sum(record => record.Qty);
        // On day 17, going back 16 days gives the month start. The year figure sums every batch
        // loaded since the first of the year.
        return new(QtySince(today), QtySince(today.AddDays(1 - today.Day)), records.Sum(record => record.Qty));
    }

    public Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetAlarmListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input) => db.Records.Where(record => record.IsAlarm).ToPagedResultAsync(input, "Time desc");

    public async Task<AsphaltMixingStationRecordDto> CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input)
    {
        var record = await db.Records.FindAsync(id);
        record.IsClosed = true;
        record.CloseRemark = input.CloseRemark;
        await db.SaveChangesAsync();
        return record;
    }
}
