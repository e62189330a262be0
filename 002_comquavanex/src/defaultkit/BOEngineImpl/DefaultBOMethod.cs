/*
 * Represents a business-object method whose behaviour is defined by its XML prototype.
 * getActionOnException searches the prototype's Exceptions node, first matching an exception by
 * uid and then an errorcode by code, and returns that errorcode's action node. execute accepts
 * only a Java11Implementation under Implemented. It hands that implementation node to a
 * DefaultBOMethodV11 to obtain the implementation object, then passes it to runStdImpl.
 * newInstance creates a copy that shares the prototype's description and father.
 */
using System;
using System.Xml.Serialization;

using com.ms.vjsharp.lang;

using com.quavanex.corefoundation;
using com.quavanex.corefoundation.processes;
using com.quavanex.corefoundation.BODataInterfaces;

using com.quavanex.BOInterfaces;

using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyapp;
using com.quavanex.catjsystem.catjsyutldata;
using com.quavanex.catjsystem.catjsyxmlapp;

using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	public class DefaultBOMethod : DefaultBOObject, BOMethod, BOExecutable
	{
		public DefaultBOMethod(BOuid b_uid, System.String b_name) : base(b_uid, b_name)
		{
		}

		/// <summary>
		/// Returns null when there is no Exceptions node, when no exception uid equals _name, or
		/// when no errorcode under that exception equals code.
		/// </summary>
		public virtual CATXMLNode getActionOnException(System.String _name, System.String code)
		{
			CATXMLNode root	= null;
			CATXMLNode _onExceptions = getChildNode(_prototype.getFirstChild(), "Exceptions");
			if (_onExceptions != null)
			{
				CATXMLNode[] _exceptions = getElements(_onExceptions, "exception");
				bool found = false;
				// found stops the outer loop once a matching exception yields an action. The inner
				// loop keeps scanning, so if several errorcodes share the code, the action of the
				// last one is returned.
				for (int ex = 0; ex < _exceptions.Length && !found; ex++)
				{
					String uid = getAttributeValue(_exceptions[ex], "uid");
					// Exception entries without a uid attribute are skipped rather than compared.
					if (uid != null)
						if (StringImpl.equals(uid, _name))
						{
							CATXMLNode[] _errorCode = getElements(_exceptions[ex], "errorcode");
							for (int cd = 0; cd < _errorCode.Length; cd++)
							{
								String _code = getAttributeValue(_errorCode[cd], "code");
								if (_code != null)
									if (StringImpl.equals(_code, code))
									{
										root = getChildNode(_errorCode[cd], "action");
										found = true;
									}
							}
						}
				}
			}
			return root; 
		}

		public virtual BOForm getInputMask()
		{
			return null;
		}

		public virtual BOForm getResultMask()
		{
			return null;
		}

		/// <summary>
		/// Runs the method's Java11Implementation (package and class under Implemented in the
		/// description's first child) as a standard implementation on this instance.
		/// </summary>
		public virtual BOResult execute(BOUserExeAccessContext ctx)
		{
			CATXMLNode root = _prototype.getFirstChild();
			CATXMLNode impl = getChildNode(root, "Implemented");
			if (impl == null)
				throw new BOExecutionException(new BOException("Implement not defined"));
			CATXMLNode kind = impl.getFirstChild();
			// Only the first child of Implemented is examined, so the Java11Implementation element
			// must come first.
			if (kind == null || !StringImpl.equals(((CATXmlDefaultNode) kind).getTag(), "Java11Implementation"))
				throw new BOExecutionException(new BOException("" + kind + " implementation not yet supported"));
			// the V1.1 method reads package and class the same way
			com.quavanex.corefoundation.BODataProviderInterfaces.BOMethodStdImpl method = new DefaultBOMethodV11(getBOuid(), bo_name).getMethodFromJava11Implementation(kind);
			return runStdImpl(root, ctx, method);
		}

		// create an empty instance
		public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, String name)  
		{			
			DefaultBOMethod c_bo_obj =null;

			// A null uid gets a freshly generated DefaultBOuid.
			if(uid!=null)
				c_bo_obj=new DefaultBOMethod(uid, name);
			else
				c_bo_obj=new DefaultBOMethod(new DefaultBOuid(), name);
			// reprend la description du prototype
			c_bo_obj.setDescription(getDescription());		
			// ctx must be a DefaultBOUserExeContext, or the cast below throws. The instance number
			// is drawn for this prototype's uid and father.
			if(ctx!=null)
			{
				c_bo_obj.setContext(ctx);
				c_bo_obj.setFather(ctx,getFather(ctx)); // garder le pere du prototpe
				c_bo_obj.instanciate=((DefaultBOUserExeContext)ctx).getNewInstanceNumber(getBOuid(),getFather(ctx));
			} else
			{
				// Without a context, the instance reuses the prototype's own _context, and
				// instanciate is left unset.
				c_bo_obj.setContext(_context);
				c_bo_obj.setFather(_context,getFather(_context)); // garder le pere du prototpe
			}
			return c_bo_obj;
		}
	}
}
