/*
 * Builds a readable diagnostic report on the Elverio middleware setup. It checks whether the
 * configured certificate loads with its private key, then without it, and whether the middleware
 * WSDL URL answers over HTTPS when that certificate is sent as the client certificate. Exceptions
 * are added to the report as text instead of being thrown. When the first request fails, a second
 * one is made with a callback that records the server certificate errors, and both results go into
 * the report.
 */
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.Elverio
{
    internal class ConfigurationStatus : IConfigurationStatus
    {
        private ElverioSettings _settings;
        private readonly ILogger<ConfigurationStatus> _logger;

        public ConfigurationStatus(ElverioSettings settings, ILogger<ConfigurationStatus> logger)
        {
            _settings = settings;
            _logger = logger;
        }

        public async Task<string> GetStatus()
        {
            _logger.LogInformation("GetStatus");

            var sb = new StringBuilder();
            // The early return happens only when settings or the certificate entry are missing. An
            // empty Address is not checked here and simply produces a relative-looking URL below.
            if (_settings?.ElverioMiddleware?.Certificate == null)
                return "No settings found!";

            X509Certificate2? cert = null;
            try
            {
                _logger.LogDebug("GetCertificate2");
                cert = _settings.ElverioMiddleware.Certificate.GetCertificate2(true);
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.Message);
            }

            // A second load without the private key tells apart a certificate that is missing from
            // one whose key cannot be read.
            if (cert == null)
            {
                try
                {
                    _logger.LogDebug("GetCertificate2 without key");
                    cert = _settings.ElverioMiddleware.Certificate.GetCertificate2(false);
                }
                catch (Exception ex)
                {
                    sb.AppendLine(ex.Message);
                }

                if (cert == null)
                    sb.AppendLine(
                        $"certificate with thumb '{_settings.ElverioMiddleware.Certificate.Thumb}' not found!");
                else
                    sb.AppendLine(
                        $"certificate with thumb '{_settings.ElverioMiddleware.Certificate.Thumb}' exists, but cannot read private key!");
            }
            else
            {
                _logger.LogDebug("GetStatusInfo");

                sb.AppendLine(DataProviders.CertificateUtils.GetStatusInfo(cert));
                sb.AppendLine();
                var url = _settings.ElverioMiddleware.Address + "/Consumer/services/ConsumerAdaptorService?wsdl";
                sb.AppendLine(url);

                _logger.LogDebug("CheckWsdl");
                var (success, result) = await CheckWsdl(cert, url);
                sb.AppendLine(result);
                if (!success)
                {
                    _logger.LogDebug("CheckWsdl without certs");

                    (_, result) = await CheckWsdl(cert, url, true);
                    sb.AppendLine(result);
                }
            }

            return sb.ToString();
        }

        private async Task<(bool success, string result)> CheckWsdl(X509Certificate2 cert, string url,
            bool skipCheckCert = false)
        {
            using var handler = new HttpClientHandler
            {
                ClientCertificateOptions = ClientCertificateOption.Manual
            };
            string? certificateErrors = null;
            if (skipCheckCert)
                handler.ServerCertificateCustomValidationCallback = (request, certificate, chain, policy) =>
                {
                    // Connections with any policy error are still rejected. A text such as
                    // "RemoteChainErrors; UntrustedRoot: ..." is stored so that the catch block
                    // can report why.
                    if (policy != SslPolicyErrors.None)
                    {
                        var details = chain?.ChainStatus.Select(s => $"{s.Status}: {s.StatusInformation.Trim()}")
                            ?? Enumerable.Empty<string>();
                        certificateErrors = string.Join("; ", new[] { policy.ToString() }.Concat(details));
                    }

                    return policy == SslPolicyErrors.None;
                };

            handler.ClientCertificates.Add(cert);
            using var client = new HttpClient(handler)
            {
                Timeout = TimeSpan.FromSeconds(10)
            };
            try
            {
                var result = await client.GetAsync(url);
                // Any HTTP response counts as success, including 404 or 500. Only the status code
                // name is reported.
                return (true, $"{result.StatusCode}");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CheckWsdl");
                if (certificateErrors != null)
                    return (false, $"{ex.Message} (server certificate: {certificateErrors})");
                return (false, ex.Message ?? "");
            }
        }
    }
}
