/*
 * Declares the remote service contract IDNBSORWebServices and the serializable parameter beans
 * that its six operations take. Every bean has the same shape: private fields, public virtual
 * get/set pairs with no validation, and ToString and MemberwiseClone methods that call the
 * ObjectImpl helper from com.ms.vjsharp.lang. Requests are built from nested beans. SOIInput holds
 * an E5SOIParam, which in turn holds an E5ProjectFilters, plus three login beans. JobOIDsInput and
 * ReleaseTableInput hold filters, login beans and identifiers, and the two Plus classes pair one
 * of them with a machine name and a port. No state is shared and no call order is enforced, but
 * nested beans are held by reference, so an instance assigned to several holders is seen and
 * changed through all of them.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.io;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
    /// <summary>
    /// Contract implemented elsewhere: every operation takes one of the beans below (or an array of
    /// SOIInput) and returns String or String[]. Each is marked with JavaThrownExceptions so that
    /// Java callers see CATServiceException as a checked exception, which C# itself does not check
    /// at compile time.
    /// </summary>
    [Guid("3def5c4a-4d95-48fd-85f9-2ca3bdc81bce")]
    [JavaInterface]
    public interface IDNBSORWebServices
    {
        /// <summary>
        /// Takes a whole SOIInput array and returns a single String, whereas getSOIGenerationStatus
        /// takes the same array type and returns a String[]. The input array and its nested beans
        /// are passed by reference to the implementation.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        String generateSOI(SOIInput[] input) /*throws CATServiceException*/;

        /// <summary>
        /// Differs from getJobListResult, declared next, only by the isSynchronous flag; both take
        /// a JobOIDsInput and return String[]. What the flag changes is decided by the implementing
        /// class, not here.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        String[] getJobList(JobOIDsInput input, /*boolean*/bool isSynchronous) /*throws CATServiceException*/;

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        String[] getJobListResult(JobOIDsInput input) /*throws CATServiceException*/;

        /// <summary>
        /// getReleaseTableStatus and setReleaseTableStatus take the same ReleaseTableInput bean and
        /// both return one String. Which fields each reads is up to the implementation.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        String getReleaseTableStatus(ReleaseTableInput input) /*throws CATServiceException*/;

        /// <summary>
        /// Takes the same SOIInput[] as generateSOI but returns an array of strings rather than one
        /// string.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        String[] getSOIGenerationStatus(SOIInput[] input) /*throws CATServiceException*/;

        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        String setReleaseTableStatus(ReleaseTableInput input) /*throws CATServiceException*/;
    } /* IDNBSORWebServices */

    /// <summary>
    /// Login pair (id and password) carried by JobOIDsInput, ReleaseTableInput and SOIInput. Both
    /// fields are null until their setters are called, and nothing here checks that they are
    /// non-empty.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("b63c3a42-9b58-4f84-9f08-9587950aa2c4")]
    public class DPELoginParam : java.io.Serializable
    {
        /// <summary>
        /// Leaves both strings null; callers fill the bean through the setters.
        /// </summary>
        public DPELoginParam()
        {
        }

        public virtual String getDpeLoginId()
        {
            return _DpeLoginId;
        }

        /// <summary>
        /// Stores the value as given, including null or an empty string; no trimming or checks.
        /// </summary>
        public virtual void setDpeLoginId(String iValue)
        {
            _DpeLoginId = iValue;
        }

        public virtual String getDpePassword()
        {
            return _DpePassword;
        }

        public virtual void setDpePassword(String iValue)
        {
            _DpePassword = iValue;
        }

        /// <summary>
        /// Text comes from ObjectImpl.jloToString rather than from the field values, so it does not
        /// list the login id or password.
        /// </summary>
        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this instance and then returns base.MemberwiseClone(), a
        /// shallow copy. Both fields are strings, which are immutable, so the copy and the original
        /// can be changed independently through their setters.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            // iObj is only this, typed as Object for the helper call; the helper's return value is
            // not kept, so the returned copy comes from the next line alone.
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        // backing fields
        private String _DpeLoginId;
        private String _DpePassword;
    } /* DPELoginParam */

    /// <summary>
    /// Name/value pair of strings; JobOIDsInput carries an array of these. Both parts are null
    /// until set, and nothing here prevents two entries with the same name in one array.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("4009c53e-3a41-484f-9816-7aad9fa853ff")]
    public class E5Attribute : java.io.Serializable
    {
        public E5Attribute()
        {
        }

        public virtual String getAttributeName()
        {
            return _AttributeName;
        }

        /// <summary>
        /// Accepts any string, null included; no uniqueness or format rule is applied.
        /// </summary>
        public virtual void setAttributeName(String iValue)
        {
            _AttributeName = iValue;
        }

        public virtual String getAttributeValue()
        {
            return _AttributeValue;
        }

        public virtual void setAttributeValue(String iValue)
        {
            _AttributeValue = iValue;
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Same scheme as the other beans: ObjectImpl.clone is called, then a shallow copy of the
        /// two string fields is returned.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        // backing fields
        private String _AttributeName;
        private String _AttributeValue;
    } /* E5Attribute */

    /// <summary>
    /// Set of filter settings shared by E5SOIParam, JobOIDsInput and ReleaseTableInput. It has
    /// twenty string fields and one bool. All strings start null and ApplyImplicitFilter starts
    /// false. No field depends on another, so any combination may be set.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("67da0693-c129-4c4a-81dd-016d2ca6c020")]
    public class E5ProjectFilters : java.io.Serializable
    {
        public E5ProjectFilters()
        {
        }

        public virtual String getActionProxyFilter()
        {
            return _ActionProxyFilter;
        }

        public virtual void setActionProxyFilter(String iValue)
        {
            _ActionProxyFilter = iValue;
        }

        /// <summary>
        /// The only non-string filter setting; a freshly built instance returns false here until
        /// setApplyImplicitFilter(true) is called.
        /// </summary>
        public virtual bool getApplyImplicitFilter()
        {
            return _ApplyImplicitFilter;
        }

        public virtual void setApplyImplicitFilter(bool iValue)
        {
            _ApplyImplicitFilter = iValue;
        }

        /// <summary>
        /// The date filters are held as plain strings; no date parsing or start-before-end check
        /// happens in this class, so any text is stored unchanged.
        /// </summary>
        public virtual String getEndDateEffectivityFilter()
        {
            return _EndDateEffectivityFilter;
        }

        public virtual void setEndDateEffectivityFilter(String iValue)
        {
            _EndDateEffectivityFilter = iValue;
        }

        public virtual String getLabelFilter()
        {
            return _LabelFilter;
        }

        public virtual void setLabelFilter(String iValue)
        {
            _LabelFilter = iValue;
        }

        public virtual String getLineNumberFilter()
        {
            return _LineNumberFilter;
        }

        public virtual void setLineNumberFilter(String iValue)
        {
            _LineNumberFilter = iValue;
        }

        public virtual String getModStatementFilterID()
        {
            return _ModStatementFilterID;
        }

        public virtual void setModStatementFilterID(String iValue)
        {
            _ModStatementFilterID = iValue;
        }

        public virtual String getPlanningStateOtherFilterID()
        {
            return _PlanningStateOtherFilterID;
        }

        public virtual void setPlanningStateOtherFilterID(String iValue)
        {
            _PlanningStateOtherFilterID = iValue;
        }

        public virtual String getPlanningStateOwnerFilterID()
        {
            return _PlanningStateOwnerFilterID;
        }

        public virtual void setPlanningStateOwnerFilterID(String iValue)
        {
            _PlanningStateOwnerFilterID = iValue;
        }

        public virtual String getProcessExtendedEffectivityFilter()
        {
            return _ProcessExtendedEffectivityFilter;
        }

        public virtual void setProcessExtendedEffectivityFilter(String iValue)
        {
            _ProcessExtendedEffectivityFilter = iValue;
        }

        /// <summary>
        /// Process, product and resource each have four independent strings: a filter, its
        /// CalcModelID, an extended effectivity filter, and that one's CalcModelID. Setting one
        /// never sets or clears another.
        /// </summary>
        public virtual String getProcessExtendedEffectivityFilterCalcModelID()
        {
            return _ProcessExtendedEffectivityFilterCalcModelID;
        }

        public virtual void setProcessExtendedEffectivityFilterCalcModelID(String iValue)
        {
            _ProcessExtendedEffectivityFilterCalcModelID = iValue;
        }

        public virtual String getProcessFilter()
        {
            return _ProcessFilter;
        }

        public virtual void setProcessFilter(String iValue)
        {
            _ProcessFilter = iValue;
        }

        public virtual String getProcessFilterCalcModelID()
        {
            return _ProcessFilterCalcModelID;
        }

        public virtual void setProcessFilterCalcModelID(String iValue)
        {
            _ProcessFilterCalcModelID = iValue;
        }

        public virtual String getProductExtendedEffectivityFilter()
        {
            return _ProductExtendedEffectivityFilter;
        }

        public virtual void setProductExtendedEffectivityFilter(String iValue)
        {
            _ProductExtendedEffectivityFilter = iValue;
        }

        public virtual String getProductExtendedEffectivityFilterCalcModelID()
        {
            return _ProductExtendedEffectivityFilterCalcModelID;
        }

        public virtual void setProductExtendedEffectivityFilterCalcModelID(String iValue)
        {
            _ProductExtendedEffectivityFilterCalcModelID = iValue;
        }

        public virtual String getProductFilter()
        {
            return _ProductFilter;
        }

        public virtual void setProductFilter(String iValue)
        {
            _ProductFilter = iValue;
        }

        public virtual String getProductFilterCalcModelID()
        {
            return _ProductFilterCalcModelID;
        }

        public virtual void setProductFilterCalcModelID(String iValue)
        {
            _ProductFilterCalcModelID = iValue;
        }

        public virtual String getResourceExtendedEffectivityFilter()
        {
            return _ResourceExtendedEffectivityFilter;
        }

        public virtual void setResourceExtendedEffectivityFilter(String iValue)
        {
            _ResourceExtendedEffectivityFilter = iValue;
        }

        public virtual String getResourceExtendedEffectivityFilterCalcModelID()
        {
            return _ResourceExtendedEffectivityFilterCalcModelID;
        }

        public virtual void setResourceExtendedEffectivityFilterCalcModelID(String iValue)
        {
            _ResourceExtendedEffectivityFilterCalcModelID = iValue;
        }

        public virtual String getResourceFilter()
        {
            return _ResourceFilter;
        }

        public virtual void setResourceFilter(String iValue)
        {
            _ResourceFilter = iValue;
        }

        public virtual String getResourceFilterCalcModelID()
        {
            return _ResourceFilterCalcModelID;
        }

        public virtual void setResourceFilterCalcModelID(String iValue)
        {
            _ResourceFilterCalcModelID = iValue;
        }

        public virtual String getStartDateEffectivityFilter()
        {
            return _StartDateEffectivityFilter;
        }

        public virtual void setStartDateEffectivityFilter(String iValue)
        {
            _StartDateEffectivityFilter = iValue;
        }

        /// <summary>
        /// All fields are strings or a bool, so the shallow copy from base.MemberwiseClone already
        /// gives an independent instance: a later setter call on the copy does not affect the
        /// original.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Delegates to ObjectImpl.jloToString; no filter values appear in the text built by this
        /// class.
        /// </summary>
        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _LabelFilter;
        private String _ModStatementFilterID;
        private String _PlanningStateOtherFilterID;
        private String _PlanningStateOwnerFilterID;
        private String _ProcessFilter;
        private String _ProcessFilterCalcModelID;
        private String _ProcessExtendedEffectivityFilter;
        private String _ProcessExtendedEffectivityFilterCalcModelID;
        private String _ActionProxyFilter;
        private String _LineNumberFilter;
        private String _ProductFilter;
        private String _ProductFilterCalcModelID;
        private String _ProductExtendedEffectivityFilter;
        private String _ProductExtendedEffectivityFilterCalcModelID;
        private String _ResourceFilter;
        private String _ResourceFilterCalcModelID;
        private String _ResourceExtendedEffectivityFilter;
        private String _ResourceExtendedEffectivityFilterCalcModelID;
        private String _StartDateEffectivityFilter;
        private String _EndDateEffectivityFilter;
        /// <summary>
        /// Value type, so it needs no null handling; it defaults to false.
        /// </summary>
        private bool _ApplyImplicitFilter;
    }/* E5ProjectFilters */

    /// <summary>
    /// Options for one SOI request: export and packaging switches, target machine, identifiers and
    /// a nested E5ProjectFilters. Every bool starts false, so a new instance has all switches off
    /// until they are set.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("fe1a6368-8711-4ac3-bf5e-0b3bc250ee2b")]
    public class E5SOIParam : java.io.Serializable
    {
        public E5SOIParam()
        {
        }

        /// <summary>
        /// The export getters only return stored flags; no rule here ties them to each other or to
        /// Zip or Ftp.
        /// </summary>
        public virtual bool getExport3DXML()
        {
            return _Export3DXML;
        }

        public virtual void setExport3DXML(bool iValue)
        {
            _Export3DXML = iValue;
        }

        public virtual bool getExportImageCapture()
        {
            return _ExportImageCapture;
        }

        public virtual void setExportImageCapture(bool iValue)
        {
            _ExportImageCapture = iValue;
        }

        public virtual bool getExportJobXML()
        {
            return _ExportJobXML;
        }

        public virtual void setExportJobXML(bool iValue)
        {
            _ExportJobXML = iValue;
        }

        public virtual bool getExportPrecedenceXML()
        {
            return _ExportPrecedenceXML;
        }

        public virtual void setExportPrecedenceXML(bool iValue)
        {
            _ExportPrecedenceXML = iValue;
        }

        /// <summary>
        /// Returns the held reference, not a copy: changing the returned filters changes this
        /// parameter object, and any other bean that holds the same instance. The result is null
        /// until setFilters is called.
        /// </summary>
        public virtual E5ProjectFilters getFilters()
        {
            return _Filters;
        }

        public virtual void setFilters(E5ProjectFilters iValue)
        {
            _Filters = iValue;
        }

        public virtual bool getFtp()
        {
            return _Ftp;
        }

        public virtual void setFtp(bool iValue)
        {
            _Ftp = iValue;
        }

        /// <summary>
        /// GeneratePackNGo and LitePackNGo are separate flags; both may be true at once, as nothing
        /// in this class makes them exclusive.
        /// </summary>
        public virtual bool getGeneratePackNGo()
        {
            return _GeneratePackNGo;
        }

        public virtual void setGeneratePackNGo(bool iValue)
        {
            _GeneratePackNGo = iValue;
        }

        public virtual bool getLitePackNGo()
        {
            return _LitePackNGo;
        }

        public virtual void setLitePackNGo(bool iValue)
        {
            _LitePackNGo = iValue;
        }

        public virtual String getMachineName()
        {
            return _MachineName;
        }

        public virtual void setMachineName(String iValue)
        {
            _MachineName = iValue;
        }

        public virtual bool getManufacturingContext()
        {
            return _ManufacturingContext;
        }

        public virtual void setManufacturingContext(bool iValue)
        {
            _ManufacturingContext = iValue;
        }

        /// <summary>
        /// Stored as given; its use alongside GeneratePackNGo is left to the service.
        /// </summary>
        public virtual String getPackNGoCATProcessName()
        {
            return _PackNGoCATProcessName;
        }

        public virtual void setPackNGoCATProcessName(String iValue)
        {
            _PackNGoCATProcessName = iValue;
        }

        public virtual String getProjectId()
        {
            return _ProjectId;
        }

        public virtual void setProjectId(String iValue)
        {
            _ProjectId = iValue;
        }

        public virtual String getRequestNodeId()
        {
            return _RequestNodeId;
        }

        public virtual void setRequestNodeId(String iValue)
        {
            _RequestNodeId = iValue;
        }

        public virtual String getRequestType()
        {
            return _RequestType;
        }

        public virtual void setRequestType(String iValue)
        {
            _RequestType = iValue;
        }

        public virtual String getTransactionID()
        {
            return _TransactionID;
        }

        public virtual void setTransactionID(String iValue)
        {
            _TransactionID = iValue;
        }

        /// <summary>
        /// Plain flag, false by default, read by whichever code handles the request.
        /// </summary>
        public virtual bool getUpdateReleaseTable()
        {
            return _UpdateReleaseTable;
        }

        public virtual void setUpdateReleaseTable(bool iValue)
        {
            _UpdateReleaseTable = iValue;
        }

        public virtual bool getZip()
        {
            return _Zip;
        }

        public virtual void setZip(bool iValue)
        {
            _Zip = iValue;
        }

        /// <summary>
        /// Shallow copy: the copy's _Filters points to the same E5ProjectFilters as the original. A
        /// change made through getFilters() on either one is seen by both, while the bool and
        /// string fields are independent.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _MachineName;
        private bool _ManufacturingContext;
        private bool _Export3DXML;
        private bool _ExportImageCapture;
        private bool _ExportJobXML;
        private bool _ExportPrecedenceXML;
        private bool _Ftp;
        private bool _GeneratePackNGo;
        private bool _LitePackNGo;
        private String _PackNGoCATProcessName;
        private String _ProjectId;
        private String _RequestNodeId;
        private String _RequestType;
        private String _TransactionID;
        private bool _UpdateReleaseTable;
        private bool _Zip;
        /// <summary>
        /// The only reference to another bean in E5SOIParam; it stays null until setFilters, so
        /// readers must allow for a missing filter set.
        /// </summary>
        private E5ProjectFilters _Filters;
    } /* E5SOIParam */

    /// <summary>
    /// Four-string login bean (id, password, role, server) used by ReleaseTableInput and SOIInput.
    /// All four are null until set, and none is checked for format.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("f58fbe20-0eaa-4b22-ab1d-7f9b988da651")]
    public class EnoviaLoginParam : java.io.Serializable
    {
        public EnoviaLoginParam()
        {
        }

        public virtual String getEnoviaLoginId()
        {
            return _EnoviaLoginId;
        }

        public virtual void setEnoviaLoginId(String iValue)
        {
            _EnoviaLoginId = iValue;
        }

        public virtual String getEnoviaPassword()
        {
            return _EnoviaPassword;
        }

        public virtual void setEnoviaPassword(String iValue)
        {
            _EnoviaPassword = iValue;
        }

        public virtual String getEnoviaRole()
        {
            return _EnoviaRole;
        }

        public virtual void setEnoviaRole(String iValue)
        {
            _EnoviaRole = iValue;
        }

        /// <summary>
        /// Server is kept as an opaque string; no host or address parsing is done here.
        /// </summary>
        public virtual String getEnoviaServer()
        {
            return _EnoviaServer;
        }

        public virtual void setEnoviaServer(String iValue)
        {
            _EnoviaServer = iValue;
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Shallow copy of four strings, so the copy is independent of the original.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        // backing fields
        private String _EnoviaLoginId;
        private String _EnoviaPassword;
        private String _EnoviaServer;
        private String _EnoviaRole;
    } /* EnoviaLoginParam */

    /// <summary>
    /// Connection settings for FTP: host, login id, password and output directory, all strings that
    /// are null until set. SOIInput holds one of these next to the Ftp flag in E5SOIParam, and
    /// nothing here ties the two together.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("3cadc96f-9aed-46a2-b622-ee4a08b11a60")]
    public class FTPLoginParam : java.io.Serializable
    {
        public FTPLoginParam()
        {
        }

        public virtual String getFtpServerHost()
        {
            return _FtpServerHost;
        }

        public virtual void setFtpServerHost(String iValue)
        {
            _FtpServerHost = iValue;
        }

        public virtual String getFtpServiceLoginID()
        {
            return _FtpServiceLoginID;
        }

        public virtual void setFtpServiceLoginID(String iValue)
        {
            _FtpServiceLoginID = iValue;
        }

        /// <summary>
        /// The output directory is returned exactly as stored; no path normalisation or existence
        /// check happens in this class.
        /// </summary>
        public virtual String getFtpServiceOutputDir()
        {
            return _FtpServiceOutputDir;
        }

        public virtual void setFtpServiceOutputDir(String iValue)
        {
            _FtpServiceOutputDir = iValue;
        }

        public virtual String getFtpServicePassword()
        {
            return _FtpServicePassword;
        }

        public virtual void setFtpServicePassword(String iValue)
        {
            _FtpServicePassword = iValue;
        }

        /// <summary>
        /// Shallow copy of four strings, giving an independent instance.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _FtpServerHost;
        private String _FtpServiceLoginID;
        private String _FtpServicePassword;
        private String _FtpServiceOutputDir;
    } /* FTPLoginParam */

    /// <summary>
    /// Input bean for getJobList and getJobListResult. It holds identifiers, an E5Attribute array,
    /// filters and a DPELoginParam. Reference fields start null, so a default-built instance
    /// carries no login, no filters and no attributes.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("0c4ec899-b983-46d6-8047-2c946a23f7f8")]
    public class JobOIDsInput : java.io.Serializable
    {
        public JobOIDsInput()
        {
        }

        public virtual DPELoginParam getDPELoginParam()
        {
            return _DPELoginParam;
        }

        public virtual void setDPELoginParam(DPELoginParam iValue)
        {
            _DPELoginParam = iValue;
        }

        /// <summary>
        /// Returns the stored array itself: writing to its elements, or to the E5Attribute objects
        /// in it, changes this bean's state. It can be null or empty, and both must be handled by
        /// readers.
        /// </summary>
        public virtual E5Attribute[] getE5Attributes()
        {
            return _E5Attributes;
        }

        /// <summary>
        /// Keeps the caller's array reference without copying, so later changes the caller makes to
        /// that array are seen here too.
        /// </summary>
        public virtual void setE5Attributes(E5Attribute[] iValue)
        {
            _E5Attributes = iValue;
        }

        public virtual E5ProjectFilters getE5ProjectFilters()
        {
            return _E5ProjectFilters;
        }

        public virtual void setE5ProjectFilters(E5ProjectFilters iValue)
        {
            _E5ProjectFilters = iValue;
        }

        public virtual String getMachineName()
        {
            return _MachineName;
        }

        public virtual void setMachineName(String iValue)
        {
            _MachineName = iValue;
        }

        /// <summary>
        /// Held as an opaque string; no set of allowed values is enforced here.
        /// </summary>
        public virtual String getProcToProdRelation()
        {
            return _ProcToProdRelation;
        }

        public virtual void setProcToProdRelation(String iValue)
        {
            _ProcToProdRelation = iValue;
        }

        public virtual String getProductId()
        {
            return _ProductId;
        }

        public virtual void setProductId(String iValue)
        {
            _ProductId = iValue;
        }

        public virtual String getProjectId()
        {
            return _ProjectId;
        }

        public virtual void setProjectId(String iValue)
        {
            _ProjectId = iValue;
        }

        public virtual String getTransactionID()
        {
            return _TransactionID;
        }

        public virtual void setTransactionID(String iValue)
        {
            _TransactionID = iValue;
        }

        /// <summary>
        /// Shallow copy: the copy shares the E5Attribute array, the DPELoginParam and the
        /// E5ProjectFilters with the original, so changing any of them through one instance shows
        /// through the other. Only the string fields are independent.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _MachineName;
        private String _ProjectId;
        private E5Attribute[] _E5Attributes;
        private String _ProcToProdRelation;
        private String _ProductId;
        private String _TransactionID;
        private DPELoginParam _DPELoginParam;
        private E5ProjectFilters _E5ProjectFilters;
    }/* JobOIDsInput*/

    /// <summary>
    /// Pairs a JobOIDsInput with a machine name and a port. Its own _MachineName is separate from
    /// the MachineName inside the wrapped JobOIDsInput, and the two may differ.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("0c4ec899-b983-46d6-8047-2c946a23f7f8")]
    public class JobOIDsInputPlus : java.io.Serializable
    {
        /// <summary>
        /// Leaves the wrapped input null, the machine name null and the port 0.
        /// </summary>
        public JobOIDsInputPlus()
        {
        }

        /// <summary>
        /// Stores the three arguments as given. For example, passing (input, "host1", 9000) makes
        /// getJobOIDsInput return that same input instance and getPort return 9000. No port range
        /// check is made, so 0 or a negative number is stored unchanged.
        /// </summary>
        public JobOIDsInputPlus(JobOIDsInput oJobOidInput, String strMachineName,
                   int nPort)
        {
            _JobOIDsInput = oJobOidInput;
            _MachineName = strMachineName;
            _Port = nPort;
        }

        public virtual JobOIDsInput getJobOIDsInput()
        {
            return _JobOIDsInput;
        }

        public virtual void setJobOIDsInput(JobOIDsInput iValue)
        {
            _JobOIDsInput = iValue;
        }

        public virtual String getMachineName()
        {
            return _MachineName;
        }

        public virtual void setMachineName(String iValue)
        {
            _MachineName = iValue;
        }

        /// <summary>
        /// Returns 0 when the bean came from the default constructor and setPort was never called.
        /// </summary>
        public virtual int getPort()
        {
            return _Port;
        }

        public virtual void setPort(int iValue)
        {
            _Port = iValue;
        }

        /// <summary>
        /// Shallow copy: the wrapped JobOIDsInput is shared, so its nested array, filters and login
        /// bean are shared as well.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _MachineName;
        private int _Port;
        private JobOIDsInput _JobOIDsInput;
    } /* JobOIDsInputPlus*/

    /// <summary>
    /// Input bean for getReleaseTableStatus and setReleaseTableStatus. It combines identifiers, XSD
    /// and XSL path strings, an effectivity string, an SOI state string, a PDXML flag, filters and
    /// both DPE and Enovia login beans. All references start null and the flag starts false.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("f4eb6fd1-567e-436a-b6b9-89d0775cf66f")]
    public class ReleaseTableInput : java.io.Serializable
    {
        public ReleaseTableInput()
        {
        }

        public virtual DPELoginParam getDPELoginParam()
        {
            return _DPELoginParam;
        }

        public virtual void setDPELoginParam(DPELoginParam iValue)
        {
            _DPELoginParam = iValue;
        }

        public virtual E5ProjectFilters getE5ProjectFilters()
        {
            return _E5ProjectFilters;
        }

        public virtual void setE5ProjectFilters(E5ProjectFilters iValue)
        {
            _E5ProjectFilters = iValue;
        }

        /// <summary>
        /// Effectivity is held as free text and is separate from the date effectivity strings
        /// inside E5ProjectFilters; nothing keeps the two in step.
        /// </summary>
        public virtual String getEffectivity()
        {
            return _Effectivity;
        }

        public virtual void setEffectivity(String iValue)
        {
            _Effectivity = iValue;
        }

        public virtual EnoviaLoginParam getEnoviaLoginParam()
        {
            return _EnoviaLoginParam;
        }

        public virtual void setEnoviaLoginParam(EnoviaLoginParam iValue)
        {
            _EnoviaLoginParam = iValue;
        }

        public virtual String getJobId()
        {
            return _JobId;
        }

        public virtual void setJobId(String iValue)
        {
            _JobId = iValue;
        }

        public virtual String getMachineName()
        {
            return _MachineName;
        }

        public virtual void setMachineName(String iValue)
        {
            _MachineName = iValue;
        }

        /// <summary>
        /// False until setPDXMLFlag(true) is called, because bool fields default to false.
        /// </summary>
        public virtual bool getPDXMLFlag()
        {
            return _PDXMLFlag;
        }

        public virtual void setPDXMLFlag(bool iValue)
        {
            _PDXMLFlag = iValue;
        }

        public virtual String getProjectId()
        {
            return _ProjectId;
        }

        public virtual void setProjectId(String iValue)
        {
            _ProjectId = iValue;
        }

        public virtual String getSOIState()
        {
            return _SOIState;
        }

        public virtual void setSOIState(String iValue)
        {
            _SOIState = iValue;
        }

        /// <summary>
        /// Only the path string is stored; the file is neither opened nor checked for existence by
        /// this bean.
        /// </summary>
        public virtual String getXSDPath()
        {
            return _XSDPath;
        }

        public virtual void setXSDPath(String iValue)
        {
            _XSDPath = iValue;
        }

        public virtual String getXSLPath()
        {
            return _XSLPath;
        }

        public virtual void setXSLPath(String iValue)
        {
            _XSLPath = iValue;
        }

        /// <summary>
        /// Shallow copy: the filters, DPE login and Enovia login beans are shared between the copy
        /// and the original.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _MachineName;
        private String _ProjectId;
        private String _JobId;
        private String _XSDPath;
        private String _XSLPath;
        private String _Effectivity;
        private String _SOIState;
        private bool _PDXMLFlag;
        private E5ProjectFilters _E5ProjectFilters;
        private DPELoginParam _DPELoginParam;
        private EnoviaLoginParam _EnoviaLoginParam;
    }/* ReleaseTableInput */

    /// <summary>
    /// Pairs a ReleaseTableInput with a machine name, a port and the IsGetRT flag. The wrapped
    /// input's own MachineName is a separate field and is not synchronised with this one.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("56455b93-2b24-416b-9dd6-f127e0740856")]
    public class ReleaseTableInputPlus : java.io.Serializable
    {
        public ReleaseTableInputPlus()
        {
        }

        /// <summary>
        /// Does not set IsGetRT, so an instance built here reports false until setIsGetRT(true) is
        /// called. Port is stored without any range check, so 0 or a negative number is kept as
        /// given.
        /// </summary>
        public ReleaseTableInputPlus(ReleaseTableInput oReleaseTableInput, String strMachineName,
                 int nPort)
        {
            _ReleaseTableInput = oReleaseTableInput;
            _MachineName = strMachineName;
            _Port = nPort;
        }

        public virtual ReleaseTableInput getReleaseTableInput()
        {
            return _ReleaseTableInput;
        }

        public virtual void setReleaseTableInput(ReleaseTableInput iValue)
        {
            _ReleaseTableInput = iValue;
        }

        public virtual String getMachineName()
        {
            return _MachineName;
        }

        public virtual void setMachineName(String iValue)
        {
            _MachineName = iValue;
        }

        public virtual int getPort()
        {
            return _Port;
        }

        public virtual void setPort(int iValue)
        {
            _Port = iValue;
        }

        /// <summary>
        /// Plain flag with no link to which interface method is called; whoever reads the bean
        /// decides what true means.
        /// </summary>
        public virtual bool getIsGetRT()
        {
            return _IsGetRT;
        }

        public virtual void setIsGetRT(bool iValue)
        {
            _IsGetRT = iValue;
        }

        /// <summary>
        /// Shallow copy: the wrapped ReleaseTableInput, and through it all its nested beans, are
        /// shared with the original.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private String _MachineName;
        private ReleaseTableInput _ReleaseTableInput;
        private int _Port;
        private bool _IsGetRT;
    } /* ReleaseTableInputPlus */

    /// <summary>
    /// One element of the SOIInput array passed to generateSOI and getSOIGenerationStatus. It
    /// bundles an E5SOIParam with DPE, Enovia and FTP login beans and a Response string. All
    /// references start null, so each one must be set before a reader can use it.
    /// </summary>
    [JavaInterfaces("1;java/io/Serializable;")]
    [Guid("55b377b2-b99f-4884-81b7-61c31530f6e5")]
    public class SOIInput : java.io.Serializable
    {
        public SOIInput()
        {
        }

        public virtual DPELoginParam getDPELoginParam()
        {
            return _DPELoginParam;
        }

        public virtual void setDPELoginParam(DPELoginParam iValue)
        {
            _DPELoginParam = iValue;
        }

        public virtual EnoviaLoginParam getEnoviaLoginParam()
        {
            return _EnoviaLoginParam;
        }

        public virtual void setEnoviaLoginParam(EnoviaLoginParam iValue)
        {
            _EnoviaLoginParam = iValue;
        }

        public virtual FTPLoginParam getFTPLoginParam()
        {
            return _FTPLoginParam;
        }

        public virtual void setFTPLoginParam(FTPLoginParam iValue)
        {
            _FTPLoginParam = iValue;
        }

        /// <summary>
        /// Response is stored and returned like any other field; nothing in this class fills it in,
        /// so it stays null unless a caller sets it.
        /// </summary>
        public virtual String getResponse()
        {
            return _Response;
        }

        public virtual void setResponse(String iValue)
        {
            _Response = iValue;
        }

        public virtual E5SOIParam getSOIParam()
        {
            return _SOIParam;
        }

        public virtual void setSOIParam(E5SOIParam iValue)
        {
            _SOIParam = iValue;
        }

        /// <summary>
        /// Shallow copy: the copy shares the E5SOIParam (with its filters) and all three login
        /// beans with the original, and only Response is independent.
        /// </summary>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            Object iObj = this;
            ObjectImpl.clone(iObj);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // backing fields
        private E5SOIParam _SOIParam;
        private EnoviaLoginParam _EnoviaLoginParam;
        private DPELoginParam _DPELoginParam;
        private FTPLoginParam _FTPLoginParam;
        private String _Response;
    } /* SOIInput */
}
