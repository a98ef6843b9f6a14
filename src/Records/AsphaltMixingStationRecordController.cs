/*
 * REST controller for mixing station records that hands every call to the record application
 * service. Alongside get and paged list, it exposes the alarm list, a refresh of one client's
 * alarm state, day, price and quantity reports, and closing a record.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

[RemoteService(Name = "AsphaltMixingStation")]
[Route("/api/ics/asphalt-mixing-station/records/record")]
public class AsphaltMixingStationRecordController : AsphaltMixingStationController, IAsphaltMixingStationRecordAppService
{
    private readonly IAsphaltMixingStationRecordAppService _service;

    public AsphaltMixingStationRecordController(IAsphaltMixingStationRecordAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// clientId has neither [FromBody] nor [FromRoute], so callers pass it as a request value even
    /// though the action is a POST. The service's string result is returned as is.
    /// </summary>
    [HttpPost]
    [Route("refresh-alarm-state")]
    public Task<string> RefreshAlarmStateAsync(Guid clientId)
    {
        return _service.RefreshAlarmStateAsync(clientId);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<AsphaltMixingStationRecordDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input)
    {
        return _service.GetListAsync(input);
    }

    /// <summary>
    /// The day and quantity reports take no parameters, so any time window is chosen inside the
    /// service.
    /// </summary>
    [HttpGet]
    [Route("day-report")]
    public Task<List<AsphaltMixingStationRecordDayReportDto>> GetDayReportListAsync()
    {
        return _service.GetDayReportListAsync();
    }

    /// <summary>
    /// startTime and endTime are read from the query string and passed through unchanged; the
    /// service applies the report range.
    /// </summary>
    [HttpGet]
    [Route("price-report")]
    public Task<AsphaltMixingStationRecordPriceReportDto> GetPriceReportAsync([FromQuery] DateTime startTime, [FromQuery] DateTime endTime)
    {
        return _service.GetPriceReportAsync(startTime, endTime);
    }

    [HttpGet]
    [Route("qty-report")]
    public Task<AsphaltMixingStationRecordQtyReportDto> GetQtyReportAsync()
    {
        return _service.GetQtyReportAsync();
    }

    /// <summary>
    /// Takes the same paging and filter input as GetListAsync and returns record DTOs, which the
    /// service narrows to alarms.
    /// </summary>
    [HttpGet]
    [Route("alarm-list")]
    public Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetAlarmListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input)
    {
        return _service.GetAlarmListAsync(input);
    }

    /// <summary>
    /// Closing changes data, so it is a POST; the id and input still bind from the query string.
    /// </summary>
    [HttpPost]
    [Route("close")]
    public Task<AsphaltMixingStationRecordDto> CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input)
    {
        return _service.CloseAsync(id, input);
    }
}
