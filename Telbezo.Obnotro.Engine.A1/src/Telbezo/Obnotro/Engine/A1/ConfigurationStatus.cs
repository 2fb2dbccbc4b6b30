/*
 * Builds a plain-text status report for the A1 configuration: certificate details first, then a
 * reachability probe of the identity provider's WSDL, then the Agw address. Only one identity
 * provider URL is probed, Idp when it is set and otherwise IdpCert. When a probe fails, it is run
 * a second time with a validation callback that records the TLS policy errors, so the report can
 * show why the server certificate was rejected. Each probe builds its own handler and HttpClient
 * instead of using the shared "ihe" client.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.A1
{
    internal class ConfigurationStatus : IConfigurationStatus
    {
        private Settings settings;
        private readonly ILogger<ConfigurationStatus> logger;

        public ConfigurationStatus(Settings settings, ILogger<ConfigurationStatus> logger)
        {
            this.settings = settings;
            this.logger = logger;
        }

        public async Task<string> GetStatus()
        {
            StringBuilder sb = new StringBuilder();

            X509Certificate2 cert = settings.Certificate.GetCertificate2(true);
            sb.AppendLine(CertificateUtils.GetStatusInfo(cert));

            if (!string.IsNullOrEmpty(settings.Idp))
            {
                sb.AppendLine($"Idp: {settings.Idp}");
                (bool isSuccess, string statusCode) response = await CheckWsdl(cert, settings.Idp + "?wsdl", false);

                sb.AppendLine(response.statusCode);

                // Any HTTP response, even 404 or 500, counts as success because only exceptions
                // mark failure; so the second attempt runs only after a connection, timeout or TLS
                // failure.
                if (!response.isSuccess)
                {
                    response = await CheckWsdl(cert, settings.Idp + "?wsdl", true);
                    sb.AppendLine(response.statusCode);
                }
            }
            else if (!string.IsNullOrEmpty(settings.IdpCert))
            {
                sb.AppendLine($"IdpCert: {settings.IdpCert}");
                (bool isSuccess, string statusCode) response = await CheckWsdl(cert, settings.IdpCert + "?wsdl", false);

                sb.AppendLine(response.statusCode);

                if (!response.isSuccess)
                {
                    response = await CheckWsdl(cert, settings.IdpCert + "?wsdl", true);
                    sb.AppendLine(response.statusCode);
                }
            }

            // Agw is only listed, never probed.
            if (!string.IsNullOrEmpty(settings.Agw))
            {
                sb.AppendLine($"Agw: {settings.Agw}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns (true, status code name) when any response arrives, e.g. (true, "OK"), or
        /// (false, exception message) on failure; any recorded policy errors are appended in
        /// parentheses.
        /// </summary>
        private async Task<(bool isSuccess, string statusCode)> CheckWsdl(X509Certificate2 cert, string url, bool skipCheckCert)
        {
            using (HttpClientHandler handler = new HttpClientHandler
                   {
                       ClientCertificateOptions = ClientCertificateOption.Manual
                   })
            {
                // Captured by the callback closure. It stays None when skipCheckCert is false
                // because no callback is installed, so the first attempt never reports policy
                // errors.
                SslPolicyErrors policyErrors = SslPolicyErrors.None;
                if (skipCheckCert)
                {
                    handler.ServerCertificateCustomValidationCallback = (_, _, _, errors) =>
                    {
                        policyErrors = errors;
                        return errors == SslPolicyErrors.None;
                    };
                }

                if (cert is not null) handler.ClientCertificates.Add(cert);

                // Each probe is limited to ten seconds; a timeout surfaces as an exception and
                // becomes (false, message).
                using (var client = new HttpClient(handler)
                       {
                           Timeout = TimeSpan.FromSeconds(10)
                       })
                {
                    try
                    {
                        HttpResponseMessage result = await client.GetAsync(url);
                        return (true, $"{result.StatusCode}");
                    }
                    catch (Exception e)
                    {
                        logger.LogError(e, nameof(CheckWsdl));
                        if (policyErrors != SslPolicyErrors.None)
                        {
                            return (false, $"{e.Message} ({policyErrors})");
                        }
                        return (false, e.Message ?? "");
                    }
                }
            }
        }
    }
}
