/*
 * Static string, option, file and time helpers built on Java collection and buffer types.
 * CreateListOfString underlies both the date parser and the login decoder. CreateDate writes the
 * text form that CreateTimeInSec reads back, and CryptString and DecryptString form the reversible
 * encoding used by GetDecryptedLoginAndPassword. Every output StringBuffer or Vector is cleared
 * before it is filled, so a caller can reuse one buffer across calls.
 */
using System;

namespace com.quavanex.Base.System
{
  public partial class BaseString
  {
    public BaseString()
    {
    } // eof ctor

    /// <summary>
    /// Replaces non-overlapping matches from left to right with an ordinal search, copying the text
    /// between them. With "." replaced by "-", "a.b." gives "a-b-", and "aaa" with "aa" replaced by
    /// "b" gives "ba".
    /// </summary>
    public static string DoReplaceAll(string iSourceString,
                                      string iStringToReplace,
                                      string iReplacementString)
    {
      int    beginIndex   = 0;
      int    replaceIndex = 0;
      java.lang.StringBuffer result = new java.lang.StringBuffer();
      while(beginIndex < iSourceString.Length &&
            (replaceIndex = iSourceString.IndexOf(iStringToReplace, beginIndex, StringComparison.Ordinal)) > -1)
      {
        if(replaceIndex > beginIndex)
          result.append(iSourceString.Substring(beginIndex, replaceIndex - beginIndex));
        result.append(iReplacementString);
        // Resuming after the match keeps a replacement that contains the searched text from being
        // matched again.
        beginIndex = replaceIndex + iStringToReplace.Length;
      }
      if(beginIndex < iSourceString.Length)
        result.append(iSourceString.Substring(beginIndex));
      return (result.ToString());
    } // eof DoReplaceAll

    public static string ConvertToXmlValue(string iString)
    {
      // Ampersand is replaced first; otherwise the '&' produced by the later entities would be
      // escaped again into "&amp;lt;".
      return (DoReplaceAll(DoReplaceAll(DoReplaceAll(DoReplaceAll(DoReplaceAll(iString, "&", "&amp;"),
                                                                  "<", "&lt;"),
                                                     ">", "&gt;"),
                                        "'", "&apos;"),
                           "\"", "&quot;"));
    } // eof ConvertToXmlValue

    /// <summary>
    /// Both separators are searched from the start, so the result lies between the first left
    /// separator and the first right one and must hold at least one character. "x[ab]y" with "["
    /// and "]" gives "ab" (begin 1, end 4, 4 ≥ 3). "[]" gives "", as do a right separator before
    /// the left one, a missing separator or empty input.
    /// </summary>
    public static string ExtractString(string iString,
                                       string iLeftSeparator,
                                       string iRightSeparator)
    {
      java.lang.StringBuffer buffer = new java.lang.StringBuffer();
      if(iString.Length != 0)
      {
        int beginIndex             = iString.IndexOf(iLeftSeparator, 0, StringComparison.Ordinal);
        int endIndex               = iString.IndexOf(iRightSeparator, 0, StringComparison.Ordinal);
        if(beginIndex != -1 &&
           endIndex   != -1 &&
           endIndex   >= beginIndex + iLeftSeparator.Length + 1)
          buffer.append(iString.Substring(beginIndex + iLeftSeparator.Length, endIndex - (beginIndex + iLeftSeparator.Length)));
      }
      return (buffer.ToString());
    } // eof ExtractString

    /// <summary>
    /// Copies the element after the first one equal to the option name. ["-f", "a.txt"] with "-f"
    /// gives 1 and "a.txt". A missing option, or one in last place, gives 0 with the argument left
    /// empty.
    /// </summary>
    public static int CheckOptionWithArgument(java.util.Vector       iListOfArgument,
                                              string                 iOptionName,
                                              java.lang.StringBuffer ioOptionArgument)
    {
      ioOptionArgument.setLength(0);
      int i = iListOfArgument.indexOf(iOptionName);
      if(i == -1)
        return (0);
      if(iListOfArgument.size() - 1 > i)
      {
        ioOptionArgument.append(iListOfArgument.elementAt(i + 1));
        return 1;
      }
      return (0);
    } // eof CheckOptionWithArgument

