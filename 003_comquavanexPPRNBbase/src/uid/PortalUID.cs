/*
 * Identifies an object by adapter, environment, id and optional type, plus an optional '&'-joined
 * key=value parameter string, and renders them as "UID/adapter/env/id.type?params". The
 * four-string getPortalUID encodes the adapter, environment and type and lets PortalUIDServices
 * convert the id. The one-string overload hands all parsing to PortalUIDServices. Fields keep the
 * stored forms, so the getters decode on the way out, while Equals, GetHashCode and ToString work
 * on the stored text. Parameters never take part in equality or hashing.
 */
using System;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.uid
{
public partial class PortalUID
{
	// -------------------------------------------------------------
	//  Member
	// -------------------------------------------------------------
	private static CATIMonitor		_trace = CATMonitorServices.createTrace("PPR/PortalUID");
	// 
	public string _adapter			= null;
	public string _env				= null;
	public string _id				= null;
	/// <summary>
	/// Null means untyped. When non-null, the type is appended after a '.' in both string forms,
	/// and getID asks extractID to treat the id as typed.
	/// </summary>
	public string _type				= null;

	/// <summary>
	/// Stays null until addParameter or setParameters runs. It holds already-encoded pairs such as
	/// "k1=v1&amp;k2=v2".
	/// </summary>
	public java.lang.StringBuffer parameters			= null; 
	
   	/// <summary>
   	/// The four-string getPortalUID builds instances here, after swapping null adapter and
   	/// environment for empty strings. Adapter, environment and type are interned; the id is not.
   	/// </summary>
   	[Obsolete]
    private PortalUID (string	adapter,
                       string	environment,
                       string	id,
                       string	type)
    {
        _adapter	= string.Intern(adapter);
        _env		= string.Intern(environment);
        _id			= id;
        _type	    = string.Intern(type);
    }
// --------------------------------------------------------------------------
//  isUIDFormat : Is an iUid in the format iUid = "UID/Adpater/.../..."
// --------------------------------------------------------------------------
	public static bool isUIDFormat(string iUid)
	{
		// Checks only the literal prefix, case-sensitively and culture-independently. "UID/x"
		// passes, while "uid/x" and null do not.
		if (iUid != null && iUid.StartsWith("UID/", StringComparison.Ordinal))
		{
			return true;
		}
		return false;
	}

//---------------------------------------------------------------------------
//  getPortalUID : surcharge qui appelle la methode getPortalUIDServices
//---------------------------------------------------------------------------
	public static PortalUID getPortalUID(string iAdapter, string iEnvironment, string iId, string iType)
	{
		// A null type becomes empty, and each '.' becomes '*' ("a.b" becomes "a*b"). This keeps
		// any dot out of the type, because ToString uses '.' to separate the id from the type.
		string internalType = (iType == null?"":iType);
		internalType = internalType.Replace('.','*');

		// The id goes through PortalUIDServices.convertID with the raw, unencoded adapter and
		// environment and a null fourth argument. It is not passed through EncodeDecodeString
		// here.
		return new PortalUID((iAdapter==null?"":EncodeDecodeString.encode(iAdapter)), 
				             (iEnvironment==null?"":EncodeDecodeString.encode(iEnvironment)), 
							 PortalUIDServices.convertID(iAdapter,iEnvironment, iId,null),
							 EncodeDecodeString.encode(internalType));
	}

//---------------------------------------------------------------------------
//  getPortalUID : surcharge qui appelle la methode getPortalUIDServices
//---------------------------------------------------------------------------
   public static PortalUID getPortalUID(string iPortalUIDString)
	{ 
   	return PortalUIDServices.convertToUID(iPortalUIDString);
	}

//---------------------------------------------------------------------------
//  addParameter 		: pas de controle de doublon
//---------------------------------------------------------------------------
	public virtual void addParameter(string iKey, string iValue)
	{
		// A null key is ignored. A null value is recorded as the literal "isNULL", so the pair
		// still appears in the buffer.
		if (iKey == null)
			return;
		if (iValue == null)
            iValue = "isNULL";

        // The first pair starts the buffer with no separator, and each later pair is preceded by
        // '&'. For example, adding (Extension, CATPart) and then (k, null) gives
        // "Extension=CATPart&k=isNULL", provided encoding leaves those characters unchanged.
        if (parameters == null)
        {
             parameters	= new java.lang.StringBuffer();
        }
        else
        {
            parameters.append("&");
        }
        // Key and value are encoded separately before they join the buffer.
        parameters.append(string.Intern(EncodeDecodeString.encode(iKey)));
        parameters.append("=");
        parameters.append(string.Intern(EncodeDecodeString.encode(iValue)));
		if (_trace.isTracing(1))
		{
			_trace.traceText("parameters="+parameters.ToString());
		}
	}
   
// --------------------------------------------------------------------------
//  extractParameters 	: Les parametres supplementaires sont donnees sous 
//						forme d'une chaine "param1=value1&param2=value2&foo=BAR" 
// --------------------------------------------------------------------------
	public virtual java.util.Hashtable extractParameters()
	{		
		// Returns null rather than an empty table when nothing was added, so callers such as
		// getExtension test for null.
		if (parameters != null)			
			return ParametersServices.extractParameters(parameters.ToString());
		return null;	
	}

// --------------------------------------------------------------------------
//  Renvoi l'adapteur associé au PortalUID 
//  Exemple : 
//  	"[adapter| (ENOVIA:"/" remplace par "_" ou "
//					..."]
// --------------------------------------------------------------------------    
	public virtual string getAdapter() { return EncodeDecodeString.decode(_adapter); }
 
// --------------------------------------------------------------------------
//  Renvoi l'environnement associé au PortalUID 
//  Exemple : 
//  	"[adapter|environment|"/" remplace par "_" ou "
//					..."]
// -------------------------------------------------------------------------- 
    public virtual string getEnvironment() { return EncodeDecodeString.decode(_env);}
  
// --------------------------------------------------------------------------
//  Renvoi l'id associé au PortalUID 
//  Exemple : 
//  	"[adapter|environment|id|...]"
// --------------------------------------------------------------------------
    public virtual string getID()
	{
		// flagType is true only when no type is stored. extractID receives the decoded adapter and
		// the stored id as is.
		bool flagType = true;
		if (_type!=null) flagType = false;
		return PortalUIDServices.extractID(getAdapter(), _id, flagType);
	}

// --------------------------------------------------------------------------
//  getExtension : Get the extension or the physical type
// --------------------------------------------------------------------------
	public virtual string getExtension()
	{
		string extension = null;
		java.util.Hashtable parameter = extractParameters();
		// When an "Extension" parameter is present it takes precedence; otherwise getType is
		// returned.
		extension = (parameter != null ? (string)parameter.get("Extension") : null);
		return (extension != null) ? extension : getType();
	}
	
// --------------------------------------------------------------------------
//  isParameters : return true if we have a non null parameters field
// --------------------------------------------------------------------------
	public virtual bool isParameters()
	{
		return (parameters != null);
	}

// ---------------------------------------------------------------------------
// GetHashCode : Pour des PortalUIDs toujours identique, ne pas utiliser
//				 parameters
// ---------------------------------------------------------------------------
	public override int GetHashCode()
	{
	    // Hashes the same adapter, environment, id and type text that Equals compares, so equal
	    // UIDs hash alike whatever their parameters.
	    return toStringWithoutParameters().GetHashCode();
	}

// ---------------------------------------------------------------------------
// Equals : On ne compare que _adapter,_env et _id et _type
// ---------------------------------------------------------------------------
	public override bool Equals(object iUid) 
	{
	  if (iUid is PortalUID)
	  {
		PortalUID comparablePUID = (PortalUID)iUid;
		// For strings, != compares contents rather than references. Id and type below match only
		// when both are null or both hold the same text.
		if (_adapter != comparablePUID._adapter) 
		{
			return false;
		}
		if (_env != comparablePUID._env)  
		{
			return false;
		}
		if (_id != null)
		{
			if (_id != comparablePUID._id) 
			{
				return false;
			}
		}
		else
		{
			if (comparablePUID._id != null)
			{
				return false;
			}
		}
		if (_type != null)
		{
			if (_type != comparablePUID._type) 
			{
				return false;
			}
		}
		else
		{
			if (comparablePUID._type != null)
			{
				return false;
			}
		}
		return true;
	  }
	  return false;
	}
			
 // ---------------------------------------------------------------------------
//  toString  : Methode redéfinie , pour affichage .....
// ---------------------------------------------------------------------------
    public override string ToString()
    {
		// Both inner branches return, so the untyped forms below run only when _type is null. For
		// example, adapter "A", environment "E", id "42", type "CATPart" and parameters "k=v" give
		// "UID/A/E/42.CATPart?k=v".
		if (_type != null)
		if (parameters != null)
			return "UID/"+_adapter+"/"+_env+"/"+_id+"."+_type+"?"+parameters.ToString();
		else
			return "UID/"+_adapter+"/"+_env+"/"+_id+"."+_type;

		if (parameters != null)
			return "UID/"+_adapter+"/"+_env+"/"+_id+"?"+parameters.ToString();
		else
			return "UID/"+_adapter+"/"+_env+"/"+_id;
	}
	
// ---------------------------------------------------------------------------
//  toStringWithoutParameters	  : Methode redéfinie pour un affichage "string" 
//								  de l'objet sans les parametres.
// ---------------------------------------------------------------------------
	public virtual string toStringWithoutParameters()
	{
		if (_type != null)
			return "UID/"+_adapter+"/"+_env+"/"+_id+"."+_type;

		return "UID/"+_adapter+"/"+_env+"/"+_id;
	}
	
// --------------------------------------------------------------------------
//  getParamters : Renvoi la chaine de parametres supplementaires
// --------------------------------------------------------------------------
    [Obsolete]
    public virtual string getParamters()
    {    	
		if (parameters != null)
			return parameters.ToString();
		return null;
    }

// --------------------------------------------------------------------------
//  getRawUID : Renvoi le RawUID (i.e. sans extension)
// --------------------------------------------------------------------------
    [Obsolete]
    public virtual string getRawUID()
    {	
    	// Cuts at the last '.', so "a.b.c" gives "a.b". An id with no dot comes back whole.
    	int index= _id.LastIndexOf('.');
    	if(index!=-1)
    		return _id.Substring(0,index);
		return _id;
	}

// --------------------------------------------------------------------------
//  extractParameters : Chaine de parametres supplementaires sous forme de 
//                      l'objet Hashtable
//                      "param1=value1&param2=value2&foo=BAR" 
// --------------------------------------------------------------------------
    [Obsolete]
    public static java.util.Hashtable extractParameters(string @params)
    {
		// Splits on '&', skips tokens with no '=', and splits every other token at its first '=',
		// decoding both sides. For example, "a=1&b&c=x=y" yields a->1 and c->"x=y". A repeated key
		// keeps its last value. A null argument returns null, and an empty string returns an empty
		// table.
		int index = -1;
		
		// On parse la chaine en fonction des &
		if (@params != null)
		{
			java.util.Hashtable returnedHashtable = new java.util.Hashtable();
			java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(@params,"&");	
			while (tokenizer.hasMoreTokens()) 
			{
			    string paramToken = tokenizer.nextToken();
				index = paramToken.IndexOf('=');
				if (index!=-1)
				{
					if (_trace.isTracing(1))
					{
						_trace.traceText("PortalUID extractParameters put "+paramToken.Substring(0,index)+"="+EncodeDecodeString.decode(paramToken.Substring(index+1)));
					}
					returnedHashtable.put((EncodeDecodeString.decode(paramToken.Substring(0,index))),
										  (EncodeDecodeString.decode(paramToken.Substring(index+1))));
				}
			}
			return returnedHashtable;
		}
        return null;
    }

// --------------------------------------------------------------------------
// setParameters : On donne directement les paramétres tels que au format UID,
//					pas besoin de les encoder.
// --------------------------------------------------------------------------
	[Obsolete]
    public virtual void setParameters(string @params)
	{
		// Stores the string verbatim as the new buffer, replacing any pairs added earlier. A null
		// argument leaves the buffer as it was.
		if (@params!= null)
		{
			parameters	= new java.lang.StringBuffer(@params);
		}
	}

// --------------------------------------------------------------------------
//  getSource : synonyme getEnvironment, à supprimer apres version 
//  R213.
// --------------------------------------------------------------------------
    [Obsolete]
    public virtual string getSource() { return getEnvironment();}

// --------------------------------------------------------------------------
//  getUID : synonyme de getID, à supprimer apres version R213
// --------------------------------------------------------------------------
	[Obsolete]
    public virtual string getUID() { return getID(); }
//  --------------------------------------------------------------------------
//  getSystemUID : synonyme de getID, à supprimer apres version R213
// --------------------------------------------------------------------------
	[Obsolete]
    public virtual string getSystemUID() { return getID(); }

    [Obsolete]
    public virtual object clone()
    {
		// MemberwiseClone copies field references, so the clone and the original share one
		// parameters buffer. An addParameter call on either one therefore shows up in both.
		PortalUID uid = (PortalUID) MemberwiseClone();
        return uid;
    }
	
}
}
