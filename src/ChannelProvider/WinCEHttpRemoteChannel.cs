/*
 * Implements IRemoteChannel over HttpWebRequest. Each call builds a URL from the server address
 * and API method name, splits the parameter dictionary into query-string entries and request
 * headers, and sends a GET, or a POST whose body a caller-supplied callback writes. The response
 * is converted with ToResponse while still open, then disposed. Failures pass through
 * HandleException, which turns socket, IO and web errors into a TransportException marked possibly
 * temporary or not; any other exception is rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElbeRix.Framework.Communication;
using System.Net;
using System.IO;
using ElbeRix.Framework.Extensions;

namespace ElbeRix.Flow.Client.CE2.ChannelProvider
{
      public class WinCEHttpRemoteChannel: IRemoteChannel
      {

            private readonly string serverAddress;

            public object HttpUtility { get; private set;}

            public WinCEHttpRemoteChannel(string serverAddress)
            {
                  this.serverAddress = serverAddress;
            }

            private HttpWebRequest GetRequest(string apiMethod, Dictionary<string, string> parameters)
            {
                  UriBuilder b = new UriBuilder(string.Format("{0}/{1}", serverAddress, apiMethod));
                  Dictionary<string, string> qsParams = parameters.ToQueryStringParameters();
                  Dictionary<string, string> headerParams = parameters.ToHeadersParameters();
                  if (qsParams.Any())
                  {
                        // Values are URL-encoded but keys are not, and pairs are joined with '&',
                        // e.g. a="x y" and b="1" give a=x+y&b=1; the Any check matters because
                        // Aggregate without a seed throws on an empty sequence.
                        string queryString = qsParams.Select(p => p.Key + "=" + System.Web.HttpUtility.UrlEncode(p.Value)).Aggregate((sum, next) => sum + "&" + next);
                        b.Query = queryString;
                  }
                  HttpWebRequest req = (HttpWebRequest)WebRequest.Create(b.ToString());
                  foreach (var p in headerParams) req.Headers.Add(p.Key, p.Value);
                  return req;
            }

            RemoteResponse IRemoteChannel.Get(string apiMethod, Dictionary<string, string> parameters)
            {
                  try
                  {
                        HttpWebRequest req = GetRequest(apiMethod, parameters);
                        using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                        {
                              return response.ToResponse();
                        }
                  }
                  catch (Exception ex)
                  {
                        // HandleException throws for recognised transport errors; for anything
                        // else it returns, and the bare throw rethrows the original exception with
                        // its stack trace.
                        HandleException(ex);
                        throw;
                  }
            }

            RemoteResponse IRemoteChannel.Post(string apiMethod, Dictionary<string, string> parameters, Action<Stream> writeRequestData)
            {
                  try
                  {
                        HttpWebRequest req = GetRequest(apiMethod, parameters);
                        // Buffering holds the whole body in memory, so it can be written before
                        // the content length is known.
                        req.AllowWriteStreamBuffering = true;
                        req.Method = "POST";
                        // The request stream must be closed before GetResponse so the body is
                        // fully sent.
                        using (Stream requestStream = req.GetRequestStream())
                        {
                              writeRequestData(requestStream);
                        }
 
                        using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                        {
                              return response.ToResponse();
                        }
                  }
                  catch (Exception ex)
                  {
                        HandleException(ex);
                        throw;
                  }
            }

            /// <summary>
            /// SocketException and IOException count as possibly temporary; a WebException does so
            /// only for Timeout, KeepAliveFailure or ConnectionClosed, so e.g. a ProtocolError from
            /// an HTTP 500 is marked permanent.
            /// </summary>
            private void HandleException(Exception ex)
            {
                  // test if transport error is a temporary of permanent failure
                  if (ex is System.Net.Sockets.SocketException)
                  {
                        throw new Flow.Communication.TransportException(ex) { IsPossiblyTemporary = true };
                  }
                  if (ex is IOException)
                  {
                        throw new Flow.Communication.TransportException(ex) { IsPossiblyTemporary = true };
                  }
                  if (ex is WebException)
                  {
                        var webEx = ex as WebException;
                        if (webEx.Status == WebExceptionStatus.Timeout || webEx.Status == WebExceptionStatus.KeepAliveFailure || webEx.Status == WebExceptionStatus.ConnectionClosed)
                        {
                              throw new Flow.Communication.TransportException(ex) { IsPossiblyTemporary = true };
                        }
                        throw new Flow.Communication.TransportException(ex) { IsPossiblyTemporary = false };
                  }
            }

      }
}
