/*
 * Carries one conversion job through processing. The parsed request, the target conversion type,
 * the session and the matched format are fixed at construction. The request type, the converted
 * bytes and any ResponseException are filled in later through setters as the job proceeds. Nothing
 * is validated here, and callers read back exactly what they stored.
 */
using System;

using com.quavanex.catjsystem;
using com.quavanex.enovtranslationservices.utils;
using com.quavanex.enovtranslationservices.exceptions;

namespace com.quavanex.enovtranslationservices.msg
{
    public class ENOVTranslationRequest
    {
        private ENOVTranslationServicesParser TSParser;
        private SupportedFormat format;
        private String conversionType;
        private CATSession session;
        private sbyte[] results;

        /// <summary>
        /// Stays 0 until setRequestType is called.
        /// </summary>
        private int requestType;
        /// <summary>
        /// Null until a failure is recorded with setException. Results and exception are set
        /// independently, so both may be present at once.
        /// </summary>
        private ResponseException exception;

        public ENOVTranslationRequest(ENOVTranslationServicesParser parser, String convType, CATSession session, SupportedFormat format)
        {
            TSParser = parser;
            conversionType = convType;
            this.session = session;
            exception = null;
            this.format = format;
        }

        public virtual String getConversionType()
        {
            return conversionType;
        }

        public virtual CATSession getSession()
        {
            return session;
        }

        public virtual ENOVTranslationServicesParser getTSParser()
        {
            return TSParser;
        }

        public virtual sbyte[] getResults()
        {
            return results;
        }

        public virtual void setResults(sbyte[] results)
        {
            this.results = results;
        }

        /// <summary>
        /// Reads the Id element through the parser. When no parser was given, it returns null
        /// rather than a string.
        /// </summary>
        public override String ToString()
        {
            if (TSParser != null)
                return "Request for " + TSParser.getId() + " ; converting to " + conversionType;
            return null;
        }

        public virtual int getRequestType()
        {
            return requestType;
        }

        public virtual void setRequestType(int requestType)
        {
            this.requestType = requestType;
        }

        public virtual ResponseException getException()
        {
            return exception;
        }

        public virtual void setException(ResponseException exception)
        {
            this.exception = exception;
        }

        public virtual SupportedFormat getFormat()
        {
            return format;
        }
    }
}
