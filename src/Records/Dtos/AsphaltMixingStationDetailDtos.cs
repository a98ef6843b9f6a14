/*
 * Holds a batch material with its overproof rule, the detail report's date range and the report's
 * flat row.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

// One material of a batch: its target and actual quantity.
public class AsphaltMixingStationDetailDto : EntityDto<Guid>
{
    public const decimal OverproofRate = 0.05m;

    public Guid RecordId { get; set; }

    public string MaterialTitle { get; set; }

    public decimal QtyHope { get; set; }

    public decimal Qty { get; set; }

    /// <summary>
    /// Only a deviation strictly greater than 5% of the target counts. With QtyHope 100, a Qty of
    /// 105 passes and 110 is overproof; with QtyHope 0, any nonzero Qty is overproof.
    /// </summary>
    public bool IsOverproof => Math.Abs(Qty - QtyHope) > QtyHope * OverproofRate;
}

public class AsphaltMixingStationDetailReportRequestDto
{
    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }
}

public record AsphaltMixingStationDetailReportDto(string ClientName, string ProjectName, string Recipe, string MaterialTitle, decimal QtyHope, decimal Qty);
