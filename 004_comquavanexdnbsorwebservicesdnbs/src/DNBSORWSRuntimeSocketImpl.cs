/*
 * Serves one request per connection, on the listener side. `handle` reads two serialized objects
 * from the socket: the operation's name, then its input. `run` chooses a `DPERuntime` call by
 * checking the input's runtime type first and the name second. `handle` writes back a single
 * object, which is either the answer or the exception caught on the way. The class holds no
 * fields, so calls share no state beyond what `DPERuntime` keeps.
 */
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.net;
using com.ms.vjsharp.util;
using dperuntime;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	public class DNBSORWSRuntimeSocketImpl
	{
		/// <summary>
		/// Operation name of the request that stops the listener.
		/// </summary>
		public const string STOP = "STOP";
		[JavaFlags(0)]
		public DNBSORWSRuntimeSocketImpl()
		{

		}
		/// <summary>
		/// Reads one request from the connection (the operation's name, then its input), runs it
		/// against the runtime and writes the answer, or the exception that refused it, back.
		/// Returns false once the stop request is answered.
		/// </summary>
		[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
		public virtual bool handle(java.net.Socket socket)
		{
			try
			{
				// Opening the stream sits outside the inner catch, so an `IOException` here leaves
				// `handle` instead of counting as an early close; the socket is still closed in
				// the finally.
				java.io.ObjectInputStream input = new java.io.ObjectInputStream(socket.getInputStream());
				// Set to null because the outer catch can run before the first read assigns it,
				// for example when the name's class cannot be loaded; a null name then keeps the
				// listener running.
				object operation = null;
				object request;
				object answer;
				try
				{
					try
					{
						operation = input.readObject();
						request = input.readObject();
					}
					catch (java.io.IOException)
					{
						// The caller closed the connection before a whole request came.
						return true;
					}
					// A name that is not a string becomes null here, so it matches no branch and
					// ends in the unknown-request exception.
					answer = run(operation as string, request);
				}
				catch (System.Exception e)
				{
					// As Java's catch (Exception): also a class the request names that is not here, and the
					// runtime faults (a null reference or key) that .NET throws as its own exceptions.
					answer = (e as java.lang.Throwable) ?? new java.lang.RuntimeException(java.lang.Throwable.JavaString(e));
				}
				// The output stream is opened only after the request is fully read, and exactly
				// one object is written, which is what the sender reads.
				java.io.ObjectOutputStream output = new java.io.ObjectOutputStream(socket.getOutputStream());
				output.writeObject(answer);
				output.flush();
				// This compares only the name, so the answer does not matter: "STOP" gives false
				// and ends the accept loop, and any other name gives true.
				return !StringImpl.equals(STOP, operation);
			}
			finally
			{
				socket.close();
			}
		}
		[JavaThrownExceptions("1;java/io/IOException;")]
		private object run(string operation, object request)
		{
			// Only a STOP with no input is answered here; a STOP carrying input falls through to
			// the checks below.
			if (StringImpl.equals(STOP, operation) && request == null)
			{
				return "STOPPED";
			}
			// A known name sent with the wrong input type matches no branch and ends in the final
			// exception.
			if (request is SOIInput[])
			{
				if (StringImpl.equals("generateSOI", operation))
				{
					return generateSOI((SOIInput[])request);
				}
				if (StringImpl.equals("getSOIGenerationStatus", operation))
				{
					return getSOIGenerationStatus((SOIInput[])request);
				}
			}
			if (request is JobOIDsInputPlus)
			{
				JobOIDsInput jobs = ((JobOIDsInputPlus)request).getJobOIDsInput();
				if (StringImpl.equals("getJobList", operation))
				{
					return DPERuntime.JobList(jobs.getProjectId());
				}
				if (StringImpl.equals("getJobListAsynchronous", operation))
				{
					// The list is computed now and stored under the transaction ID; the answer is
					// just that ID, which a later `getJobListResult` uses to fetch the list.
					DPERuntime.StoreJobListResult(jobs.getTransactionID(), DPERuntime.JobList(jobs.getProjectId()));
					return new string[] { jobs.getTransactionID() };
				}
				if (StringImpl.equals("getJobListResult", operation))
				{
					string[] result = DPERuntime.JobListResult(jobs.getTransactionID());
					if (result == null)
					{
						// A null result means nothing was stored under that ID; the exception goes
						// back to the sender as the answer.
						throw new java.io.IOException("No job list for transaction " + jobs.getTransactionID());
					}
					return result;
				}
			}
			if (request is ReleaseTableInputPlus && StringImpl.equals("ReleaseTable", operation))
			{
				ReleaseTableInput table = ((ReleaseTableInputPlus)request).getReleaseTableInput();
				// The flag chooses read or write under the same name; when it is unset, the
				// input's SOI state is stored.
				if (((ReleaseTableInputPlus)request).getIsGetRT())
				{
					string state = DPERuntime.ReleaseTableStatus(table.getProjectId(), table.getJobId());
					if (state == null)
					{
						throw new java.io.IOException("No release-table status for job " + table.getJobId() + " of project " + table.getProjectId());
					}
					return state;
				}
				string old = DPERuntime.SetReleaseTableStatus(table.getProjectId(), table.getJobId(), table.getSOIState());
				// `SetReleaseTableStatus` returns the previous state, so the answer shows the
				// change, e.g. job J1, project P1, old A, new B gives "Job J1 of project P1: A ->
				// B".
				return "Job " + table.getJobId() + " of project " + table.getProjectId() + ": " + old + " -> " + table.getSOIState();
			}
			// The message names the input's class, or "null", so a mismatch between name and type
			// can be seen.
			throw new java.io.IOException("Unknown request " + operation + " (" + ((request == null) ? "null" : ObjectImpl.getClass(request).getName()) + ")");
		}
		private static string generateSOI(SOIInput[] inputs)
		{
			string answer = "";
			// Each input adds one "transaction: result" line, separated by newlines; an empty
			// array yields "".
			for (int i = 0; i < inputs.Length; i++)
			{
				E5SOIParam param = inputs[i].getSOIParam();
				System.Collections.Generic.List<string> outputs = new System.Collections.Generic.List<string>();
				if (param.getExport3DXML()) outputs.Add("3DXML");
				if (param.getExportImageCapture()) outputs.Add("ImageCapture");
				if (param.getExportJobXML()) outputs.Add("JobXML");
				if (param.getExportPrecedenceXML()) outputs.Add("PrecedenceXML");
				// Lite replaces the full Pack and Go rather than adding to it.
				if (param.getGeneratePackNGo()) outputs.Add(param.getLitePackNGo() ? "LitePackNGo" : "PackNGo");
				if (param.getZip()) outputs.Add("Zip");
				if (param.getFtp()) outputs.Add("FTP " + inputs[i].getFTPLoginParam().getFtpServerHost());
				answer += ((i > 0) ? "\n" : "") + param.getTransactionID() + ": "
					+ DPERuntime.GenerateSOI(param.getTransactionID(), param.getProjectId(), param.getRequestNodeId(), outputs, param.getUpdateReleaseTable());
			}
			return answer;
		}
		private static string[] getSOIGenerationStatus(SOIInput[] inputs)
		{
			string[] status = new string[inputs.Length];
			// There is one entry per input, in input order; an unknown transaction gives a
			// placeholder text rather than an exception.
			for (int i = 0; i < inputs.Length; i++)
			{
				string transaction = inputs[i].getSOIParam().getTransactionID();
				string request = DPERuntime.SOIStatus(transaction);
				status[i] = transaction + ": " + ((request == null) ? "no SOI generation request" : request);
			}
			return status;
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
