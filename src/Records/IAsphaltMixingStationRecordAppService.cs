/*
 * Remote contract for batches: a per-client alarm refresh, lookups and pages, the day, price and
 * quantity reports, the alarm list and closing.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationRecordAppService : IRemoteService
{
    /// <summary>
    /// AsphaltMixingStationRecordAppService answers "Alarm" or "Normal" after storing each batch's
    /// recomputed flag.
    /// </summary>
    Task<string> RefreshAlarmStateAsync(Guid clientId);

    Task<AsphaltMixingStationRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input);

    Task<List<AsphaltMixingStationRecordDayReportDto>> GetDayReportListAsync();

    /// <summary>
    /// In AsphaltMixingStationRecordAppService both ends are inclusive.
    /// </summary>
    Task<AsphaltMixingStationRecordPriceReportDto> GetPriceReportAsync(DateTime startTime, DateTime endTime);

    Task<AsphaltMixingStationRecordQtyReportDto> GetQtyReportAsync();

    Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetAlarmListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input);

    Task<AsphaltMixingStationRecordDto> CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input);
}
