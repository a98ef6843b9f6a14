/*
 * REST controller for production reports. Most actions forward to the report application service,
 * and one turns the detail report into a downloadable Excel workbook. The export calls the same
 * service method as the detail endpoint, then builds the sheet from localized column titles and a
 * per-cell callback.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Abp.ExcelTool.Exports;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

[RemoteService(Name = "AsphaltMixingStation")]
[Route("/api/ics/asphalt-mixing-station/records/report")]
public class AsphaltMixingStationReportController : AsphaltMixingStationController, IAsphaltMixingStationReportAppService
{
    private readonly IAsphaltMixingStationReportAppService _service;

    public AsphaltMixingStationReportController(IAsphaltMixingStationReportAppService service)
    {
        _service = service;
    }

    [HttpGet]
    [Route("detail-excel")]
    public virtual async Task<IActionResult> GetRecordExcelAsync(AsphaltMixingStationDetailReportRequestDto input)
    {
        // The export reuses the detail report query, so the spreadsheet rows match what the detail
        // endpoint returns for the same input.
        var data = await _service.GetDetailReportListAsync(input);
        var items = data.Items;
        // The localized title serves as the sheet title and also as the start of the download's
        // file name.
        var title = L["AsphaltMixingStationDetailReport"];
        var fileBytes = await ExcelHelper.GetExportDataAsync(title, new()
        {
            new ExcelHelper.Column() { Title= L["AsphaltMixingStationDetailClientName"], Width= 18 },
            new ExcelHelper.Column() { Title= L["AsphaltMixingStationDetailProjectName"], Width= 30 },
            new ExcelHelper.Column() { Title= L["AsphaltMixingStationDetailRecipe"], Width= 10 },
            new ExcelHelper.Column() { Title= L["AsphaltMixingStationDetailMaterialTitle"], Width = 8 },
            new ExcelHelper.Column() { Title= L["AsphaltMixingStationDetailQtyHope"], Width = 8 },
            new ExcelHelper.Column() { Title= L["AsphaltMixingStationDetailQty"], Width = 8 },
        }, items.Count,
        (iRow, iCol) =>
        {
            // Called for each cell with zero-based indexes: iRow picks the DTO and iCol picks the
            // field, in the order the columns were declared. For example, iRow 2 and iCol 4 give
            // items[2].QtyHope.
            var o = items[iRow];
            switch (iCol)
            {
                case 0: return o.ClientName;
                case 1: return o.ProjectName;
                case 2: return o.Recipe;
                case 3: return o.MaterialTitle;
                case 4: return o.QtyHope;
                case 5: return o.Qty;
                // Any column index beyond the six declared columns returns null, so adding a
                // column also needs a matching case here.
                default: return null;
            }
        });

        // The file name appends the server's local time as yyyyMMddHHmmss, so two exports in the
        // same second get the same name.
        return File(fileBytes, "application/vnd.ms-excel", $"{title}_{DateTime.Now:yyyyMMddHHmmss}.xlsx");
    }

    [HttpGet]
    [Route("detail")]
    public virtual Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input)
    {
        return _service.GetDetailReportListAsync(input);
    }

    [HttpGet]
    [Route("hours")]
    public Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync()
    {
        return _service.GetHoursReportListAsync();
    }

    [HttpGet]
    [Route("days")]
    public Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync()
    {
        return _service.GetDaysReportListAsync();
    }

    [HttpGet]
    [Route("months")]
    public Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync()
    {
        return _service.GetMonthsReportListAsync();
    }

    [HttpGet]
    [Route("asphalt-content")]
    public Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync()
    {
        return _service.GetAsphaltContentReportListAsync();
    }

    /// <summary>
    /// The type query value goes to the service unchanged, and the service decides which values it
    /// accepts.
    /// </summary>
    [HttpGet]
    [Route("overproot")]
    public Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync([FromQuery] string type)
    {
        return _service.GetOverproofReportListAsync(type);
    }
}
