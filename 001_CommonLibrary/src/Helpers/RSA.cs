using System;
using System.Text;
using System.Security.Cryptography;

namespace CommonLibrary.Helpers
{
    /// <summary>
    /// Checks registration keys against the program's public RSA key. A key is
    /// "text:signature", the signature being the Base64 RSA/SHA-256 signature of the UTF-8 text.
    /// Only the public key is known to the program; keys are signed by the vendor.
    /// </summary>
    public static class RSA
    {
        /// <summary>The public key as RSA key XML, handed in by BaseWizardForm.ProgrammSettingsRSAKey.</summary>
        public static string PublicKey { get; set; }

        /// <summary>
        /// True only for a key whose signature verifies with PublicKey; false for an empty,
        /// malformed or wrongly signed key, and while no public key is set.
        /// </summary>
        public static bool Check(string key)
        {
            try
            {
                int separator = key.LastIndexOf(':');
                byte[] text = Encoding.UTF8.GetBytes(key.Substring(0, separator));
                byte[] signature = Convert.FromBase64String(key.Substring(separator + 1));
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(PublicKey);
                    return rsa.VerifyData(text, CryptoConfig.MapNameToOID("SHA256"), signature);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
