/*
 * Hands out a new WinCEHttpRemoteChannel for each server address. When constructed with
 * acceptAllCertificates true, it first installs a permissive certificate policy.
 */
using System.Net;

using ElbeRix.Flow.Hook.Interfaces;
using ElbeRix.Framework.Communication;

namespace ElbeRix.Flow.Client.CE2.ChannelProvider
{
    class ChannelProvider : IRemoteChannelProvider
    {
        public ChannelProvider(bool acceptAllCertificates)
        {
            if (acceptAllCertificates)
            {
                // ServicePointManager.CertificatePolicy is static, so the policy affects every
                // later HTTP request in the process, not only these channels.
                ServicePointManager.CertificatePolicy = new PermissiveCertificatePolicy();
            }
        }

        #region IRemoteChannelProvider Member

        public IRemoteChannel CreateRemoteChannel(string serverAddress)
        {
            return new WinCEHttpRemoteChannel(serverAddress);
        }

        #endregion
    }
}
