// Stand-in for the registry's PPRInfoFormatPrefs: how values are shown to the user: dates and booleans (message
// catalog PPRInfoFormatPrefs, keys true/false).
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBregistry.admin
{
    public class PPRInfoFormatPrefs
    {
        /// <summary>The date of a value: a java.util.Date, a CATDate, or a number of milliseconds; else null.</summary>
        public static CATDate toCATDate(CATSession iSession, object iValue)
        {
            if (iValue is CATDate d) return d;
            if (iValue is java.util.Date date) return new CATDate(date.getTime());
            if (iValue is java.lang.Long l) return new CATDate(l.longValue());
            return null;
        }

        /// <summary>The text shown for true or false.</summary>
        public static string getBooleanFormatNls(bool iValue, CATSession iSession)
        {
            string key = iValue ? "true" : "false";
            string text = iSession == null ? null : iSession.getMessageCatalog().get("PPRInfoFormatPrefs", key);
            return text ?? key;
        }
    }
}
