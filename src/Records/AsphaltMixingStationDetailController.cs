/*
 * Read-only REST controller for record detail rows; each action passes its arguments straight to
 * the detail application service. Besides single and paged lookups, it returns every detail for
 * one record.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

/// <summary>
/// Shares the remote service name with the record and report controllers.
/// </summary>
[RemoteService(Name = "AsphaltMixingStation")]
[Route("/api/ics/asphalt-mixing-station/records/detail")]
public class AsphaltMixingStationDetailController : AsphaltMixingStationController, IAsphaltMixingStationDetailAppService
{
    private readonly IAsphaltMixingStationDetailAppService _service;

    public AsphaltMixingStationDetailController(IAsphaltMixingStationDetailAppService service)
    {
        _service = service;
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<AsphaltMixingStationDetailDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<AsphaltMixingStationDetailDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        return _service.GetListAsync(input);
    }

    /// <summary>
    /// Returns a plain list rather than a paged result; the filtering on recordId happens in the
    /// service.
    /// </summary>
    [HttpGet]
    [Route("list/{recordId}")]
    public virtual Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId)
    {
        return _service.GetAllListAsync(recordId);
    }
}
