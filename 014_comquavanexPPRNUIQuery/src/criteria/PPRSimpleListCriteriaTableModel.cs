namespace com.quavanex.PPRNUIQuery.criteria
{
    using System;
    using com.quavanex.catjdialog;
    using Hashtable = java.util.Hashtable;
    using Enumeration = java.util.Enumeration;
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBbase.attributes;
    using com.quavanex.PPRNBbase.query;

    /**
      * PPRSimpleListCriteriaTableModel.
      */
    public class PPRSimpleListCriteriaTableModel : CATKeyTableModel
    {
        /**
      /** Table. */
        public CATTable _table = null;
        
        /**
      /** Adapter : local or server name. */
        private String _adapter = null;
        
        /**
      /** environment. */
        private String _selectedEnvironment = null;
        
        /**
      /** Type. */
        private String _selectedType = null;
        
        /**
      /** Hashtable Key 2 Value. */
        private Hashtable _key2value = null;
        
        /**
      /**
        * <b>Role: creer le modele de tableau des listes simple de criteres 
        *          bases sur les types des tables enterprise
        *
        *<b>
        * @param iTable table principale
        */
        public PPRSimpleListCriteriaTableModel (CATTable table)
        {
            _table = table;
            _key2value = new Hashtable ();
        }
        
        /**
      /**
        * <b>Role: setting the adapter
        *
        *<b>
        * @param iAdapter adapter
        * @return void
        */
        public virtual void setAdapter (String iAdapter)
        {
            // This only replaces the adapter. The environment, type and entered values stay as
            // they are.
            _adapter = iAdapter;
        }
        
        /**
      /**
        * <b>Role: to get attribute definition
        *
        *<b>
        * @param void
        * @return PPRAttributesDefinitionIF
        */
        // throws CATPPRAccessError
        private PPRAttributesDefinitionIF getAttributesDefinition ()
        {
            // The cache key includes the table path, the adapter, the environment and the type. Each
            // combination therefore keeps its own definition in the session's volatile properties.
            String AttrDef_name = _table.getPath () + ".AttrDef." + _adapter + "." +
                                  _selectedEnvironment + "." + _selectedType;
            PPRAttributesDefinitionIF PPRAttrDef =
                    (PPRAttributesDefinitionIF) _table.getSession ().
                                                getVolatileProperty (AttrDef_name);
            // The definition is fetched only when the session holds none for this key. Only a
            // non-null result is cached, so a failed lookup is tried again on the next call.
            if (PPRAttrDef == null)
            {
                // Get the definition from the PPRProcessServices
                PPRAttrDef = PPRRestoreCriteria.getAttributesDefinition (_table.getSession (),
                                            _adapter, _selectedEnvironment, _selectedType, "QUERY");
                if (PPRAttrDef != null)
                    _table.getSession ().setVolatileProperty (AttrDef_name, PPRAttrDef);
            }
            return PPRAttrDef;
        }
        
        /**
      /**
        * <b>Role: setting the attribute for the environment and element type
        *
        *<b>
        * @param iEnvironment current environment
        * @param iType current type
        */
        // throws CATPPRAccessError
        public virtual void setAttributesFor (String adapter, String selectedEnvironment, 
                String selectedType, PPRRestoreCriteria restoredCriteria)
        {
            _adapter = adapter;
            _selectedEnvironment = selectedEnvironment;
            _selectedType = selectedType;
            // Values from an earlier environment or type are dropped first. Otherwise they would
            // become conditions on attributes the new type may not have.
            _key2value.clear ();
            // The definition comes from the restored criteria, not from the session cache. It then
            // replaces whatever was cached under the same key.
            PPRAttributesDefinitionIF PPRAttrDef =
                    restoredCriteria.getAttributesDefinition (_table.getSession (),
                                            selectedEnvironment, selectedType, "QUERY");
            if (PPRAttrDef != null)
            {
                String AttrDef_name = _table.getPath () + ".AttrDef." + _adapter + "." +
                                      _selectedEnvironment + "." + _selectedType;
                _table.getSession ().setVolatileProperty (AttrDef_name, PPRAttrDef);
                int attrCount = PPRAttrDef.getAttributesCount ();
                PPRNLSStringIF PPRAttrName = null;
                String attrInternalName = null;
                String attrNLSName = null;
                String attrValue = null;
                for (int i = 0; i < attrCount; i++)
                {
                    PPRAttrName = PPRAttrDef.getAttributeName (i);
                    if (PPRAttrName != null)
                    {
                        attrInternalName = PPRAttrName.getInternalName ();
                        if (attrInternalName != null)
                        {
                            // A value is kept only when the restore succeeded and the attribute
                            // has an operand. Other attributes start empty. The display name
                            // worked out below is not stored.
                            attrValue = restoredCriteria.getConditionOperandOn (attrInternalName);
                            attrNLSName = PPRAttrName.getNLSName (_table.getSession ());
                            if (attrNLSName == null)
                                attrNLSName = attrInternalName;
                            // Put the restored values in the hashtable
                            if (restoredCriteria.isRestoreSuccessfull () && attrValue != null)
                                _key2value.put (attrInternalName, attrValue);
                        }
                    }
                }
            }
        }
        
        /**
      /**
        * <b>Role: to add the PPR condition to the PPR criteria
        *
        *<b>
        * @param criteria current criteria to be updated
        */
        public virtual void addPPRCriteriaConditions (PPRCriteria criteria)
        {
            PPRCriteriaCondition currentCondition = null;
            String key = null;
            // A Hashtable gives its keys in no fixed order, so the conditions are added in no
            // defined order. Every stored value becomes one condition.
            for (Enumeration enum_ = _key2value.keys ();
                    enum_.hasMoreElements ();)
            {
                key = (String) enum_.nextElement ();
                currentCondition = getPPRCriteriaCondition (key);
                if (currentCondition != null)
                    criteria.addCondition (currentCondition);
            }
        }
        
        /**
      /**
        * <b>Role: to get the criteria condition fo the given key
        *
        *<b>
        * @param key
        */
        private PPRCriteriaCondition getPPRCriteriaCondition (String key)
        {
            PPRCriteriaCondition retCriteriaCondition = null;
            String value = (String) _key2value.get (key);
            if (value != null)
            {
                // Each filled-in attribute becomes a plain equality test on its stored internal
                // value. For example, key "Status" with value "Done" gives Status = Done.
                retCriteriaCondition = new PPRCriteriaCondition (key, "=", value);
            }
            return retCriteriaCondition;
        }
        
        /**
      /**
        * <b>Role: to get the content of a cell
        *
        *<b> @param iKey: internal name de l'attribut
        *<b> @param iColumn: colonne du tableau
        */
        public override String getCell (String iKey, int iColumn)
        {
            String retCell = null;
            // Two columns: 0: NLS Attribute names 1: Attributes values
            if (iKey != null)
            {
                int currentAttrIndex = -1;
                PPRAttributesDefinitionIF PPRAttrDef = null;
                try
                {
                    // If this call fails, currentAttrIndex stays -1 and PPRAttrDef may be null.
                    // Column 0 then falls back to the key itself. Column 1 still passes both
                    // values into getAttributeNlsValue.
                    PPRAttrDef = getAttributesDefinition ();
                    currentAttrIndex = PPRAttrDef != null ?
                                       PPRAttributes.getAttributeIndex (PPRAttrDef, iKey) : -1;
                }
                catch (CATPPRAccessError exception)
                {
                    java.lang.System.err.println ("PPRSimpleListCriteriaTableModel.getCell "
                                        + exception.getMessage ());
                    PPRRestoreCriteria._trace.traceException ("PPRSimpleListCriteriaTableModel.getCell",
                                                    exception);
                }
                switch (iColumn)
                {
                    // ---- NLS attributes' names
                    case 0 :
                        if (currentAttrIndex != -1)
                        {
                            PPRNLSStringIF attrName = PPRAttrDef.getAttributeName (currentAttrIndex);
                            if (attrName != null)
                                retCell = attrName.getNLSName (_table.getSession ());
                        }
                        if (retCell == null)
                            retCell = iKey;
                        break;
                    // ---- NLS attributes' values
                    // as we always say NLS because it is null in case of string attribute
                    // it means that it's a string value, therefore as it will not be changed
                    // we can display it as if it was the NLS value
                    case 1 :
                        // Only values entered or restored for this key are shown. A stored
                        // constant is turned back into its display value, and any other stored
                        // value is shown as stored.
                        retCell = (String) _key2value.get (iKey);
                        if (retCell != null)
                        {
                            // Si c'est une constante on la retraduit en sa valeur NLS
                            String nlsValue = PPRAttributes.getAttributeNlsValue (_table.getSession (),
                                    PPRAttrDef, currentAttrIndex, retCell);
                            // Otherwise we will return the internal value?
                            if (nlsValue != null)
                                retCell = nlsValue;
                        }
                        break;
                }
            }
            // Both null and an empty string come back as "". The table therefore never receives
            // null, even when the key is null or the column index is unknown.
            return (retCell != null && retCell.Length > 0) ? retCell : "";
        }
        
        /**
      /**
        * <b>Role: to get the number of columns
        *
        *<b>
        */
        public override int getColumnCount ()
        {
            return 2;
        }
        
        /**
      /**
        * <b>Role: to get the column title
        *
        *<b>
        */
        public override String getColumnTitle (int iColumn)
        {
            // Titles are read from the table's NLS resources as ColumnTitle0 and ColumnTitle1. The
            // key itself is the default when no text is found.
            return _table.getNLS ("ColumnTitle" + iColumn, "ColumnTitle" +
                                  iColumn);
        }
        
        /**
      /**
        * <b>Role: to get the number of keys
        *
        *<b> @result le nombre de clefs
        */
        public override int getKeyCount ()
        {
            // If the definition lookup fails, the error is logged and the table shows no rows
            // instead of throwing.
            PPRAttributesDefinitionIF currentAttrDef = null;
            try
            {
                currentAttrDef = getAttributesDefinition ();
            }
            catch (CATPPRAccessError exception)
            {
                java.lang.System.err.println ("PPRSimpleListCriteriaTableModel.getKeyCount "
                                    + exception.getMessage ());
                PPRRestoreCriteria._trace.traceException ("PPRSimpleListCriteriaTableModel.getKeyCount",
                                                exception);
            }
            return (currentAttrDef != null) ?
                   currentAttrDef.getAttributesCount () : 0;
        }
        
        /**
      /**
        * <b>Role: to get list of keys
        *
        *<b>
        */
        public override void getKeys (int iOffset, String[] outKeys)
        {
            PPRAttributesDefinitionIF currentAttrDef = null;
            try
            {
                currentAttrDef = getAttributesDefinition ();
            }
            catch (CATPPRAccessError exception)
            {
                java.lang.System.err.println ("PPRSimpleListCriteriaTableModel.getKeys "
                                    + exception.getMessage ());
                PPRRestoreCriteria._trace.traceException ("PPRSimpleListCriteriaTableModel.getKeys",
                                                exception);
            }
            if (currentAttrDef != null)
            {
                PPRNLSStringIF attrName = null;
                // outKeys is filled from iOffset onward, one key per slot. An unnamed attribute
                // leaves a null key. The caller must keep iOffset + outKeys.Length within the
                // attribute count.
                for (int i = 0; i < outKeys.Length; i++)
                {
                    attrName = currentAttrDef.getAttributeName (iOffset + i);
                    outKeys [i] = (attrName != null) ? attrName.getInternalName () : null;
                }
            }
        }
        
        /**
      /**
        * <b>Role: to set the NLS value
        *
        *<b>
        */
        public override void setCell (String iKey, int iColumn, String iValue)
        {
            // Clearing a cell deletes the condition for that attribute, and a value of only spaces
            // counts as cleared. iValue must not be null, because Trim is called on it.
            String val = iValue.Trim ();
            // --- Delete the condition
            if (val.Length == 0)
                _key2value.remove (iKey);
            // --- Condition setting
            else
            {
                PPRAttributesDefinitionIF currentAttrDef = null;
                try
                {
                    currentAttrDef = getAttributesDefinition ();
                }
                catch (CATPPRAccessError exception)
                {
                    java.lang.System.err.println ("PPRSimpleListCriteriaTableModel.setCell "
                                        + exception.getMessage ());
                    PPRRestoreCriteria._trace.traceException ("PPRSimpleListCriteriaTableModel.setCell",
                                                    exception);
                                                    
                }
                // Without an attribute definition a non-empty value is thrown away and nothing is
                // stored. Only the delete path works in that case.
                if (currentAttrDef != null)
                {
                    int currentAttrIndex = PPRAttributes.getAttributeIndex (currentAttrDef, iKey);
                    // Si c'est une constante on la retraduit en sa valeur interne
                    String intValue = PPRAttributes.getAttributeInternalValue(_table.getSession (), 
                                    currentAttrDef, currentAttrIndex, val);
                    if (intValue != null)
                        val = intValue;
                    // On memorise en interne l'attribut choisi
                    _key2value.put (iKey, val);
                }
            }
        }
        
        /**
      /**
        * <b>Role: to get the type of the cell: seule la deuxieme colonne est editable
        *
        *<b>@param sKey key
        *<b>@param iColumn column number (terme enterprise: champ)
        *<b>@return la valeur du type
        */
        public override int getType (String iKey, int iColumn)
        {
            // Column 1 is the only cell that can be edited. Column 0 and any other index return 0.
            // The meaning of 16 comes from CATKeyTableModel and is not decoded here.
            return iColumn == 1 ? 16 : 0;
        }
    }
}
