// Stand-in for the Flow server, which can't be had. A small HTTP server on 127.0.0.1 that serves
// the workflow menus, the theme and the workflow definitions from the XML files in its data
// folder, prints the job results and client logs it takes, and keeps which host holds each
// user's sitting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace FlowServer
{
    public class FlowServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFolder;
        private readonly Dictionary<string, string> _sittings = new Dictionary<string, string>();

        public FlowServer(int port, string dataFolder)
        {
            _dataFolder = dataFolder;
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        /// <summary>Everything the server printed, in order.</summary>
        public readonly List<string> Printed = new List<string>();

        public static void Main(string[] args)
        {
            var server = new FlowServer(int.Parse(args[0]), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            server.Start();
            Console.WriteLine("Flow server stand-in listening on 127.0.0.1:" + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(result); }
            catch (Exception) { return; }
            _listener.BeginGetContext(OnRequest, null);
            try { Answer(context); }
            catch (Exception ex) { Reply(context.Response, 500, ex.Message); }
        }

        private void Print(string line)
        {
            lock (Printed) Printed.Add(line);
            Console.WriteLine(line);
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.Trim('/');
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            var user = request.Headers["X-Flow-User"];
            var host = request.Headers["X-Flow-Host"];

            if (path.StartsWith("api/ClientLog/"))
            {
                Print(path.Substring("api/ClientLog/".Length) + ": " + body);
                Reply(context.Response, 200, "");
                return;
            }
            if (path == "api/Sitting")
            {
                lock (_sittings) _sittings[user] = host;
                Print("Sitting: " + user + " on " + host);
                Reply(context.Response, 200, "");
                return;
            }
            string holder;
            lock (_sittings) _sittings.TryGetValue(user ?? "", out holder);
            if (user == null || holder == null || holder != host)
            {
                Reply(context.Response, 409, "The sitting of " + user + " is held by " + holder);
                return;
            }
            if (path == "api/Menus") ReplyFile(context.Response, "menus.xml");
            else if (path == "api/Theme") ReplyFile(context.Response, "theme.xml");
            else if (path == "api/Workflow") ReplyFile(context.Response, Path.Combine("workflows", Path.GetFileName(request.QueryString["id"]) + ".xml"));
            else if (path == "api/Result")
            {
                Print("Result of " + user + ": " + body);
                Reply(context.Response, 200, "");
            }
            else Reply(context.Response, 404, "Unknown call " + path);
        }

        private void ReplyFile(HttpListenerResponse response, string file)
        {
            var path = Path.Combine(_dataFolder, file);
            if (File.Exists(path)) Reply(response, 200, File.ReadAllText(path));
            else Reply(response, 404, "No such file " + file);
        }

        private static void Reply(HttpListenerResponse response, int status, string text)
        {
            var data = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }
    }
}
