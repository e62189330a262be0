using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjtail;
using com.quavanex.catjsystem.utils;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.application;
using com.quavanex.PPRNBbase.catialink;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.status;
using com.quavanex.PPRNBbase.utils.url;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.internalbase;
using com.quavanex.PPRNBbase.mockupeditors;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.m2oc;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.services;
using com.quavanex.PPRNBregistry.misc;
using com.quavanex.PPRNBregistry.security.ui_mockup;
using com.quavanex.PPRNBregistry.security.controller;
using com.quavanex.PPRNUIQuery.criteria;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNPEWebServices;
using System.ComponentModel;
namespace com.quavanex.PPRNUIQuery.result
{
    /// <style>4</style>
    /// <summary>
    /// Model class for the query result table.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/catjdialog/CATKeyTableModelCtxMenuEx;")]
    public class PPRQueryTableResultModel : PPRQueryTableResultWSModel, CATKeyTableModelCtxMenuEx
    {
        /// <summary>
        /// Mandatory !
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static CATIMonitor _trace = CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryTableResultModel");
        /// <summary>
        /// The context menu model.
        /// </summary>
        private ActionMenuModel _menu = null;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="table"> the associated table. </param>
        /// <param name="adapterID"> the adapter ID. </param>
        /// <param name="criteria"> the associated criteria. </param>
        public PPRQueryTableResultModel(CATTable table, String adapterID, PPRCriteria criteria)
            : base(table, adapterID, criteria)
        {
            _menu = new ActionMenuModel(getTable());
        }
        public override void clearModel()
        {
            base.clearModel();
            // After clearModel the menu is null, so getContextualMenu must not be called on a
            // cleared model.
            _menu = null;
        }
        /// <summary>
        /// The contextual menu model for a row and a column.
        /// </summary>
        /// <param name="iKey"> the current key (object) </param>
        /// <param name="iCol"> the current column </param>
        /// <returns> the CteMenuModel to use. </returns>
        public virtual CATMenuModel getContextualMenu(String iKey, int iCol)
        {
            String[] selection = getTable().getSelectedKeys();
            
            // With nothing selected the menu still gets an empty UID array, so it never keeps the
            // objects of a previous selection.
            if ((selection == null) || (selection.Length == 0))
            {
                _menu.setObjectUID(getTable().getSession(), new PortalUID[0]);
            }
            else
            {
                PortalUID[] currentUIDs = new PortalUID[selection.Length];
                for (int i = 0; i < selection.Length; i++)
                    currentUIDs[i] = PortalUIDServices.convertToUID(selection[i]);
                _menu.setObjectUID(getTable().getSession(), currentUIDs);
            }
            return _menu;
        }
        /// <summary>
        /// Gets the date value for the specified value.
        /// </summary>
        /// <param name="value"> the value. </param>
        /// <returns> the date value as a java.util.Date. </returns>
        private java.util.Date getDateValue(Object value)
        {
            java.util.Date retour = null;
            if (value is java.util.Date)
                retour = (java.util.Date)value;
            
            else if (value is String)
            {
                java.lang.System.err.println("PPRQueryTableResultModel.getDateValue - Use java.util.Date !");
                try
                {
                    // String dates are read in the form year-month-day-hour.minute.second, e.g.
                    // "2020-01-31-13.05.00"; text that does not parse gives null after being
                    // traced.
                    java.text.SimpleDateFormat formatter = new java.text.SimpleDateFormat("yyyy-MM-dd-HH.mm.ss");
                    retour = formatter.parse((String)value);
                }
                catch (java.text.ParseException pe)
                {
                    java.lang.System.err.println("ParseException PPRQueryTableResultModel.getDateValue(" + value + ")");
                    _trace.traceException("PPRQueryTableResultModel.getDateValue", pe);
                    
                    retour = null;
                }
            }
            return retour;
        }
        /// <summary>
        /// Gets the string value for the specified value.
        /// </summary>
        /// <param name="value"> the value. </param>
        /// <returns> the string value. </returns>
        private String getStringValue(Object value)
        {
            String retour = null;
            if (value is String)
                retour = (String)value;
            else if (value != null)
                retour = value.ToString();
            return retour;
        }
        /// <summary>
        /// The preferences repository for the specified Table.
        /// </summary>
        /// <param name="iTable"> the CATable </param>
        /// <returns> the repository name used to store user prefs. </returns>
        public override String getTablePrefsRepository(CATTable iTable)
        {
            // Preferences are stored per adapter, environment and type, e.g. "PPRQueryResult" +
            // adapter + environment + type; a missing criteria makes the last two parts the text
            // "null".
            return "PPRQueryResult" + getAdapter() + getEnvironment() + getTypeName();
        }
        /// <summary>
        /// Internal class to manage ToolbarActions.
        /// </summary>
        [JavaInterfaces("1;com/quavanex/catjdialog/CATMenuModel;")]
        [JavaFlags(33)]
        [InnerAttribute]
        public class InternalToolbarMenuModel : CATMenuModel
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PPRQueryTableResultModel _outer;
            
