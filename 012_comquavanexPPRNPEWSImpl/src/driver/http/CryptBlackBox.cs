/*
 * Returns null for a null argument and otherwise passes the string on to pCryptPassword or
 * pUncryptPassword, trimming surrounding whitespace only on the crypting side.
 */
namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	using System;

	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptions;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;

#pragma warning disable 626, 109
	public partial class CryptBlackBox 
	{
		public static String cryptPassword(String password) 
		{
			if (password != null) 
				return(pCryptPassword(StringImpl.trim(password)));
			return(null);
		}

		public static String uncryptPassword(String cryptedPassword) 
		{
			if (cryptedPassword != null) 
				return(pUncryptPassword(cryptedPassword));
			return(null);
		}

		/// <exception cref = "java.lang.CloneNotSupportedException"></exception>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			// The result of ObjectImpl.clone is discarded; the returned copy comes from
			// base.MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return(base.MemberwiseClone());
		}

		[JavaFlags(4227073)]
		public override String ToString() 
		{
			return(com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
		}
	}
}
