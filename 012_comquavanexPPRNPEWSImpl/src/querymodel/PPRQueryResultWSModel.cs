/*
 * Runs attribute-definition, count, object-list and single-object queries through a web-service
 * adapter whose name a subclass supplies through getAdapter. Each public method first checks its
 * inputs with the private assert helpers, which trace and throw CATPPRAccessError with a
 * "PPRNUIQuery" message key. The query methods then look up the web-service name and session token
 * for the adapter in the session's WSRegisterManager and get the IPPRGenericServices2 proxy from
 * CATServiceManager. They call the proxy with a holder that the service fills, and check the
 * returned Status. Attribute definitions go through the PPR web-service engine instead. Filled
 * holders are wrapped by overridable methods (getAttributesDefImpl, getObject with a
 * ReplicaHolder).
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBJdialog;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
namespace com.quavanex.PPRNPEWSImpl.querymodel
{

/// <summary>
///  Title:       PPRQueryResultModel
///  Description: Object for Model
/// </summary>
	
[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRQueryResultModelIF;")]
public abstract class PPRQueryResultWSModel : PPRQueryResultModelIF
    {
/// <summary>
///  Trace
/// </summary>	
  	public static CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRQueryResultWSModel");
/// <summary>
/// getAdapter Return PPR adapter ex: EWS
/// </summary>	
 
	abstract public String getAdapter(); 


/// <summary>
/// Constructor
/// </summary>	
	public PPRQueryResultWSModel()
	    {
		}

/////////////////////// private //////////////////////////////
/// <summary>
/// assertAdapter
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertAdapter()
  	{
  		// getAdapter is evaluated afresh on every check, so a subclass that returns null makes
  		// each public method fail here, before any registry, engine or service lookup.
  		if(getAdapter()==null)
  			{
  			// The error is traced before it is thrown, so the failure is logged even if a caller
  			// later swallows the exception.
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertAdapter"),"PPRNUIQuery","no_adapter_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertAdapter",iErr );
	  		throw iErr;
  		    }
  	}
/// <summary>
/// assertEnvironment
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertEnvironment(String env)
  	{
  		// Only null is rejected; an empty environment passes and becomes part of the
  		// class-definition key that PPRWSAttributesDefinition builds.
  		if(env==null)
  			{
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertEnvironment"),
  				"PPRNUIQuery","no_env_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertEnvironment",iErr );
	  		throw iErr;
  		    }
  	}
/// <summary>
/// assertType
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertType(String type)
  	{
  		// As with the environment, only null fails; the type is appended to the environment to
  		// form the class-definition key.
  		if(type==null)
  			{
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertType"),
  				"PPRNUIQuery","no_type_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertType",iErr );
	  		throw iErr;
  		    }
  	}
/// <summary>
/// assertCriteria
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertCriteria(PPRCriteria criteria)
  	{
  		// Criteria must be non-null because getSelectionExpression serializes it to XML before any
  		// service call.
  		if(criteria==null)
  			{
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertCriteria"),
  				"PPRNUIQuery","no_criteria_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertCriteria",iErr );
	  		throw iErr;
  		    }
  	}

	/// <summary>
	/// Both values come from the session's register manager for the current adapter. The two
	/// failures share the "query_error" key, so only the message text, which includes the adapter
	/// name, tells a missing web service from a missing session token.
	/// </summary>
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertWebServices(String ws,SessionToken sessionToken)
  	{
  		if(ws==null)
  			{
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertWebServices" 
  					+ " - Unknown WebService adapter="+getAdapter()),
  				"PPRNUIQuery","query_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertWebServices",iErr );
	  		throw iErr;
  		    }
  		if(sessionToken==null)
  			{
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertWebServices" 
  					+ " - Unknown SessionToken adapter="+getAdapter()),
  				"PPRNUIQuery","query_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertWebServices",iErr );
	  		throw iErr;
  		    }
  	}

	/// <summary>
	/// Null here means CATServiceManager returned nothing for the web-service name found in the
	/// register.
	/// </summary>
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertProxy(IPPRGenericServices2 proxy)
  	{
  		if(proxy==null)
  			{
  			CATPPRAccessError iErr = new CATPPRAccessError(new java.lang.Exception("PPRQueryResultWSModel.assertProxy" 
  					+ " - No proxy adapter="+getAdapter()),
  				"PPRNUIQuery","query_error");
	  		_trace.traceException("PPRQueryResultWSModel.assertProxy",iErr );
	  		throw iErr;
  		    }
  	}
	/// <summary>
	/// A null Status is accepted as success, and so is a non-null Status whose text matches none of
	/// the failure patterns below.
	/// </summary>
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	private void assertStatus(Status status)
  	{
  		if(status!=null)
			{
			String s=status.getStatus();
  			// A status is a failure when its text contains "failed" in any letter case, ends with
  			// " KO", or is a server error "(key) message"; a null status or null text passes, so
  			// the caller then reads whatever the holder received.
  			if(s!=null && (s.ToLower().IndexOf("failed")!=-1 || s.EndsWith(" KO") || s.StartsWith("(")) ) throw new CATPPRAccessError(new java.lang.Exception("WebService error:"+s),
  				"PPRNUIQuery","query_error");
  			}
  	}
  	
/// <summary>
/// getAttributesDefinition get attributes definition 
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	public virtual PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession ,String iEnvironment,String iType,String iMask) 
                         {
        // The string concatenation is built only when trace level 1 is active.
        if(_trace.isTracing(1))_trace.traceText("PPRQueryResultWSModel.getAttributesDefinition("+iEnvironment+", "+iType+", "+iMask+")");
		assertAdapter();
		assertEnvironment(iEnvironment);
		assertType(iType);
		
		// The engine fills this holder; it is passed on unchanged to getAttributesDefImpl.
		ReplicaHolder replicaHolder = new ReplicaHolder();
		// With no mask the definition is requested in "READ" mode; a given mask such as "WRITE" is
		// passed through as the mode text.
		ModeClause modeClause = iMask==null?new ModeClause("READ"):new ModeClause(iMask);
		try
			{
			// Only CATPPRCtrlError from the engine is caught. It is rewrapped as an
			// "attributes_error" whose parameters 1 to 3 carry the adapter, the environment and
			// the type for the message.
			PPREngineControler.getPPRWSEngine().getAttributesDefinition(iSession,getAdapter(),
						iEnvironment,iType,modeClause,replicaHolder);				
			}
		catch(CATPPRCtrlError e)
			{
    			CATPPRCtrlError iErr = e;
	  		_trace.traceException("PPRQueryResultWSModel.getAttributesDefinition("+iEnvironment+","+iType+")",iErr );
	  		CATPPRAccessError catchErr = new CATPPRAccessError(iErr,"PPRNUIQuery","attributes_error");
	  		catchErr.setParameter(1,getAdapter());
	  		catchErr.setParameter(2,iEnvironment);
	  		catchErr.setParameter(3,iType);
			throw catchErr;
			}		

		// Subclasses can override getAttributesDefImpl to return a different definition model for
		// the same replica.
		return getAttributesDefImpl(replicaHolder,iEnvironment,iType);
		}

	[JavaFlags(4)]
	public virtual PPRAttributesDefinitionIF getAttributesDefImpl(ReplicaHolder iReplicaHolder,
		String iEnvironment,String iType)
		{       
        return new PPRWSAttributesDefinition(iReplicaHolder,iEnvironment,iType);
		}

/// <summary>
/// getSelectionExpression return Criteria expression for WebService 
/// </summary>	
	[JavaFlags(4)]
	virtual public SelectExpression getSelectionExpression(PPRCriteria criteria)
  	{
  		// The criteria become the XML text of the select expression sent to the service.
  		return new SelectExpression(PPRCriteria.getXmlApplication().getXml(criteria,false));
  	}

/// <summary>
/// getQueryObjectsCount return the total number of object that can return the query
/// return -1 if the backend adapter doesn't support or can't return this information
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	public virtual int getQueryObjectsCount(CATSession iSession,PPRCriteria criteria) 
  		{
  		if(_trace.isTracing(1))_trace.traceText("PPRQueryResultWSModel.getQueryObjectsCount("+criteria+")");
		assertAdapter();
		assertCriteria(criteria);

		// The register manager is fetched again for the token; both lookups are keyed by the
		// adapter name.
		String webservice=WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(getAdapter());
		SessionToken sessionToken=WSRegisterManager.getRegisterManager(iSession).getSessionToken(getAdapter());  		
	  	assertWebServices(webservice,sessionToken);
		// The proxy is found by the web-service name from the register, not by the adapter name.
		IPPRGenericServices2 proxy=(IPPRGenericServices2)CATServiceManager.getInstance().findService(webservice);
	  	assertProxy(proxy);
		
		SelectExpression selectExpression=getSelectionExpression(criteria);
		IntHolder iIntHolder=new IntHolder();
		try
			{
			// Only CATServiceException is converted to "query_error". A CATPPRAccessError thrown
			// by assertStatus passes through unchanged.
			Status status=proxy.queryObjectsCount(sessionToken,selectExpression,iIntHolder);
	  		assertStatus(status);
			}catch(CATServiceException e)
	    			{
	    			CATServiceException iErr = e;
	  			_trace.traceException("PPRQueryResultWSModel.getQueryObjectsCount("+criteria+")",iErr );
		  		throw new CATPPRAccessError(iErr,"PPRNUIQuery","query_error");
	    			}
		// The count is whatever the service stored in the holder; a value of -1 is reported in the
		// trace as "not supported" and is returned as is.
		int iValue=iIntHolder!=null?iIntHolder.getValue():-1;
  		// The else pairs with the inner if, so either message is written only when tracing is on.
  		if(_trace.isTracing(1)) if(iValue==-1) _trace.traceText(
  		    "PPRQueryResultWSModel.getQueryObjectsCount("+criteria+") not supported !");
  		else _trace.traceText("PPRQueryResultWSModel.getQueryObjectsCount("+criteria+")="+iValue);
		return iValue;
  		}

/// <summary>
/// getQueryObjects return objects for the query 
/// startRange,endRange pour se limiter à un sous ensemble
/// startRange,endRange=-1 => demande de la liste complète
/// </summary>	
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	public virtual PPRQueryObjectsIF getQueryObjects(CATSession iSession,PPRCriteria criteria,int startRange,int endRange) 
	{
        // The service call happens in getQueryObjectsRH. The same range is also handed to
        // PPRWSQueryObjects along with the filled holder.
        ReplicaHolder hReplicaHolder= getQueryObjectsRH(iSession,criteria,startRange,endRange);
		return new PPRWSQueryObjects(hReplicaHolder, criteria, startRange,endRange);
	}

/// <summary>
/// getQueryObjects return objects for the query (ReplicaHolder) 
/// startRange,endRange pour se limiter à un sous ensemble
/// startRange,endRange=-1 => demande de la liste complète
/// </summary>	
	 [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	 [JavaFlags(4)]
	virtual public ReplicaHolder getQueryObjectsRH(CATSession iSession,PPRCriteria criteria,int startRange,
	    int endRange) 
  		{
  		if(_trace.isTracing(1))_trace.traceText(
  		    "PPRQueryResultWSModel.getQueryObjectsRH("+criteria+", "+startRange+", "+endRange+")");
	  	assertAdapter();
		assertCriteria(criteria);

		String webservice=WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(getAdapter());
		SessionToken sessionToken=WSRegisterManager.getRegisterManager(iSession).getSessionToken(getAdapter());  		
	  	assertWebServices(webservice,sessionToken);
		IPPRGenericServices2 proxy=(IPPRGenericServices2)CATServiceManager.getInstance().findService(webservice);
	  	assertProxy(proxy);
		
		SelectExpression selectExpression=getSelectionExpression(criteria);
		ReplicaHolder replicaHolder=new ReplicaHolder();
		try
			{
			// startRange and endRange go to the service unchanged, so -1 for both asks for the
			// full list, as the summary states.
			Status status=proxy.queryObjects(sessionToken,selectExpression,startRange,endRange,replicaHolder);
	  		assertStatus(status);
			}catch(CATServiceException e)
	    			{
	    			CATServiceException iErr = e;
	  			_trace.traceException("PPRQueryResultWSModel.getQueryObjectsRH("+criteria+")",iErr );
		  		throw new CATPPRAccessError(iErr,"PPRNUIQuery","query_error");
	    			}
	
  		return replicaHolder;
		}

/// <summary>
/// getObjectSelectClause() return SelectClause for Web service (Not JCO)
/// </summary>
	public virtual SelectClause getObjectSelectClause(CATSession iSession,String iPortalUID)
	    {
	    // The session and portal UID are not used. Every call yields the same clause,
	    // "<MaskName>_QUERYMASK</MaskName>".
	    String MaskName="_QUERYMASK";
	    return new SelectClause("<MaskName>"+MaskName+"</MaskName>");
		}

/// <summary>
/// getObject(ReplicaHolder, iPortalUID)
/// </summary>
    [JavaFlags(4)]
    [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	virtual public PPRObjectModelIF getObject(CATSession iSession,ReplicaHolder iReplicaHolder,String iPortalUID) 
		{
		// No service call is made here. The already-filled holder is wrapped, and this is the
		// overload that the fetching getObject ends with.
		return new PPRWSObjectModel(iReplicaHolder,iPortalUID);
		} 

/// <summary>
/// getObject(iSession,iPortalUID)
/// </summary>
	[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
	virtual public PPRObjectModelIF getObject(CATSession iSession,String iPortalUID) 
	{
  		if(_trace.isTracing(1))_trace.traceText(
  		    "PPRQueryResultWSModel.getObject("+iPortalUID+")");
	  	assertAdapter();
		String webservice=WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(getAdapter());
		SessionToken sessionToken=WSRegisterManager.getRegisterManager(iSession).getSessionToken(getAdapter());  		
	  	assertWebServices(webservice,sessionToken);
		IPPRGenericServices2 proxy=(IPPRGenericServices2)CATServiceManager.getInstance().findService(webservice);
	  	assertProxy(proxy);

		// The overridable getObjectSelectClause decides which mask the service applies to the
		// returned object.
		SelectClause selectClause=getObjectSelectClause(iSession,iPortalUID);
		ReplicaHolder replicaHolder=new ReplicaHolder();
		Identifier identifier=new Identifier();
		// The UID is encoded with the platform's default code page. The resulting byte[] is
		// reinterpreted as sbyte[] through an Array cast, which the CLR allows for same-size
		// element types.
		identifier.setIdentifier((sbyte[])(Array)System.Text.Encoding.Default.GetBytes(iPortalUID));	
		try
			{
			Status status=proxy.getObject(sessionToken,identifier,selectClause,replicaHolder);
	  		assertStatus(status);
			}catch(CATServiceException e)
	    			{
	    			CATServiceException iErr = e;
	  			_trace.traceException("PPRQueryResultWSModel.getObject("+iPortalUID+")",iErr );
		  		// Single-object failures use the "object_retrieval_error" key instead of
		  		// "query_error".
		  		throw new CATPPRAccessError(iErr,"PPRNUIQuery","object_retrieval_error");
	    			}
	
  		// The filled holder goes through the protected overload, so a subclass that overrides it
  		// changes the object model returned here too.
  		return getObject(iSession,replicaHolder,iPortalUID);
		} 
}
}
