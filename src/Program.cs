/*
 * Boots the web host. It registers the SQLite DbContext from the "Default" connection string, adds
 * and initializes the ABP application rooted at the HTTP API module, ensures the schema exists and
 * maps controllers.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<AsphaltMixingStationDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
var abpApplication = await builder.Services.AddApplicationAsync<AsphaltMixingStationHttpApiModule>();
var app = builder.Build();
await abpApplication.InitializeAsync(app.Services);
using (var scope = app.Services.CreateScope())
{
    // Creates the tables when the database has none; it does not run migrations.
    scope.ServiceProvider.GetRequiredService<AsphaltMixingStationDbContext>().Database.EnsureCreated();
}
app.MapControllers();
app.Run();
