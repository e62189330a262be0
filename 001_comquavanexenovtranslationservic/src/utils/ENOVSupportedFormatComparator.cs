#pragma warning disable 1591

namespace com.quavanex.enovtranslationservices.utils
{
	using System;
	using CATIComparator = com.quavanex.catjsystem.CATIComparator;
	using ClassCastException = java.lang.ClassCastException;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	/// 
	/// <summary>
	/// <p>This class implements the <code>CATIComparator</code> interface to provide a comparison
	/// mechanism between the File Extensions that are supported by the
	/// Conversion Utility.</p>
	/// </summary>
	public class ENOVSupportedFormatComparator : CATIComparator
	{

		/// 
		/// <summary>
		/// Compares its two arguments for order.
		/// <p><b>Methodology</b>: the String comparison of the two extensions. </p>
		/// </summary>
		/// <param name="arg0">   the first object to be compared </param>
		/// <param name="arg1">   the second object to be compared </param>
		/// <returns>     a negative integer, zero, or a positive integer as first
		///       argument is less than, equal to, or greater than the second. </returns>
		/// <exception cref="ClassCastException"> if the arguments' types prevent them from
		///                      being compared by this Comparator </exception>
		public virtual int compare(object arg0, object arg1)
		{
			// A reference-equal pair, two nulls included, is equal. A null sorts before any
			// non-null value.
			if (arg0 == arg1)
				return 0;
			if (arg0 == null)
				return -1;
			if (arg1 == null)
				return 1;
			// Anything that is not a SupportedFormat raises ClassCastException naming both runtime
			// types. A null never reaches this check.
			if (!(arg0 is SupportedFormat) || !(arg1 is SupportedFormat))
				throw new ClassCastException("Does not support the comparison" + " between " + ObjectImpl.getClass(arg0).getName() + " and " + ObjectImpl.getClass(arg1).getName());

			SupportedFormat s1 = (SupportedFormat)arg0;
			SupportedFormat s2 = (SupportedFormat)arg1;

			// A null extension sorts first, but two null extensions return -1 in both directions,
			// so the order is not symmetric for them.
			if (s1.getExtension() == null)
				return -1;
			if (s2.getExtension() == null)
				return 1;

			// Ordinal and case-sensitive: "STL" sorts before "stl" because uppercase code points
			// are lower.
			return String.CompareOrdinal(s1.getExtension(), s2.getExtension());
		}
	}

}

#pragma warning restore 1591
