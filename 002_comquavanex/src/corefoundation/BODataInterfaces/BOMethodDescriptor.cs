/*
 * Describes a method entry in the catalog: its text metadata, implementation language and class
 * name, its input and result arguments, and the error codes, messages and exceptions it declares,
 * each held in a plain record nested in the interface.
 */
using System;
using java.lang;
using com.quavanex.BOInterfaces.exception;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: 
    // This interface defines methods to retrieve method implementation and method description located in catalog
    public interface BOMethodDescriptor
    {
        /// <summary>
        /// One input or result slot; ToString shows name, alias, uid and datatype but leaves out
        /// the comment.
        /// </summary>
        public class Argument
        {
            public String name;
            public String alias;
            public String uid;
            public String datatype;
            public String comment;
            
            public override String ToString() { return "Argument(" + name + "/" + alias + "/" + uid + "/" + datatype + ")"; }
        }

        /// <summary>
        /// Pairs a symbolic error name with its numeric code.
        /// </summary>
        public class ErrorCode
        {
            public String name;
            public int code;
            public String comment;
            
            public override String ToString() { return "ErrorCode(" + name + "/" + code + ")"; }
        }

        public class ErrorMsg
        {
            public String name;
            public String msg;
            public String comment;
            
            public override String ToString() { return "ErrorMsg(" + name + "/" + msg + ")"; }
        }

        /// <summary>
        /// Links an error name to a Java exception object; ToString calls exct.ToString(), so exct
        /// must be set before the record is printed.
        /// </summary>
        public class ErrorException
        {
            public String name;
            public java.lang.Exception exct;
            public String comment;
            
            public override String ToString() { return "ErrorException(" + name + "/" + exct.ToString() + ")"; }
        }

        String getXMLDescription();

        String getName();

        String getPath();

        String getComment();

        String getDocComment();

        String getImplementationLanguage();

        String getImplementationClassName();

        /// <summary>
        /// Inputs and results share the Argument record, so both are described by the same fields.
        /// </summary>
        Argument[] getInputsDefinition();

        Argument[] getResultsDefinition();

        ErrorCode[] getDefinedErrorCodes();

        ErrorMsg[] getDefinedErrorMessages();

        ErrorException[] getDefinedExceptions();

        String[] getOwnerTypes();
    }
}
