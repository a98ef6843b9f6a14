/*
 * Declares an empty ABP module class with no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation;

public class AsphaltMixingStationApplicationContractsModule : AbpModule
{
}
