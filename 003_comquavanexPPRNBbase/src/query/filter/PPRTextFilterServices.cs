/*
 * Matches text against a filter in which "*" stands for any run of characters. setFilter splits
 * the filter at each star into ordered patterns and records whether the text must start with the
 * first and end with the last. matchFilter then finds the patterns left to right without overlap.
 * Until setFilter runs, and for a null or empty filter, every text matches.
 */
using System;

namespace com.quavanex.PPRNBbase.query.filter
{
	public class PPRTextFilterServices
	{
		/// <summary>
		/// Pieces between stars, in order; a leading or doubled star leaves an empty piece, so
		/// "*ab*" gives ["", "ab"].
		/// </summary>
		private string[] _filterPatterns;

		private bool _mustStartWithFirstPattern;

		private bool _mustEndWithLastPattern;

		public PPRTextFilterServices()
		{
			this._filterPatterns = new String[0];
			this._mustStartWithFirstPattern = false;
			this._mustEndWithLastPattern = false;
		}
		
		public virtual void setFilter(string filter)
		{
			if (filter == null)
			{
				this._filterPatterns = new String[0];
			}
			else
			{
				var v = new java.util.Vector();
				int previousSplitterPosition = -1;
				int nextSplitterPosition = -1;
				this._mustStartWithFirstPattern = true;
				// For "ab*cd", the star at position 2 yields "ab" with the start required, then
				// the tail "cd" is added with the end required. With no star, the whole filter is
				// one pattern that must match both start and end.
				while ((nextSplitterPosition = com.ms.vjsharp.lang.StringImpl.indexOf(filter, "*", (previousSplitterPosition + 1))) != -1)
				{
					if (previousSplitterPosition == -1)
					{
						this._mustStartWithFirstPattern = (nextSplitterPosition == 0) ? false : true;
					}
					v.addElement(com.ms.vjsharp.lang.StringImpl.substring(filter, previousSplitterPosition + 1, nextSplitterPosition));
					previousSplitterPosition = nextSplitterPosition;
				}
				this._mustEndWithLastPattern = (previousSplitterPosition == (com.ms.vjsharp.lang.StringImpl.length(filter) - 1)) ? false : true;
				if (this._mustEndWithLastPattern == true)
				{
					v.addElement(com.ms.vjsharp.lang.StringImpl.substring(filter, previousSplitterPosition + 1));
				}
				this._filterPatterns = new String[v.size()];
				v.copyInto(this._filterPatterns);
			}
		}
		
		public virtual bool matchFilter(string text)
		{
			bool matchStatus = true;
			// Null text passes. Each pattern is searched from just after the previous match, and
			// its first occurrence is used.
			if (this._filterPatterns.Length > 0 && text != null)
			{
				int newPosition = -1;
				int newPositionStart = 0;
				for (int index = 0; index < this._filterPatterns.Length && matchStatus != false; index++)
				{
					newPosition = com.ms.vjsharp.lang.StringImpl.indexOf(text, this._filterPatterns[index], newPositionStart);
					if (newPosition < 0)
					{
						matchStatus = false;
						break;
					}
					// A required start means the first pattern must sit at position 0; for
					// example, "ab*cd" rejects "xabcd".
					if (index == 0 && this._mustStartWithFirstPattern == true)
					{
						matchStatus = (newPosition == 0) ? true : false;
					}
					if (index == (this._filterPatterns.Length - 1) && this._mustEndWithLastPattern == true)
					{
						// The last pattern is also searched at the very end of the text;
						// endPosition >= newPosition keeps that end match from overlapping the
						// earlier patterns, and a pattern that also starts the text (no star)
						// must be that same match, the whole text.
						int endPosition = com.ms.vjsharp.lang.StringImpl.length(text) - com.ms.vjsharp.lang.StringImpl.length(this._filterPatterns[index]);
						matchStatus = (matchStatus && endPosition >= newPosition && (index > 0 || this._mustStartWithFirstPattern == false || endPosition == newPosition) && com.ms.vjsharp.lang.StringImpl.indexOf(text, this._filterPatterns[index], endPosition) == endPosition) ? true : false;
					}
					newPositionStart = newPosition + com.ms.vjsharp.lang.StringImpl.length(this._filterPatterns[index]);
				}
			}
			return matchStatus;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
