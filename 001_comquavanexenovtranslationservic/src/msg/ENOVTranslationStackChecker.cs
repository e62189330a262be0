/*
 * Polls a shared translation stack every half second and, for each pending request, refreshes the
 * table of command servers from the living message queues, then either fails the request with a
 * NO_DTU exception and wakes its waiter or starts an ENOVDTUExecutor thread that gets the request
 * and the shared table. Each handled request is then removed from the stack, even when handling
 * throws, and the stack is rewound after every pass.
 */
using System;

namespace com.quavanex.enovtranslationservices.msg
{
	using com.quavanex.catjsystem;
	using com.quavanex.catjsystem.catjsymonitor;
	using com.quavanex.enovtranslationservices.exceptions;

	/// <summary>
	/// Reads the translation stack and starts an executor thread for each request,
	/// keeping the list of command servers in line with the living message queues.
	/// </summary>
	public class ENOVTranslationStackChecker : java.lang.Runnable
	{
		private ENOVTranslationStack stack;

		/// <summary>
		/// Maps queue names, cut at their first '.', to ENOVCommandServer objects; it lives across
		/// requests so existing servers are reused, and each executor gets this same table by
		/// reference.
		/// </summary>
		private java.util.Hashtable commandServers;

		private static CATIMonitor traceMonitor = CATMonitorServices.createTrace("ENOVTranslation/ENOVTranslationStackChecker");


		public ENOVTranslationStackChecker(ENOVTranslationStack s)
		{
			stack = s;
			commandServers = new java.util.Hashtable();
		}


		public virtual void run()
		{
			while (true)
			{
				if (stack != null)
				{
					while (stack.hasMoreElements())
					{
						ENOVTranslationRequest request = stack.get();
						if (request != null)
						{
							try
							{
								if (traceMonitor.isTracing(2))
									traceMonitor.traceText("Stack checker request : " + request.ToString() + "\n");
								manageServersLifeCycle();
								System.Console.Out.WriteLine("commandServers.size() = " + commandServers.size());
								// The request fails here only when there are no command servers
								// and the session's ODTName property is null or empty; with zero
								// servers but a set ODTName an executor is still started.
								if (commandServers.size() == 0 && (request.getSession().getProperty("ODTName") == null || "".Equals(request.getSession().getProperty("ODTName"))))
								{
									request.setException(new ResponseException("No DTU is currently linked to this server", ResponseException.NO_DTU));
									// Pulse needs the request's monitor held; it wakes a thread
									// waiting on the request so it can read the exception.
									lock (request)
									{
										System.Threading.Monitor.Pulse(request);
									}
								}
								else
								{
									ENOVDTUExecutor executor = new ENOVDTUExecutor(request, commandServers);
									java.lang.Thread thread = new java.lang.Thread(executor);
									thread.start();
								}
							}
							catch (System.Exception e)
							{
								System.Console.Error.WriteLine(e);
								// Waiters are woken on any failure too, so they are not left
								// blocked on a request that will never be run.
								lock (request)
								{
									System.Threading.Monitor.Pulse(request);
								}
							}
							finally
							{
								// Being in finally, removal happens on every path; remove(request)
								// matches with Equals and moves the stack's current position to
								// the matched entry.
								stack.remove(request);
							}
						}
					}
					// Rewinding makes the next pass start again from the first entry.
					stack.rewind();
				}
				try
				{
					java.lang.Thread.sleep(500L);
				}
				catch (java.lang.InterruptedException e)
				{
					e.printStackTrace();
				}
			}
		}


		private void manageServersLifeCycle()
		{
			java.util.Vector queues = CATMessageQueue.listQueues();
			if (traceMonitor.isTracing(1))
			{
				if (queues != null)
					traceMonitor.traceText("Initial number of queues : " + queues.size());
				else
					traceMonitor.traceText("No queue ! (listQueues returned null)");
			}
			if (queues != null && queues.size() > 0)
			{
				long now = java.lang.System.currentTimeMillis();
				for (int i = 0; i < queues.size(); i++)
				{
					CATMessageQueue queue = (CATMessageQueue) queues.elementAt(i);
					// A queue is stale once its last ping is more than 120000 ms old: lastPing
					// 1000 and now 122001 drop it, now 121000 keeps it.
					if (queue.lastPing + 120000L < now)
					{
						if (traceMonitor.isTracing(1))
						{
							traceMonitor.traceText("Stack Checker : a queue will be removed for timeout reason : name = " + queue.getName() + " last ping at " + queue.lastPing + " (current time is " + now + ")\n");
							traceMonitor.traceText("Stack Checker : queue message = " + queue.getMessage() + "\n");
						}
						queues.removeElementAt(i);
						// Stepping back makes the element shifted into slot i get checked too.
						i--;
					}
				}
			}
			if (traceMonitor.isTracing(1))
				traceMonitor.traceText("Queues after purge : " + queues + "\n");
			string[] names = getSimplifiedQueuesNames(queues);
			if (names != null && names.Length > 0)
			{
				if (traceMonitor.isTracing(1))
					traceMonitor.traceText("Found " + names.Length + " queues\n");
				// Servers whose name matches no current queue name are dropped first, then missing
				// names are added below.
				java.util.Enumeration keys = commandServers.keys();
				while (keys.hasMoreElements())
				{
					string name = (string) keys.nextElement();
					bool found = false;
					for (int i = 0; i < names.Length; i++)
						if (names[i].Equals(name))
							found = true;
					if (!found)
					{
						commandServers.remove(name);
						if (traceMonitor.isTracing(1))
							traceMonitor.traceText("Removing command server named " + name + " (was not found in the queues list)\n");
					}
				}
				for (int i = 0; i < names.Length; i++)
					if (!commandServers.containsKey(names[i]))
					{
						commandServers.put(names[i], new ENOVCommandServer(names[i]));
						if (traceMonitor.isTracing(1))
							traceMonitor.traceText("Added new command server named " + names[i] + "\n");
					}
			}
			else if (!commandServers.isEmpty())
			{
				// A new table replaces the old one instead of clearing it, so executors already
				// started keep the table they were given.
				commandServers = new java.util.Hashtable();
				if (traceMonitor.isTracing(1))
					traceMonitor.traceText("Cleaned the command servers hashtable (no queue but hashtable not empty)\n");
			}
			else if (traceMonitor.isTracing(1))
				traceMonitor.traceText("List empty\n");
			if (traceMonitor.isTracing(1))
				traceMonitor.traceText("Command servers : " + commandServers.ToString() + "\n");
		}


		private string[] getSimplifiedQueuesNames(java.util.Vector queuesNames)
		{
			if (queuesNames == null || queuesNames.size() == 0)
				return null;
			java.util.Vector names = new java.util.Vector();
			for (int i = 0; i < queuesNames.size(); i++)
			{
				string name = ((CATMessageQueue) queuesNames.elementAt(i)).getName();
				// Names are cut at the first '.', so "a.1" and "a.2" both become "a", and the
				// contains check keeps one entry.
				if (name.IndexOf('.') != -1)
					name = name.Substring(0, name.IndexOf('.'));
				if (!names.contains(name))
					names.addElement(name);
			}
			string[] result = new string[names.size()];
			names.copyInto(result);
			return result;
		}
	}
}
