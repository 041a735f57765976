/*
 * Constructs DravonixApiClient directly: a whitespace BaseUrl throws ArgumentException, and
 * disposing the client leaves an HttpClient passed in to it open.
 */
using Dravonix.Sdks.Client.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Dravonix.Sdks.Client.Tests;

public class DravonixApiClientTests
{
    [Fact]
    public void BlankBaseUrlIsRejected()
    {
        var options = Options.Create(new DravonixApiClientOptions { BaseUrl = " " });

        Assert.Throws<ArgumentException>(
            () => new DravonixApiClient(options, NullLogger<DravonixApiClient>.Instance));
    }

    [Fact]
    public async Task DisposeLeavesAnInjectedHttpClientUsable()
    {
        await using var server = await StandIn.StartAsync();
        using var httpClient = new HttpClient();
        var options = Options.Create(new DravonixApiClientOptions { BaseUrl = server.BaseUrl });

        // A disposed HttpClient would throw ObjectDisposedException on the request below, so its
        // success shows Dispose did not dispose the injected client.
        new DravonixApiClient(options, NullLogger<DravonixApiClient>.Instance, httpClient: httpClient).Dispose();

        (await httpClient.GetAsync(server.BaseUrl + "/v1.0/workers")).EnsureSuccessStatusCode();
    }
}
