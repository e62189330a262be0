/*
 * Formats java.util.Date values as ISO 8601 date, time and timestamp text, and parses such text
 * back, handling a trailing Z or a ±HH:mm offset when parsing. Every format call and most parse
 * calls share one static SimpleDateFormat, and each of those methods sets its pattern first, so no
 * call relies on the pattern a previous call left. The is… methods are loose shape checks on the
 * positions of dashes, colons and dots. isISO8601DateTimeString splits its input at 'T' and hands
 * the two halves to the date and time checks.
 */
using System;
using java.text;
using java.util;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.embeddedscripts.soap {
  public class DateTimeUtils {

    #region Field Members

    /// <summary>
    /// Built from const patterns declared after it, which works because const values are fixed at
    /// compile time. The result is "yyyy-MM-dd'T'HH:mm:ss.SSS", where the quotes make T a literal.
    /// </summary>
    public static readonly String ISO8601_TIMESTAMP_PATTERN = ISO8601_DATE_PATTERN + "'T'" + ISO8601_TIME_PATTERN;
    public const string ISO8601_DATE_PATTERN = "yyyy-MM-dd";
    public const string ISO8601_TIME_PATTERN = "HH:mm:ss.SSS";
    public const string ISO8601_UTC_BEHIND_PATTERN = "-HH:mm";
    public const string ISO8601_UTC_AHEAD_PATTERN = "+HH:mm";
    public const string ISO8601_UTC_ZERO_PATTERN = "'Z'";
    /// <summary>
    /// Shared by several methods. Its pattern persists between calls, and it parses in the default
    /// time zone.
    /// </summary>
    private static readonly SimpleDateFormat formatter = new SimpleDateFormat();

    #endregion // Field Members
    #region Implementation

    public static System.String dateToISO8601String(Date date) {
      formatter.applyPattern(ISO8601_DATE_PATTERN);
      return ((DateFormat) formatter).format(date);
    }

    public static System.String timeStampToISO8601String(Date timeStamp) {
      formatter.applyPattern(ISO8601_TIMESTAMP_PATTERN);
      return ((DateFormat) formatter).format(timeStamp);
    }

    public static System.String timeToISO8601String(Date time) {
      formatter.applyPattern(ISO8601_TIME_PATTERN);
      return ((DateFormat) formatter).format(time);
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public static Date ISO8601StringToDate(System.String dateString) {
      formatter.applyPattern(ISO8601_DATE_PATTERN);
      return ((DateFormat) formatter).parse(dateString);
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public static Date ISO8601StringToTime(System.String timeString) {
      Date parsedDate;
      String utcPattern = getExtendedPattern(timeString);
      if (utcPattern == ISO8601_UTC_ZERO_PATTERN) {
        SimpleDateFormat utcFormatter = new SimpleDateFormat(ISO8601_TIME_PATTERN + ISO8601_UTC_ZERO_PATTERN);
        // A separate formatter is built for Z so that switching to UTC does not change the time
        // zone of the shared formatter that the other methods use.
        utcFormatter.setTimeZone(java.util.TimeZone.getTimeZone("UTC"));
        return utcFormatter.parse(timeString);
      } else {
        // DateFormat.parse reads from the start and ignores trailing text, so any offset is
        // skipped here and applied afterwards through the calendar.
        formatter.applyPattern(ISO8601_TIME_PATTERN);
        parsedDate = ((DateFormat) formatter).parse(timeString);
      }
      Calendar calendar = new GregorianCalendar();
      calendar.setTime(parsedDate);
      int length = timeString.Length;
      // The offset digits are read from fixed places at the end of the text. For
      // "12:00:00.000-05:30" (length 18), the hours "05" start at 13 and the minutes "30" at 16,
      // and the calendar moves back 5 hours and 30 minutes. A "+" offset moves it forward instead.
      if (utcPattern.StartsWith("-", StringComparison.Ordinal)) {
        roll(calendar, Calendar.HOUR, false, java.lang.Integer.parseInt(timeString.Substring(length - 5, 2)));
        roll(calendar, Calendar.MINUTE, false, java.lang.Integer.parseInt(timeString.Substring(length - 2)));
      } else if (utcPattern.StartsWith("+", StringComparison.Ordinal)) {
        roll(calendar, Calendar.HOUR, true, java.lang.Integer.parseInt(timeString.Substring(length - 5, 2)));
        roll(calendar, Calendar.MINUTE, true, java.lang.Integer.parseInt(timeString.Substring(length - 2)));
      }
      // With no recognised suffix both branches are skipped and the parsed local time is returned
      // unchanged.
      return calendar.getTime();
    }

    [vjco::JavaFlags(0x8)]
    public static void roll(Calendar c, int field, Boolean /*bool*/ up, int amount) {
      for (int i = 0; i < amount; i++)
        c.add(field, up ? 1 : -1);
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public static Date ISO8601StringToTimeStamp(System.String timeStampString) {
      Date parsedDate;
      String utcPattern = getExtendedPattern(timeStampString);
      if (utcPattern == ISO8601_UTC_ZERO_PATTERN) {
        SimpleDateFormat utcFormatter = new SimpleDateFormat(ISO8601_TIMESTAMP_PATTERN + ISO8601_UTC_ZERO_PATTERN);
        utcFormatter.setTimeZone(java.util.TimeZone.getTimeZone("UTC"));
        return utcFormatter.parse(timeStampString);
      } else {
        formatter.applyPattern(ISO8601_TIMESTAMP_PATTERN);
        parsedDate = ((DateFormat) formatter).parse(timeStampString);
      }
      Calendar calendar = new GregorianCalendar();
      calendar.setTime(parsedDate);
      int length = timeStampString.Length;
      if (utcPattern.StartsWith("-", StringComparison.Ordinal)) {
        roll(calendar, Calendar.HOUR, false, java.lang.Integer.parseInt(timeStampString.Substring(length - 5, 2)));
        roll(calendar, Calendar.MINUTE, false, java.lang.Integer.parseInt(timeStampString.Substring(length - 2)));
      } else if (utcPattern.StartsWith("+", StringComparison.Ordinal)) {
        roll(calendar, Calendar.HOUR, true, java.lang.Integer.parseInt(timeStampString.Substring(length - 5, 2)));
        roll(calendar, Calendar.MINUTE, true, java.lang.Integer.parseInt(timeStampString.Substring(length - 2)));
      }
      return calendar.getTime();
    }

    /**
     * Does the given string ends with a Z or ends 
     * with the format - or + following by 4 digits?
     * @param timeString - the string to examine
     * @return One of: ISO8601_UTC_ZERO_PATTERN, ISO8601_UTC_AHEAD_PATTERN,
     *                 ISO8601_UTC_BEHIND_PATTERN or "" if nothing found.
     */
    public static System.String getExtendedPattern(System.String timeString) {
      int size;
      if (timeString.EndsWith("Z", StringComparison.Ordinal))
        return ISO8601_UTC_ZERO_PATTERN;
      size = timeString.Length;
      // The Z check runs first, so text ending in Z never reaches these tests. For
      // "12:00:00.000+05:30" (length 18), the last '+' is at 12 (18-6) and the last ':' is at 15
      // (18-3), which gives the ahead pattern.
      if ((timeString.LastIndexOf('-') == (size - 6)) && (timeString.LastIndexOf(':') == (size - 3)))
        return ISO8601_UTC_BEHIND_PATTERN;
      if ((timeString.LastIndexOf('+') == (size - 6)) && (timeString.LastIndexOf(':') == (size - 3)))
        return ISO8601_UTC_AHEAD_PATTERN;
      return "";

    }

    /**
     * Does the given String look like ISO8601 date?
     * @param someString - the string to examine
     * @return True if the given string complies with date format, of 
     *         ISO8601, false otherwise 
     */
    public static Boolean /*bool*/ isISO8601DateString(System.String someString) {
      int i = someString.IndexOf('-');

      // Only lengths and dash positions are checked, never digits. For example, "12-3-45" has
      // length 7, within 5 to 10, its first dash at 2 and the next at 4 (2+2), so it passes.
      if ((someString.Length <= (ISO8601_DATE_PATTERN.Length)) &&
          (someString.Length >= (ISO8601_DATE_PATTERN.Length - 5)) &&
          (i <= 4) && (i > 0) &&
          (someString.IndexOf('-', i + 1) == (i + 3) || someString.IndexOf('-', i + 1) == (i + 2)))
        return true;
      return false;
    }

    /**
     * Does the given String look like ISO8601 time?
     * @param someString - the string to examine
     * @return True if the given string complies with time format, of 
     *         ISO8601, false otherwise 
     */
    public static Boolean /*bool*/ isISO8601TimeString(System.String someString) {
      int firstPos, secondPos;
      // Accepts a length of 7 to 21. It also requires a leading sign, a trailing Z or a trailing
      // offset, so plain "12:00:00.000" is rejected.
      if ((someString.Length <= (ISO8601_TIME_PATTERN.Length + ISO8601_UTC_ZERO_PATTERN.Length + ISO8601_UTC_AHEAD_PATTERN.Length)) &&
          (someString.Length >= (ISO8601_TIME_PATTERN.Length - 5))) {
        if (someString.StartsWith("-", StringComparison.Ordinal) || someString.StartsWith("+", StringComparison.Ordinal) || someString.EndsWith("Z", StringComparison.Ordinal) || getExtendedPattern(someString) != "") {
          // "12:00:00.000Z" has colons at 2 and 5 and its dot at 8, each two or three places past
          // the one before, so it passes; "1:2:3.4Z" passes the same way.
          firstPos = someString.IndexOf(':');
          if ((firstPos == 2) || (firstPos == 1)) {
            secondPos = someString.IndexOf(':', (firstPos + 1));
            if ((secondPos == (firstPos + 2)) || (secondPos == (firstPos + 3))) {
              firstPos = someString.IndexOf('.', (secondPos + 1));
              if ((firstPos == (secondPos + 2)) || (firstPos == (secondPos + 3)))
                return true;
            }
          }
        }
      }
      return false;
    }

    /**
     * Does the given String look like ISO8601 timestamp?
     * @param someString - the string to examine
     * @return True if the given string complies with timeStamp format, of 
     *         ISO8601, false otherwise 
     */
    public static Boolean /*bool*/ isISO8601DateTimeString(System.String someString) {
      int index = someString.IndexOf('T');
      // A missing 'T', or one at the very start, is rejected before splitting. Only the first 'T'
      // splits the text, so any later 'T' stays in the time part.
      if (index <= 0)
        return false;
      return (isISO8601DateString(someString.Substring(0, index)) && isISO8601TimeString(someString.Substring(index + 1)));
    }
    #endregion // Implementation
    #region VJ# GENERATED CODE
    [vjco::JavaFlags(0x408005), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual System.Object MemberwiseClone() {
      // Automatically generated.
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [vjco::JavaFlags(0x408001)]
    public override System.String ToString() {
      // Automatically generated.
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
    #endregion
  }
}
