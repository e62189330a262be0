/*
 * Holds the description of one business-object method: its path and name, its two comments, its
 * implementation language and class, and six lists for owner types, inputs, results, error codes,
 * error messages and exceptions. Each setter copies the given array into a new Vector. Each list
 * getter copies its Vector back into a new typed array, so the caller and the descriptor never
 * share an array. getXMLDescription reads everything through those getters and renders it as XML.
 * The fields are public, so code can also change the lists directly without either copy.
 */
namespace com.quavanex.defaultkit.BOEngineImpl {
    using com.quavanex.corefoundation.BODataInterfaces;
    
    
    /// <exclude/>
    [global::com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BODataInterfaces/BOMethodDescriptor;")]
    public class DefaultBOMethodDescriptor : BOMethodDescriptor {
        
        private const string XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public string path;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public string name;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public string comment;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public string doccomment;
        
        /// <summary>
        /// ownerTypes holds strings. The other five Vectors hold the element type their getter
        /// casts to. An element of another type added through a public field makes that getter fail
        /// on its cast.
        /// </summary>
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public global::java.util.Vector ownerTypes;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public string implementationLang;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public string implementationClassName;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public global::java.util.Vector errorCodes;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public global::java.util.Vector errorMsgs;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public global::java.util.Vector exceptions;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public global::java.util.Vector inputs;
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        public global::java.util.Vector results;
        
        /// <summary>
        /// Every list starts empty, so each list getter returns a zero-length array before any
        /// setter runs. The strings start as null until their setters are called.
        /// </summary>
        public DefaultBOMethodDescriptor() {
            this.path = null;
            this.name = null;
            this.comment = null;
            this.doccomment = null;
            this.ownerTypes = new global::java.util.Vector();
            this.implementationLang = null;
            this.implementationClassName = null;
            this.errorCodes = new global::java.util.Vector();
            this.errorMsgs = new global::java.util.Vector();
            this.exceptions = new global::java.util.Vector();
            this.inputs = new global::java.util.Vector();
            this.results = new global::java.util.Vector();
        }
        
        public virtual string getComment() {
            return this.comment;
        }
        
        public virtual string getDocComment() {
            return this.doccomment;
        }
        
        public virtual string getName() {
            return this.name;
        }
        
        public virtual string getPath() {
            return this.path;
        }
        
        /// <summary>
        /// Builds a new array of the Vector's size and fills it in insertion order. Each call
        /// returns a fresh array, but its elements are the same ErrorCode objects the Vector holds,
        /// so changing one element's fields also changes the descriptor.
        /// </summary>
        public virtual BOMethodDescriptor.ErrorCode[] getDefinedErrorCodes() {
            int count = this.errorCodes.size();
            if ((count < 0)) {
                throw new global::java.lang.NegativeArraySizeException();
            }
            BOMethodDescriptor.ErrorCode[] codes = new BOMethodDescriptor.ErrorCode[count];
            for (int i = 0; (i < codes.Length); i = (i + 1)) {
                codes[i] = ((BOMethodDescriptor.ErrorCode)(this.errorCodes.elementAt(i)));
            }
            return codes;
        }
        
        public virtual BOMethodDescriptor.ErrorMsg[] getDefinedErrorMessages() {
            int count = this.errorMsgs.size();
            if ((count < 0)) {
                throw new global::java.lang.NegativeArraySizeException();
            }
            BOMethodDescriptor.ErrorMsg[] codes = new BOMethodDescriptor.ErrorMsg[count];
            for (int i = 0; (i < codes.Length); i = (i + 1)) {
                codes[i] = ((BOMethodDescriptor.ErrorMsg)(this.errorMsgs.elementAt(i)));
            }
            return codes;
        }
        
        /// <summary>
        /// Works the same way as the other list getters. The ErrorException objects are returned as
        /// they are, including any null exct inside them.
        /// </summary>
        public virtual BOMethodDescriptor.ErrorException[] getDefinedExceptions() {
            int count = this.exceptions.size();
            if ((count < 0)) {
                throw new global::java.lang.NegativeArraySizeException();
            }
            BOMethodDescriptor.ErrorException[] excts = new BOMethodDescriptor.ErrorException[count];
            for (int i = 0; (i < excts.Length); i = (i + 1)) {
                excts[i] = ((BOMethodDescriptor.ErrorException)(this.exceptions.elementAt(i)));
            }
            return excts;
        }
        
        public virtual string getImplementationClassName() {
            return this.implementationClassName;
        }
        
        public virtual string getImplementationLanguage() {
            return this.implementationLang;
        }
        
        /// <summary>
        /// Copies in order with duplicates kept. For example, after setOwnerTypes(["A","B","A"])
        /// this returns a new three-element array ["A","B","A"].
        /// </summary>
        public virtual string[] getOwnerTypes() {
            int count = this.ownerTypes.size();
            if ((count < 0)) {
                throw new global::java.lang.NegativeArraySizeException();
            }
            string[] iownertypes = new string[count];
            for (int i = 0; (i < iownertypes.Length); i = (i + 1)) {
                iownertypes[i] = ((string)(this.ownerTypes.elementAt(i)));
            }
            return iownertypes;
        }
        
        public virtual BOMethodDescriptor.Argument[] getInputsDefinition() {
            int count = this.inputs.size();
            if ((count < 0)) {
                throw new global::java.lang.NegativeArraySizeException();
            }
            BOMethodDescriptor.Argument[] iinputs = new BOMethodDescriptor.Argument[count];
            for (int i = 0; (i < iinputs.Length); i = (i + 1)) {
                iinputs[i] = ((BOMethodDescriptor.Argument)(this.inputs.elementAt(i)));
            }
            return iinputs;
        }
        
        /// <summary>
        /// Reads the results Vector. getXMLDescription writes these arguments under the Outputs
        /// tag, not under a Results tag.
        /// </summary>
        public virtual BOMethodDescriptor.Argument[] getResultsDefinition() {
            int count = this.results.size();
            if ((count < 0)) {
                throw new global::java.lang.NegativeArraySizeException();
            }
            BOMethodDescriptor.Argument[] iresults = new BOMethodDescriptor.Argument[count];
            for (int i = 0; (i < iresults.Length); i = (i + 1)) {
                iresults[i] = ((BOMethodDescriptor.Argument)(this.results.elementAt(i)));
            }
            return iresults;
        }
        
        public virtual void setComment(string comment) {
            this.comment = comment;
        }
        
        public virtual void setDocComment(string comment) {
            this.doccomment = comment;
        }
        
        public virtual void setImplementationClassName(string classname) {
            this.implementationClassName = classname;
        }
        
        public virtual void setImplementationLanguage(string lang) {
            this.implementationLang = lang;
        }
        
        public virtual void setName(string name) {
            this.name = name;
        }
        
        public virtual void setPath(string path) {
            this.path = path;
        }
        
        /// <summary>
        /// Replaces the Vector rather than clearing it, so arrays returned earlier by the getter
        /// are left unchanged. The elements are added in array order. A null array fails on
        /// codes.Length after the field has already been reset to an empty Vector.
        /// </summary>
        public virtual void setDefinedErrorCodes(BOMethodDescriptor.ErrorCode[] codes) {
            this.errorCodes = new global::java.util.Vector();
            for (int i = 0; (i < codes.Length); i = (i + 1)) {
                this.errorCodes.addElement(codes[i]);
            }
        }
        
        public virtual void setDefinedErrorMessages(BOMethodDescriptor.ErrorMsg[] msgs) {
            this.errorMsgs = new global::java.util.Vector();
            for (int i = 0; (i < msgs.Length); i = (i + 1)) {
                this.errorMsgs.addElement(msgs[i]);
            }
        }
        
        public virtual void setDefinedExceptions(BOMethodDescriptor.ErrorException[] excts) {
            this.exceptions = new global::java.util.Vector();
            for (int i = 0; (i < excts.Length); i = (i + 1)) {
                this.exceptions.addElement(excts[i]);
            }
        }
        
        public virtual void setInputsDefinition(BOMethodDescriptor.Argument[] inputs) {
            this.inputs = new global::java.util.Vector();
            for (int i = 0; (i < inputs.Length); i = (i + 1)) {
                this.inputs.addElement(inputs[i]);
            }
        }
        
        public virtual void setResultsDefinition(BOMethodDescriptor.Argument[] results) {
            this.results = new global::java.util.Vector();
            for (int i = 0; (i < results.Length); i = (i + 1)) {
                this.results.addElement(results[i]);
            }
        }
        
        /// <summary>
        /// Follows the same replace-then-fill pattern as the other list setters. Entries are
        /// neither checked nor deduplicated, and a null entry is stored as given.
        /// </summary>
        public virtual void setOwnerTypes(string[] iownertypes) {
            this.ownerTypes = new global::java.util.Vector();
            for (int i = 0; (i < iownertypes.Length); i = (i + 1)) {
                this.ownerTypes.addElement(iownertypes[i]);
            }
        }
        
        /// <summary>
        /// The catalog description of the method as an XML document: its names, comments and
        /// implementation, then its owner types, inputs, results, error codes, error messages and
        /// exceptions. Values are written as given, without escaping.
        /// </summary>
        public virtual string getXMLDescription() {
            // The output starts with the UTF-8 XML prolog, and every element after it ends with
            // CRLF.
            global::java.lang.StringBuffer xml = new global::java.lang.StringBuffer(XML_HEADER);
            // In C# string concatenation a null field becomes empty text. An unset name therefore
            // gives name="" and never the word null.
            xml.append("<BOMethodDescriptor name=\"" + this.name + "\" path=\"" + this.path + "\">\r\n");
            xml.append("<comment value=\"" + this.comment + "\"/>\r\n");
            xml.append("<doccomment value=\"" + this.doccomment + "\"/>\r\n");
            xml.append("<implementation language=\"" + this.implementationLang + "\" class=\"" + this.implementationClassName + "\"/>\r\n");
            // Reading through getOwnerTypes works on a snapshot array, so the Vector is not walked
            // directly.
            string[] owners = this.getOwnerTypes();
            for (int i = 0; (i < owners.Length); i = (i + 1)) {
                xml.append("<ownertype value=\"" + owners[i] + "\"/>\r\n");
            }
            // Both wrappers are always written. With no arguments the output still contains an
            // empty <Inputs> element and an empty <Outputs> element.
            this.appendArguments(xml, "Inputs", this.getInputsDefinition());
            this.appendArguments(xml, "Outputs", this.getResultsDefinition());
            BOMethodDescriptor.ErrorCode[] codes = this.getDefinedErrorCodes();
            for (int i = 0; (i < codes.Length); i = (i + 1)) {
                // Each field is concatenated through its string form. One error code therefore
                // gives one self-closing errorcode element holding its name, code and comment.
                xml.append("<errorcode name=\"" + codes[i].name + "\" code=\"" + codes[i].code + "\" comment=\"" + codes[i].comment + "\"/>\r\n");
            }
            BOMethodDescriptor.ErrorMsg[] msgs = this.getDefinedErrorMessages();
            for (int i = 0; (i < msgs.Length); i = (i + 1)) {
                xml.append("<errormsg name=\"" + msgs[i].name + "\" msg=\"" + msgs[i].msg + "\" comment=\"" + msgs[i].comment + "\"/>\r\n");
            }
            BOMethodDescriptor.ErrorException[] excts = this.getDefinedExceptions();
            for (int i = 0; (i < excts.Length); i = (i + 1)) {
                // The class attribute is the full .NET type name of the exception object's runtime
                // type. When exct is null the attribute is empty, because the null concatenates as
                // empty text.
                string exct = ((excts[i].exct == null) ? null : excts[i].exct.GetType().FullName);
                xml.append("<exception name=\"" + excts[i].name + "\" class=\"" + exct + "\" comment=\"" + excts[i].comment + "\"/>\r\n");
            }
            xml.append("</BOMethodDescriptor>\r\n");
            return xml.ToString();
        }
        
        /// <summary>
        /// Writes the opening tag, then one argument element per entry in array order with its uid,
        /// name, alias, datatype and comment, then the closing tag.
        /// </summary>
        private void appendArguments(global::java.lang.StringBuffer xml, string tag, BOMethodDescriptor.Argument[] args) {
            xml.append("<" + tag + ">\r\n");
            for (int i = 0; (i < args.Length); i = (i + 1)) {
                xml.append("<argument uid=\"" + args[i].uid + "\" name=\"" + args[i].name + "\" alias=\"" + args[i].alias + "\" datatype=\"" + args[i].datatype + "\" comment=\"" + args[i].comment + "\"/>\r\n");
            }
            xml.append("</" + tag + ">\r\n");
        }
        
        [global::com.ms.vjsharp.cor.JavaFlags(4227077)]
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            // The copy is shallow: the clone shares the same Vectors and strings as this
            // descriptor. A setter called on either one replaces that object's Vector, so only
            // that call stops the sharing.
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [global::com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
