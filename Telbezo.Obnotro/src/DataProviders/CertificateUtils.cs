/*
 * Builds a multi-line text report on a certificate: its subject, whether its private key can be
 * exported, and whether a chain can be built. Each probe has its own try block, so a failure adds
 * a line instead of ending the report.
 */
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Telbezo.Obnotro.DataProviders
{
    public static class CertificateUtils
    {
        /// <summary>
        /// Returns human-readable details about a certificate.
        /// </summary>
        public static string GetStatusInfo(X509Certificate2 cert)
        {
            if (cert == null)
                return "No Certificate was provided!";

            var sb = new StringBuilder();

            sb.AppendLine($"cert: {cert.Subject}");

            // key file
            try
            {
                // Exporting as PFX with a throwaway password serves as the exportability probe;
                // any exception is reported as "not exportable".
                var exporteablePrivateKey = cert.Export(X509ContentType.Pfx, "test");
                sb.AppendLine($"private key: {(exporteablePrivateKey.Length == 0 ? "??" : "OK (exportable)")}");
            }
            catch
            {
                sb.AppendLine("private key: OK (not exportable)");
            }

            // chain
            try
            {
                using var chain = new X509Chain();
                // Revocation checking is switched off, so the result reflects only whether a chain
                // can be assembled, without revocation lookups.
                chain.ChainPolicy = new X509ChainPolicy
                {
                    RevocationMode = X509RevocationMode.NoCheck
                };

                try
                {
                    var chainBuilt = chain.Build(cert);

                    if (chainBuilt == false)
                    {
                        sb.AppendLine();
                        // On failure this prints the issuer of the last chain element reached,
                        // which shows where the chain stops.
                        sb.AppendLine($"Info: Zertifikatskette unterbrochen ({chain.ChainElements.LastOrDefault()?.Certificate?.Issuer})");
                        sb.AppendLine();
                    }
                    else
                    {
                        sb.AppendLine($"Zertifikatskette: OK");
                    }
                }
                catch (Exception ex)
                {
                    sb.AppendLine(ex.Message);
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine($"chaincheck failed: {ex.Message}");
            }

            return sb.ToString();
        }
    }
}
