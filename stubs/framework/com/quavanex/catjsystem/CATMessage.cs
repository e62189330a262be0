// Stand-in for the framework's CATMessage: parameter substitution in message texts, where /p1, /p2, ... stand
// for the first, second, ... parameter.
namespace com.quavanex.catjsystem
{
    public class CATMessage
    {
        public static string replaceParameters(string text, java.util.Vector parameters)
        {
            if (text == null || parameters == null) return text;
            for (int i = parameters.size(); i >= 1; i--)
                text = text.Replace("/p" + i, java.lang.StringBuffer.valueOf(parameters.elementAt(i - 1)));
            return text;
        }

        public static string replaceParameters(string text, string parameter)
        {
            return text == null || parameter == null ? text : text.Replace("/p1", parameter);
        }
    }
}
