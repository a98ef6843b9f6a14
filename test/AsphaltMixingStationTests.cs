/*
 * Drives the running web app end to end. Each test gets a fresh SQLite file and, where needed, one
 * batch seeded straight through the DbContext. It then calls the HTTP API and checks the alarm
 * strings, or matches the JSON and Excel responses against patterns.
 */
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

    private const string Range = "?startTime=2000-01-01&endTime=2100-01-01";

    /// <summary>
    /// xUnit builds a new instance for each test and each theory case, so each one gets its own
    /// temporary file. The file starts empty, and EnsureCreated still builds the tables because it
    /// finds none.
    /// </summary>
    private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));

    public void Dispose() => _factory.Dispose();

    // As the station's data collector would: a batch of now, its second material more than 5% off.
    private async Task<(Guid ClientId, Guid RecordId)> WriteBatchAsync()
    {
        // Reading Services starts the host, so Program has already created the schema before the
        // batch is written. The scope supplies its own scoped DbContext.
        using var scope = _factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AsphaltMixingStationDbContext>();
        var client = db.Clients.Add(new() { Name = "Client A" }).Entity;
        // Ids are set on Add, so the batch can point at the client before anything is saved.
        var record = db.Records.Add(new() { ClientId = client.Id, ProjectName = "Ring road", Recipe = "AC-13", Time = DateTime.Now, Qty = 4, Price = 300, AsphaltContent = 4.8m }).Entity;
        // Bitumen is 3 off 100, within the limit of 5; Stone is 10 off. Only Stone is overproof,
        // so the batch alarms.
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
        // Sorted by name descending, Gamma comes before Beta. One item comes back while the count
        // still reports both clients.
        var page = await http.GetFromJsonAsync<PagedResultDto<AsphaltMixingStationClientDto>>(Api + "asphalt-mixing-station-client?sorting=name desc&maxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("Gamma", Assert.Single(page.Items).Name);
    }

    [Fact]
    public async Task An_overproof_batch_keeps_its_client_in_alarm_until_it_is_closed()
    {
        var (clientId, recordId) = await WriteBatchAsync();
        var http = _factory.CreateClient();
        var refresh = $"{Api}records/record/refresh-alarm-state?clientId={clientId}";
        Assert.Equal("Alarm", await (await http.PostAsync(refresh, null)).Content.ReadAsStringAsync());
        // Closing keeps IsAlarm set, but the next refresh skips the closed batch.
        await http.PostAsync($"{Api}records/record/close?id={recordId}&closeRemark=checked", null);
        Assert.Equal("Normal", await (await http.PostAsync(refresh, null)).Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Each case reads one response after seeding. The detail page sorts Bitumen first and shows
    /// its overproof flag as false, the quantity totals are the batch's Qty of 4, and only Stone
    /// counts as overproof. The Excel export is a zip package, so it starts with PK.
    /// </summary>
    [Theory]
    [InlineData("records/record", @"^{""totalCount"":1,""items"":\[{""clientId")]
    [InlineData("records/detail?maxResultCount=1", @"^{""totalCount"":2,""items"":\[{[^}]+""Bitumen"",[^}]+false")]
    [InlineData("records/record/qty-report", @"^{""todayQty"":4.0,""monthQty"":4.0,""yearQty"":4.0}$")]
    [InlineData("records/report/hours", @"^{""items"":\[{""time"":""[^""]+"",""value"":4.0}]}$")]
    [InlineData("records/report/overproot?type=hours", @"^{""items"":\[{""group"":""Stone"",[^}]+,""value"":1}]}$")]
    [InlineData("records/report/detail" + Range, @"^{""items"":\[{""clientName"":""Client A"",[^]]+""Stone""")]
    [InlineData("records/report/detail-excel" + Range, "^PK")]
    public async Task Reports_and_lists_show_the_written_batch(string path, string pattern)
    {
        await WriteBatchAsync();
        Assert.Matches(pattern, await _factory.CreateClient().GetStringAsync(Api + path));
    }
}