            /// <summary>
            /// Gets the label for a provided command and context. </summary>
            /// <param name="iCommandID"> the command key ... </param>
            /// <param name="iContext"> the context object. </param>
            public virtual String getItemLabel(String iCommandID, Object iContext)
            {
                // The command ID doubles as its own fallback label when no NLS text is found.
                return _outer.getTable().getNLS(iCommandID, iCommandID);
            }
            /// <summary>
            /// Gets the items. </summary>
            /// <param name="iCommandID"> the command key ... </param>
            /// <param name="iContext"> the context object. </param>
            public virtual java.util.Enumeration getItems(String iCommandID, Object iContext)
            {
                // The toolbar menu always offers one "Edit" item, whatever the command or context.
                java.util.Vector names = new java.util.Vector();
                names.addElement("Edit");
                return names.elements();
            }
            public virtual String getItemIcon(String arg0, Object arg1)
            {
                return null;
            }
            public virtual bool isCheckBox(String arg0, Object arg1)
            {
                return false;
            }
            public virtual bool isChecked(String arg0, Object arg1)
            {
                return false;
            }
            public virtual bool isSubMenu(String arg0, Object arg1)
            {
                return false;
            }
            public InternalToolbarMenuModel(PPRQueryTableResultModel outer)
            {
                this._outer = outer;
                // A null outer instance fails here, when the model is built, and not on its first
                // use.
                if (outer == null)
                    ObjectImpl.getClass(outer);
                
            }
        }
    }
    /// <summary>
    /// Model class for the query result table using a Web Service.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/catjdialog/CATKeyTableModelTypeExCollab;")]
    public class PPRQueryTableResultWSModel : CATKeyTableModel, CATKeyTableModelTypeExCollab
    {
        /// <summary>
        /// Mandatory !
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static CATIMonitor _trace = CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryTableResultWSModel");
        /// <summary>
        /// The associated table. 
        /// </summary>
        private CATTable _table = null;
        /// <summary>
        /// The adapter name
        /// </summary>
        private String _adapter = null;
        /// <summary>
        /// The criteria object.
        /// </summary>
        private PPRCriteria _criteria = null;
        /// <summary>
        /// The total number of rows.
        /// </summary>
        private int _keyCount = -1;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="table"> the associated table. </param>
        /// <param name="adapterID"> the adapter ID. </param>
        /// <param name="criteria"> the associated criteria. </param>
        public PPRQueryTableResultWSModel(CATTable table, String adapterID, PPRCriteria criteria)
        {
            _table = null;
            _adapter = null;
            _criteria = null;
            _keyCount = -1;
            
            _table = table;
            _adapter = adapterID;
            _criteria = criteria;
        }
        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <returns> the table. </returns>
        public virtual CATTable getTable()
        {
            return _table;
        }
        /// <summary>
        /// Gets the adapter.
        /// </summary>
        /// <returns> the adapter </returns>
        public virtual String getAdapter()
        {
            return _adapter;
        }
        /// <summary>
        /// Gets the environment.
        /// </summary>
        /// <returns> the environment </returns>
        public virtual String getEnvironment()
        {
            return (_criteria != null) ? _criteria.getEnvironment() : null;
        }
        /// <summary>
        /// Gets the Type name.
        /// </summary>
        /// <returns> the Type name </returns>
        public virtual String getTypeName()
        {
            return (_criteria != null) ? _criteria.getTypeName() : null;
        }
        /// <summary>
        /// Init the model
        /// </summary>
        public virtual void initModel()
        {
            if (_trace.isTracing(1))
                _trace.traceText("initModel");
        }
        /// <summary>
        /// Gets the specified session volatile property.
        /// </summary>
        /// <param name="iName"> the property name
        /// </param>
        /// <returns> the property
        /// @since 5.2.M2 </returns>
        private Object getVolatileProperty(String iName)
        {
            // Session properties are keyed by the table path plus a suffix, e.g. a table at "A.B"
            // caches its results under "A.B.Results", so two tables in one session never share a
            // cache while reopening the same table reuses it.
            return _table.getSession().getVolatileProperty(_table.getPath() + "." + iName);
        }
        /// <summary>
        /// Sets the specified session volatile property.
        /// </summary>
        /// <param name="iName"> the property name </param>
        /// <param name="iValue"> the property value
        /// @since 5.2.M2 </param>
        private void setVolatileProperty(String iName, Object iValue)
        {
            _table.getSession().setVolatileProperty(_table.getPath() + "." + iName, iValue);
        }
        /// <summary>
        /// Removes the specified session volatile property.
        /// </summary>
        /// <param name="iName"> the property name
        /// @since 5.2.M2 </param>
        private void removeVolatileProperty(String iName)
        {
            _table.getSession().removeVolatileProperty(_table.getPath() + "." + iName);
        }
        /// <summary>
        /// Close the model.
        /// </summary>
        public virtual void clearModel()
        {
        }
        /// <summary>
        /// Gets the attributes definition object.
        /// </summary>
        /// <returns> the attributes definition object.
        /// @since 5.2.M2 </returns>
        private PPRAttributesDefinitionIF getAttributesDefinition()
        {
            PPRAttributesDefinitionIF retour = null;
            Object cache = getVolatileProperty("AttrDef");
            if (cache == null)
            {
                if (_trace.isTracing(1))
                    _trace.traceText("PPRQueryTableResultWSModel.getAttributesDefinition");
                
                PPRQueryResultModelIF model = getQueryResultModel();
                if ((model != null) && (_criteria != null))
                {
                    try
                    {
                        retour = model.getAttributesDefinition(_table.getSession(), _criteria.getEnvironment(), _criteria.getTypeName(), "READ");
                    }
                    catch (CATPPRAccessError error)
                    {
                        CATDocumentManager.getDocumentManager(_table).errorBox(error, "PPRNUIQuery", 2);
                        // Storing the "KO" marker makes later calls skip the service and return
                        // null, so the access error box is shown only once per table path and
                        // session instead of for every cell.
                        setVolatileProperty("AttrDef", "KO");
                    }
                    if (retour != null)
                        setVolatileProperty("AttrDef", retour);
                }
            }
            else if (cache is PPRAttributesDefinitionIF)
                retour = (PPRAttributesDefinitionIF)cache;
            // A cached "KO" marker fails the type test and yields null, just like a missing
            // definition.
            return retour;
        }
        public override void getKeys(int iOffset, String[] oKeys)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryTableResultWSModel.getKeys length=" + oKeys.Length);
            // The range is inclusive: an offset of 20 with 10 slots asks for objects 20 to 29.
            PPRQueryObjectsIF results = getQueryObjects(iOffset, iOffset + oKeys.Length - 1);
            if (results != null)
            {
                if (_trace.isTracing(1))
                {
                    _trace.traceText("PPRQueryTableResultWSModel.getKeys results.getObjectsCount()=" + results.getObjectsCount());
                    if (results.getObjectsCount() < oKeys.Length)
                        _trace.traceText("WARNING ! PPRQueryTableResultWSModel.getKeys results.getObjectsCount() < keys.length (" + results.getObjectsCount() + "<" + oKeys.Length + ")");
                }
                // When the service returns fewer objects than slots, the remaining slots and any
                // null IDs keep whatever the table already put there.
                int iCount = java.lang.Math.min(oKeys.Length, results.getObjectsCount());
                String key = null;
                for (int iCur = 0; iCur < iCount; iCur++)
                {
                    key = results.getObjectID(iCur);
                    if (key != null)
                        oKeys[iCur] = key;
                }
            }
        }
        /// <summary>
        /// Stop the treatment.
        /// </summary>
        /// <param name="iSession"> the CATSession in which the model is used
        /// @since 5.2 </param>
        public override void stop(CATSession iSession)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryTableResultWSModel.stop");
            base.stop(iSession);
            _keyCount = -1;
            removeVolatileProperty("Results");
            removeVolatileProperty("ResultsRequest");
        }
        private PPRQueryObjectsIF getQueryObjects()
        {
            return (PPRQueryObjectsIF)getVolatileProperty("Results");
        }
        /// <summary>
        /// Gets the PPR query objects pointer.
        /// </summary>
        /// <param name="startRange"> the start range for objects (starts with 0). </param>
        /// <param name="endRange"> the end range for objects (starts with 0). </param>
        /// <returns> the PPR query objects pointer corresponding to the actions already performed. </returns>
        /// <exception cref="CATPPRAccessError"> if there is a rights issue (PSS_NoDomainCredential for instance) </exception>
        private PPRQueryObjectsIF getQueryObjects(int startRange, int endRange)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryTableResultWSModel.getQueryObjects");
            
            // Cached results are returned only for the same range and column sort they were fetched for.
            CATColumnSort lastSort = _table.getLastSort();
            String request = startRange + "/" + endRange + (lastSort != null ? "/" + lastSort._col + "/" + lastSort._ascending : "");
            PPRQueryObjectsIF retour = request.Equals(getVolatileProperty("ResultsRequest")) ? (PPRQueryObjectsIF)getVolatileProperty("Results") : null;
            if (retour != null)
            {
                if (_trace.isTracing(1))
                    _trace.traceText("PPRQueryTableResultWSModel.getQueryObjects Already performed for the user request.");
                return retour;
            }
            if (_criteria != null)
            {
                // Sorting works on a clone so the column sort never accumulates in the shared
                // criteria across queries.
                PPRCriteria criteria = _criteria.cloneCriteria();
                if (lastSort != null)
                {
                    // The sort column index is mapped to an internal attribute name, so the
                    // attribute definitions must be loadable before a sort can be applied.
                    String columnAttributeName = getAttributeName(lastSort._col);
                    if (_trace.isTracing(1))
                        _trace.traceText("PPRQueryTableResultWSModel.processQueryObjects sort following :" + columnAttributeName);
                    criteria.addSort(new PPRCriteriaSort(columnAttributeName, lastSort._ascending));
                }
                
                PPRQueryResultModelIF model = getQueryResultModel();
                if (model != null)
                {
                    try
                    {
                        retour = model.getQueryObjects(_table.getSession(), criteria, startRange, endRange);
                    }
                    catch (CATPPRAccessError error)
                    {
                        CATDocumentManager.getDocumentManager(_table).errorBox(error, "PPRNUIQuery", 2);
                    }
                    // Failed or empty calls are not cached, so the next getKeys retries the
                    // service.
                    if (retour != null)
                    {
                        setVolatileProperty("Results", retour);
                        setVolatileProperty("ResultsRequest", request);
                    }
                }
            }
            return retour;
        }
        /// <summary>
        /// Gets the PPR query objects pointer.
        /// </summary>
        /// <returns> the query results. </returns>
        private PPRQueryResultModelIF getQueryResultModel()
        {
            PPRQueryResultModelIF retour = (PPRQueryResultModelIF)getVolatileProperty("QryResultModel");
            if (retour == null)
            {
                // The result model is built once per table path and session and then reused; a
                // null model is not cached, so the next call tries again.
                retour = PPRRestoreCriteria.instanciateQueryResultModel(_table.getSession(), _adapter);
                if (retour != null)
                    setVolatileProperty("QryResultModel", retour);
            }
            return retour;
        }
        /// <summary>
        /// Gets the total number of query objects.
        /// </summary>
        /// <returns> the number. </returns>
        private int getQueryObjectsCount()
        {
            // -1 marks a count not yet fetched; an access error sets it to 0 so the error box is
            // not repeated.
            if (_keyCount == -1)
            {
                if (_trace.isTracing(1))
                    _trace.traceText("PPRQueryTableResultWSModel.getQueryObjectsCount");
                PPRQueryResultModelIF model = getQueryResultModel();
                if (model != null)
                {
                    try
                    {
                        _keyCount = model.getQueryObjectsCount(_table.getSession(), _criteria);
                    }
                    catch (CATPPRAccessError cae)
                    {
                        _trace.traceException("PPRQueryTableResultWSModel.getQueryObjectsCount", cae);
                        java.lang.System.err.println("PPRQueryTableResultWSModel.getQueryObjectsCount " + cae.getMessage());
                        CATDocumentManager.getDocumentManager(_table).errorBox(cae, "PPRNUIQuery", 2);
                        _keyCount = 0;
                    }
                }
                // A count still at -1 means the service gave none, so every object is fetched with
                // the range 0 to -1 and counted; that fetch is also cached as the results.
                if (_keyCount == -1)
                {
                    // Not Supported => Get the results !!!
                    if (_trace.isTracing(1))
                        _trace.traceText("PPRQueryTableResultWSModel.getQueryObjectsCount not supported !");
                    PPRQueryObjectsIF results = getQueryObjects(0, -1);
                    _keyCount = (results != null) ? results.getObjectsCount() : 0;
                }
            }
            return _keyCount;
        }
        /// <summary>
        /// Gets the render type for a specific cell.
        /// </summary>
        /// <param name="iKey"> the row </param>
        /// <param name="iColumn"> the column </param>
        /// <returns> {@link #TypeCellText} </returns>
        public virtual int getRenderType(String iKey, int iColumn)
        {
            return 0;
        }
        /// <summary>
        /// Gets whether the cell type is ALiveName.
        /// </summary>
        /// <param name="iKey"> the row </param>
        /// <param name="iColumn"> the column </param>
        /// <returns> <code>true</code> if the cell contents a LiveName, <code>false</code> otherwise.
        /// @since 5.2 </returns>
        public virtual bool isALiveName(String iKey, int iColumn)
        {
            // Attribute type 11 marks a LiveName cell; without attribute definitions the type is
            // 0, which is never a LiveName.
            return (getValueType(iColumn) == 11 ? 1 : 0) != 0;
        }
        /// <summary>
        /// Gets the type of the Value for the specified cell.
        /// </summary>
        /// <param name="iColumn"> the column </param>
        /// <returns> the type. </returns>
        [JavaFlags(4)]
        public virtual int getValueType(int iColumn)
        {
            int retour = 0;
            PPRAttributesDefinitionIF definition = getAttributesDefinition();
            if (definition != null)
                retour = definition.getAttributeType(iColumn);
            return retour;
        }
        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        /// <param name="iColumn"> the column </param>
        /// <returns> the attribute name. </returns>
        private String getAttributeName(int iColumn)
        {
            String retour = null;
            PPRAttributesDefinitionIF definition = getAttributesDefinition();
            if (definition != null)
            {
                PPRNLSStringIF iLSString = definition.getAttributeName(iColumn);
                retour = (iLSString != null) ? iLSString.getInternalName() : null;
            }
            return retour;
        }
        /// <summary>
        /// Gets the attribute alias.
        /// </summary>
        /// <param name="iColumn"> the column </param>
        /// <returns> the attribute alias. </returns>
        private String getAttributeAlias(int iColumn)
        {
            String retour = null;
            PPRAttributesDefinitionIF definition = getAttributesDefinition();
            if (definition != null)
            {
                PPRNLSStringIF iLSString = definition.getAttributeName(iColumn);
                retour = (iLSString != null) ? iLSString.getNLSName(_table.getSession()) : null;
            }
            return retour;
        }
        /// <summary>
        /// Gets the cell value.
        /// </summary>
        /// <param name="iKey"> the row </param>
        /// <param name="iColumn"> the column </param>
        /// <returns> the cell content. </returns>
        [JavaFlags(4)]
        public virtual Object getValue(String iKey, int iColumn)
        {
            Object retour = null;
            // Cell values are read only from cached results and never start a query, so before
            // getKeys has run every cell is empty.
            PPRQueryObjectsIF results = getQueryObjects();
            if (results != null)
                retour = results.getObjectAttributeValue(iKey, getAttributeName(iColumn));
            return retour;
        }
        /// <summary>
        /// Gets the cell content as a flat string .
        /// Be carefull, this method should be efficient !
        /// </summary>
        /// <param name="iKey"> the row key </param>
        /// <param name="iColumn"> the column index </param>
        /// <returns> the cell value. </returns>
        public override String getCell(String iKey, int iColumn)
        {
            Object value = getValue(iKey, iColumn);
            // Null values are shown as an empty string so the table never gets a null cell text.
            return ((value != null) ? value.ToString() : "");
        }
        /// <summary>
        /// Gets the column count.
        /// </summary>
        /// <returns> the count. </returns>
        public override int getColumnCount()
        {
            int retour = 0;
            PPRAttributesDefinitionIF definition = getAttributesDefinition();
            if (definition != null)
                retour = definition.getAttributesCount();
            
            return retour;
        }
        /// <summary>
        /// Gets the column title.
        /// </summary>
        /// <param name="iColumn"> the column index. </param>
        /// <returns> the column title. </returns>
        public override String getColumnTitle(int iColumn)
        {
            String retour = getAttributeAlias(iColumn);
            if (retour == null)
                retour = "Undefined";
            
            else // Remove Unit
            {
                // A title like "Length (mm)" becomes "Length ", cut at the last opening
                // parenthesis so the unit is not shown; the space before it stays.
                int unitStart = StringImpl.lastIndexOf(retour, "(");
                if (unitStart != -1) // on supprime l'unite de l'affichage si il y en a une
                    retour = StringImpl.substring(retour, 0, unitStart);
            }
            return retour;
        }
        /// <summary>
        /// Gets the key count.
        /// </summary>
        /// <returns> the count. </returns>
        public override int getKeyCount()
        {
            return getQueryObjectsCount();
        }
        /// <summary>
        /// The CATTable sensistivity to the column sort.
        /// </summary>
        /// <param name="arg0"> the column index </param>
        /// <returns> <code>true</code> if the column is sortable, <code>false</code> otherwise. </returns>
        public override bool isColumnSortable(int arg0)
        {
            return true;
        }
    }
}
