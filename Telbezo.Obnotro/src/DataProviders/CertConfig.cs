/*
 * Resolves an X509 certificate from three configured sources, tried in fixed order: base64
 * Content, then a thumbprint lookup in the LocalMachine and CurrentUser stores, then a PKCS#12
 * file. A later source is tried only while no certificate has been found, so Content wins whenever
 * it yields one. IsEmpty is true when none of the three sources is set; Password alone does not
 * count.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Telbezo.Obnotro.DataProviders
{
    public class CertConfig
    {
        public string Thumb { get; set; }
        public string File { get; set; }
        public string Password { get; set; }
        public string Content { get; set; }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Thumb) && string.IsNullOrEmpty(File) && string.IsNullOrEmpty(Content);
        }

        /// <summary>
        /// withPrivateKey only affects the thumbprint search; the Content and File branches ignore
        /// it. Returns null when no source is set or no stored certificate matches.
        /// </summary>
        public X509Certificate2 GetCertificate2(bool withPrivateKey)
        {
            X509Certificate2 myCert = null;

            if (myCert == null && !string.IsNullOrEmpty(Content))
            {
                var rawData = Convert.FromBase64String(Content);

                const X509KeyStorageFlags keyStorageFlags = X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable;

                // Without a password, Content is loaded as a plain certificate; with one, it is
                // read as PKCS#12 into the machine key set with exportable keys.
                if (string.IsNullOrEmpty(Password))
                    myCert = X509CertificateLoader.LoadCertificate(rawData);
                else
                    myCert = X509CertificateLoader.LoadPkcs12(rawData, Password, keyStorageFlags);
            }

            if (myCert == null && !string.IsNullOrEmpty(Thumb))
            {
                foreach (var selectedStore in new StoreLocation[] { StoreLocation.LocalMachine, StoreLocation.CurrentUser })
                {
                    using var store = new X509Store(selectedStore);
                    store.Open(OpenFlags.ReadOnly);
                    // validOnly is false, so expired or untrusted certificates with the thumbprint
                    // are returned too.
                    var certificates = store.Certificates.Find(X509FindType.FindByThumbprint, Thumb, false);
                    store.Close();

                    foreach (X509Certificate2 it in certificates)
                    {
                        // With withPrivateKey false the first match is taken; otherwise only a
                        // certificate that has a private key.
                        if (withPrivateKey == false || it.HasPrivateKey)
                        {
                            myCert = it;
                            break;
                        }
                    }

                    // The store loop stops early only if the chosen certificate has an RSA private
                    // key; otherwise CurrentUser is searched as well, and a match there replaces
                    // the earlier one.
                    if (myCert != null)
                    {
                        RSA key = myCert.GetRSAPrivateKey();
                        if (key != null)
                            break;
                    }
                }
            }

            if (myCert == null && !string.IsNullOrEmpty(File))
            {
                // A configured but missing file throws instead of returning null.
                if (!System.IO.File.Exists(File))
                    throw new Exception("Certificate '" + File + "' does not exist!");

                myCert = X509CertificateLoader.LoadPkcs12FromFile(File, Password, X509KeyStorageFlags.DefaultKeySet);
            }

            return myCert;
        }
    }
}
