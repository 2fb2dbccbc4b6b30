/*
 * Builds WCF client channels for the two ELVERIO port types, picking the endpoint path from the
 * type argument and the configured base address. Certificate transport security is switched on
 * only when a certificate is configured. Each call to Create makes its own ChannelFactory, and the
 * callback handed to the returned wrapper disposes that factory.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using Microsoft.Extensions.Logging;

using Telbezo.Obnotro.Elverio.Service;

namespace Telbezo.Obnotro.Elverio
{
    public class ElverioServiceFactory
    {
        private readonly ElverioServiceConfig _config;
        private readonly ILogger<ElverioServiceFactory>? _logger;

        public ElverioServiceFactory(ElverioServiceConfig config, ILogger<ElverioServiceFactory>? logger)
        {
            _config = config;
            _logger = logger;
        }

        public DisposableWrapper<T> Create<T>()
        {
            var secured = _config.Certificate != null;

            // Only these two port types are accepted and any other T throws. The path is appended
            // to BaseAddress with no separator handling, and a null BaseAddress leaves just the
            // path.
            var address = typeof(T) switch
            {
                Type type when type == typeof(ConsumerAdaptorServicePortType)
                    => _config.BaseAddress + "/Consumer/services/ConsumerAdaptorService",
                Type type when type == typeof(SourceAdaptorServicePortType)
                    => _config.BaseAddress + "/Source/services/SourceAdaptorService",
                _ => throw new Exception(typeof(T) + " is not allowed")
            };

            _logger?.LogDebug($"ElverioService: {address}, secured: {secured}");

            var factory = new ChannelFactory<T>(
                CreateBinding(secured),
                new EndpointAddress(address));

            if (secured)
            {
                // Both the binding and this credential depend on the same flag, so a secured
                // binding always gets the certificate.
                factory.Credentials.ClientCertificate.Certificate = _config.Certificate!;
            }

            return new DisposableWrapper<T>(factory.CreateChannel(), c => ((IDisposable)factory)?.Dispose());
        }

        protected static Binding CreateBinding(bool isSecured)
        {
            // Both size limits are 6553600 bytes, so a larger incoming message is rejected. MTOM
            // encoding is used whether or not security is on.
            var basicHttpBinding = new BasicHttpBinding
            {
                MaxBufferSize = 6553600,
                MaxReceivedMessageSize = 6553600,
                MessageEncoding = WSMessageEncoding.Mtom
            };

            if (isSecured)
            {
                // Secured means HTTPS with a client certificate. Unsecured leaves the binding's
                // default mode, with no transport security.
                basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            }

            return basicHttpBinding;
        }
    }
}
