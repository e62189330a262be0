using System;

namespace com.quavanex.enovtranslationservices.comp
{

	/// <summary>
	/// This class represents a binary string which the length
	/// is not necessarly a multiple of 8
	/// </summary>
	public class HuffmanByte
	{
		/// <summary>
		/// Holds the low width bits of a code, for example value 5 with width 3 for the bits 101.
		/// </summary>
		private int value;
		private int width;
		
		public HuffmanByte(int v, int w)
		{
			value = v;
			width = w;
		}
		
		public virtual int getValue()
		{
			return value;
		}
		
		public virtual int getWidth()
		{
			return width;
		}
		
		public override System.String ToString()
		{
			return "(" + value + ", " + width + ")";
		}
	}
}
