/*
 * Adds the Dravonix client to a dependency-injection container as a single shared instance. The same
 * configuration delegate is registered with the options system and is also run once more when the
 * client is first built.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;

namespace Dravonix.Sdks.Client.Configuration;

/// <summary>
/// Extension methods for registering Dravonix API services.
/// </summary>
public static class DravonixApiClientExtensions
{
    /// <summary>
    /// Adds Dravonix API client services to the specified <see cref="IServiceCollection" />.
    /// </summary>
    /// <param name="services">The <see cref="IServiceCollection" /> to add services to.</param>
    /// <param name="configureOptions">A delegate to configure the <see cref="DravonixApiClientOptions" />.</param>
    /// <returns>The <see cref="IServiceCollection" /> so that additional calls can be chained.</returns>
    public static IServiceCollection AddDravonixApiClient(
        this IServiceCollection services,
        Action<DravonixApiClientOptions> configureOptions)
    {
        ArgumentNullException.ThrowIfNull(services);
        ArgumentNullException.ThrowIfNull(configureOptions);

        // Makes the delegate's settings available to anything that resolves
        // IOptions<DravonixApiClientOptions>.
        services.Configure(configureOptions);

        // Registers IHttpClientFactory, which the factory below needs in order to create the
        // HttpClient.
        services.AddHttpClient();

        // The factory runs on first resolution, and that one client is then reused for the
        // container's lifetime, along with the HttpClient it holds.
        services.AddSingleton<IDravonixApiClient>(sp =>
        {
            // The client gets its own new options object filled by the same delegate, so the
            // delegate must give the same result each time it runs.
            var options = Options.Create(new DravonixApiClientOptions());
            configureOptions(options.Value);
            var logger = sp.GetRequiredService<ILogger<DravonixApiClient>>();
            var loggerFactory = sp.GetRequiredService<ILoggerFactory>();
            var httpClient = sp.GetRequiredService<IHttpClientFactory>().CreateClient();

            return new DravonixApiClient(options, logger, loggerFactory, httpClient);
        });

        return services;
    }
}
