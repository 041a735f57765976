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
}
