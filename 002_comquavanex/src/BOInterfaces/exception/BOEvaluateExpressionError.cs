using System;

namespace com.quavanex.BOInterfaces.exception
{
    // Description: exception thrown when a filter or condition expression cannot be evaluated
    public class BOEvaluateExpressionError : java.lang.Exception
    {
        public BOEvaluateExpressionError(String mes) : base(mes) { }
    }
}
