/*
 * Loads a release definition file, copies into a fresh ReleaseSequence the hosts that
 * ExistReleaseHost reports for a given host name and type, along with the "InitSequence" and
 * optionally one named component, and prints that extracted definition. It then re-parses the
 * printed text to check it. Text goes to caller-supplied Vectors, or to standard output and error
 * when those are null. util does all the work, and main only turns its result into an exit code.
 */
namespace com.quavanex.Base.System
{
	public class ReleaseUtil
	{
		/// <summary>
		/// Each entry gets its own trailing newline when collected into a Vector, because println
		/// adds one only when writing to the console.
		/// </summary>
		private static void output(java.util.Vector outputVector, string s)
		{
			if (outputVector != null)
				outputVector.addElement(s + '\n');
			else
				java.lang.System.@out.println(s);
		}

		private static void error(java.util.Vector errorVector, string s)
		{
			if (errorVector != null)
				errorVector.addElement(s + '\n');
			else
				java.lang.System.err.println(s);
		}

		/// <summary>
		/// Exit code is 0 only when util returns a definition, and 1 for help, missing options or a
		/// failed load. Both vectors are null, so all text goes to the console.
		/// </summary>
		public static void main(string[] args)
		{
			try
			{
				int result;
				
				if (util(args, null, null) != null)
					result = 0;
				else
					result = 1;
				java.lang.System.exit(result);
			}
			catch (java.io.IOException)
			{
				java.lang.System.exit(1);
			}
		}

