using System;
using com.ms.vjsharp.lang;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.catjsystem;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// Base of the engine's business objects: a prototype holds the XML description it was loaded
	/// from; an instance made from it is numbered in its execution context and answers
	/// "<uid>/<number>" as its uid. Attribute values are kept by uid string, and the father of the
	/// object (the uid of the object it was referenced from) is kept per execution context.
	/// </summary>
	public class DefaultBOObject : BOObject
	{
		public CATXMLNode _prototype;
		public BOUserExeContext _context;
		public String bo_name;
		/// <summary>Instance number in the execution context; 0 for a prototype.</summary>
		public int instanciate;
		public java.util.Hashtable attributes_definition;

		private BOuid bo_uid;
		private java.util.Hashtable attributes;
		private java.util.Hashtable fathers;

		public DefaultBOObject(BOuid b_uid, String b_name)
		{
			bo_uid = b_uid;
			bo_name = b_name;
			instanciate = 0;
			_prototype = null;
			_context = null;
			attributes_definition = null;
			attributes = new java.util.Hashtable();
			fathers = new java.util.Hashtable();
		}

		public virtual BOuid getBOuid()
		{
			if (instanciate > 0)
				return new DefaultBOuid(bo_uid.getAsString() + "/" + instanciate);
			return bo_uid;
		}

		public virtual BOName getBOName()
		{
			return new BOName(bo_name);
		}

		// create an instance sharing the description and the father of this prototype
		public virtual BOObject newInstance(BOUserExeContext ctx, BOuid uid, String name)
		{
			DefaultBOObject c_bo_obj = new DefaultBOObject(uid != null ? uid : new DefaultBOuid(), name);
			c_bo_obj.setDescription(getDescription());
			if (ctx != null)
			{
				c_bo_obj.setContext(ctx);
				c_bo_obj.setFather(ctx, getFather(ctx));
				c_bo_obj.instanciate = ((DefaultBOUserExeContext) ctx).getNewInstanceNumber(getBOuid(), getFather(ctx));
			}
			return c_bo_obj;
		}

		/// <summary>The value set for that attribute uid, or null when none is set.</summary>
		public virtual Object getAttributeValue(BOuid uid)
		{
			if (uid == null || uid.getAsString() == null)
				return null;
			return attributes.get(uid.getAsString());
		}

		/// <summary>A null value removes the attribute's value.</summary>
		public virtual void setAttributeValue(BOUserExeContext ctx, BOuid uid, Object value)
		{
			if (uid == null || uid.getAsString() == null)
				throw new BOException("Attribute uid is null on " + bo_name);
			if (value == null)
				attributes.remove(uid.getAsString());
			else
				attributes.put(uid.getAsString(), value);
		}

		public virtual BOAttributeDefinition getAttributeDefinition(BOuid uid)
		{
			if (attributes_definition == null)
				return null;
			return (BOAttributeDefinition) attributes_definition.get(uid.getAsString());
		}

		public virtual CATXMLNode getChildNode(CATXMLNode node, String tag)
		{
			return XMLManipulator.getChildNode(node, tag);
		}

		public virtual CATXMLNode[] getElements(CATXMLNode node, String tag)
		{
			return XMLManipulator.getElements(node, tag);
		}

		public virtual String getAttributeValue(CATXMLNode node, String name)
		{
			return XMLManipulator.getAttributeValue(node, name);
		}

		public virtual CATXMLNode getDescription()
		{
			return _prototype;
		}

		public virtual void setDescription(CATXMLNode xml_def)
		{
			_prototype = xml_def;
		}

		public virtual void setContext(BOUserExeContext ctx)
		{
			_context = ctx;
		}

		/// <summary>The father's uid in that execution context, or null.</summary>
		public virtual BOuid getFather(BOUserExeContext ctx)
		{
			if (ctx == null)
				throw new BOException("Execution context is null on " + bo_name);
			return (BOuid) fathers.get(ctx);
		}

		/// <summary>A null father detaches the object from its father in that context.</summary>
		public virtual void setFather(BOUserExeContext ctx, BOuid father)
		{
			if (ctx == null)
				throw new BOException("Execution context is null on " + bo_name);
			if (father == null)
				fathers.remove(ctx);
			else
				fathers.put(ctx, father);
		}

		/// <summary>
		/// Runs a standard method implementation on this object: the attributes named by the
		/// arguments of the description's Inputs are its inputs, its results are stored in the
		/// attributes named by the Outputs, in order. The error code (1 = OK) and messages make
		/// the result; an exception the implementation reports is thrown as BOExecutionException.
		/// </summary>
		public virtual DefaultBOResult runStdImpl(CATXMLNode description, BOUserExeAccessContext ctx, BOMethodStdImpl method)
		{
			CATXMLNode[] ins = getElements(getChildNode(description, "Inputs"), "argument");
			CATXMLNode[] outs = getElements(getChildNode(description, "Outputs"), "argument");
			Object[] inputs = new Object[ins == null ? 0 : ins.Length];
			for (int i = 0; i < inputs.Length; i++)
				inputs[i] = getAttributeValue(new StringBOuid("XML", getAttributeValue(ins[i], "uid")));
			method.attachedOn(this);
			try
			{
				method.setExecutionContext(ctx);
				method.run(inputs);
				java.lang.Exception e = method.getExceptionToThrow();
				if (e != null)
					throw new BOExecutionException(e.getMessage(), e);
				Object[] results = method.getResults();
				for (int i = 0; outs != null && results != null && i < outs.Length && i < results.Length; i++)
					setAttributeValue(_context, new StringBOuid("XML", getAttributeValue(outs[i], "uid")), results[i]);
				DefaultBOResult result = new DefaultBOResult(method.getErrorCode(), method.getErrorMessages());
				result.setOutputObject(this);
				result.setSource(getBOuid());
				return result;
			}
			finally
			{
				method.detached();
			}
		}

		public new virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
