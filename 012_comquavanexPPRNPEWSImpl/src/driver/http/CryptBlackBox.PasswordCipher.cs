namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	using System;

	public partial class CryptBlackBox
	{
		// The password travels on the file server's /Logon line: each byte of its UTF-8 form is mixed
		// with the key and its position, and written as two hexadecimal digits. The file server
		// reverses it the same way.
		private static readonly byte[] KEY = System.Text.Encoding.ASCII.GetBytes("PPRNPEWSImpl");

		private static String pCryptPassword(String password)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(password);
			System.Text.StringBuilder crypted = new System.Text.StringBuilder();
			for (int i = 0; i < bytes.Length; i++)
				crypted.Append(((byte)(bytes[i] ^ KEY[i % KEY.Length] ^ (i * 7))).ToString("X2"));
			return crypted.ToString();
		}

		private static String pUncryptPassword(String cryptedPassword)
		{
			byte[] bytes = new byte[cryptedPassword.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = (byte)(Convert.ToByte(cryptedPassword.Substring(2 * i, 2), 16) ^ KEY[i % KEY.Length] ^ (i * 7));
			return System.Text.Encoding.UTF8.GetString(bytes);
		}
	}
}
