// Stand-in for ABP's MVC layer, which no registry serves.
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpController : Controller
{
    private IStringLocalizer _localizer;

    protected Type LocalizationResource { get; set; }

    protected IStringLocalizer L => _localizer ??= HttpContext.RequestServices.GetRequiredService<IStringLocalizerFactory>().Create(LocalizationResource);
}

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Adds only localization and controllers; ABP's own module registers far more, such as
        // conventional controllers.
        context.Services.ExecutePreConfiguredActions(context.Services.AddLocalization().AddControllers());
    }
}

public static class AbpMvcBuilderExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
    {
        if (mvcBuilder.PartManager.ApplicationParts.All(part => part.Name != assembly.GetName().Name))
        {
            mvcBuilder.AddApplicationPart(assembly);
        }
    }
}
