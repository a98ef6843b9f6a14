/*
 * ABP module for the HTTP API layer. It registers this assembly's controllers with MVC, makes the
 * module's localization resource inherit the ABP UI texts, and exposes this assembly's embedded
 * files through the virtual file system.
 */
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Localization.Resources.AbpUi;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Ics.AsphaltMixingStation;

[DependsOn(
    typeof(AsphaltMixingStationApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class AsphaltMixingStationHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // PreConfigure runs before the MVC module builds its services, so the assembly is
            // added as an application part in time for its controllers to be discovered.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(AsphaltMixingStationHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Get<AsphaltMixingStationResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<AsphaltMixingStationHttpApiModule>();
        });
    }
}
