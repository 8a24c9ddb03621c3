/*
 * Carries an application error as an exception with an integer code and, when the error came from
 * a request, its status code and the request and response XML documents. Every constructor chains
 * to the seven-argument one, which passes the message and inner exception to Exception and stores
 * the rest in read-only fields. Overloads that omit values leave the status code at 0 and the
 * documents and inner exception null. Enum codes are turned into their numeric value, and a
 * non-null source object sets Source to the result of its ClassName().
 */
using System;
using System.Xml;

namespace DALROTIX
{
    /// <summary>
    /// An error of the application: a code, a message, the class it came from and, for a
    /// QuickBooks request, the status code with the request and response documents.
    /// </summary>
    public class DALROTIXException : Exception
    {
        private int code;
        public int Code
        {
            get { return code; }
        }
        private int statusCode;
        public int StatusCode
        {
            get { return statusCode; }
        }
        private XmlDocument sourceDocument;
        public XmlDocument SourceDocument
        {
            get { return sourceDocument; }
        }
        private XmlDocument resultDocument;
        public XmlDocument ResultDocument
        {
            get { return resultDocument; }
        }

        public DALROTIXException(int code, string message)
            : this(null, code, message, 0, null, null, null)
        {
        }

        public DALROTIXException(int code, string message, Exception inner)
            : this(null, code, message, 0, null, null, inner)
        {
        }

        /// <summary>
        /// Convert.ToInt32 takes the enum's underlying value, so a member with value 3 gives Code
        /// 3. A null enum gives 0. An enum whose value lies outside the int range throws
        /// OverflowException before the exception object is built.
        /// </summary>
        public DALROTIXException(Enum code, string message, Exception inner)
            : this(null, Convert.ToInt32(code), message, 0, null, null, inner)
        {
        }

        public DALROTIXException(ICCRBaseObject source, int code, string message)
            : this(source, code, message, 0, null, null, null)
        {
        }

        public DALROTIXException(ICCRBaseObject source, int code, string message, Exception inner)
            : this(source, code, message, 0, null, null, inner)
        {
        }

        public DALROTIXException(ICCRBaseObject source, Enum code, string message, Exception inner)
            : this(source, Convert.ToInt32(code), message, 0, null, null, inner)
        {
        }

        public DALROTIXException(ICCRBaseObject source, int code, string message, int statusCode, XmlDocument sourceDocument, XmlDocument resultDocument)
            : this(source, code, message, statusCode, sourceDocument, resultDocument, null)
        {
        }

        public DALROTIXException(ICCRBaseObject source, int code, string message, int statusCode, XmlDocument sourceDocument, XmlDocument resultDocument, Exception inner)
            : base(message, inner)
        {
            this.code = code;
            this.statusCode = statusCode;
            this.sourceDocument = sourceDocument;
            this.resultDocument = resultDocument;
            // When source is null, Source keeps whatever Exception supplies by default.
            if (source != null)
            {
                Source = source.ClassName();
            }
        }
    }
}
