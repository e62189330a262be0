// The method implementation the sample process names (Tasks/MakeGreeting.xml: package bpexample, class GreetingMethod).
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.corefoundation.BODataProviderInterfaces;

namespace bpexample
{
    /// <summary>Makes "Hello, name" from its one input; an empty name is error 2.</summary>
    public class GreetingMethod : BOMethodStdImpl
    {
        /// <summary>
        /// Until run is called, results and messages are null and errorCode is 0.
        /// </summary>
        private object[] results;
        private int errorCode;
        private string[] messages;

        public void attachedOn(BOObject owner) { }

        public void detached() { }

        public void setExecutionContext(BOUserExeAccessContext ctx) { }

        public void run(object[] inputs)
        {
            // A missing first input, or one that is not a string, gives a null name and so takes
            // the error path, as an empty string does.
            string name = inputs.Length > 0 ? inputs[0] as string : null;
            if (string.IsNullOrEmpty(name))
            {
                errorCode = 2;
                messages = new string[] { "name is empty" };
                results = null;
                return;
            }
            // Success is code 1 with the single message "OK"; the one result is the greeting, e.g.
            // "Hello, Ann".
            errorCode = 1;
            messages = new string[] { "OK" };
            results = new object[] { "Hello, " + name };
        }

        public object[] getResults() { return results; }

        public int getErrorCode() { return errorCode; }

        public string[] getErrorMessages() { return messages; }

        public java.util.EventObject[] getEventsToSend() { return null; }

        public java.lang.Exception getExceptionToThrow() { return null; }
    }
}
