/*
 * Checks the HTTP channel and its provider against the rules the client relies on. It covers which
 * parameters go into the query string and which become headers, and which transport failures count
 * as possibly temporary. It also checks that an accepting provider passes a certificate check that
 * reports a problem code, and how UriBuilder joins a query. The tests talk either to a local
 * HttpListener or to a free port with nothing listening. They reach the channel's non-public
 * exception mapping through Ui.Invoke.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ElbeRix.Flow.Client.CE2.ChannelProvider;
using ElbeRix.Flow.Communication;
using ElbeRix.Framework.Communication;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class ChannelRulesTests
    {
        [Fact]
        public void ParametersGoToTheQueryOrToTheHeaders()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Ui.FreePort() + "/");
            listener.Start();
            string url = null, header = null;
            // The callback serves a single request. It records the raw URL and the X-Flow-User
            // header, then answers 404 so that the channel's Get fails.
            listener.BeginGetContext(r =>
            {
                var context = listener.EndGetContext(r);
                url = context.Request.RawUrl;
                header = context.Request.Headers["X-Flow-User"];
                context.Response.StatusCode = 404;
                context.Response.Close();
            }, null);
            IRemoteChannel channel = new WinCEHttpRemoteChannel(listener.Prefixes.First().TrimEnd('/'));

            // The asserts below show the split. a=1 and b="x y" land in the query as a=1&b=x+y,
            // with the space form-encoded. X-Flow-User leaves the query and arrives as a header.
            var failure = Assert.Throws<TransportException>(() => channel.Get("api/Menus", new Dictionary<string, string> { { "a", "1" }, { "b", "x y" }, { "X-Flow-User", "u1" } }));
            listener.Close();

            Assert.Equal("/api/Menus?a=1&b=x+y", url);
            Assert.Equal("u1", header);
            // A 404 reply from a reachable server gives a failure that is not marked as possibly
            // temporary.
            Assert.False(failure.IsPossiblyTemporary);
        }

        [Fact]
        public void OnlyTransportTroubleThatMayPassIsTemporary()
        {
            IRemoteChannel channel = new WinCEHttpRemoteChannel("http://127.0.0.1:" + Ui.FreePort());
            // FreePort releases its port before this call, so nothing is listening there and the
            // connection fails. That failure is not counted as temporary.
            Assert.False(Assert.Throws<TransportException>(() => channel.Get("api/Menus", new Dictionary<string, string>())).IsPossiblyTemporary);

            // Calls the channel's HandleException by reflection, so a TransportException it throws
            // arrives wrapped in a TargetInvocationException. If the call returns without
            // throwing, the result is null.
            Func<Exception, bool?> temporary = ex =>
            {
                try { Ui.Invoke(channel, "HandleException", ex); return null; }
                catch (TargetInvocationException thrown) { return ((TransportException)thrown.InnerException).IsPossiblyTemporary; }
            };
            // Socket errors, IO errors, timeouts and closed connections count as temporary, while
            // a failed connect does not. The null result shows that an InvalidOperationException
            // passes through HandleException without a throw.
            Assert.True(temporary(new SocketException()));
            Assert.True(temporary(new IOException()));
            Assert.True(temporary(new WebException("", WebExceptionStatus.Timeout)));
            Assert.True(temporary(new WebException("", WebExceptionStatus.ConnectionClosed)));
            Assert.False(temporary(new WebException("", WebExceptionStatus.ConnectFailure)));
            Assert.Null(temporary(new InvalidOperationException()));
        }

        [Fact]
        public void AProviderThatAcceptsAllCertificatesTakesOnesWithProblems()
        {
            // The provider is created only for its side effect. It sets the process-wide
            // ServicePointManager.CertificatePolicy, which then accepts a certificate even when a
            // nonzero problem code is passed.
            new ChannelProvider.ChannelProvider(true);
            Assert.True(ServicePointManager.CertificatePolicy.CheckValidationResult(null, null, null, unchecked((int)0x800B0109)));
        }

        [Fact]
        public void UriBuilderAppendsAQueryOnlyWhenThereIsOne()
        {
            var builder = new ChannelProvider.UriBuilder("http://127.0.0.1:8080/api/Menus");
            // Without a query, no question mark is appended.
            Assert.Equal("http://127.0.0.1:8080/api/Menus", builder.ToString());
            builder.Query = "a=1&b=x+y";
            Assert.Equal("http://127.0.0.1:8080/api/Menus?a=1&b=x+y", builder.ToString());
        }
    }
}
