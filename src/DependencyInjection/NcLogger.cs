/*
 * Sends client log entries to a server over HTTP. Each public method picks an endpoint template
 * and passes it to Log, which prefixes the message with the device host name, builds the request
 * and reads its response. A WebException from that request is swallowed, so a failed post does not
 * reach the caller.
 */
using System;
using System.Net;
using ElbeRix.Common.Log;
using ElbeRix.Flow.Client.CE2.Settings;

namespace ElbeRix.Flow.Client.CE2.DependencyInjection
{
    public class NcLogger : INcLogger
    {
        public bool IsDebugEnabled
        {
            get
            {
                // Reads the stored setting on every access; Convert.ToBoolean turns a null value
                // into false.
                return Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.isDebug]);
            }
        }

        public bool MyProperty { get; set; }

        public void Log(string methodUrl, string message, Exception ex)
        {
            try
            {
                ClientLog msg = new ClientLog();
                msg.LogTime = DateTime.Now;
                // The message body starts with "Device", then the host name, a newline and the
                // caller's text.
                msg.Message = String.Format("Device {0}{1}{2}", PersistentDictionary.Instance.HostName, Environment.NewLine, message);
                if (ex != null)
                    msg.Exception = ex;
                // methodUrl is a format template: with server address S,
                // "{0}/api/ClientLog/LogInfo" becomes "S/api/ClientLog/LogInfo".
                var url = String.Format(methodUrl, HttpRequestWrapper.ServerAddress);
                var wr = HttpRequestWrapper.BuildRequest<String, object>(url, msg);
                // Getting the response sends the request; the response is unused and is disposed
                // straight away.
                using (wr.GetResponse())
                {
                }
            }
            catch (WebException)
            {
                
            }
        }

        public void LogInfo(string message)
        {
            Log("{0}/api/ClientLog/LogInfo", message, null);
        }

        public void LogError(string message)
        {
            Log("{0}/api/ClientLog/LogError", message, null);
        }

        public void LogError(string message, Exception exception)
        {
            Log("{0}/api/ClientLog/LogError", message, exception);
        }

        public void LogDebug(string message)
        {
            Log("{0}/api/ClientLog/LogDebug", message, null);
        }

        public void LogDebug(string message, Exception exception)
        {
            Log("{0}/api/ClientLog/LogDebug", message, exception);
        }
    }
}
