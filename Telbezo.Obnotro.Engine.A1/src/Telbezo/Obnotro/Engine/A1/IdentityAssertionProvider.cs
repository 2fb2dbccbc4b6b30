/*
 * Obtains the identity assertion that starts the chain, choosing the login mode from
 * configuration. When IdpCert is empty, it signs in at Idp with IdpUser and IdpPwd. Otherwise it
 * authenticates at IdpCert with the client certificate, sending the session user's name and the
 * configured role.
 */
using Obnotro.Ihe;
using Obnotro.Ihe.Idp;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography.X509Certificates;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine.A1;

internal class IdentityAssertionProvider : IIdentityAssertionProvider
{
    private Settings _settings;
    private IHttpClientFactory httpClientFactory;
    private readonly ILogger<IdentityAssertionProvider> logger;

    public IdentityAssertionProvider(Settings settings, IHttpClientFactory httpClientFactory,
        ILogger<IdentityAssertionProvider> logger)
    {
        _settings = settings;
        this.httpClientFactory = httpClientFactory;
        this.logger = logger;
    }

    public async Task<ValueOrError<string>> Get(SessionInfo session)
    {
        logger.LogDebug("IdentityAssertionProvider Get");
        using var client = httpClientFactory.CreateClient("ihe");
        if (string.IsNullOrEmpty(_settings.IdpCert))
        {
            logger.LogDebug("IdentityAssertionProvider: IdpUser");
            return await client.GetIdentityAssertion(_settings.Idp, _settings.IdpUser, _settings.IdpPwd);
        }
        else
        {
            logger.LogDebug("IdentityAssertionProvider: IdpCert");
            string idpCert = _settings.IdpCert;
            X509Certificate2 cert = _settings.Certificate.GetCertificate2(true);
            // Given name, a space, then family name, e.g. "A" and "B" give "A B"; a null part
            // becomes empty and leaves a stray space.
            string user = session.User.GivenName + " " + session.User.FamilyName;
            ObnotroRolle role = _settings.ObnotroRolle;
            string organizationOID = "99-101";
            return await client.GetIdentityAssertion(idpCert, cert, user, role, organizationOID,
                default, logger);
        }
    }
}
