/*
 * Reads query attribute definitions from a Replica filled by the web-service engine. The
 * constructor picks the class definition whose key is the environment followed by the type and
 * keeps its instance set, one Instance per attribute. Each accessor takes an attribute index,
 * fetches that Instance and reads named values through PPRReplicaServices. When the set or the
 * instance is missing, accessors return null, 0, false or a default.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.catjwsinfra.catjwsitype;
namespace com.quavanex.PPRNPEWSImpl.querymodel
{

/// <summary>
///  Title:       PPRWSAttributesDefinition
///  Description: Attributs Definition
/// </summary>
	
[JavaInterfaces("2;com/quavanex/PPRNBbase/interfaces/PPRAttributesDefinitionIF;com/quavanex/PPRNBbase/interfaces/PPRAttributesDefinitionSortIF;")]
public class PPRWSAttributesDefinition : PPRAttributesDefinitionIF,PPRAttributesDefinitionSortIF
  {
/// <summary>
///  Trace
/// </summary>	
  	public static CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRWSAttributesDefinition");
 
  	/// <summary>
  	/// This stays null when any step of the constructor's lookup finds nothing. Every accessor then
  	/// sees no instance, and getAttributesCount returns 0.
  	/// </summary>
  	InstanceSet _attrDef = null;     
  	
  	public PPRWSAttributesDefinition(ReplicaHolder replicaHolder,String environment,String type) 
		{
		if(_trace.isTracing(1))_trace.traceText(
		"PPRWSAttributesDefinition("+environment+", "+type+")");
    	if(replicaHolder!=null)
			{
			Replica replica = replicaHolder.getValue();
	    	if(replica!=null)
	    		{
				ClassDefSet classDefSet=replica.getClasses();
				if(classDefSet!=null)
					{
					// The key is the plain concatenation of environment and type: environment
					// "ENV" with type "Part" looks up "ENVPart".
					ClassDef classDef = classDefSet.getItem(""+environment+type);  
					if(classDef!=null)_attrDef=classDef.getInstances();
					}    		
				}
			}
		// A missing definition is reported to stderr and to the trace but does not throw, so the
		// object is still usable as an empty definition.
		if(_attrDef==null)
			{
			java.lang.System.err.println("PPRWSAttributesDefinition InstanceSet Not found !");
			if(_trace.isTracing(1))_trace.traceText(
				"PPRWSAttributesDefinition("+environment+", "+type+") InstanceSet Not found !");
			}    		  	
		}


	/// <summary>
	/// The index is passed straight to the instance set's getItem.
	/// </summary>
	private Instance getAttributeInstance(int numAttribute)
		{
		return (_attrDef!=null)?_attrDef.getItem(numAttribute):null;
		}

	virtual public int getAttributesCount ()
		{
		return (_attrDef!=null)?_attrDef.getCount():0;
		}
	
	virtual public String getAttributeInternalName(int numAttribute)
		{
		String res=null;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			// Only the raw "Name" value is returned, without the alias that getAttributeName adds.
			res = (String)PPRReplicaServices.getInstanceValue(inst,"Name");
			}
  		return res;
		}

  	virtual public PPRNLSStringIF getAttributeName (int numAttribute)
		{
		String res=null;
		String alias=null;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			res = (String)PPRReplicaServices.getInstanceValue(inst,"Name");
			alias = (String)PPRReplicaServices.getInstanceValue(inst,"Alias");
			}
  		// A PPRNLSString is built even when both name and alias are null.
  		return new PPRNLSString(res,alias);
		}
		
  	virtual public int getAttributeType (int numAttribute)
		{
		int type = 0;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			Object val=PPRReplicaServices.getInstanceValue(inst,"Type");
			// A missing or non-Integer "Type" is logged and leaves the result at 0.
			if(!(val is java.lang.Integer))
				{
				java.lang.System.err.println("ERROR PPRWSAttributesDefinition Type should be an Integer !"+val);
           		 _trace.traceText("PPRWSAttributesDefinition.getAttributeType("+numAttribute+") - Type should be an Integer !"+val);  					
				}
			else type=((java.lang.Integer)val).intValue();
			}
		return type;		
		}

  	virtual public PPRNLSStringArrayIF getAttributeOperators (int numAttribute)
		{
		PPRNLSStringArrayIF res=null;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			String s=(String)PPRReplicaServices.getInstanceValue(inst,"Operators");
			if(s!=null)
				{
				Vector v=new Vector();
				// StringTokenizer drops empty tokens, so "=,<,>" yields three operators and "=,,>"
				// yields two.
				StringTokenizer tokens=new StringTokenizer(s,",");
				while(tokens.hasMoreTokens()) v.addElement(tokens.nextToken());
				res=new PPRNLSStringArray(v);
				}
			}
		return res;
		}
	
  	virtual public bool isAttributeValueTranslatable(int numAttribute)
		{
		bool res=false;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			// The attribute counts as translatable when it has either an "AuthorizedValues" list
			// or a "HelpValues" list.
			int val=((PPRReplicaServices.getInstanceValue(inst,"AuthorizedValues")==null)&&
				(PPRReplicaServices.getInstanceValue(inst,"HelpValues")==null))?0:1;
				res=val!=0;
			}
		return res;
		}
	
  	virtual public PPRNLSStringArrayIF getAttributeAuthorizedValues (int numAttribute)
		{
		PPRNLSStringArrayIF res=null;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			String[] s=(String[])PPRReplicaServices.getInstanceValue(inst,"AuthorizedValues");
			if(s!=null)
				{
				// The values are paired with the "TranslatableValuesNLS" array, which may be null.
				String[] sl=(String[])PPRReplicaServices.getInstanceValue(inst,"TranslatableValuesNLS");
				res=new PPRNLSStringArray(s,sl,false);
				}
			}
		return res;
		}
  	virtual public PPRNLSStringArrayIF getAttributeHelpValues (int numAttribute)
		{
		PPRNLSStringArrayIF res=null;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			String[] s=(String[])PPRReplicaServices.getInstanceValue(inst,"HelpValues");
			if(s!=null)
				{
				// Help values use the same "TranslatableValuesNLS" array as the authorized values.
				String[] sl=(String[])PPRReplicaServices.getInstanceValue(inst,"TranslatableValuesNLS");				
				res=new PPRNLSStringArray(s,sl,false);
				}
			}
		return res;
		}

  	virtual public PPRNLSStringIF getAttributeDefaultOperator (int numAttribute)
		{
		PPRNLSStringIF res=null;
		Instance inst=getAttributeInstance(numAttribute);
		if(inst!=null)
			{
			String s=(String)PPRReplicaServices.getInstanceValue(inst,"DefaultOperator");
			if(s!=null) res=new PPRNLSString(s);
			}

		// When no "DefaultOperator" is stored, or the instance is missing, "=" is returned, so the
		// result is never null.
		return (res!=null)?res:new PPRNLSString("=");
		}

  	virtual public bool isAttributeValueSortable(int numAttribute)
		{
		// Every index is reported sortable, including indexes with no instance.
		return true;
		}
  	
  }
}
