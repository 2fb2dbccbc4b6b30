/*
 * Sends HL7 v2.5 ADT messages to a configured endpoint over MLLP and reports whether the peer
 * acknowledged them. Each public Send method builds its message through MessageBuilder, using the
 * session, the patient and the configured receiver, then hands it to the shared Send helper. That
 * helper opens one connection on first use and reuses it once it exists. It transmits the message
 * and turns connection failures, send failures and the ACK into a (result, error) pair. Dispose
 * releases the cached connection.
 */
using Microsoft.Extensions.Logging;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V25.Message;
using Reimers.Ihe.Abstractions;
using Reimers.Ihe.Communication;
using System.Security.Cryptography.X509Certificates;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Hl7
{
    public class Hl7Engine : IDisposable
    {
        /// <summary>
        /// Null until the first send creates a connection. It stays null if creation failed, so the
        /// next send tries again.
        /// </summary>
        private IHostConnection? _hostConnection;
        private readonly ILogger<Hl7Engine> _logger;
        private readonly Hl7EngineConfig _config;


        public Hl7Engine(Hl7EngineConfig config, ILogger<Hl7Engine> logger)
        {
            _logger = logger;
            _config = config;
        }

        #region PublicFunctions
        public Task<(bool result, string error)> SendA01(SessionInfo session, PatientInfo patient)
        {
            var msg = CreateBuilder(session, patient).CreateADT_A01();
            return Send(msg);
        }

        public Task<(bool result, string error)> SendA02(SessionInfo session, PatientInfo patient, Realm gda)
        {
            var msg = CreateBuilder(session, patient).CreateADT_A02(gda);
            return Send(msg);
        }

        public Task<(bool result, string error)> SendA03(SessionInfo session, PatientInfo patient)
        {
            var msg = CreateBuilder(session, patient).CreateADT_A03();
            return Send(msg);
        }

        /// <summary>
        /// A11 is built with the ADT_A09 structure. The builder still puts trigger A11 into MSH-9.
        /// </summary>
        public Task<(bool result, string error)> SendA11(SessionInfo session, PatientInfo patient)
        {
            var msg = CreateBuilder(session, patient).CreateADT_A09();
            return Send(msg);
        }
        #endregion
        #region Helper
        /// <summary>
        /// Returns (false, reason) for a null message, a failed or missing connection, an exception
        /// during the exchange, or a null reply. Otherwise AnalyseACK supplies the success flag and
        /// the text, and an unknown success counts as false. Exceptions from connecting or sending
        /// are logged and returned as the error text.
        /// </summary>
        private async Task<(bool result, string error)> Send(IMessage? msg)
        {
            if (msg == null)
            {
                return (false, "Invalid Message");
            }

            _logger.LogDebug(message: "sending hl7 msg");
            IHostConnection? conn;
            try
            {
                conn = await GetHostConnection();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, message: "creating hl7-connection failed");
                return (false, ex.Message);
            }

            if (conn == null)
            {
                _logger.LogError(message: "got no hl7-connection");
                return (false, "got no hl7-connection");
            }

            // The message and the reply are encoded here only to write them to the debug log.
            var parser = new PipeParser();
            var encodedMessage = parser.Encode(msg);
            _logger.LogDebug(encodedMessage);

            IMessage? response;
            try
            {
                response = (await conn.Send<IMessage>(msg)).Message;
                _logger.LogDebug(message: "hl7 msg sended");
                var encodedResponse = parser.Encode(response);
                _logger.LogDebug(encodedResponse);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, message: "sending hl7-msg failed");
                return (false, ex.Message);
            }

            if (response == null) return (false, "empty result");

            var result = response.AnalyseACK();
            return (result.success ?? false, result.message);
        }

        /// <summary>
        /// Receiving application and facility come from configuration, while the sender and the
        /// user come from the session. MSH-7 and EVN-2 use the builder's creation time. PV1 uses
        /// the date passed here.
        /// </summary>
        private MessageBuilder CreateBuilder(SessionInfo session, PatientInfo patient) => new MessageBuilder()
                .SetPatient(patient)
                .SetFacility(session.SendingFacility)
                .SetApplication(session.SendingApplication)
                .SetReceivingApplication(_config.ReceivingApplication)
                .SetReceivingFacility(_config.ReceivingFacility)
                .SetUser(session.User)
                .SetDate(DateTime.Now);

        /// <summary>
        /// Wraps the configured client certificate, if any, into a collection and passes
        /// ValidateCertificate as the server-certificate check. Logs the error and returns null,
        /// rather than throwing, when the connection cannot be made.
        /// </summary>
        private async Task<IHostConnection?> CreateConnection()
        {
            X509CertificateCollection? clientCertificates = null;
            if (_config?.Certificate != null)
            {
                // The X509Certificate2 array is held in a base-typed array because the collection
                // constructor takes X509Certificate[].
                X509Certificate[] certs = new X509Certificate2[] { _config.Certificate };
                clientCertificates = new X509CertificateCollection(certs);
            }

            try
            {
                return await MllpClient2.Create(_config!.Address, _config.Port, null, new PipeParser(), System.Text.Encoding.UTF8, clientCertificates, ValidateCertificate, 256, true);
            }
            catch (Exception ex)
            {
                _logger.LogError(exception: ex, message: $"{nameof(Hl7Engine)}:{nameof(CreateConnection)}");
                return null;
            }
        }

        /// <summary>
        /// Verbindung wird beim ersten Senden erstellt. Und wieder verwendet
        /// </summary>
        /// <returns></returns>
        private async Task<IHostConnection?> GetHostConnection()
        {
            if (_hostConnection == null)
            {
                _hostConnection = await CreateConnection();
            }
            return _hostConnection;
        }

        /// <summary>
        /// A certificate with no policy errors is accepted at once. If the only error is a chain
        /// error and a CA is configured, the chain is rebuilt with that CA as the only trusted root
        /// and with no revocation check, and that build decides the result. Any other error, or a
        /// missing CA or certificate, rejects. Example: a server certificate issued by the
        /// configured CA fails the system chain but passes here.
        /// </summary>
        private bool ValidateCertificate(object sender, X509Certificate? certificate, X509Chain? chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None) return true;
            if (_config?.CA == null || certificate == null || sslPolicyErrors != System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) return false;

            using var caChain = new X509Chain();
            caChain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
            caChain.ChainPolicy.CustomTrustStore.Add(_config.CA);
            caChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            // Build needs an X509Certificate2, so one is created from a plain X509Certificate when
            // needed.
            return caChain.Build(certificate as X509Certificate2 ?? new X509Certificate2(certificate));
        }

        #region IDisposable
        /// <summary>
        /// disposedValue turns repeated calls into no-ops. The connection is disposed only if it
        /// implements IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    (_hostConnection as IDisposable)?.Dispose();
                }
                disposedValue = true;
            }
        }

        private bool disposedValue;

        public void Dispose()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in der Methode "Dispose(bool disposing)" unter Nutzung der
            // Methode oben ein.
            Dispose(disposing: true);
        }
        #endregion

        #endregion
    }
}