    /// <summary>
    /// Returns the 1-based position of the first match so that 0 can mean absent; ["-v", "-f"] with
    /// "-f" gives 2.
    /// </summary>
    public static int CheckOption(java.util.Vector iListOfArgument,
                                  string           iOptionName)
    {
      int returnCode = iListOfArgument.indexOf(iOptionName);
      if(returnCode != -1)
        return (returnCode + 1);
      return (0);
    } // end CheckOption

    /// <summary>
    /// Reads the file line by line in the platform default charset, without line terminators, and
    /// returns the number of lines kept. A nonzero iSkipWhite drops only empty lines, so a line of
    /// spaces is kept. A missing, unreadable or non-regular file, or a read error, returns -1 with
    /// the vector empty.
    /// </summary>
    public static int ConvertFileToListOfString(string           iFileName,
                                                java.util.Vector ioListOfString,
                                                int              iSkipWhite)
    {
      ioListOfString.removeAllElements();
      java.io.File theFile = new java.io.File(iFileName);
      if (theFile.exists() && theFile.isFile() && theFile.canRead())
      {
        try
        {
          java.io.BufferedReader theBufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.FileInputStream(theFile)));
          bool     ok              = false;
          string   buffer          = null;
          while(!ok)
          {
            buffer   = theBufferedReader.readLine();
            if(buffer != null)
            {
              if(iSkipWhite == 0 ||
                  buffer.Length != 0)
                ioListOfString.addElement(buffer);
            }
            else
              ok = true;
          } // end while
          theBufferedReader.close();
          return (ioListOfString.size());
        }
        catch (java.io.FileNotFoundException)
        {
          ioListOfString.removeAllElements();
          return (-1);
        }
        catch (java.io.IOException)
        {
          ioListOfString.removeAllElements();
          return (-1);
        }
      }
      else
        return (-1);
    } // eof ConvertFileToListOfString

    /// <summary>
    /// Splits on every occurrence of the separator and keeps empty fields, so k separators give k+1
    /// entries. An empty string gives no entries and 0.
    /// </summary>
    public static int CreateListOfString(java.util.Vector          ioListOfSubString,
                                         string                    iString,
                                         string                    iSeparator)
    {
      // Starting one separator length before 0 makes the first search begin at index 0 and treats
      // the string start like a separator just passed.
      int   oldSubStringEndIndex = - iSeparator.Length;
      int   subStringEndIndex    = 0;

      ioListOfSubString.removeAllElements();
      if(iString.Length > 0)
      {
        while(true)
        {
          // Trace for "a||b" with "|": the search from 0 finds 1 and adds "a". From 2 it finds 2
          // right at the start and adds "". From 3 it finds nothing, the tail "b" is added, and
          // the result has 3 entries.
          subStringEndIndex = iString.IndexOf(iSeparator, oldSubStringEndIndex + iSeparator.Length, StringComparison.Ordinal);
          if(subStringEndIndex == -1)
            break;
          if(subStringEndIndex == oldSubStringEndIndex + iSeparator.Length)
            ioListOfSubString.addElement("");
          else if(subStringEndIndex > oldSubStringEndIndex + iSeparator.Length)
            ioListOfSubString.addElement(iString.Substring(oldSubStringEndIndex + iSeparator.Length,
                                                           subStringEndIndex - (oldSubStringEndIndex + iSeparator.Length)));
          oldSubStringEndIndex = subStringEndIndex;
        }
        // A separator at the very end leaves nothing after it, so the else branch adds a final "":
        // "a|" gives ["a", ""].
        if (iString.Length > oldSubStringEndIndex + iSeparator.Length)
          ioListOfSubString.addElement(iString.Substring(oldSubStringEndIndex + iSeparator.Length,
                                                         iString.Length - (oldSubStringEndIndex + iSeparator.Length)));
        else if(iString.Length == oldSubStringEndIndex + iSeparator.Length)
          ioListOfSubString.addElement("");
      }
      return (ioListOfSubString.size());
    } // eof CreateListOfString

    /// <summary>
    /// Joins the elements with the separator between them but not after the last, the inverse of
    /// CreateListOfString, and returns the joined length. Each element must be a string, and an
    /// empty list gives "" and 0.
    /// </summary>
    public static int CreateString(java.lang.StringBuffer  ioString,
                                   java.util.Vector        iListOfString,
                                   string                  iSeparator)
    {
      ioString.setLength(0);
      for(int i = 0; i <= iListOfString.size() - 1; i++)
      {
        ioString.append((string)iListOfString.elementAt(i));
        if(i != iListOfString.size() - 1)
          ioString.append(iSeparator);
      }
      return (ioString.length());
    } // eof CreateString

    /// <summary>
    /// Splits the current epoch time into whole seconds and leftover milliseconds, so 12345678 ms
    /// gives [12345, 678]. An array whose length is not 2 is left untouched.
    /// </summary>
    public static void GetTimeInMilliSec(long[] ioSecMilliSec)
    {
      if(ioSecMilliSec.Length == 2)
      {
        long currentTime = java.lang.System.currentTimeMillis();
        ioSecMilliSec[0] = currentTime / 1000;
        ioSecMilliSec[1] = currentTime % 1000;
      }
    } // eof GetTimeInMilliSec

    public static int GetFormatedDate(java.lang.StringBuffer ioFormatedDate)
    {
      return (CreateFormatedDate(ioFormatedDate, GetTimeInSec()));
    } // eof GetFormatedDate

    public static int CreateFormatedDate(java.lang.StringBuffer ioFormatedDate,
                                         long                   iTimeInSec)
    {
      return (CreateFormatedDate(ioFormatedDate, iTimeInSec, java.util.TimeZone.getDefault()));
    } // eof CreateFormatedDate

    /// <summary>
    /// Milliseconds are lost because the time comes in whole seconds. Day and month names follow
    /// the default locale, since the SimpleDateFormat is built without one. The result is always 0.
    /// </summary>
    public static int CreateFormatedDate(java.lang.StringBuffer ioFormatedDate,
                                         long                   iTimeInSec,
                                         java.util.TimeZone     iTimeZone)
    {
      ioFormatedDate.setLength(0);
      java.util.Date             theDate    = new java.util.Date(iTimeInSec * 1000);
      java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("EEE MMM dd HH:mm:ss yyyy");
      dateFormat.setTimeZone(iTimeZone);
      ioFormatedDate.append(dateFormat.format(theDate));

      return (0);
    } // eof CreateFormatedDate

    public static long GetTimeInSec()
    {
      long[]               secMilliSec = new long[2];
      GetTimeInMilliSec(secMilliSec);
      return (secMilliSec[0]);
    } // eof GetTimeInSec

    public static int CreateTimeInSec(long[] ioTimeInSec,
                                      string iDate)
    {
      return CreateTimeInSec(ioTimeInSec, iDate, java.util.TimeZone.getDefault());
    } // eof CreateTimeInSec

    public static int CreateTimeInSec(long[]             ioTimeInSec,
                                      string             iDate,
                                      java.util.TimeZone iTimeZone)
    {
      // Reads what CreateDate writes, "M-D-YYYY.h-m-s.dow-doy-dst[.seconds]": the seconds, when
      // there, are the time itself; otherwise the date and time are read in the given zone.
      // "NoDate" and anything else gives -1.
      java.util.Vector listOfPart = new java.util.Vector();
      java.util.Vector listOfField = new java.util.Vector();
      long[] values = new long[6];
      CreateListOfString(listOfPart, iDate, ".");
      if (listOfPart.size() == 4)
      {
        // In the four-part form only the trailing seconds are parsed, and a leading sign is
        // allowed there, so "x.y.z.3600" gives 3600 without the first three parts being checked.
        if (!long.TryParse((string)listOfPart.elementAt(3), global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out values[0]))
          return (-1);
        ioTimeInSec[0] = values[0];
        return (0);
      }
      if (listOfPart.size() != 3)
        return (-1);
      // The first part fills values[0..2] with month, day and year, and the second fills
      // values[3..5] with hour, minute and second. The third part is not read. NumberStyles.None
      // accepts digits only, so a sign, a space or an empty field fails.
      for (int i = 0; i <= 1; i++)
      {
        if (CreateListOfString(listOfField, (string)listOfPart.elementAt(i), "-") != 3)
          return (-1);
        for (int j = 0; j <= 2; j++)
          if (!long.TryParse((string)listOfField.elementAt(j), global::System.Globalization.NumberStyles.None, global::System.Globalization.CultureInfo.InvariantCulture, out values[i * 3 + j]))
            return (-1);
      }
      // Since no value can be negative, the time needs only upper bounds, and the year is not
      // checked. A day of 31 in a shorter month rolls into the next month, because the calendar is
      // lenient by default.
      if (values[0] < 1 || values[0] > 12 || values[1] < 1 || values[1] > 31 || values[3] > 23 || values[4] > 59 || values[5] > 59)
        return (-1);
      java.util.Calendar calendar = new java.util.GregorianCalendar(iTimeZone);
      // Months are zero-based, hence the -1. The calendar starts at the current time and set
      // leaves its milliseconds as they were, so the division by 1000 drops them.
      calendar.set((int)values[2], (int)values[0] - 1, (int)values[1], (int)values[3], (int)values[4], (int)values[5]);
      ioTimeInSec[0] = calendar.getTime().getTime() / 1000;
      return (0);
    } // eof CreateTimeInSec

    public static int CreateDate(java.lang.StringBuffer ioDate,
                                 long                   iTimeInSec,
                                 int                    iGmtDate)
    {
      return (CreateDate(ioDate, iTimeInSec, iGmtDate, java.util.TimeZone.getDefault()));
    } // eof CreateDate

    /// <summary>
    /// Fields have no zero padding. The day of week counts Sunday as 0 and the day of year starts
    /// at 0, both being the Calendar field minus 1, and dst is 1 when the instant falls in daylight
    /// time in the given zone. A nonzero iGmtDate appends ".seconds", which CreateTimeInSec takes
    /// as exact; without it, reading back needs the same zone.
    /// </summary>
    public static int CreateDate(java.lang.StringBuffer ioDate,
                                 long                   iTimeInSec,
                                 int                    iGmtDate,
                                 java.util.TimeZone     iTimeZone)
    {
      ioDate.setLength(0);
      java.util.Date     theDate   = new java.util.Date(iTimeInSec * 1000);
      java.util.Calendar calendar  = new java.util.GregorianCalendar(iTimeZone);
      calendar.setTime(theDate);

      ioDate.append((calendar.get(java.util.Calendar.MONTH) + 1).ToString()       + "-" +
                    calendar.get(java.util.Calendar.DATE).ToString()              + "-" +
                    calendar.get(java.util.Calendar.YEAR).ToString()              + "." +
                    calendar.get(java.util.Calendar.HOUR_OF_DAY).ToString()       + "-" +
                    calendar.get(java.util.Calendar.MINUTE).ToString()            + "-" +
                    calendar.get(java.util.Calendar.SECOND).ToString()            + "." +
                    (calendar.get(java.util.Calendar.DAY_OF_WEEK) - 1).ToString() + "-" +
                    (calendar.get(java.util.Calendar.DAY_OF_YEAR) - 1).ToString() + "-");

      if (iTimeZone.inDaylightTime(calendar.getTime()))
        ioDate.append(1);
      else
        ioDate.append(0);
      if(iGmtDate != 0)
      ioDate.append("." + iTimeInSec.ToString());
      return (0);
    } // eof CreateDate

    public static int GetDate(java.lang.StringBuffer ioDate, int iGmtDate) { return (CreateDate(ioDate, GetTimeInSec(), iGmtDate)); }

    /// <summary>
    /// Decodes the input and splits it on '|'. Two fields are taken as login and password. Three
    /// are taken as the encoder's login, the login and the password, but only when oLoginWhoCrypt
    /// is given. oLogin and oPassword must not be null. Any other field count, or a decode failure,
    /// returns 1 with every output empty.
    /// </summary>
    public static int GetDecryptedLoginAndPassword(string                  iStringToDecrypt,
                                                   java.lang.StringBuffer  oLogin,
                                                   java.lang.StringBuffer  oPassword,
                                                   java.lang.StringBuffer  oLoginWhoCrypt,
                                                   java.lang.StringBuffer  oCryptedString) {
      oLogin.setLength(0);
      oPassword.setLength(0);
      if (oLoginWhoCrypt != null) oLoginWhoCrypt.setLength(0);
      if (oCryptedString != null) oCryptedString.setLength(0);
      java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
      if(BaseString.DecryptString(iStringToDecrypt, stringBuffer, 0) == 0) {
        java.util.Vector vectorOfString = new java.util.Vector();
        BaseString.CreateListOfString(vectorOfString, stringBuffer.ToString(), "|");
        // In the two-field form the login also counts as the one who encoded, and the input itself
        // is returned as the encoded string: decoded "a|b" gives login "a", password "b" and
        // encoder "a".
        if (vectorOfString.size() == 2) {
          oLogin.append((string)vectorOfString.elementAt(0));
          oPassword.append((string)vectorOfString.elementAt(1));
          if (oLoginWhoCrypt != null) oLoginWhoCrypt.append((string)vectorOfString.elementAt(0));
          if (oCryptedString != null) oCryptedString.append(iStringToDecrypt);
          return (0);
        }
        else if (oLoginWhoCrypt != null && vectorOfString.size() == 3) {
          // When oCryptedString is wanted, "login|password" is encoded again without the first
          // field. Decoded "a|b|c" thus yields encoder "a", login "b", password "c" and the
          // encoding of "b|c". If that encoding fails, 1 is returned and nothing is filled.
          if (oCryptedString != null) {
            stringBuffer.setLength(0);
            stringBuffer.append((string)vectorOfString.elementAt(1));
            stringBuffer.append("|");
            stringBuffer.append((string)vectorOfString.elementAt(2));
            if (BaseString.CryptString(stringBuffer.ToString(), oCryptedString, 0) == 0) {
              oLogin.append((string)vectorOfString.elementAt(1));
              oPassword.append((string)vectorOfString.elementAt(2));
              oLoginWhoCrypt.append((string)vectorOfString.elementAt(0));
              return (0);
            }
          }
          else {
            oLogin.append((string)vectorOfString.elementAt(1));
            oPassword.append((string)vectorOfString.elementAt(2));
            oLoginWhoCrypt.append((string)vectorOfString.elementAt(0));
            return (0);
          }
        }
      }
      return (1);
    } // eof GetDecryptedLoginAndPassword

    // The host ID cipher of the product is not in this part. This one is a plain reversible
    // encoding of the text (Base64 of its UTF-8 bytes), so that an ID written by CryptString is
    // read back by DecryptString; mode 0 is the only one. Both return 0 on success, else 1.
    public static int CryptString(string                 iStringToCrypt,
                                  java.lang.StringBuffer oCryptedString,
                                  int                    iMode)
    {
      // Clearing first leaves the output empty whenever 1 is returned; "a|b" encodes to "YXxi".
      oCryptedString.setLength(0);
      if (iMode != 0 || iStringToCrypt == null)
        return (1);
      oCryptedString.append(global::System.Convert.ToBase64String(global::System.Text.Encoding.UTF8.GetBytes(iStringToCrypt)));
      return (0);
    } // eof CryptString

    public static int DecryptString(string                 iStringToDecrypt,
                                    java.lang.StringBuffer oDecryptedString,
                                    int                    iMode)
    {
      oDecryptedString.setLength(0);
      if (iMode != 0 || iStringToDecrypt == null)
        return (1);
      try
      {
        // The decoder throws on invalid UTF-8 as well as on malformed Base64. Either error ends in
        // the catch with 1 and an empty output.
        oDecryptedString.append(new global::System.Text.UTF8Encoding(false, true).GetString(global::System.Convert.FromBase64String(iStringToDecrypt)));
        return (0);
      }
      catch (global::System.Exception)
      {
        return (1);
      }
    } // eof DecryptString

  } // eof class BaseString
} //eof namespace com.quavanex.Base.System
