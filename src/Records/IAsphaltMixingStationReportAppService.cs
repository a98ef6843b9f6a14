/*
 * Remote contract for report data: a detail table over a date range, and time series of
 * quantities, asphalt content and overproof counts.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Volo.Abp;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationReportAppService : IRemoteService
{
    Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input);

    Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync();

    Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync();

    Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync();

    Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync();

    /// <summary>
    /// AsphaltMixingStationReportAppService accepts hours, days or months; any other text gives an
    /// empty list.
    /// </summary>
    Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync(string type);
}
