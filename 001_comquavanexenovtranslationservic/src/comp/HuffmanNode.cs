namespace com.quavanex.enovtranslationservices.comp
{
	/**
	 * HuffmanNode is a node of the Huffman coding tree.
	 */
	public class HuffmanNode {
		private sbyte id;
		private int frequency;
		private HuffmanByte binaryValue;
		private HuffmanNode child0;
		private HuffmanNode child1;

		public HuffmanNode()
		{
		}
		
		public HuffmanNode(sbyte b, int freq)
		{
			id = b;
			frequency = freq;
		}
		
		public virtual sbyte getId()
		{
			return id;
		}
		public virtual HuffmanByte getBinaryValue()
		{
			return binaryValue;
		}
		public virtual int getFrequency()
		{
			return frequency;
		}
		public virtual HuffmanNode getChild0()
		{
			return child0;
		}
		public virtual HuffmanNode getChild1()
		{
			return child1;
		}
		public virtual void incrementValue()
		{
			frequency++;
		}
		public virtual void setBinaryValue(HuffmanByte val)
		{
			binaryValue = val;
		}
		public virtual void setChild0(HuffmanNode n)
		{
			child0 = n;
			// Adds the child's frequency to this node's own, so a parent built with the default
			// constructor ends up weighing the sum of both children. Setting the same child twice
			// counts its frequency twice.
			frequency += n.getFrequency();
		}
		public virtual void setChild1(HuffmanNode n)
		{
			child1 = n;
			frequency += n.getFrequency();
		}
		public virtual void setId(sbyte b)
		{
			id = b;
		}
		public virtual bool hasChildren()
		{
			// True when either child is set, so a node with a single child also counts as having
			// children.
			if ((child0 != null) || (child1 != null))
				return true;
			return false;
		}
		public virtual bool isLeaf()
		{
			// A node counts as a leaf only once a code has been assigned to it; having no children
			// is not enough.
			if (binaryValue != null)
				return true;
			return false;
		}
		
	    /**
	     * Compares this object to the Specified object.
	     * Parameter:
	     *    o  -  The object to compare to this instance.
	     *
	     * Returns:
	     *    -1: this instance  comes  before  obj in the sort order.
	     *     0: this instance is the same position as obj.
	     *    +1: this instance comes after obj in the sort order. or null instance in the method call
	     */
	    public virtual int compareTo( object o )
		    {
		   // A null argument sorts before this node.
		   if( o == null )
			   return 1;

		   if( !(o is HuffmanNode ) )
			   throw new java.lang.ClassCastException( "Cannot compare a HuffmanNode to a "
									    + com.ms.vjsharp.lang.ObjectImpl.getClass( o ).getName() );
			
		   HuffmanNode hn = (HuffmanNode)o;
		   // Orders by frequency alone, so nodes with equal frequency compare as 0 whatever their
		   // ids or codes.
		   if(hn.getFrequency() < this.frequency) return 1;
		   else if(hn.getFrequency() > this.frequency) return -1;
		   else return 0;
	    }
	    
	    public override string ToString()
	    {
	    	string binaryText = (binaryValue == null) ? "null" : binaryValue.ToString();
	    	// Bytes of 32 or less, including all negative ones, print as a backslash and their
	    	// number.
	    	if(id > 32)
	      	    return "(" + "'" + (char)id + "'" + ", " + frequency + ", " + binaryText + ")";
	      	else
	      	    return "(" + "'" + "\\" + (int)id  + "'" + ", " + frequency + ", " + binaryText + ")";
	    }
	}
}
