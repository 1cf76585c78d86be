// Stand-in for a report server's ReportService2005 web service: answers GetReportDefinition,
// GetResourceContents and GetDataSourceContents from the files under a folder.
namespace ReportServer
{
    using System;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Xml;

    public class ReportServer
    {
        public static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string folder, string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() => { while (true) Answer(listener.GetContext(), folder); }) { IsBackground = true }.Start();
        }

        static void Answer(HttpListenerContext context, string folder)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNode call = request.DocumentElement.LastChild.FirstChild;
            string path = Path.Combine(folder, call.FirstChild.InnerText.TrimStart('/'));
            string body;
            if (!File.Exists(path))
            {
                context.Response.StatusCode = 500;
                body = string.Format("<s:Fault><faultcode>s:Server</faultcode><faultstring>{0}</faultstring><detail><ErrorCode>{0}</ErrorCode></detail></s:Fault>",
                    Directory.Exists(path) ? "rsWrongItemType" : "rsItemNotFound");
            }
            else
            {
                string name = call.LocalName == "GetResourceContents" ? "Contents" : "Definition";
                string contents = call.LocalName == "GetDataSourceContents"
                    ? "<ConnectString>" + SecurityElement.Escape(File.ReadAllText(path)) + "</ConnectString>"
                    : Convert.ToBase64String(File.ReadAllBytes(path));
                // Unlike the real service, this stub sends no MimeType element for
                // GetResourceContents, and for GetDataSourceContents it sends only a ConnectString
                // instead of a full data source definition.
                body = string.Format("<{0}Response xmlns=\"{1}\"><{2}>{3}</{2}></{0}Response>", call.LocalName, call.NamespaceURI, name, contents);
            }

            byte[] answer = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }
}
