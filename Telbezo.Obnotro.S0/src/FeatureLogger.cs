/*
 * Reports that a named feature was used by posting a form with the application's base directory,
 * the feature name and optional content. The form goes to a local worker endpoint through the
 * "localhost" named client from the factory. Exceptions from the post are logged and swallowed, so
 * callers never see them.
 */
using Microsoft.Extensions.Logging;

using Serilog;

namespace Telbezo.Obnotro.S0;

public class FeatureLogger : IFeatureLogger
{
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILogger<FeatureLogger> _logger;
    public FeatureLogger(IHttpClientFactory httpClientFactory,
        ILogger<FeatureLogger> logger)
    {
        _httpClientFactory = httpClientFactory;
        _logger = logger;
    }
    public async Task Log(string featureName, string content = "")
    {
        var applicationName = AppContext.BaseDirectory;
        var formHttpContent = new Dictionary<string, string>() { { "path", applicationName }, { "name", featureName } };
        // Empty content is left out of the form rather than sent as an empty field.
        if (!string.IsNullOrEmpty(content))
        {
            formHttpContent.Add("content", content);
        }
        using (var client = _httpClientFactory.CreateClient("localhost"))
        {
            try
            {
                await client.PostAsync("https://localhost/worker/feature", new FormUrlEncodedContent(formHttpContent));
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error logging feature");
            }
        }
    }
}
