using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.net;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	public class DNBSORWSSocketImpl
	{
		public DNBSORWSSocketImpl()
		{

		}
		/// <summary>
		/// Sends one request (the operation's name, then its input) to the listener on a machine
		/// and port and returns its answer; a refusal comes back as the exception it throws.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual object sendRequest(string machineName, int port, string operation, object input)
		{
			java.net.Socket socket = new java.net.Socket(machineName, port);
			try
			{
				java.io.ObjectOutputStream output = new java.io.ObjectOutputStream(socket.getOutputStream());
				output.writeObject(operation);
				output.writeObject(input);
				output.flush();
				object answer = new java.io.ObjectInputStream(socket.getInputStream()).readObject();
				if (answer is java.lang.Throwable)
				{
					throw (java.lang.Throwable)answer;
				}
				return answer;
			}
			finally
			{
				socket.close();
			}
		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Routes to the Java Object toString form rather than the .NET type name.
		/// </summary>
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object)this);
		}
	}
}
