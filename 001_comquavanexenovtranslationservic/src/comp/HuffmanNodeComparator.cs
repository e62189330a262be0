using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.comp
{
	/**
	 * HuffmanNodeComparator used  ( via CATCollec ) to  construct a tree.
	 */
	public class HuffmanNodeComparator : CATIComparator {

	    /**
	     * Compares two nodes by their frequency.
	     *
	     * Parameter:
	     *    arg0  -  the first node
	     *
	     *    arg1  -  the second node
	     * Returns:
	     *    0  -  arg0 == arg1
	     *    <0 -  arg0 precedes/lt arg1
	     *    >0 -  arg0 succeeds/gt arg1
	     * This method is an implementation
	     * of the generic CATIComparator interface.
	     */
	   public virtual int compare( object arg0, object arg1 ) {
	    // The same reference, or two nulls, compare as equal before any type check.
	    if( arg0 == arg1 )
		    return 0;
	    // Null sorts before any node, matching compareTo, which puts a node after null.
	    if( arg0 == null )
		    return -1;
	    if( arg1 == null )
		    return 1;

	    if( !( arg0 is HuffmanNode ) 
	                    || !( arg1 is HuffmanNode ) )
		    throw new java.lang.ClassCastException( "Cannot compare a "
						  + com.ms.vjsharp.lang.ObjectImpl.getClass( arg0 ).getName() + " to a "
						  + com.ms.vjsharp.lang.ObjectImpl.getClass( arg1 ).getName() );
	    
	    HuffmanNode firstNode = (HuffmanNode)arg0;
	    HuffmanNode secondNode = (HuffmanNode)arg1;
	    
	    // Lower frequency sorts first, so the least frequent nodes come out first when the tree is
	    // built.
	    if(firstNode.getFrequency() < secondNode.getFrequency()) return -1;
	    else if(firstNode.getFrequency() > secondNode.getFrequency()) return 1;
	    else return 0;
	   }

	} // HuffmanNodeComparator
}
