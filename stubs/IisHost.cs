// Stand-in for IIS, the host of the web application (Debian's xsp4 does not start on this Mono): serves the src/
// folder, whose bin/ holds this exe, on 127.0.0.1 through ASP.NET's own HttpRuntime, handing on each request's method,
// content type and body.
//   mono src/bin/Stubs.exe [port]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Stubs
{
    public class IisHost : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? args[0] : "8080";
            var site = Path.GetDirectoryName(Path.GetDirectoryName(typeof(IisHost).Assembly.Location));
            var host = (IisHost)ApplicationHost.CreateApplicationHost(typeof(IisHost), "/", site);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Serving " + site + " on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var context = listener.GetContext();
                int status;
                string contentType;
                var input = new MemoryStream();
                context.Request.InputStream.CopyTo(input);
                var body = host.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'),
                    context.Request.ContentType, input.ToArray(), out status, out contentType);
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                if (contentType != null) context.Response.ContentType = contentType;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public string Process(string method, string page, string query, string requestType, byte[] requestBody, out int status, out string contentType)
        {
            var writer = new StringWriter();
            var request = new Request(page, query, writer) { Method = method, RequestType = requestType, RequestBody = requestBody };
            HttpRuntime.ProcessRequest(request);
            request.Done.Wait();
            status = request.Status;
            contentType = request.ContentType;
            return writer.ToString();
        }

        class Request : SimpleWorkerRequest
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public int Status = 200;
            public string ContentType, Method, RequestType;
            public byte[] RequestBody;

            public Request(string page, string query, TextWriter output) : base(page, query, output) { }

            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }

            public override void SendKnownResponseHeader(int index, string value)
            {
                if (index == HeaderContentType) ContentType = value;
            }

            public override string GetHttpVerbName() { return Method; }

            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderContentLength ? RequestBody.Length.ToString() : index == HeaderContentType ? RequestType : null;
            }

            public override byte[] GetPreloadedEntityBody() { return RequestBody; }

            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override void EndOfRequest() { Done.Set(); }
        }
    }
}
