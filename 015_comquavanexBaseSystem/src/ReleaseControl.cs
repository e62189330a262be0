using java.io;
using System;

namespace com.quavanex.Base.System
{
	public partial class ReleaseControl
	{
		/// <summary>
		/// With ln 0 the text is appended to the last element, or to standard output without a
		/// newline; otherwise a new line is added.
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
		public static void  main(String[] args)
		{
			
			try
			{
				int status;
				// Exit code 0 when control returns a result, 1 when it returns null or an
				// IOException is thrown.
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
