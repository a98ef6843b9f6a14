/*
 * REST controller for mixing station clients. Each action passes its arguments unchanged to the
 * injected client application service and returns that service's result. It implements the same
 * service interface, so the HTTP surface matches the service: list, paged list, get, create,
 * update and delete.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

[RemoteService(Name = "AsphaltMixingStationAsphaltMixingStationClient")]
[Route("/api/ics/asphalt-mixing-station/asphalt-mixing-station-client")]
public class AsphaltMixingStationClientController : AsphaltMixingStationController, IAsphaltMixingStationClientAppService
{
    private readonly IAsphaltMixingStationClientAppService _service;

    public AsphaltMixingStationClientController(IAsphaltMixingStationClientAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// The literal segment list takes precedence over the {id} template, so GET .../list is not
    /// read as an id.
    /// </summary>
    [HttpGet]
    [Route("list")]
    public virtual Task<ListResultDto<AsphaltMixingStationClientDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }

    [HttpPost]
    [Route("")]
    public virtual Task<AsphaltMixingStationClientDto> CreateAsync([FromBody] CreateUpdateAsphaltMixingStationClientDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<AsphaltMixingStationClientDto> UpdateAsync(Guid id, [FromBody] CreateUpdateAsphaltMixingStationClientDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<AsphaltMixingStationClientDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// The paging and sorting input has no [FromBody], so it is bound from query values such as
    /// ?SkipCount=20&amp;MaxResultCount=10.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<AsphaltMixingStationClientDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        return _service.GetListAsync(input);
    }
}
