/*
 * Holds a single string value as a leaf node for the XML layer: contributeToXmlApplication passes
 * the field name "_value" to the element, and getValue and setValue read and write that field.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBbase.utils {
    public class PPRXmlBaseElement : ICATXml
    {
        public String _value;

        //   --- Methode PPRXmlBaseElement ---
        //   ----------------------------------
        //
        // Constructor
        //
        public PPRXmlBaseElement(ICATXml parent)
        {
            // Both constructors start _value as an empty string, not null, and the parent argument
            // is not kept.
            _value = "";
        }
        public PPRXmlBaseElement()
        {
            _value = "";
        }
		//
		// contributeToXmlApplication
		//
        public static void contributeToXmlApplication(CATXmlElement element)
        {
            element.setValue("_value");
        }

        /// <summary>
        /// Added children are dropped, so getChildren returns null rather than an empty
        /// enumeration.
        /// </summary>
        public virtual void addChild(ICATXml arg0)
        {
            // At this level, there are no children
            // Yet, it is defined as an interface method
            return;
        }
        public virtual java.util.Enumeration getChildren()
        {
            return null;
        }

        public virtual String getValue()
        {
            return _value;
        }

        public virtual void setValue(String value)
        {
            _value = value;
        }
    }
}
