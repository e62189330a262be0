using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBbase.utils {
    /// <summary>
    /// Base for XML-mapped nodes that hold child nodes. Subclasses provide the mapped object
    /// through getObject.
    /// </summary>
    public abstract class PPRXmlBase : ICATXml
    {

		// Declaration of variables
		public java.util.Vector _children = null;


		//   --- Methode PPRXmlBase ---
		//   ---------------------------
		//
		// Constructor
		//
		public PPRXmlBase(ICATXml parent) {
			//nothing to do
		}
		public PPRXmlBase()
		{
			//nothing to do
		}


		// contributeToXmlApplication
        //@param element CATXmlElement
        public static void contributeToXmlApplication(CATXmlElement element)
        {

			//No value to xmlize ;
		}


		// addChild
		//@param child ICATXml
        public virtual void addChild(ICATXml child)
        {
			// The vector is only created when the first child is added, so getChildren returns
			// null until then.
			if(_children==null)
				_children = new java.util.Vector();
			_children.addElement(child);
		}


		// getChildren
		//@return       the children of this
        public virtual java.util.Enumeration getChildren()
        {

			// Returns null, not an empty enumeration, when no children were ever added.
			return _children != null ? _children.elements() : null;
		}


		// setChildren
		//@param children Vector
        public virtual void setChildren(java.util.Vector children)
        {
			// Keeps the caller's vector itself, so later changes by either side are shared.
			_children=children;
		}


		//getObject
		//@return       java.lang.Object
		public abstract Object getObject();



		// concat
		// concatenate two vector
		//@param v1             Vector
		//@param v2             Vector
		//@return       Vector           this will be a new vector containing all the elements of v1 and v2.
		public static java.util.Vector concat(java.util.Vector v1, java.util.Vector v2)
		{
			java.util.Vector res = null;
			if(v1!=null)
				res = (java.util.Vector)(v1.MemberwiseClone());
			// When v1 is null the result is a copy of v2; otherwise v2 is appended to the copy of
			// v1.
			if(v2!=null && res==null)
				res = (java.util.Vector)(v2.MemberwiseClone());
			else
			if(v2!=null)
				append(res, v2);
			return res;
		}


		//append
		// Append a vector to another
		//@param v1             Vector
		//@param v2             Vector
		public static void append(java.util.Vector v1, java.util.Vector v2)
		{
			// Throws if either vector is null. v1 is changed in place.
			java.util.Enumeration e=v2.elements();
			while(e.hasMoreElements())
				v1.addElement(e.nextElement());
		}
	}


}
