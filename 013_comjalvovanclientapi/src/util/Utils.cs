/*
 * Holds one marker value per data type, and isNull tests an object against the marker for its
 * runtime class. Only the Boolean, Byte, Date, Double, Integer, Long and Short markers are
 * consulted by isNull. The date marker is handed out as a fresh copy through getNullDate.
 */
using java.lang;
using java.util;


namespace com.jalvovan.client.api.util
{
    public partial class Utils
    {

        /// <summary> OBJECT</summary>
        private static System.Object NULL_PTR;

        /// <summary> BYTE</summary>
        private static Byte NULL_BYTE = new Byte(Byte.MIN_VALUE);

        /// <summary> INT_16</summary>
        private static Short NULL_Short = new Short(Short.MIN_VALUE);

        /// <summary> INT_32</summary>
        private static Integer NULL_INTEGER = new Integer(Integer.MIN_VALUE);

        /// <summary> INT_64</summary>
        private static Long NULL_UInt32 = new Long(Long.MIN_VALUE);

        /// <summary> EFF_DT_FROM</summary>
        private static Double NULL_EFF_DT_FROM = new Double(-1.7976931348623157E308);

        /// <summary> EFF_DT_UNTIL</summary>
        private static Double NULL_EFF_DT_UNTIL = new Double(-1.7976931348623157E308);

        /// <summary> TIME</summary>
        private static Double NULL_TIME = new Double(-1.7976931348623157E308);

        /// <summary> TIMESTAMP</summary>
        private static Double NULL_TIMESTAMP = new Double(-1.7976931348623157E308);

        /// <summary> MLS</summary>
        private static Double NULL_RelTimeStamp = new Double(-1.7976931348623157E308);

        /// <summary> FLOAT</summary>
        private static Double NULL_DOUBLE = new Double(-1.7976931348623157E308);

        /// <summary> CHAR</summary>
        private static char NULL_CHAR;

        /// <summary> WIDECHAR</summary>
        private static char NULL_WIDECHAR;

        /// <summary> BLOB</summary>
        private static char NULL_BLOB;

        /// <summary> MEMO</summary>
        private static char NULL_MEMO;

        /// <summary> MONEY</summary>
        private static int NULL_MONEY;

        /// <summary> OBJ_ID</summary>
        private static int NULL_OBJ_ID;

        /// <summary> BOOLEAN</summary>
        private static Boolean NULL_BOOLEAN = new Boolean(false);

        /// <summary> OBJ_TYPE</summary>
        private static System.Object NULL_OBJECT;

        /// <summary> PTR</summary>
        private static System.Object NULL_Pointer;

        /// <summary> URL</summary>
        private static string NULL_URL = "";

        /// <summary> HTML</summary>
        private static string NULL_HTML = "";

        /// <summary> DATE</summary>
        private static Date NULL_DATE = new Date(-2209161600000L);

        /// <summary>
        /// Checks in a fixed order, and a null reference counts as null. Boolean, Byte, Double,
        /// Integer, Long and Short match only their exact class and are compared by value with
        /// their marker, so false counts as null for Boolean and Integer.MIN_VALUE does for
        /// Integer.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static bool isNull(System.Object @object)
        {
            if (@object == null)
                return true;
            // c holds the exact runtime class, which is compared by reference with each boxed Java
            // type below.
            Class c = com.ms.vjsharp.lang.ObjectImpl.getClass(@object);
            if (c == Class.FromType(typeof(Boolean)))
                return NULL_BOOLEAN.Equals(@object);
            if (c == Class.FromType(typeof(Byte)))
                return NULL_BYTE.Equals(@object);
            // Date is matched with isAssignableFrom, so subclasses of java.util.Date are also
            // compared, using equals on a fresh copy of the marker.
            if (Class.FromType(typeof(Date)).isAssignableFrom(com.ms.vjsharp.lang.ObjectImpl.getClass(@object)))
                return Utils.getNullDate().Equals(@object);
            if (c == Class.FromType(typeof(Double)))
                return NULL_DOUBLE.Equals(@object);
            if (c == Class.FromType(typeof(Integer)))
                return NULL_INTEGER.Equals(@object);
            if (c == Class.FromType(typeof(Long)))
                return NULL_UInt32.Equals(@object);
            if (c == Class.FromType(typeof(Short)))
                return NULL_Short.Equals(@object);
            // The reference was already tested at the start, so every string, empty or not, gets
            // false here.
            if (c == Class.FromType(typeof(string)))
            {
                bool c2;
                if (@object != null)
                    c2 = false;
                else
                    c2 = true;
                return c2;
            }
            // Any other class, such as Float or Character, is never treated as null.
            return false;
        }

        /// <summary>
        /// The null date marker, 1899-12-30T00:00:00Z (day zero of the engine's COM dates); a new
        /// copy each time, so callers cannot change the marker.
        /// </summary>
        public static Date getNullDate()
        {
            return new Date(NULL_DATE.getTime());
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            System.Object o = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
