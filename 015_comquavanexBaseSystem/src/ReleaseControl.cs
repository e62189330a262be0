/*
 * Runs a command-line check of a release sequence file: control parses options, loads the file,
 * checks sequence states and export status, prints the summary and, when asked, writes XML, gantt
 * XML and a full listing. Two helpers send text either to vectors given by the caller or to
 * standard output and error, so the same steps serve embedded and console use. main maps a
 * returned sequence to exit status 0 and anything else to 1.
 */
using java.io;
using System;

namespace com.quavanex.Base.System
{
	public partial class ReleaseControl
	{
		/// <summary>
		/// With ln 0 the text is added to the last element, continuing a line started earlier, or
		/// becomes the first element; with nonzero ln it becomes a new element ending in a newline.
		/// A null vector sends the text to standard output with print or println instead.
		/// </summary>
		private static void  output(java.util.Vector outputVector, String s, int ln)
		{
			if (outputVector != null)
				if (ln == 0)
					if (outputVector.size() > 0)
						outputVector.setElementAt((String) outputVector.elementAt(outputVector.size() - 1) + s, outputVector.size() - 1);
					else
						outputVector.addElement(s);
				else
					outputVector.addElement(s + '\n');
			else
				if (ln == 0)
				java.lang.System.@out.print(s);
			else
				java.lang.System.@out.println(s);
		}
		/// <summary>
		/// Works like output, for error messages and standard error.
		/// </summary>
		private static void  error(java.util.Vector errorVector, String s, int ln)
		{
			if (errorVector != null)
				if (ln == 0)
					if (errorVector.size() > 0)
						errorVector.setElementAt((String) errorVector.elementAt(errorVector.size() - 1) + s, errorVector.size() - 1);
					else
						errorVector.addElement(s);
				else
					errorVector.addElement(s + '\n');
			else
				if (ln == 0)
				java.lang.System.err.print(s);
			else
				java.lang.System.err.println(s);
		}
		/// <summary>
		/// Loads a runtime release sequence file, checks the states of its sequences now and what
		/// is still exported, prints the report, and writes the XML and gantt XML files when asked.
		/// With null vectors, text goes to standard output and messages to standard error. Returns
		/// null for help, for a missing -load, for a failed load and for a file that cannot be
		/// written.
		/// </summary>
		public static ReleaseSequence control(String[] args, java.util.Vector outputVector, java.util.Vector errorVector)
		{
			// The BaseString option checks work on this vector of arguments.
			java.util.Vector vArgs = new java.util.Vector();
			int i;
			for (i = 0; i < args.Length; i++)
				vArgs.addElement(args[i]);

			java.util.Vector blabla = new java.util.Vector();
			blabla.addElement("Options of ReleaseControl:");
			blabla.addElement("");
			blabla.addElement("   -help or -h            : display this message");
			blabla.addElement("   -load FileName         : release sequence file name to load");
			blabla.addElement("   -xml FileName          : XML report file name to write");
			blabla.addElement("   -gantt FileName        : gantt XML file name to write");
			blabla.addElement("   -reset                 : take back what is exported and not ACTIVATED");
			blabla.addElement("   -print                 : print the checked release sequence");
			blabla.addElement("");

			java.lang.StringBuffer szFileNameToLoad = new java.lang.StringBuffer();
			java.lang.StringBuffer szXmlFileName = new java.lang.StringBuffer();
			java.lang.StringBuffer szGanttFileName = new java.lang.StringBuffer();
			// Help is shown and null returned when -help or -h is present or -load has no file
			// name.
			if ((BaseString.CheckOption(vArgs, "-help") != 0) || (BaseString.CheckOption(vArgs, "-h") != 0) ||
				(BaseString.CheckOptionWithArgument(vArgs, "-load", szFileNameToLoad) == 0))
			{
				for (i = 0; i <= blabla.size() - 1; i++)
					output(outputVector, (String) blabla.elementAt(i), 1);
				return null;
			}

			// Written with ln 0 so that the " ok" or " failed" result below ends the same line.
			error(errorVector, "Loading release sequence file (" + szFileNameToLoad.ToString() + ")...", 0);
			ReleaseSequence rReleaseSequence = new ReleaseSequence();
			java.util.Vector vListOfSequence = new java.util.Vector();
			int result = rReleaseSequence.LoadReleaseSequenceFromFile(szFileNameToLoad.ToString(), vListOfSequence);
			error(errorVector, (result == 0) ? " ok (" + vListOfSequence.size() + " sequence(s))" : " failed", 1);
			// Messages gathered while loading are shown even when loading failed.
			for (i = 0; i <= rReleaseSequence._ListOfCheckedString.size() - 1; i++)
				error(errorVector, (String) rReleaseSequence._ListOfCheckedString.elementAt(i), 1);
			if (result != 0)
				return null;

			// The states are checked at the current date; what is still exported while nothing is
			// being exported is reported, and taken back with -reset.
			rReleaseSequence.CheckReleaseSequenceState(1);
			java.util.Vector vListOfString = new java.util.Vector();
			// Passes 0 when -reset is given and 1 otherwise; the messages are shown only when the
			// call returns nonzero.
			if (rReleaseSequence.CheckSequenceExportStatusWhenNoExport((BaseString.CheckOption(vArgs, "-reset") != 0) ? 0 : 1, vListOfString) != 0)
			{
				for (i = 0; i <= vListOfString.size() - 1; i++)
					error(errorVector, (String) vListOfString.elementAt(i), 1);
			}

			// The same vListOfString is handed to every later writer, and its content is printed
			// after each one.
			rReleaseSequence.WriteSmartReleaseSequenceToListOfString(0, vListOfString);
			for (i = 0; i <= vListOfString.size() - 1; i++)
				output(outputVector, (String) vListOfString.elementAt(i), 1);

			if (BaseString.CheckOptionWithArgument(vArgs, "-xml", szXmlFileName) != 0)
			{
				error(errorVector, "Writing XML file (" + szXmlFileName.ToString() + ")...", 0);
				result = rReleaseSequence.WriteXmlReleaseSequenceToFile(szXmlFileName.ToString(), vListOfString);
				error(errorVector, (result == 0) ? " ok" : " failed", 1);
				for (i = 0; i <= vListOfString.size() - 1; i++)
					error(errorVector, (String) vListOfString.elementAt(i), 1);
				// A failed XML write returns null before the gantt file and the -print listing.
				if (result != 0)
					return null;
			}
			if (BaseString.CheckOptionWithArgument(vArgs, "-gantt", szGanttFileName) != 0)
			{
				error(errorVector, "Writing gantt XML file (" + szGanttFileName.ToString() + ")...", 0);
				result = rReleaseSequence.WriteXmlGanttReleaseSequenceToFile(szGanttFileName.ToString(), vListOfString);
				error(errorVector, (result == 0) ? " ok" : " failed", 1);
				for (i = 0; i <= vListOfString.size() - 1; i++)
					error(errorVector, (String) vListOfString.elementAt(i), 1);
				if (result != 0)
					return null;
			}
			if (BaseString.CheckOption(vArgs, "-print") != 0)
			{
				rReleaseSequence.WriteReleaseSequenceToListOfString(vListOfString);
				for (i = 0; i <= vListOfString.size() - 1; i++)
					output(outputVector, (String) vListOfString.elementAt(i), 1);
			}
			return rReleaseSequence;
		}
		public static void  main(String[] args)
		{
			
			try
			{
				int status;
				// Help and every failure return null, so they exit with status 1.
				if (control(args, null, null) != null)
					status = 0;
				else
					status = 1;
				java.lang.System.exit(status);
			}
			catch (IOException e)
			{
				java.lang.System.exit(1);
			}
			// Clean up the thread
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
	}
}
