/*
 * Serves input streams for uids by loading the uid's string as a resource through this class's own
 * class object. A BOIOException is thrown when no such resource exists.
 */
using System;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BODataProviderInterfaces/BOInputStreamRenderer;")]
	public class DefaultInputStreamRenderer : com.quavanex.corefoundation.BODataProviderInterfaces.BOInputStreamRenderer
	{
		public DefaultInputStreamRenderer()
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOIOException;")]
		public virtual java.io.InputStream getInputStream(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid)
		{
			return getFile(uid.getAsString());
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOIOException;")]
		private java.io.InputStream getFile(System.String _file)
		{
			java.io.InputStream stream = com.ms.vjsharp.lang.ObjectImpl.getClass(this).getResourceAsStream(_file);
			// A missing resource becomes a BOIOException, so callers never receive a null stream.
			if (stream == null)
				throw new com.quavanex.corefoundation.BODataInterfaces.BOIOException("File not found");
			return stream;
		}
	}
}
