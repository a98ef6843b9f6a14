/*
 * Defines two client shapes: the stored one with a Guid Id and a Name, and the create-or-update
 * input, which carries only a Name.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class AsphaltMixingStationClientDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateUpdateAsphaltMixingStationClientDto
{
    public string Name { get; set; }
}
