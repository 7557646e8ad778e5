/*
 * Calls web services over HTTP in three styles (form-encoded POST, GET with a query string, and
 * SOAP) and returns each reply parsed as an XmlDocument. All three styles go through SetWebRequest
 * for credentials and timeout, and through ReadXmlResponse for parsing. For SOAP, the target
 * namespace is first read from the service's ?WSDL description and cached per URL in
 * namespaceCache. That namespace is then used in the SOAPAction header and for every element of
 * the envelope. Parameters come in a Hashtable, whose enumeration order is unspecified, so their
 * order in a body or query can vary between runs.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DSkin.Common
{
    public class WebServiceClient
    {
        /// <summary>
        /// Maps a service URL to the target namespace read from its WSDL. It is shared by all
        /// threads and guarded by the lock in GetNamespace, and it keeps the first value read for
        /// each URL for the life of the process.
        /// </summary>
        static Hashtable namespaceCache = new Hashtable();

        public static string PostYz(string postdata)
        {
            return null;
        }

        public static string PostTime(string postdata)
        {
            return null;
        }

        /// <summary>
        /// Nothing here catches errors: GetResponse throws WebException when the server fails or
        /// returns an error status, and LoadXml throws XmlException when the reply is not XML.
        /// </summary>
        public static XmlDocument QueryPostWebService(String URL, String MethodName, Hashtable Pars)
        {
            // The pairs go url-encoded in the body of a POST to the method's address.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL + "/" + MethodName);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            SetWebRequest(request);
            WriteRequestData(request, EncodePars(Pars));
            return ReadXmlResponse(request.GetResponse());
        }

        /// <summary>
        /// With an empty Hashtable the address ends in a bare '?', as URL/Method?.
        /// </summary>
        public static XmlDocument QueryGetWebService(String URL, String MethodName, Hashtable Pars)
        {
            // The pairs go url-encoded in the query of a GET of the method's address.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL + "/" + MethodName + "?" + ParsToString(Pars));
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            SetWebRequest(request);
            return ReadXmlResponse(request.GetResponse());
        }

        /// <summary>
        /// The first call for a URL costs an extra ?WSDL request; later calls reuse the cached
        /// namespace.
        /// </summary>
        public static XmlDocument QuerySoapWebService(String URL, String MethodName, Hashtable Pars)
        {
            return QuerySoapWebServiceWithNamespace(URL, MethodName, Pars, GetNamespace(URL));
        }

        private static XmlDocument QuerySoapWebServiceWithNamespace(String url, String methodName, Hashtable pars, String xmlNamespace)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // Example: namespace urn:calc and method Add give the quoted header value
            // "urn:calc/Add"; urn:calc/ gives the same, since the slash is added only when it is
            // missing.
            request.Headers.Add("SOAPAction", "\"" + xmlNamespace + (xmlNamespace.EndsWith("/") ? "" : "/") + methodName + "\"");
            // Credentials and timeout are set before the body is written, because HttpWebRequest
            // refuses most property changes once the request stream is open.
            SetWebRequest(request);
            WriteRequestData(request, CreateSoapBody(pars, xmlNamespace, methodName));
            return ReadXmlResponse(request.GetResponse());
        }

        private static String GetNamespace(String url)
        {
            // The lock stays held through the WSDL download, so concurrent first calls for any URL
            // wait on it. If the download or parse throws, nothing is cached and the next call
            // tries again.
            lock (namespaceCache)
            {
                String xmlNamespace = (String)namespaceCache[url];
                if (xmlNamespace != null)
                    return xmlNamespace;
                // The service's description gives its target namespace.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?WSDL");
                SetWebRequest(request);
                XmlDocument description = ReadXmlResponse(request.GetResponse());
                xmlNamespace = description.DocumentElement.GetAttribute("targetNamespace");
                namespaceCache[url] = xmlNamespace;
                return xmlNamespace;
            }
        }

        private static Byte[] CreateSoapBody(Hashtable pars, String xmlNamespace, String methodName)
        {
            const String soapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
            XmlDocument document = new XmlDocument();
            document.LoadXml("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"" + soapNamespace + "\"></soap:Envelope>");
            // LoadXml left the envelope without a declaration, so one is added; OuterXml then
            // begins with a utf-8 declaration that matches the charset in the header.
            AddDeclaration(document);
            XmlElement body = document.CreateElement("soap", "Body", soapNamespace);
            XmlElement method = document.CreateElement(methodName, xmlNamespace);
            // Each key must be a string that is a valid XML name, or the cast or CreateElement
            // throws.
            foreach (DictionaryEntry parameter in pars)
            {
                XmlElement element = document.CreateElement((String)parameter.Key, xmlNamespace);
                element.InnerXml = ObjectToSoapXml(parameter.Value);
                method.AppendChild(element);
            }
            body.AppendChild(method);
            document.DocumentElement.AppendChild(body);
            return Encoding.UTF8.GetBytes(document.OuterXml);
        }

        /// <summary>
        /// Example: an Int32 of 5 serializes to an int element holding 5, so this returns "5"; for
        /// a class, the root's child elements are returned. A null value throws
        /// NullReferenceException at GetType.
        /// </summary>
        private static String ObjectToSoapXml(Object value)
        {
            // The value as the XML serializer writes it, without its own element.
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                XmlDocument document = new XmlDocument();
                document.LoadXml(writer.ToString());
                return document.DocumentElement.InnerXml;
            }
        }

        private static void SetWebRequest(HttpWebRequest request)
        {
            request.Credentials = CredentialCache.DefaultCredentials;
            // 10000 ms is 10 seconds for GetRequestStream and GetResponse; reading the reply
            // stream falls under ReadWriteTimeout instead.
            request.Timeout = 10000;
        }

        private static void WriteRequestData(HttpWebRequest request, Byte[] data)
        {
            // ContentLength must be set before GetRequestStream and must equal the bytes written;
            // closing the stream short of it throws.
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(data, 0, data.Length);
        }

        private static Byte[] EncodePars(Hashtable pars)
        {
            return Encoding.UTF8.GetBytes(ParsToString(pars));
        }

        /// <summary>
        /// Example: {a: "x y"} gives a=x%20y; two entries are joined by '&amp;', as a=1&amp;b=2 or
        /// b=2&amp;a=1. An empty table gives an empty string, and a null value throws at ToString.
        /// </summary>
        private static String ParsToString(Hashtable pars)
        {
            StringBuilder text = new StringBuilder();
            foreach (DictionaryEntry parameter in pars)
            {
                if (text.Length > 0)
                    text.Append('&');
                text.Append(UrlEncode(parameter.Key.ToString())).Append('=').Append(UrlEncode(parameter.Value.ToString()));
            }
            return text.ToString();
        }

        public static string UrlEncode(String str)
        {
            // EscapeDataString writes a space as %20, not '+', and leaves unreserved characters
            // such as - _ . ~ as they are.
            return Uri.EscapeDataString(str);
        }

        private static XmlDocument ReadXmlResponse(WebResponse response)
        {
            // The response is disposed once its whole body is read, which releases the connection;
            // the body is decoded as UTF-8 whatever charset the server declares.
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(reader.ReadToEnd());
                AddDeclaration(document);
                return document;
            }
        }

        private static void AddDeclaration(XmlDocument document)
        {
            // A declaration is added only when the document lacks one, so a second call adds
            // nothing.
            if (!(document.FirstChild is XmlDeclaration))
                document.InsertBefore(document.CreateXmlDeclaration("1.0", "utf-8", null), document.FirstChild);
        }
    }
}
