using System;
using com.ms.vjsharp.lang;
using System.Text;

namespace com.quavanex.PPRNBbase.utils {
//This class contains methods for encoding and decoding strings
//and for building valid file names.
//@version $Revision: 1.3 $
public class EncodeDecodeString
{

	/// <summary>
	/// Charset name used for writers; it starts as UTF-8 and changeEncoding may swap it for a
	/// fallback, which then applies to every later writer.
	/// </summary>
	private static String ENC;
	

	/// <summary>
	/// Each set bit is a character code left as-is by encoding; every other code gets encoded.
	/// </summary>
	public static java.util.BitSet unencodedCharSet;

	/** The caseDiff field */
	public const int caseDiff = 32;

	// static constructor
	static EncodeDecodeString()
	{
		ENC = "UTF-8";

		//	Character set not encoded. Unencoded (allowable) chars are:
		//	" !$&'()*+,-./0123456789:;=?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[]_abcdefghijklmnopqrstuvwxyz~"
		unencodedCharSet = new java.util.BitSet();
		// The ranges below are half-open, so 39..41, 45..59, 64..90 and 97..122 are included,
		// while 34, 35, 37, 42, 60, 62, 92, 94, 96 and 123..125 stay encoded.
		unencodedCharSet.set(32);
		unencodedCharSet.set(33);
		unencodedCharSet.set(36);
		unencodedCharSet.set(38);
		for (int i = 39; i < 42; i++)
			unencodedCharSet.set(i);
		unencodedCharSet.set(43);
		unencodedCharSet.set(44);
		for (int i = 45; i < 60; i++)
			unencodedCharSet.set(i);
		unencodedCharSet.set(61);
		unencodedCharSet.set(63);
		for (int i = 64; i < 91; i++)
			unencodedCharSet.set(i);
		unencodedCharSet.set(91);
		unencodedCharSet.set(93);
		unencodedCharSet.set(95);
		for (int i = 97; i < 123; i++)
			unencodedCharSet.set(i);
		unencodedCharSet.set(126);
	}

	public EncodeDecodeString()
	{
	}

	// Get the writer
	private static java.io.BufferedWriter getWriter(java.io.OutputStream @out)
	{
		java.io.BufferedWriter writer = null;
		try
		{
			writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(@out, ENC));
		}
		catch (java.io.UnsupportedEncodingException ex)
		{
			System.Console.Error.WriteLine("EncodeDecodeString " + "UnsupportedEncodingException " + ex.Message);
			// The first name failed, so a fallback name is chosen and the writer is built once
			// more; if that fails too, null is returned.
			changeEncoding();
			try
			{
				writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(@out, ENC));
			}
			catch (java.io.UnsupportedEncodingException ex2)
			{
				System.Console.Error.WriteLine("EncodeDecodeString " + "UnsupportedEncodingException " + ex2.Message);
			}
		}
		return writer;
	}

	private static void changeEncoding()
	{
		// cas des machines NT avec des versions de JRE buggees
		if (String.Equals("UTF-8", ENC))
		{
			ENC = "UTF8";
			try
			{
				// Converting an empty string checks that the runtime accepts the name before it is
				// reported as in use.
				StringImpl.getBytes("", ENC);
				System.Console.Error.WriteLine("EncodeDecodeString " + "Use Encoding " + ENC);
				return;
			}
			catch (java.io.UnsupportedEncodingException ex)
			{
				System.Console.Error.WriteLine("EncodeDecodeString.changeEncoding " + "UnsupportedEncodingException " + ex.Message);
			}
		}
		try
		{
			// Last resort, the default encoding of the standard output writer.
			ENC = new java.io.OutputStreamWriter(java.lang.System.@out).getEncoding();
			System.Console.Error.WriteLine("EncodeDecodeString " + "Use Encoding " + ENC);
		}
		catch (Exception ex)
		{
			System.Console.Error.WriteLine(ex);
		}
	}

	// encode
	// Characters of unencodedCharSet are kept; any other run of characters is written in ENC and
	// each byte given as %XX (upper-case hex). A space stays a space (no '+').
	//@param s  the value to encode.
	//@return the encoded string
	public static string encode(string s)
	{
		if (s == null)
			return null;
		java.lang.StringBuffer @out = new java.lang.StringBuffer(s.Length);
		java.io.ByteArrayOutputStream buf = new java.io.ByteArrayOutputStream(10);
		java.io.BufferedWriter writer = getWriter(buf);
		for (int i = 0; i < s.Length; i++)
		{
			int c = s[i];
			if (unencodedCharSet.get(c))
			{
				@out.append((char)c);
				continue;
			}
			writer.write(c);
			// A surrogate pair is one character: both halves go through the writer together.
			if (c >= 0xD800 && c <= 0xDBFF && i + 1 < s.Length && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF)
				writer.write(s[++i]);
			writer.flush();
			sbyte[] ba = buf.toByteArray();
			for (int j = 0; j < ba.Length; j++)
			{
				@out.append('%');
				char ch = "0123456789abcdef"[(ba[j] >> 4) & 0xF];
				if (Char.IsLetter(ch))
					ch -= (char)caseDiff;
				@out.append(ch);
				ch = "0123456789abcdef"[ba[j] & 0xF];
				if (Char.IsLetter(ch))
					ch -= (char)caseDiff;
				@out.append(ch);
			}
			buf.reset();
		}
		return @out.ToString();
	}

	// decode
	// Each run of %XX bytes is read back in ENC. A '+' stays a '+', and a '%' not followed by two
	// hex digits is kept as it is.
	//@param s  the value to decode.
	//@return the decoded string
	public static string decode(string s)
	{
		if (s == null || s.IndexOf('%') == -1)
			return s;
		java.lang.StringBuffer @out = new java.lang.StringBuffer(s.Length);
		java.io.ByteArrayOutputStream buf = new java.io.ByteArrayOutputStream(10);
		int i = 0;
		while (i < s.Length)
		{
			while (i + 2 < s.Length && s[i] == '%' && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
			{
				buf.write(Convert.ToInt32(s.Substring(i + 1, 2), 16));
				i += 3;
			}
			if (buf.size() > 0)
			{
				@out.append(buf.toString(ENC));
				buf.reset();
			}
			if (i < s.Length)
				@out.append(s[i++]);
		}
		return @out.ToString();
	}

	// getValidFilename
	//@param filename  the value to encode.
	//@param ignoreFileSeparators true do not convert file separators in "_", false convert
	//@return the encoded string
	public static string getValidFilename(string filename, bool ignoreFileSeparators)
	{
        // Throws on a null filename; the result always has the same length as the input.
        char[] cFilename = filename.ToCharArray();

		for (int i = 0; i < cFilename.Length; ++i)
		{
			switch (cFilename[i])
			{
							case ( '/' ) :
							case '\\' :
								// Path separators are kept when ignoreFileSeparators is true, so a
								// relative path keeps its folders.
								if (!ignoreFileSeparators)
								cFilename[i] = '_';
							break;
							case ':' :
                            case '*' :
                            case '?' :
                            case '"' :
                            case '<' :
                            case '>' :
                            case '|' :
                            // A space is replaced too, so "a b.txt" becomes "a_b.txt".
                            case ' ':
                                cFilename[i] = '_';
                                break;
				default :
				break;
			}


		}
        return new string(cFilename);
	}


}
}
