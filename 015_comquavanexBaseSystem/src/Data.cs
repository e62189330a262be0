/*
 * Holds one named value with a kind flag stored as 0 for normal or 1 for static; e.g. name Port,
 * value 80, type 3 give GetData "Port=80" and type 1, STATIC.
 */
using System;

namespace com.quavanex.Base.System
{
	public class Data
	{
		public java.lang.StringBuffer _Name;
		public java.lang.StringBuffer _Value;
		public int _Type;
		public Data(String iName, String iValue, int iType)
		{
			_Name = new java.lang.StringBuffer();
			_Value = new java.lang.StringBuffer();
			_Type = 0;
			_Name.append(iName);
			_Value.append(iValue);
			_Type = iType == 0 ? 0 : 1;
		}

		public virtual String GetData()
		{
			return _Name + "=" + _Value;
		}
		public virtual String GetName()
		{
			return _Name.ToString();
		}
		public virtual String GetValue()
		{
			return _Value.ToString();
		}
		public virtual void  SetValue(String iValue)
		{
			_Value.setLength(0);
			_Value.append(iValue);
		}
		/// <summary>
		/// Hides object.GetType with new, so only a call through a Data-typed reference returns
		/// this flag.
		/// </summary>
		public new virtual int GetType()
		{
			return _Type;
		}
		public virtual void  SetType(int iType)
		{
			_Type = iType == 0 ? 0 : 1;
		}
		public virtual String GetTypeString()
		{
			return _Type == 0 ? "NORMAL" : "STATIC";
		}
	}
}
