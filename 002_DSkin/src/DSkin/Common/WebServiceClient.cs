using System;
using System.Collections;
using System.Net;
using System.Xml;

namespace DSkin.Common
{
    /// <summary>
    /// Static helpers for calling web services over POST, GET and SOAP.
    /// </summary>
    public class WebServiceClient
    {
        /// <summary>
        /// Shared across all calls and threads. Hashtable allows many readers but only one writer
        /// at a time.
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
        /// The Pars keys and values supply the request parameters for the named method.
        /// </summary>
        public static XmlDocument QueryPostWebService(String URL, String MethodName, Hashtable Pars)
        {
            return null;
        }

        public static XmlDocument QueryGetWebService(String URL, String MethodName, Hashtable Pars)
        {
            return null;
        }

        public static XmlDocument QuerySoapWebService(String URL, String MethodName, Hashtable Pars)
        {
            return null;
        }

        /// <summary>
        /// The namespace is passed in so the SOAP envelope can qualify the method element.
        /// </summary>
        private static XmlDocument QuerySoapWebServiceWithNamespace(String url, String methodName, Hashtable pars, String xmlNamespace)
        {
            return null;
        }

        /// <summary>
        /// Results are meant to be keyed by URL in namespaceCache, so each service's namespace need
        /// not be fetched again.
        /// </summary>
        private static String GetNamespace(String url)
        {
            return null;
        }

        /// <summary>
        /// The SOAP body is built as bytes, ready to write to the request stream.
        /// </summary>
        private static Byte[] CreateSoapBody(Hashtable pars, String xmlNamespace, String methodName)
        {
            return null;
        }

        private static String ObjectToSoapXml(Object value)
        {
            return null;
        }

        private static void SetWebRequest(HttpWebRequest request)
        {
        }

        /// <summary>
        /// The request's content length should match data.Length before the stream is written.
        /// </summary>
        private static void WriteRequestData(HttpWebRequest request, Byte[] data)
        {
        }

        private static Byte[] EncodePars(Hashtable pars)
        {
            return null;
        }

        private static String ParsToString(Hashtable pars)
        {
            return null;
        }

        /// <summary>
        /// Encoding here keeps reserved characters in parameter values from breaking the query or
        /// form body.
        /// </summary>
        public static string UrlEncode(String str)
        {
            return null;
        }

        private static XmlDocument ReadXmlResponse(WebResponse response)
        {
            return null;
        }

        /// <summary>
        /// This adds an XML declaration to the document when it is missing one.
        /// </summary>
        private static void AddDeclaration(XmlDocument document)
        {
        }
    }
}
