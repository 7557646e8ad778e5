/*
 * Runs WebServiceClient's POST, GET and SOAP calls against a local HttpListener. A background
 * thread records each request as "method url body" and echoes it back as XML. For a ?WSDL request
 * it answers with a service description instead. The test then reads from the returned XmlDocument
 * how each call encoded its parameters. It also counts description requests in the shared request
 * log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using DSkin.Common;
using Xunit;

namespace SkinControls.Tests
{
    public class WebServiceClientTests : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<string> requests = new List<string>();
        readonly string url;

        public WebServiceClientTests()
        {
            // Binding to port 0 makes the system pick a free port. The port is released at once so
            // HttpListener can listen on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = "http://127.0.0.1:" + port + "/Service.asmx";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Closing the listener makes GetContext throw, which ends the Serve loop.
            listener.Close();
        }

        /// <summary>
        /// Answers as a web service: its description for ?WSDL, else the request echoed in XML.
        /// </summary>
        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // An empty body, as on GET, still leaves a trailing space in the logged line.
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string line = context.Request.HttpMethod + " " + context.Request.RawUrl + " " + body;
                // The lock is needed because this thread adds lines while the test thread reads
                // the log.
                lock (requests)
                    requests.Add(line);
                // The description's targetNamespace is the namespace that the SOAP call must put
                // on its method element.
                string answer = context.Request.RawUrl.EndsWith("?WSDL")
                    ? "<definitions xmlns=\"http://schemas.xmlsoap.org/wsdl/\" targetNamespace=\"http://example.test/ws/\" />"
                    : "<echo>" + SecurityElement(line) + "</echo>";
                byte[] data = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Escaping keeps the echoed line valid XML text. InnerText on the client side gives back
        /// the unescaped line.
        /// </summary>
        static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        [Fact]
        public void PostGetAndSoapCallsReachTheServiceAndReturnItsXml()
        {
            var pars = new Hashtable { { "name", "a&b c" } };

            XmlDocument post = WebServiceClient.QueryPostWebService(url, "Add", pars);
            Assert.IsType<XmlDeclaration>(post.FirstChild);
            // The POST body is form-encoded: "&" becomes %26 and the space %20.
            Assert.Equal("POST /Service.asmx/Add name=a%26b%20c", post.DocumentElement.InnerText);

            XmlDocument get = WebServiceClient.QueryGetWebService(url, "Find", pars);
            Assert.Equal("GET /Service.asmx/Find?name=a%26b%20c ", get.DocumentElement.InnerText);

            // The first call fetches the description. The second must reuse it, which the single
            // ?WSDL entry in the log checks below.
            WebServiceClient.QuerySoapWebService(url, "Add", pars);
            XmlDocument soap = WebServiceClient.QuerySoapWebService(url, "Add", pars);
            var envelope = new XmlDocument();
            envelope.LoadXml(soap.DocumentElement.InnerText.Substring("POST /Service.asmx ".Length));
            // Reads the first child of the envelope's first child, the method element inside the
            // body.
            XmlNode method = envelope.DocumentElement.FirstChild.FirstChild;
            Assert.Equal("Add", method.LocalName);
            Assert.Equal("http://example.test/ws/", method.NamespaceURI);
            Assert.Equal("a&b c", method["name", "http://example.test/ws/"].InnerText);
            lock (requests)
                Assert.Single(requests, r => r.StartsWith("GET /Service.asmx?WSDL"));

            // UrlEncode must round-trip through HttpUtility.UrlDecode even for &, space, / and ?.
            Assert.Equal("a&b c/d?e=f", HttpUtility.UrlDecode(WebServiceClient.UrlEncode("a&b c/d?e=f")));
        }
    }
}
