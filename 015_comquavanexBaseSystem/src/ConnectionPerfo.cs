using System;

namespace com.quavanex.Base.System
{
	// Object to compute time to get data locally or from server
	public class ConnectionPerfo
	{
		/// <summary>
		/// Both arrays hold [seconds, milliseconds], filled by BaseString.GetTimeInMilliSec.
		/// </summary>
		private long[] _SecMilliSecBegin;
		private long[] _SecMilliSecEnd;
		private int _InProgress;
		private int _CountFinished;

		/**
		* Method to initialize this object.
		*/
		public ConnectionPerfo()
		{
			_SecMilliSecBegin = new long[2];
			_SecMilliSecEnd = new long[2];
			_InProgress = 0;
			_CountFinished = 0;

			// Reset the value 
			Reset();
		}

		/**
		* Method to initialize this object.
		*/
		public ConnectionPerfo(long iSecBegin, long iSecEnd)
		{
			_SecMilliSecBegin = new long[2];
			_SecMilliSecEnd = new long[2];
			_InProgress = 0;
			_CountFinished = 0;

			// Set the value
			_SecMilliSecBegin[0] = iSecBegin;
			// An end before the begin is clamped to the begin, so the duration is never negative.
			_SecMilliSecEnd[0] = iSecEnd < iSecBegin ? iSecBegin : iSecEnd;
			_SecMilliSecBegin[1] = 0;
			_SecMilliSecEnd[1] = 0;
			_InProgress = 0;
			_CountFinished = 1;
		}

		/**
		* Method to reset the count.
		*/
		public virtual void Reset()
		{
			_SecMilliSecBegin[0] = 0;
			_SecMilliSecEnd[0] = 0;
			_SecMilliSecBegin[1] = 0;
			_SecMilliSecEnd[1] = 0;
			_InProgress = 0;
			_CountFinished = 0;
		}

		/**
		* Method to compute starting time.
		*/
		public virtual void StartOfCount()
		{
			// A second start while counting is ignored, so the first start time is kept.
			if (_InProgress == 0)
			{
				BaseString.GetTimeInMilliSec(_SecMilliSecBegin);
				_InProgress = 1;
				_CountFinished = 0;
			}
		}

		/**
		* Method to compute ending time.
		* The result is store in _SecMilliSecEnd.
		*
		*/
		public virtual void EndOfCount()
		{
			// An end without a running count is ignored.
			if (_InProgress != 0)
			{
				BaseString.GetTimeInMilliSec(_SecMilliSecEnd);
				_InProgress = 0;
				_CountFinished = 1;
			}
		}

		/**
		* Method to get InProgress value.
		* Warn: Do not used with one time consumer object.
		*/
		public virtual int IsCountInProgress()
		{
			return _InProgress;
		}

		/**
		* Method to get CountFinished value.
		* Warn: Do not used with one time consumer object.
		*/
		public virtual int IsCountFinished()
		{
			return _CountFinished;
		}

		/**
		* Method to get the result of the transfer.
		*
		* If this method is called before the endOfCount one,
		*      --> The result is at zero.
		*/
		public virtual void GetDiffCount(long[] ioSecMilliSec)
		{
			// Arrays not of length 2 are left untouched; the result stays 0,0 until a count has
			// finished.
			if (ioSecMilliSec.Length == 2)
			{
				ioSecMilliSec[0] = 0;
				ioSecMilliSec[1] = 0;
				if (_CountFinished != 0)
					if (_SecMilliSecEnd[1] < _SecMilliSecBegin[1])
					{
						ioSecMilliSec[0] = _SecMilliSecEnd[0] - 1 - _SecMilliSecBegin[0];
						ioSecMilliSec[1] = 1000 + _SecMilliSecEnd[1] - _SecMilliSecBegin[1];
					}
				else
				{
					ioSecMilliSec[0] = _SecMilliSecEnd[0] - _SecMilliSecBegin[0];
					ioSecMilliSec[1] = _SecMilliSecEnd[1] - _SecMilliSecBegin[1];
				}
			}
		}

		/**
		* Method to get a string containing the result of the transfer.
		*/
		public virtual String GetDiffCountString(java.lang.StringBuffer ioPerfoString, int iResetPerfoString)
		{
			// Reset the string if asked...
			if (iResetPerfoString != 0)
				ioPerfoString.setLength(0);

			if (_CountFinished != 0)
			{
				long[] TimeInMilliSec = new long[2];
				GetDiffCount(TimeInMilliSec);

				// Seconds are split into d, h, m and s, e.g. 90061 s gives "1d 1h 1m 1s ".
				if (TimeInMilliSec[0] >= 60 * 60 * 24)
				{
					ioPerfoString.append((TimeInMilliSec[0] / (60 * 60 * 24)) + "d ");
					TimeInMilliSec[0] = TimeInMilliSec[0] % (60 * 60 * 24);
				}

				if (TimeInMilliSec[0] >= 60 * 60)
				{
					ioPerfoString.append((TimeInMilliSec[0] / (60 * 60)) + "h ");
					TimeInMilliSec[0] = TimeInMilliSec[0] % (60 * 60);
				}

				if (TimeInMilliSec[0] >= 60)
				{
					ioPerfoString.append((TimeInMilliSec[0] / 60) + "m ");
					TimeInMilliSec[0] = TimeInMilliSec[0] % 60;
				}
				if (TimeInMilliSec[0] >= 0)
				{
					ioPerfoString.append(TimeInMilliSec[0] + "s ");
				}
				ioPerfoString.append(TimeInMilliSec[1] + "ms");
			}
			return ioPerfoString.ToString();
		}

		/**
		* Method to get a string containing the result of the transfer.
		*
		* If the count is not finished, nothing is added.
		* The rate is given in bytes/s, or in Kbytes/s from 1024 bytes/s on.
		*/
		public virtual String GetConnectCountString(long iSize, java.lang.StringBuffer ioPerfoString, int iResetPerfoString)
		{
			// Reset the string if asked...
			if (iResetPerfoString != 0)
				ioPerfoString.setLength(0);

			// A negative size or an unfinished count adds nothing.
			if (_CountFinished != 0 && iSize >= 0)
			{
				if (iSize == 0)
				{
					ioPerfoString.append("0 byte in ");
					GetDiffCountString(ioPerfoString, 0);
				}
				else
				{
					long[] TimeInMilliSec = new long[2];
					double TimeInSec = 0;
					GetDiffCount(TimeInMilliSec);

					TimeInSec = TimeInMilliSec[0] + TimeInMilliSec[1] / 1000.0;
					// With a zero duration no rate is shown, which avoids dividing by zero.
					if (TimeInSec != 0)
					{
						TimeInSec = iSize / TimeInSec;
						ioPerfoString.append(iSize + " bytes in ");
						GetDiffCountString(ioPerfoString, 0);
						ioPerfoString.append(" (");
						// The rate switches to Kbytes/s from 1024 bytes/s on.
						if (TimeInSec / 1024.0 >= 1.0)
							ioPerfoString.append(TimeInSec / 1024.0).append(" Kbytes/s)");
						else
							ioPerfoString.append(TimeInSec).append(" bytes/s)");
					}
					else
					{
						ioPerfoString.append(iSize + " bytes in ");
						GetDiffCountString(ioPerfoString, 0);
					}
				}
			}
			return ioPerfoString.ToString();
		}
	}
}