		/// <summary>
		/// Returns null for -help/-h, when -load, -host or -type is missing, or when loading the
		/// file returns non-zero. Otherwise it returns the container rebuilt from the printed
		/// extraction.
		/// </summary>
		public static ReleaseSequence util(string[] args, java.util.Vector outputVector, java.util.Vector errorVector)
		{
			java.util.Vector vArgs = new java.util.Vector();
			int i;
			 
			for (i = 0;i < args.Length;i++)
				vArgs.addElement(args[i]);
				
			// Usage text, printed both for -help/-h and when a required option is missing.
			java.util.Vector blabla = new java.util.Vector();
			
			blabla.removeAllElements();
			blabla.addElement("Options of ReleaseUtil:");
			blabla.addElement("");
			blabla.addElement("   -help or -h            : display this message");
			blabla.addElement("   -load FileName         : file name to load");
			blabla.addElement("   -host HostName         : remote host name");
			blabla.addElement("   -type HostType         : remote host type");
			blabla.addElement("   -component Component   : component to extract");
			blabla.addElement("");
		
			if ((BaseString.CheckOption(vArgs, "-help") != 0) ||
		    	(BaseString.CheckOption(vArgs, "-h") != 0))
			{for (i = 0; i <= blabla.size() - 1; i++)output(outputVector, (string)blabla.elementAt(i));return null;};

			java.lang.StringBuffer szFileNameToLoad = new java.lang.StringBuffer();
			java.lang.StringBuffer szHostName = new java.lang.StringBuffer();
			java.lang.StringBuffer szHostType = new java.lang.StringBuffer();
			java.lang.StringBuffer szComponent = new java.lang.StringBuffer();
		
			// All three options are required. The && stops at the first missing one, so later
			// buffers may stay empty.
			if ((BaseString.CheckOptionWithArgument(vArgs, "-load", szFileNameToLoad) != 0) &&
			    (BaseString.CheckOptionWithArgument(vArgs, "-host", szHostName) != 0) &&
			    (BaseString.CheckOptionWithArgument(vArgs, "-type", szHostType) != 0))
			{
				// Progress and check messages use the error channel so that the output channel
				// carries only the extracted definition.
				error(errorVector, "Loading definition file (" + szFileNameToLoad.ToString() + ")..." );
				
				ReleaseSequence rHostsContainer = new ReleaseSequence();
				java.util.Vector errorLoadDefinitionFromFile = new java.util.Vector();
				
				int result = rHostsContainer.LoadDefinitionFromFile(szFileNameToLoad.ToString(), errorLoadDefinitionFromFile);

				// Checked messages are reported before the result test, so they appear even when
				// the load fails.
				for (i = 0; i <= rHostsContainer._ListOfCheckedString.size() - 1; i++)
					error(errorVector, (string)rHostsContainer._ListOfCheckedString.elementAt(i));
					
				// Return no definition
				if (result != 0) return null;

				error(errorVector, "Extracting data for (" + szHostName.ToString() + "," + szHostType.ToString() + ")..." );

				ReleaseSequence rRemoteHostsContainer = new ReleaseSequence();		
				java.util.Vector errorExistReleaseHost = new java.util.Vector();	
				
				// The host name is lower-cased but the type is passed as given. Each host returned
				// in the vector is duplicated into the new container.
				rHostsContainer.ExistReleaseHost(errorExistReleaseHost, szHostName.ToString().ToLower(), szHostType.ToString());
				for (i = 0; i <= errorExistReleaseHost.size() - 1; i++)
					((ReleaseHost)errorExistReleaseHost.elementAt(i)).Duplicate(rRemoteHostsContainer);
				
				Sequence seqInitSequence = rHostsContainer.FindSequence("InitSequence");
				
				// A component is extracted only when InitSequence exists and its copy succeeds.
				// Otherwise the output holds just the copied hosts.
				if (seqInitSequence != null)
				{
					Sequence seqRemoteInitSequence = seqInitSequence.Duplicate(rRemoteHostsContainer);
					
					if (seqRemoteInitSequence != null)
					{
						seqInitSequence.DuplicateSource(rRemoteHostsContainer);

						// Extract selected component from definition - If reTurned is not null, extraction is ok
						
						if (BaseString.CheckOptionWithArgument(vArgs, "-component", szComponent) != 0)
						{
							Sequence seqComponent = rHostsContainer.FindSequence(szComponent.ToString());		
							
							if (seqComponent != null)
							{
								Sequence seqRemoteComponent = seqComponent.Duplicate(rRemoteHostsContainer);
								
								if (seqRemoteComponent != null)
								{
									seqComponent.DuplicateSource(rRemoteHostsContainer);
									// The copied component takes the copied InitSequence as a
									// source. CreateInstance runs only when the copy is a
									// Definition.
									seqRemoteComponent.AddSourceSequence(seqRemoteInitSequence);
									if (seqRemoteComponent is Definition)
									{
										error(errorVector, "Extracting component (" + szComponent.ToString() + ")..." );
										((Definition)seqRemoteComponent).CreateInstance(szHostName.ToString().ToLower(), szHostType.ToString(), null);
									}
								}
							}
						}
					}
				}
				
				java.util.Vector resultString = new java.util.Vector();
				
				// The same lines are printed and then reused as input for the check below.
				rRemoteHostsContainer.WriteDefinitionToListOfString(resultString);
				for (i = 0; i <= resultString.size() - 1; i++ )
					output(outputVector, (string)resultString.elementAt(i));

				error(errorVector, "Checking extracted definition...");
				ReleaseSequence rRemoteHostsContainer1 = new ReleaseSequence();
				
				// The result of LoadDefinitionFromListOfString is not tested. The container is
				// returned whatever the check reports, and its messages are only written out.
				rRemoteHostsContainer1.StripBlankNoCommandArgument(resultString);
				rRemoteHostsContainer1.LoadDefinitionFromListOfString(resultString);
				for (i = 0; i <= rRemoteHostsContainer1._ListOfCheckedString.size() - 1; i++)
					error(errorVector, (string)rRemoteHostsContainer1._ListOfCheckedString.elementAt(i));
				
				return rRemoteHostsContainer1;
			}
			
			// Reached when -load, -host or -type is missing.
			for (i = 0; i <= blabla.size() - 1 ; i++ )
				output(outputVector, (string)blabla.elementAt(i));
				
			return null;
		}

		public ReleaseUtil()
		{
		}
	}
}
