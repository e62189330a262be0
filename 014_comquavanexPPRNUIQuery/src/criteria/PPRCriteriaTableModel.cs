/*
 * Backs a three-column CATTable that lists the conditions of a PPRCriteria: attribute, operator
 * and operand, each shown in localized form when the attributes definition allows it. Table keys
 * are condition positions written as decimal strings, so selection, update and removal all turn
 * the first selected key back into an index into _criteria. setCriteriaFor records the adapter,
 * environment and type and caches their attributes definition in a session volatile property.
 * getAttributesDefinition reads that property back or reloads it. One InternalMenuModel serves as
 * the context menu for every cell.
 */
using exception = System.Exception;

using java.lang;

using java.util;

using com.quavanex.PPRNBbase.exception;

using com.quavanex.PPRNBbase.interfaces;

using com.quavanex.PPRNBbase.query;

using com.quavanex.PPRNBbase.utils;

using com.quavanex.PPRNBbase.attributes;

using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUIQuery.criteria
{
    public class PPRCriteriaTableModel : CATKeyTableModel, CATKeyTableModelCtxMenuEx
    {
        private CATTable _table;
        private PPRCriteria _criteria;
        private System.String _adapter;
        private System.String _selectedEnvironment;
        private System.String _selectedType;
        /// <summary>
        /// Built once in the constructor and returned for every cell by getContextualMenu.
        /// </summary>
        private InternalMenuModel _menu;

        public PPRCriteriaTableModel(CATTable table)
        {
            this._table = null;
            this._criteria = null;
            this._adapter = null;
            this._selectedEnvironment = null;
            this._selectedType = null;
            this._menu = null;
            _table = table;
            _menu = new InternalMenuModel(this);
            // Starts with a fresh criteria, so _criteria is not null before setCriteriaFor is
            // called.
            _criteria = new PPRCriteria(2);
        }

        public virtual PPRCriteria getCriteria()
        {
            return _criteria;
        }

        public virtual void setCriteriaFor(System.String adapter, System.String selectedEnvironment, System.String selectedType, PPRRestoreCriteria restoredCriteria)
        {
            _adapter = adapter;
            _selectedEnvironment = selectedEnvironment;
            _selectedType = selectedType;

            // Keeps the restored conditions only if the restore succeeded. Otherwise, or when the
            // restore gives null, a fresh criteria replaces whatever was shown before.
            _criteria = restoredCriteria.isRestoreSuccessfull() ? restoredCriteria.getCriteria() : null;

            if (_criteria == null)
                _criteria = new PPRCriteria(2);

            PPRAttributesDefinitionIF attrDef = restoredCriteria.getAttributesDefinition(_table.getSession(), _selectedEnvironment, _selectedType, "QUERY");

            if (attrDef != null)
            {
                // The cache key is built from table path, environment and type: path T,
                // environment E and type X give "T.AttrDef.E.X". getAttributesDefinition builds
                // the same key, so the two must stay in step. A null definition is not stored,
                // which leaves any older entry in place.
                var propertyKey = _table.getPath() + ".AttrDef." + _selectedEnvironment + "." + _selectedType;
                _table.getSession().setVolatileProperty(propertyKey, attrDef);
            }
        }

        private PPRAttributesDefinitionIF getAttributesDefinition()
        {
            var propertyKey = _table.getPath() + ".AttrDef." + _selectedEnvironment + "." + _selectedType;

            PPRAttributesDefinitionIF ret = (PPRAttributesDefinitionIF)_table.getSession().getVolatileProperty(propertyKey);

            if (ret == null)
            {
                // On a cache miss the definition is loaded through the static loader with _adapter
                // and then stored. A null result is not cached, so every later call tries the load
                // again.
                ret = PPRRestoreCriteria.getAttributesDefinition(_table.getSession(), _adapter, _selectedEnvironment, _selectedType, "QUERY");

                if (ret != null)
                    _table.getSession().setVolatileProperty(propertyKey, ret);
            }

            return ret;
        }

        public virtual void addCondition(System.String attribute, System.String @operator, System.String operand)
        {
            PPRCriteriaCondition cond = new PPRCriteriaCondition(attribute, @operator, operand);
            _criteria.addCondition(cond);
        }

        public virtual void updateCondition(System.String attribute, System.String @operator, System.String operand)
        {
            // Edits the selected condition in place; with no selection nothing changes.
            int key = this.getNumSelectedCondition();
            if (key != -1)
            {
                PPRCriteriaCondition cond = _criteria.getConditionAt(key);
                cond.setAttributeName(attribute);
                cond.setOperator(@operator);
                cond.setOperand(operand);
            }
        }

        public virtual PPRCriteriaCondition getSelectedCondition()
        {
            PPRCriteriaCondition ret = null;

            int key = this.getNumSelectedCondition();
            if (key != -1)
                ret = _criteria.getConditionAt(key);

            return ret;
        }

        public virtual void removeSelectedCondition()
        {
            int key = this.getNumSelectedCondition();
            if (key != -1)
            {
                _criteria.removeConditionAt(key);
                // Keys are positions, so removing one shifts later conditions down: after removing
                // position 1, the old position 2 becomes 1. Clearing the selection stops a stale
                // key from pointing at the next condition.
                _table.setSelectedKeys(null);
            }
        }

        public virtual void removeAllConditions()
        {
            _criteria.removeAllConditions();
            _table.setSelectedKeys(null);
        }

        private int getNumSelectedCondition()
        {
            // Only the first selected key counts, and -1 means no selection. Keys come from
            // getKeys, so they parse as integers.
            int ret = -1;
            System.String[] keys = _table.getSelectedKeys();

            if (keys != null && keys.Length > 0)
                ret = Integer.parseInt(keys[0]);

            return ret;
        }

        public override System.String getCell(System.String iKey, int iColumn)
        {
            System.String ret = null;

            var numCondition = Integer.parseInt(iKey);

            var attrIndex = -1;

            PPRAttributesDefinitionIF attrDef = null;
            System.String attrName = _criteria.getConditionAttributeAt(numCondition);

            // A CATPPRAccessError while getting the definition is logged and leaves attrIndex at
            // -1, so the columns fall back to the raw stored strings.
            try
            {
                attrDef = getAttributesDefinition();
                attrIndex = (attrDef != null) ? PPRAttributes.getAttributeIndex(attrDef, attrName) : -1;

            }
            catch (CATPPRAccessError e)
            {
                System.Console.Error.WriteLine("PPRCriteriaTableModel.getCell " + e.getMessage());
                PPRRestoreCriteria._trace.traceException("PPRCriteriaTableModel.getCell", e);
            }

            // Column 0 shows the attribute's localized name. Column 1 shows the operator's
            // localized name among the attribute's authorized operators. Column 2 shows the
            // operand's localized value. Each falls back to the stored string when the lookup
            // gives null.
            switch (iColumn)
            {
                case 0:
                    {
                        if (attrIndex != -1)
                        {
                            var nlsAttrName = attrDef.getAttributeName(attrIndex);
                            if (nlsAttrName != null)
                                ret = nlsAttrName.getNLSName(_table.getSession());
                        }
                        if (ret == null)
                            ret = attrName;
                    }
                    break;

                case 1:
                    {
                        var oper = _criteria.getConditionOperatorAt(numCondition);

                        if (attrIndex != -1)
                        {
                            var authorizedOperators = attrDef.getAttributeOperators(attrIndex);

                            ret = PPRNLSStringServices.getNLSName(_table.getSession(), authorizedOperators, oper);
                        }
                        if (ret == null)
                            ret = oper;
                    }
                    break;

                case 2:
                    {
                        var operand = _criteria.getConditionOperandAt(numCondition);

                        // This is called even when attrDef is null or attrIndex is -1; only a null
                        // result falls back to the operand.
                        ret = PPRAttributes.getAttributeNlsValue(_table.getSession(), attrDef, attrIndex, operand);
                        if (ret == null)
                            ret = operand;
                    }
                    break;
            }
            return ret;
        }

        public override int getKeyCount()
        {
            return _criteria.getNumConditions();
        }

        public override void getKeys(int iOffset, System.String[] oKeys)
        {
            // Sorting reorders the conditions inside _criteria itself, so positions and keys
            // follow the sorted order. Only the ascending flag is passed, and column 0 is the only
            // sortable column.
            CATColumnSort lastSort = _table.getLastSort();
            if (lastSort != null)
                _criteria.sortConditions(lastSort._ascending);
            // Keys are consecutive positions starting at iOffset: an iOffset of 5 with three slots
            // gives "5", "6", "7".
            for (int i = 0; i < oKeys.Length; i++)
            {
                oKeys[i] = Integer.toString(i + iOffset);
            }
        }

        public virtual CATMenuModel getContextualMenu(System.String iKey, int iCol)
        {
            return _menu;
        }

        public override bool isColumnSortable(int iColumn)
        {
            return iColumn == 0;
        }

        public override int getColumnCount()
        {
            return 3;
        }

        public override System.String getColumnTitle(int iColumn)
        {
            // The NLS keys are ColumnTitle0 to ColumnTitle2, with the key itself as the default
            // text.
            return _table.getNLS("ColumnTitle" + iColumn, "ColumnTitle" + iColumn);
        }

        public class InternalMenuModel : CATMenuModel
        {
            private PPRCriteriaTableModel d;
            public InternalMenuModel(PPRCriteriaTableModel d)
            {
                this.d = d;
                // A null owner makes d.GetType() throw NullReferenceException, so construction
                // fails at once instead of at the first label lookup.
                if (d == null)
                    d.GetType();
            }

            public virtual System.String getItemIcon(System.String iCommandID, System.Object iContext)
            {
                return null;
            }

            public virtual System.String getItemLabel(System.String iCommandID, System.Object iContext)
            {
                // The command id is used as the NLS key on the owning table and is also the
                // fallback label.
                return d._table.getNLS(iCommandID, iCommandID);
            }

            public virtual Enumeration getItems(System.String iCommandID, System.Object iContext)
            {
                var ret = new Vector();

                // When the context is the table itself, both Remove and RemoveAll are listed; any
                // other context gets only Remove.
                if (iContext is CATTable)
                {
                    ret.addElement("Remove");
                    ret.addElement("RemoveAll");
                }
                else
                {
                    ret.addElement("Remove");
                };

                return ret.elements();
            }

            public virtual bool isCheckBox(System.String iCommandID, System.Object iContext)
            {
                return false;
            }

            public virtual bool isChecked(System.String iCommandID, System.Object iContext)
            {
                return false;
            }

            public virtual bool isSubMenu(System.String iCommandID, System.Object iContext)
            {
                return false;
            }
        }
    }
}
