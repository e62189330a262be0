/*
 * Implements `IDNBSORWebServices` by forwarding each call over a socket to the listener on the
 * machine named in the input. Each method picks an operation name and, for job and release-table
 * calls, wraps the input in its Plus type. It then passes the request to `send` and casts the
 * answer to the type it returns. `send` turns any failure into a `CATServiceException` with code
 * 1, including an exception the listener sent back as its answer. The names and wrapper types must
 * match the ones the listener's dispatcher checks.
 */
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	[JavaInterfaces("1;com/quavanex/dnbsorwebservices/dnbsorws/IDNBSORWebServices;")]
	public class DNBSORWebServicesImpl : IDNBSORWebServices
	{
		/// <summary>
		/// Error code of a request that the listener could not be reached for or refused.
		/// </summary>
		private const int SERVICE_ERROR = 1;
		public DNBSORWebServicesImpl()
		{

		}
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual string generateSOI(SOIInput[] input)
		{
			// The machine comes from the first input only, and the whole array goes to that
			// listener; an empty array fails here, before `send`, without a `CATServiceException`.
			return (string)send(input[0].getSOIParam().getMachineName(), "generateSOI", input);
		}
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual string[] getSOIGenerationStatus(SOIInput[] input)
		{
			return (string[])send(input[0].getSOIParam().getMachineName(), "getSOIGenerationStatus", input);
		}
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual string[] getJobList(JobOIDsInput input, bool isSynchronous)
		{
			// An asynchronous call returns only the transaction ID, which is later passed to
			// `getJobListResult` to get the list.
			return (string[])send(input.getMachineName(), isSynchronous ? "getJobList" : "getJobListAsynchronous",
				new JobOIDsInputPlus(input, input.getMachineName(), DNBSORWSSocketServer.getPort()));
		}
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual string[] getJobListResult(JobOIDsInput input)
		{
			return (string[])send(input.getMachineName(), "getJobListResult",
				new JobOIDsInputPlus(input, input.getMachineName(), DNBSORWSSocketServer.getPort()));
		}
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual string getReleaseTableStatus(ReleaseTableInput input)
		{
			ReleaseTableInputPlus request = new ReleaseTableInputPlus(input, input.getMachineName(), DNBSORWSSocketServer.getPort());
			// Without this flag, the same "ReleaseTable" request would store a new status instead
			// of reading it.
			request.setIsGetRT(true);
			return (string)send(input.getMachineName(), "ReleaseTable", request);
		}
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual string setReleaseTableStatus(ReleaseTableInput input)
		{
			return (string)send(input.getMachineName(), "ReleaseTable",
				new ReleaseTableInputPlus(input, input.getMachineName(), DNBSORWSSocketServer.getPort()));
		}
		/// <summary>
		/// Forwards a request to the listener on a machine; a failure becomes a CATServiceException.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		private static object send(string machineName, string operation, object request)
		{
			try
			{
				// The port is read from this machine's own settings, so the listener's port on the
				// remote machine must match it.
				return new DNBSORWSSocketImpl().sendRequest(machineName, DNBSORWSSocketServer.getPort(), operation, request);
			}
			catch (System.Exception e)
			{
				// Only the exception's text survives; its type is lost to the caller.
				throw new com.quavanex.catjwsinfra.CATServiceException(SERVICE_ERROR, java.lang.Throwable.JavaString(e));
			}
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
