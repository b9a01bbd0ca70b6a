/*
 * Supplies an ICertificatePolicy whose validation callback reports success for any server
 * certificate handed to it by the web request stack.
 */
using System.Net;

namespace ElbeRix.Flow.Client.CE2.ChannelProvider
{
    class PermissiveCertificatePolicy : ICertificatePolicy
    {
        public bool CheckValidationResult(ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            // Every certificate is accepted, whatever problem is reported.
            return true;
        }
    }
}
