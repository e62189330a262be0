using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.net;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	public partial class DNBSORWSSocketServer
	{
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void main(string[] args)
		{
			bool delegateExecution = true;

			// Empty args throws on args[0]; comparison is case-sensitive, so "start" matches
			// neither branch.
			if (delegateExecution == StringImpl.equals(args[0], ((object)"START")))
			{
				startListener();
			}
			else
			{
				// Any argument other than START or STOP does nothing and just falls through to
				// cleanup.
				if (delegateExecution == StringImpl.equals(args[0], ((object)"STOP")))
				{
					stopListener();
				}
			}

			// Runs on every path so runtime resources are released after main returns.
			Utilities.cleanupAfterMainReturns();
		}
		/// <summary>
		/// Port of the listener on each machine: the DNBSORWS_PORT setting, else 7410.
		/// </summary>
		public static int getPort()
		{
			string port = java.lang.System.getenv("DNBSORWS_PORT");
			return (port == null) ? 7410 : int.Parse(port);
		}
		/// <summary>
		/// Listens on 127.0.0.1 and hands each connection to a runtime handler, until one of them
		/// receives the stop request.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void startListener()
		{
			java.net.ServerSocket serverSocket = new java.net.ServerSocket(getPort(), 50, java.net.InetAddress.getByName("127.0.0.1"));
			java.lang.System.@out.println("DNBSORWSSocketServer listening on 127.0.0.1:" + serverSocket.getLocalPort());
			bool listening = true;
			while (listening)
			{
				java.net.Socket socket = serverSocket.accept();
				listening = new DNBSORWSRuntimeSocketImpl().handle(socket);
			}
			serverSocket.close();
		}
		/// <summary>
		/// Sends the stop request to the listener running on this machine.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void stopListener()
		{
			new DNBSORWSSocketImpl().sendRequest("127.0.0.1", getPort(), DNBSORWSRuntimeSocketImpl.STOP, null);
		}
		public DNBSORWSSocketServer()
		{

		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object)this);
		}
	}
}
