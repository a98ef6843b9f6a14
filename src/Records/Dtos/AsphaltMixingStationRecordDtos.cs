/*
 * Shapes a mixing batch, its paging and close requests, and the report rows returned by the record
 * and report services.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

public class AsphaltMixingStationRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }

    public string ProjectName { get; set; }

    public string Recipe { get; set; }

    public DateTime Time { get; set; }

    public decimal Qty { get; set; }

    public decimal Price { get; set; }

    public decimal AsphaltContent { get; set; }

    /// <summary>
    /// Stored; the alarm refresh rewrites it from the batch's materials.
    /// </summary>
    public bool IsAlarm { get; set; }

    /// <summary>
    /// Set by closing; a closed alarm batch no longer puts its client in alarm.
    /// </summary>
    public bool IsClosed { get; set; }

    public string CloseRemark { get; set; }
}

public class AsphaltMixingStationRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
}

public class CloseAsphaltMixingStationRecordDto
{
    public string CloseRemark { get; set; }
}

public record AsphaltMixingStationRecordDayReportDto(string ProjectName, string Recipe, int Count, decimal Qty);

public record AsphaltMixingStationRecordPriceReportDto(decimal Qty, decimal Amount);

public record AsphaltMixingStationRecordQtyReportDto(decimal TodayQty, decimal MonthQty, decimal YearQty);

public record AsphaltMixingStationTimeValueDto(DateTime Time, decimal Value);

/// <summary>
/// Adds a series name, such as a recipe or a material, to a time-and-value point.
/// </summary>
public record AsphaltMixingStationGroupTimeValueDto(string Group, DateTime Time, decimal Value) : AsphaltMixingStationTimeValueDto(Time, Value);
