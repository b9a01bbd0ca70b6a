using System.Net;

namespace ElbeRix.Flow.Client.CE2.ChannelProvider
{
    class PermissiveCertificatePolicy : ICertificatePolicy
    {
        public bool CheckValidationResult(ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            // A certificate is accepted only when the reported problem code is zero.
            return certificateProblem == 0; 
        }
    }
}
