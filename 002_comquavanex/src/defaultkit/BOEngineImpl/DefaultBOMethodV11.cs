/*
 * Runs a business-object method as its XML prototype describes it. execute reads the first child
 * of the prototype's Implemented node and chooses a path by its tag. For Java11Implementation it
 * loads a BOMethodStdImpl class by package and class name and hands it to runStdImpl. For
 * PPRGenericWSImplementation it creates an object and invokes one public method on it by
 * reflection. That path feeds Inputs argument values in as parameters and stores the return value
 * in the first Outputs argument. getActionOnException searches the prototype's Exceptions list,
 * and newInstance makes copies bound to a user context.
 */
namespace com.quavanex.defaultkit.BOEngineImpl {
    using com.quavanex.BOInterfaces.BODataInterfaces;
    using com.quavanex.BOInterfaces.BODataInterfaces.context;
    using com.quavanex.BOInterfaces.BODataInterfaces.type;
    using com.quavanex.BOInterfaces.exception;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyxmlapp;
    using com.quavanex.corefoundation.BODataInterfaces;
    using com.quavanex.corefoundation.BODataProviderInterfaces;
    using com.quavanex.defaultkit.BOEngineImpl.type;
    using java.lang.reflect;
    
    
    /// <exclude/>
    [global::com.ms.vjsharp.cor.JavaInterfaces("2;com/quavanex/corefoundation/BODataInterfaces/BOMethod;com/quavanex/corefoundation/BODataInterfaces/BOExecutable;")]
    public partial class DefaultBOMethodV11 : DefaultBOObject, BOMethod, BOExecutable {
        
        /// <summary>
        /// This flag turns on one trace line per standard-implementation run, written to standard
        /// output.
        /// </summary>
        private bool BPTrace;
        
        public DefaultBOMethodV11(BOuid b_uid, string b_name) : 
                base(b_uid, b_name) {
            this.BPTrace = false;
            // The system property is read once per construction, and case does not matter. For
            // example, "TRUE" or "True" turns tracing on, while any other value or a missing
            // property leaves it off.
            string prop = global::java.lang.System.getProperty("BPTrace");
            if (((prop != null) 
                        && global::com.ms.vjsharp.lang.StringImpl.equals(global::com.ms.vjsharp.lang.StringImpl.toLowerCase(prop), "true"))) {
                this.BPTrace = true;
            }
        }
        
        /// <summary>
        /// Returns the action child of the errorcode whose code equals code, inside the exception
        /// whose uid equals _name. It returns null when there is no Exceptions node, no matching
        /// exception or no matching code.
        /// </summary>
        public virtual CATXMLNode getActionOnException(string _name, string code) {
            CATXMLNode exceptions;
            CATXMLNode[] listexceptions;
            int i;
            string LocalString;
            CATXMLNode action = null;
            exceptions = this.getChildNode(this._prototype, "Exceptions");
            if ((exceptions != null)) {
                listexceptions = this.getElements(exceptions, "exception");
                bool temp_bool = false;
                // The outer loop stops only after a code has matched. If an exception with the
                // right uid has no matching code, the search goes on to later exceptions that may
                // carry the same uid.
                for (i = 0; ((i < listexceptions.Length) 
                            && (temp_bool == false)); i = (i + 1)) {
                    LocalString = this.getAttributeValue(listexceptions[i], "uid");
                    if (((LocalString != null) 
                                && global::com.ms.vjsharp.lang.StringImpl.equals(LocalString, _name))) {
                        CATXMLNode[] ListCode = this.getElements(listexceptions[i], "errorcode");
                        // The inner loop does not stop at a match. If two errorcodes in one
                        // exception share a code, the later one's action is returned.
                        for (int j = 0; j < ListCode.Length; j = (j + 1)) {
                            LocalString = this.getAttributeValue(ListCode[j], "code");
                            if (((LocalString != null) 
                                        && global::com.ms.vjsharp.lang.StringImpl.equals(LocalString, code))) {
                                action = this.getChildNode(ListCode[j], "action");
                                temp_bool = true;
                            }
                        }
                    }
                }
            }
            return action;
        }
        
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
        public virtual BOResult execute(BOUserExeAccessContext ctx) {
            DefaultBOResult result = null;
            CATXMLNode impl;
            CATXMLNode kind;
            // The prototype must have an Implemented node whose first child names the
            // implementation kind. If either is missing, a BOExecutionException is thrown before
            // anything is instantiated.
            impl = this.getChildNode(this._prototype, "Implemented");
            if ((impl == null)) {
                throw new BOExecutionException(new BOException("Implement not defined"));
            }
            kind = impl.getFirstChild();
            if ((kind == null)) {
                throw new BOExecutionException(new BOException("Implementation type is not defined"));
            }
            // The cast requires the child node to be a CATXmlDefaultNode, because the tag is read
            // only through that type.
            if (global::com.ms.vjsharp.lang.StringImpl.equals(((CATXmlDefaultNode)(kind)).getTag(), "Java11Implementation")) {
                BOMethodStdImpl method = null;
                method = this.getMethodFromJava11Implementation(kind);
                if ((method != null)) {
                    result = this.executeStdImpl(ctx, method);
                }
            }
            else {
                if (global::com.ms.vjsharp.lang.StringImpl.equals(((CATXmlDefaultNode)(kind)).getTag(), "PPRGenericWSImplementation")) {
                    object[] proxy_method = null;
                    proxy_method = this.getProxyImplementation(kind);
                    // This relies on getProxyImplementation returning the target at index 0 and
                    // the Method at index 1.
                    result = this.executePPRGenericWS(ctx, proxy_method[0], ((Method)(proxy_method[1])));
                }
                else {
                    // Any other tag is rejected. The message includes the node's string form, not
                    // just its tag.
                    throw new BOExecutionException(new BOException("" + kind + " implementation not yet supported"));
                }
            }
            return result;
        }
        
