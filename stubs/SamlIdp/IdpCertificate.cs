// Part of the stand-in SAML identity provider (see Program.cs): its signing certificate, a
// self-signed RSA certificate made on first run and kept in a local folder (never committed).
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SamlIdp;

public static class IdpCertificate
{
    /// <summary>Loads &lt;directory&gt;/idp.pfx, first creating it and its public idp.crt (PEM).</summary>
    public static X509Certificate2 LoadOrCreate(string directory)
    {
        string pfxPath = Path.Combine(directory, "idp.pfx");
        if (!File.Exists(pfxPath))
        {
            Directory.CreateDirectory(directory);
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=SAML IdP stand-in", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
            File.WriteAllBytes(pfxPath, created.Export(X509ContentType.Pfx));
            File.WriteAllText(Path.Combine(directory, "idp.crt"), created.ExportCertificatePem());
        }
        return X509CertificateLoader.LoadPkcs12FromFile(pfxPath, null, X509KeyStorageFlags.EphemeralKeySet);
    }
}
