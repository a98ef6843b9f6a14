using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Xunit;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class AsphaltMixingStationTests : IDisposable
{
    private const string Api = "/api/ics/asphalt-mixing-station/";

    private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));

    public void Dispose() => _factory.Dispose();

    // Writes a client and one batch of today with two details, the second more than 5% off its target, as the station's data collector would.
    private async Task<(Guid ClientId, Guid RecordId)> WriteBatchAsync()
    {
        using var scope = _factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AsphaltMixingStationDbContext>();
        var client = db.Clients.Add(new() { Name = "Client A" }).Entity;
        var record = db.Records.Add(new() { ClientId = client.Id, ProjectName = "Ring road", Recipe = "AC-13", Time = DateTime.Now, Qty = 4, Price = 300, AsphaltContent = 4.8m }).Entity;
        db.Details.AddRange(new() { RecordId = record.Id, MaterialTitle = "Bitumen", QtyHope = 100, Qty = 103 }, new() { RecordId = record.Id, MaterialTitle = "Stone", QtyHope = 100, Qty = 110 });
        await db.SaveChangesAsync();
        return (client.Id, record.Id);
    }

    [Fact]
    public async Task Clients_are_created_updated_and_listed()
    {
        var http = _factory.CreateClient();
        var created = await (await http.PostAsJsonAsync(Api + "asphalt-mixing-station-client", new { name = "Alpha" })).Content.ReadFromJsonAsync<AsphaltMixingStationClientDto>();
        await http.PostAsJsonAsync(Api + "asphalt-mixing-station-client", new { name = "Beta" });
        await http.PutAsJsonAsync($"{Api}asphalt-mixing-station-client/{created.Id}", new { name = "Gamma" });
        var page = await http.GetFromJsonAsync<PagedResultDto<AsphaltMixingStationClientDto>>(Api + "asphalt-mixing-station-client?sorting=name desc&maxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("Gamma", Assert.Single(page.Items).Name);
    }
}