        [global::com.ms.vjsharp.cor.JavaFlags(4)]
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
        public virtual BOMethodStdImpl getMethodFromJava11Implementation(CATXMLNode type) {
            BOMethodStdImpl method = null;
            CATXMLNode jt_packg;
            CATXMLNode jt_class;
            jt_packg = this.getChildNode(type, "package");
            if ((jt_packg == null)) {
                throw new BOExecutionException(new BOException("Package not defined"));
            }
            jt_class = this.getChildNode(type, "class");
            if ((jt_class == null)) {
                throw new BOExecutionException(new BOException("Class is not defined"));
            }
            string st_pack = this.getAttributeValue(jt_packg, "value");
            if (((st_pack == null) 
                        || (global::com.ms.vjsharp.lang.StringImpl.length(st_pack) == 0))) {
                throw new BOExecutionException(new BOException("package is not defined"));
            }
            string st_class = this.getAttributeValue(jt_class, "value");
            if (((st_class == null) 
                        || (global::com.ms.vjsharp.lang.StringImpl.length(st_class) == 0))) {
                throw new BOExecutionException(new BOException("class is not defined"));
            }
            try {
                // The fully qualified name is package + "." + class. For example, package "a.b"
                // and class "C" give "a.b.C".
                global::java.lang.Class java_class = global::java.lang.Class.forName(st_pack + "." + st_class);
                // The class needs an accessible no-argument constructor. The three caught
                // exceptions are wrapped with their message, but a failed cast to BOMethodStdImpl
                // is not caught here.
                method = ((BOMethodStdImpl)(java_class.newInstance()));
            }
            catch (global::java.lang.ClassNotFoundException e) {
                throw new BOExecutionException(e.getMessage(), e);
            }
            catch (global::java.lang.InstantiationException e) {
                throw new BOExecutionException(e.getMessage(), e);
            }
            catch (global::java.lang.IllegalAccessException e) {
                throw new BOExecutionException(e.getMessage(), e);
            }
            return method;
        }
        
        /// <summary>
        /// Runs a standard implementation on this instance: the Inputs arguments are its inputs and
        /// its results go to the Outputs arguments.
        /// </summary>
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
        public virtual DefaultBOResult executeStdImpl(BOUserExeAccessContext ctx, BOMethodStdImpl method) {
            // The trace line gives this method's uid and the implementation's class name.
            if (this.BPTrace) {
                global::java.lang.System.@out.println("#DefaultBOMethodV11# execute " + this.getBOuid().getAsString() + " with " + global::com.ms.vjsharp.lang.ObjectImpl.getClass(method).getName());
            }
            return this.runStdImpl(this._prototype, ctx, method);
        }
        
