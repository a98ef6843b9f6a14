/*
 * Base controller that points the L localizer of every derived controller at
 * AsphaltMixingStationResource.
 */
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation;

/* Inherit your controllers from this class.
 */
public abstract class AsphaltMixingStationController : AbpController
{
    protected AsphaltMixingStationController()
    {
        LocalizationResource = typeof(AsphaltMixingStationResource);
    }
}
