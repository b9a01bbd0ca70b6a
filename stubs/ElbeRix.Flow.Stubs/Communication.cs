// Stand-in for the maker's communication libraries (ElbeRix.Framework.Communication,
// ElbeRix.Flow.Communication, ElbeRix.Common.Log, not available): the channel contract that
// the client's HTTP channel implements, its helpers, and the client log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ElbeRix.Framework.Communication
{
    /// <summary>Calls an API method of the server; a parameter is sent in the query string, or as a header when its key starts with "X-".</summary>
    public interface IRemoteChannel
    {
        RemoteResponse Get(string apiMethod, Dictionary<string, string> parameters);
        RemoteResponse Post(string apiMethod, Dictionary<string, string> parameters, Action<Stream> writeRequestData);
    }

    /// <summary>The server's answer: its body.</summary>
    public class RemoteResponse
    {
        public byte[] Data { get; set; }

        public string Text
        {
            get { return Encoding.UTF8.GetString(Data); }
        }
    }
}

namespace ElbeRix.Flow.Hook.Interfaces
{
    using ElbeRix.Framework.Communication;

    public interface IRemoteChannelProvider
    {
        IRemoteChannel CreateRemoteChannel(string serverAddress);
    }
}

namespace ElbeRix.Framework.Extensions
{
    using ElbeRix.Framework.Communication;

    public static class RemoteChannelExtensions
    {
        public static Dictionary<string, string> ToQueryStringParameters(this Dictionary<string, string> parameters)
        {
            return parameters.Where(p => !IsHeader(p.Key)).ToDictionary(p => p.Key, p => p.Value);
        }

        public static Dictionary<string, string> ToHeadersParameters(this Dictionary<string, string> parameters)
        {
            return parameters.Where(p => IsHeader(p.Key)).ToDictionary(p => p.Key, p => p.Value);
        }

        private static bool IsHeader(string key)
        {
            return key.StartsWith("X-", StringComparison.OrdinalIgnoreCase);
        }

        public static RemoteResponse ToResponse(this HttpWebResponse response)
        {
            using (var stream = response.GetResponseStream())
            using (var data = new MemoryStream())
            {
                stream.CopyTo(data);
                return new RemoteResponse { Data = data.ToArray() };
            }
        }
    }
}

namespace ElbeRix.Flow.Communication
{
    /// <summary>A call that did not reach the server or got no answer.</summary>
    public class TransportException : Exception
    {
        public TransportException(Exception innerException) : base(innerException.Message, innerException) { }

        /// <summary>True when trying again later may work (timeouts, dropped connections).</summary>
        public bool IsPossiblyTemporary { get; set; }
    }
}

namespace ElbeRix.Common.Log
{
    public interface INcLogger
    {
        bool IsDebugEnabled { get; }
        void LogInfo(string message);
        void LogError(string message);
        void LogError(string message, Exception exception);
        void LogDebug(string message);
        void LogDebug(string message, Exception exception);
    }

    /// <summary>One line of the client's log, sent to the server.</summary>
    public class ClientLog
    {
        public DateTime LogTime { get; set; }
        public string Message { get; set; }
        public Exception Exception { get; set; }

        public override string ToString()
        {
            return Message + " (" + LogTime.ToString("s") + ")" + (Exception != null ? Environment.NewLine + Exception : "");
        }
    }

    public static class HttpRequestWrapper
    {
        public static string ServerAddress { get; set; }

        /// <summary>A POST request to the url whose body is the given object's text.</summary>
        public static WebRequest BuildRequest<TResult, TBody>(string url, TBody body)
        {
            var request = WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/plain; charset=utf-8";
            var data = Encoding.UTF8.GetBytes(body.ToString());
            using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            return request;
        }
    }
}