        /// <summary>
        /// The web-service operation named by the implementation: a new object of the class
        /// package.class (as for Java11Implementation) and its public method named by the
        /// operation child's value.
        /// </summary>
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
        public virtual object[] getProxyImplementation(CATXMLNode kind) {
            // The operation is checked first. Unlike the Java11 path, the package and class values
            // are not checked, so a missing value shows up as a failed class load.
            string operation = this.getAttributeValue(this.getChildNode(kind, "operation"), "value");
            if (((operation == null) 
                        || (global::com.ms.vjsharp.lang.StringImpl.length(operation) == 0))) {
                throw new BOExecutionException(new BOException("operation is not defined"));
            }
            object target;
            try {
                // Any exception from loading or instantiating the class is wrapped in
                // BOExecutionException with its message and cause.
                target = global::java.lang.Class.forName(this.getAttributeValue(this.getChildNode(kind, "package"), "value") + "." + this.getAttributeValue(this.getChildNode(kind, "class"), "value")).newInstance();
            }
            catch (global::java.lang.Exception e) {
                throw new BOExecutionException(e.getMessage(), e);
            }
            // Type.GetMethod looks up a public method by name only. If the name is overloaded it
            // throws AmbiguousMatchException instead of returning null.
            global::System.Reflection.MethodInfo info = target.GetType().GetMethod(operation);
            if ((info == null)) {
                throw new BOExecutionException(new BOException("Operation " + operation + " not found"));
            }
            return new object[] { target, new Method(info) };
        }
        
        /// <summary>
        /// Calls the operation with the Inputs arguments' values; its return value goes to the
        /// first Outputs argument. What the operation throws is the execution's exception.
        /// </summary>
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
        public virtual DefaultBOResult executePPRGenericWS(BOUserExeAccessContext ctx, object target, Method method) {
            // Arguments are matched to parameters by position in the prototype. When getElements
            // returns null, the operation is called with no arguments.
            CATXMLNode[] ins = this.getElements(this.getChildNode(this._prototype, "Inputs"), "argument");
            CATXMLNode[] outs = this.getElements(this.getChildNode(this._prototype, "Outputs"), "argument");
            object[] inputs = new object[((ins == null) ? 0 : ins.Length)];
            for (int i = 0; (i < inputs.Length); i = (i + 1)) {
                // Each argument is read by its uid under the XML scheme. For example, Inputs with
                // uids qty then price give inputs = [value of qty, value of price].
                inputs[i] = this.getAttributeValue(new StringBOuid("XML", this.getAttributeValue(ins[i], "uid")));
            }
            object value;
            try {
                value = method.invoke(target, inputs);
            }
            catch (global::java.lang.reflect.InvocationTargetException e) {
                // Unwraps to the exception the operation itself threw. If that is not a
                // java.lang.Exception, the InvocationTargetException itself is kept as the cause.
                global::java.lang.Exception cause = (e.getTargetException() as global::java.lang.Exception) ?? e;
                throw new BOExecutionException(cause.getMessage(), cause);
            }
            catch (global::System.ArgumentException e) {
                throw new BOExecutionException(new BOException(e.Message));
            }
            // Only the first Outputs argument receives the value; any others are left unchanged.
            // With no Outputs, the return value is dropped.
            if (((outs != null) && (outs.Length > 0))) {
                this.setAttributeValue(this._context, new StringBOuid("XML", this.getAttributeValue(outs[0], "uid")), value);
            }
            // The result carries no data of its own. Its source is this method's uid, and the
            // output is in the context set above.
            DefaultBOResult result = new DefaultBOResult(this);
            result.setSource(this.getBOuid());
            return result;
        }
        
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual BOForm getInputMask() {
            return null;
        }
        
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual BOForm getResultMask() {
            return null;
        }
        
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, string name) {
            DefaultBOMethodV11 copy = null;
            if ((uid != null)) {
                copy = new DefaultBOMethodV11(uid, name);
            }
            else {
                copy = new DefaultBOMethodV11(new DefaultBOuid(), name);
            }
            copy.setDescription(this.getDescription());
            if ((ctx != null)) {
                copy.setContext(ctx);
                copy.setFather(ctx, this.getFather(ctx));
                // Requires ctx to be a DefaultBOUserExeContext. The instance number is keyed on
                // this method's uid and its father, so each copy under the same father gets the
                // next number.
                copy.instanciate = ((DefaultBOUserExeContext)(ctx)).getNewInstanceNumber(this.getBOuid(), this.getFather(ctx));
            }
            else {
                // Without a context, the copy reuses this object's context and father, and its
                // instanciate value is not set here.
                copy.setContext(this._context);
                copy.setFather(this._context, this.getFather(this._context));
            }
            return copy;
        }
        
        [global::com.ms.vjsharp.cor.JavaFlags(4227077)]
        [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone() {
            // Returns a shallow copy through base.MemberwiseClone, so the copy shares every
            // reference field with this object.
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [global::com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
