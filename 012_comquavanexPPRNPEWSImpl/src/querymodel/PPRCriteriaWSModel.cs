using System;
using com.quavanex.pprgenericws;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
    /// <summary>
    /// Implements the <code>PPRCriteriaModelIF</code> for the WS Interface
    /// </summary>
    public abstract class PPRCriteriaWSModel : PPRCriteriaModelIF, PPRCriteriaModelCaseSensitiveIF, PPRCriteriaModelCountIF
    {
        /// <summary>
        /// Monitor DLG
        /// </summary>
        public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRCriteriaWSModel");

        /// <summary>
        /// Abstract method that must be implemented by childs to specify the default adapter
        /// </summary>
        /// <returns>The default adapter to use</returns>
        abstract public String getAdapter();

        /// <summary>
        /// Checks that an adapter is set
        /// </summary>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: The adapter is unknown</exception>
        public virtual void assertAdapter()
        {
            // The adapter is supplied by the subclass. Each engine call below checks it first so
            // that a missing adapter is reported as an access error instead of failing inside the
            // engine.
            if (null == getAdapter())
            {
                CATPPRAccessError err = new CATPPRAccessError(new java.lang.Exception("PPRCriteriaWSModel.assertAdapter"),
                                                 "PPRNUIQuery",
                                                 "no_adapter_error");
                _trace.traceException("PPRCriteriaWSModel.assertAdapter", err);
                throw err;
            }
        }

        /// <summary>
        /// Checks that the environment is set
        /// </summary>
        /// <param name = "env">the environment</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: The current environment is unknown</exception>
        public virtual void assertEnvironment(String env)
        {
            if (null == env)
            {
                CATPPRAccessError err = new CATPPRAccessError(new java.lang.Exception("PPRCriteriaWSModel.assertEnvironment"),
                                                 "PPRNUIQuery",
                                                 "no_env_error");
                _trace.traceException("PPRCriteriaWSModel.assertEnvironment", err);
                throw err;
            }
        }

        /// <summary>
        /// Checks that the type is set
        /// </summary>
        /// <param name = "type">the type</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: The current type is unknown</exception>
        public virtual void assertType(String type)
        {
            if (null == type)
            {
                CATPPRAccessError err = new CATPPRAccessError(new java.lang.Exception("PPRCriteriaWSModel.assertType"),
                                                 "PPRNUIQuery",
                                                 "no_type_error");
                _trace.traceException("PPRCriteriaWSModel.assertType", err);
                throw err;
            }
        }

        /// <summary>
        /// Returns the list of environments
        /// </summary>
        /// <param name = "iSession">session for NLS</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: Can't retrieve list of environments</exception>
        /// <returns>the environment list</returns>
        public virtual PPRNLSStringArrayIF getEnvironmentList(CATSession iSession)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRCriteriaWSModel.getEnvironmentList()");
            PPRNLSStringArrayIF environmentList = null;
            assertAdapter();
            try
            {
                // Engine control errors are traced and then wrapped as CATPPRAccessError with the
                // adapter as message parameter 1, so callers only ever see access errors.
                environmentList = PPREngineControler.getPPRWSEngine().getEnvironmentList(iSession, getAdapter());
            }
            catch (CATPPRCtrlError e)
            {
                CATPPRCtrlError ctrlerr = e;
                _trace.traceException("PPRCriteriaWSModel.getEnvironmentList", ctrlerr);
                CATPPRAccessError err = new CATPPRAccessError(ctrlerr, "PPRNUIQuery",
                                                 "env_error");
                err.setParameter(1, getAdapter());
                throw err;
            }
            return environmentList;
        }

        /// <summary>
        /// Returns the list of types for a given Environment
        /// </summary>
        /// <param name = "iSession">session for NLS</param>
        /// <param name = "selectedEnvironment">the Environment</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: Can't retrieve list of types</exception>
        /// <returns>the type list</returns>
        public virtual PPRNLSStringArrayIF getTypeList(CATSession iSession, String selectedEnvironment)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRCriteriaWSModel.getTypeList(" + selectedEnvironment + ")");
            PPRNLSStringArrayIF typeList = null;
            assertAdapter();
            // Checks are done in a fixed order: adapter, then environment, then type. The first
            // missing value decides which error is raised.
            assertEnvironment(selectedEnvironment);
            try
            {
                typeList = PPREngineControler.getPPRWSEngine().getTypeList(iSession, getAdapter(), selectedEnvironment);
            }
            catch (CATPPRCtrlError e)
            {
                CATPPRCtrlError ctrlerr = e;
                _trace.traceException("PPRCriteriaWSModel.getTypeList(" + selectedEnvironment + ")", ctrlerr);
                CATPPRAccessError err = new CATPPRAccessError(ctrlerr, "PPRNUIQuery",
                                                 "types_error");
                err.setParameter(1, getAdapter());
                // Parameter 1 is always the adapter and parameter 2 is the environment; the
                // "types_error" message depends on this order.
                err.setParameter(2, selectedEnvironment);
                throw err;
            }
            return typeList;
        }

        /// <summary>
        /// Returns the PPRAttributesDefinitionIF for a given Environment and a given Type
        /// </summary>
        /// <param name = "iSession">session for NLS</param>
        /// <param name = "selectedEnvironment">environment</param>
        /// <param name = "selectedType">type</param>
        /// <param name = "iMask">a mask for the type</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: Can't retrieve attributes for the environment and the type</exception>
        /// <returns>the PPRAttributesDefinitionIF</returns>
        public virtual PPRAttributesDefinitionIF
            getAttributesDefinition(CATSession iSession, String selectedEnvironment, String selectedType, String iMask)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRCriteriaWSModel.getAttributesDefinition(" + selectedEnvironment + "," + selectedType + "," + iMask + ")");
            assertAdapter();
            assertEnvironment(selectedEnvironment);
            assertType(selectedType);
            // The engine call fills this holder, and the attribute definition below is built from
            // it.
            ReplicaHolder rh = new ReplicaHolder();
            // A null mask falls back to the "QUERY" mode.
            ModeClause mode = (null != iMask ? new ModeClause(iMask) : new ModeClause("QUERY"));
            try
            {
                PPREngineControler.getPPRWSEngine().getAttributesDefinition(iSession, getAdapter(), selectedEnvironment,
                                                              selectedType, mode, rh);
            }
            catch (CATPPRCtrlError e)
            {
                CATPPRCtrlError ctrlerr = e;
                _trace.traceException("PPRCriteriaWSModel.getAttributesDefinition(" + selectedEnvironment + "," + selectedType + ")", ctrlerr);
                CATPPRAccessError err = new CATPPRAccessError(ctrlerr, "PPRNUIQuery",
                                                 "attributes_error");
                // Parameters 1 to 3 are the adapter, environment and type, in that order, for the
                // "attributes_error" message.
                err.setParameter(1, getAdapter());
                err.setParameter(2, selectedEnvironment);
                err.setParameter(3, selectedType);
                throw err;
            }
            // Built only after the engine call returns without error, so rh holds the engine's
            // result here.
            return new PPRWSAttributesDefinition(rh, selectedEnvironment, selectedType);
        }

        /// <summary>
        /// Returns the quick search type
        /// </summary>
        /// <returns>the quick search type</returns>
        public virtual String getQuickSearchType(String environment, String type)
        {
            // Joins environment and type with "#" so getQuickSearchEnvironmentAndType can split
            // them again, e.g. "env1" and "Part" give "env1#Part". The leading "" makes a null
            // argument come out as the text "null" instead of failing.
            return "" + environment + "#" + type;
        }

        /// <summary>
        /// Returns the quick search NLS type
        /// </summary>
        /// <returns>the NLS string</returns>
        public virtual String getQuickSearchNLSType(bool prefixWithEnv, String environment, String type)
        {
            // Uses the internal environment name as its own display name, so the prefix shown is
            // the raw environment name.
            return getQuickSearchNLSType(prefixWithEnv, environment, environment, type);
        }

        /// <summary>
        /// Returns the quick search NLS type
        /// </summary>
        /// <returns>the NLS string</returns>
        public virtual String getQuickSearchNLSType(bool prefixWithEnv, String iEnv, String envNls, String typeNls)
        {
            System.Text.StringBuilder NLSString = new System.Text.StringBuilder("");
            // The environment named "default" is never used as a prefix, even when prefixing is
            // asked for. The literal is compared first so a null iEnv gives false instead of
            // throwing.
            if (prefixWithEnv && !"default".Equals(iEnv))
            {
                NLSString.Append(envNls);
                NLSString.Append(" ");
            }
            NLSString.Append(typeNls);
            return NLSString.ToString();
        }

        /// <summary>
        /// Returns the list of quick search names
        /// </summary>
        /// <param name = "iSession">session for NLS</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: Can't retrieve list of quick search types</exception>
        /// <returns>the quick search type list</returns>
        public virtual PPRNLSStringArrayIF getQuickSearchTypeList(CATSession iSession)
        {
            java.util.Vector values = new java.util.Vector();
            java.util.Vector nlsValues = new java.util.Vector();
            PPRNLSStringArrayIF envList = null;
            assertAdapter();
            try
            {
                // The same "env_error" message and parameters as getEnvironmentList are used, so
                // both report a failed environment lookup the same way.
                envList = PPREngineControler.getPPRWSEngine().getEnvironmentList(iSession, getAdapter());
            }
            catch (CATPPRCtrlError e)
            {
                CATPPRCtrlError ctrlerr = e;
                _trace.traceException("PPRCriteriaWSModel.getQuickSearchTypeList", ctrlerr);
                CATPPRAccessError err = new CATPPRAccessError(ctrlerr, "PPRNUIQuery",
                                                 "env_error");
                err.setParameter(1, getAdapter());
                throw err;
            }
            if (null != envList)
            {
                String envInternal = null;
                PPRNLSStringArrayIF tmpTypeList = null;
                int nbEnvList = envList.getNameCount();
                // The environment prefix is added to display names only when more than one
                // environment exists; with a single environment the type names alone are shown.
                bool prefixWithEnvironment = (nbEnvList > 1);
                for (int ienvl = 0; ienvl < nbEnvList; ienvl++)
                {
                    envInternal = envList.getInternalName(ienvl);
                    // Environments without an internal name are skipped, so they add no entries
                    // and no error.
                    if (null != envInternal)
                    {
                        try
                        {
                            // A failure for any one environment stops the whole list and throws;
                            // entries already gathered for earlier environments are dropped.
                            tmpTypeList = PPREngineControler.getPPRWSEngine().getTypeList(iSession, getAdapter(), envInternal);
                        }
                        catch (CATPPRCtrlError e)
                        {
                            CATPPRCtrlError ctrlerr = e;
                            _trace.traceException("PPRCriteriaWSModel.getQuickSearchTypeList env=" + envInternal, ctrlerr);
                            CATPPRAccessError err = new CATPPRAccessError(ctrlerr, "PPRNUIQuery",
                                                             "types_error");
                            err.setParameter(1, getAdapter());
                            err.setParameter(2, envInternal);
                            throw err;
                        }
                        if (null != tmpTypeList)
                        {
                            for (int itypl = 0; itypl < tmpTypeList.getNameCount(); itypl++)
                            {
                                // values and nlsValues are always appended together so the same
                                // index in each refers to the same environment and type.
                                values.addElement(getQuickSearchType(envInternal, tmpTypeList.getInternalName(itypl)));
                                nlsValues.addElement(getQuickSearchNLSType(prefixWithEnvironment, envInternal,
                                                                    envList.getNLSName(iSession, ienvl),
                                                                    tmpTypeList.getNLSName(iSession, itypl)));
                            }
                        }
                    }
                }
            }
            // Never returns null. When the engine returns no environments or no types, the result
            // is an empty array.
            return new PPRNLSStringArray(values, nlsValues);
        }

        /// <summary>
        /// Returns the couple environment and type
        /// </summary>
        /// <param name = "iSession">session for NLS</param>
        /// <param name = "iQuickSearchType">the quick search type</param>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError: Can't retrieve attributes for the quick search type</exception>
        /// <returns>environment and type</returns>
        public virtual String[] getQuickSearchEnvironmentAndType(CATSession iSession, String iQuickSearchType)
        {
            String[] envType = null;
            // Returns null when the input is null or holds no "#", so callers must check for null
            // before indexing the result.
            if (null != iQuickSearchType)
            {
                // Splits at the first "#", so only the environment part must be free of "#";
                // "env1#A#B" gives environment "env1" and type "A#B".
                int sepIndex = iQuickSearchType.IndexOf("#");
                if (sepIndex != -1)
                {
                    envType = new String[2];
                    envType[0] = iQuickSearchType.Substring(0, sepIndex);
                    envType[1] = iQuickSearchType.Substring(sepIndex + 1);
                }
            }
            return envType;
        }

        /// <summary>
        /// Returns a bool indicating if the 
        /// PPRCriteriaModelCaseSensitiveIF returned by 
        /// PPRCriteriaModelSetAIF.getCaseSensitiveByEnvTypeAndMask
        /// is case sensitive.
        /// </summary>
        /// <param name = "iSession">the session</param>
        /// <param name = "iEnvironment">environment</param>
        /// <param name = "iType">type</param>
        /// <param name = "iMask">a mask for the type</param>
        /// <returns>a boolean indicating case sensitivity</returns>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError while retrieving the case sensitivity</exception>
        public virtual bool isCaseSensitive(CATSession iSession, String iEnvironment, String iType, String iMask)
        {
            // Default for this model: queries are not case sensitive. Subclasses may override.
            return false;
        }

        /// <summary>
        /// Returns tru if the associated model supports case sentsitity 
        /// setting on the attributes
        /// </summary>
        /// <param name = "iSession">the session</param>
        /// <param name = "iEnvironment">environment</param>
        /// <param name = "iType">type</param>
        /// <param name = "iMask">a mask for the type</param>
        /// <returns>a boolean indicating case sentsitive support</returns>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError while retrieving the support</exception>
        public virtual bool supportsCaseSensitivitySetting(CATSession iSession, String iEnvironment, String iType, String iMask)
        {
            // Default for this model: case sensitivity cannot be set on attributes.
            return false;
        }

        /// <summary>
        /// Returns tru if the associated model supports the count opeation
        /// </summary>
        /// <param name = "iSession">the session</param>
        /// <param name = "iEnvironment">environment</param>
        /// <param name = "iType">type</param>
        /// <param name = "iMask">a mask for the type</param>
        /// <returns>a boolean indicating count support</returns>
        /// <exception cref="CATPPRAccessError">CATPPRAccessError while retrieving the support</exception>
        public virtual bool supportsCount(CATSession iSession, String iEnvironment, String iType, String iMask)
        {
            // Default for this model: counting is supported for every environment, type and mask.
            return true;
        }
    }
}
