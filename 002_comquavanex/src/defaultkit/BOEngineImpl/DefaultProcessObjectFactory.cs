using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// Allows to manage the relation between BOUid and BOObject. It gives the factory of BOObject
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BODataProviderInterfaces/BOSource;")]
	public partial class DefaultProcessObjectFactory : com.quavanex.corefoundation.BODataProviderInterfaces.BOSource
	{
		/// <summary>
		/// Tracing is off unless the BPTrace system property equals "true", ignoring case; a
		/// missing property leaves it off.
		/// </summary>
		private bool BPTrace;
		
		/// <summary> list of Prototype indexed by ObjectId
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Hashtable listOfPrototype;
		
		/// <summary> list of instances indexed by ObjectId
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Hashtable listOfInstance;
		
		/// <summary> Data access class for sources or methods
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DefaultProcessSourceFactory datas_access;
		
		
		public DefaultProcessObjectFactory() : base()
		{
			BPTrace = false;
			
			// Both maps start null and every reader checks for null first; listOfPrototype is
			// created on the first getPrototype call.
			listOfPrototype = null;
			listOfInstance = null;
			datas_access = null;
			String val = System.Convert.ToString(java.lang.System.getProperty("BPTrace"));
			if ((val != null) && (String.Equals(val.ToLower(), System.Convert.ToString("true"))))
				BPTrace = true;
		}
		
		//interface BOSource
		public virtual System.String getSourceName()
		{
			return "";
		}
		
		/// <summary> Gives the prototype of the uid (loaded on first use, see getPrototype),
		/// attached in ctx to its father: the given father, or the prototype itself when none is
		/// given, so that an instance made from it finds its own description through deref.
		/// A father that is not a prototype is an instance: it is kept in the instance list until
		/// unref releases it. Null when the prototype cannot be loaded.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOObject newRef(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, System.String name, System.String type, com.quavanex.BOInterfaces.BODataInterfaces.BOObject father)
		{
			com.quavanex.BOInterfaces.BODataInterfaces.BOObject value_Renamed = getPrototype(ctx, uuid, name, type);
			if (value_Renamed == null)
				return null;
			if (father != null && listOfPrototype.get(father.getBOuid().getAsString()) == null)
			{
				if (listOfInstance == null)
					listOfInstance = new java.util.Hashtable();
				listOfInstance.put(father.getBOuid().getAsString(), father);
			}
			((DefaultBOObject) value_Renamed).setFather(ctx, (father != null) ? father.getBOuid() : value_Renamed.getBOuid());
			return value_Renamed;
		}
		
		/// <summary> Prototype of the grammar before 1.1: the root whose tag is the type asked
		/// for becomes a process, a method or a form. Null for another root or type.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOObject getDefaultPrototype(com.quavanex.catjsystem.CATXMLNode root, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, System.String name, System.String type)
		{
			if (root == null)
				return null;
			if (String.Equals(type, "BOProcess"))
				return new DefaultBOProcess(uuid, name);
			if (String.Equals(type, "BOMethod"))
				return new DefaultBOMethod(uuid, name);
			if (String.Equals(type, "BOForm"))
				return new DefaultBOForm(uuid, name);
			return null;
		}
		
		/// <summary> clean up a description (free some memory during design)
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual void  unref(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid)
		{
			if (BPTrace)
				java.lang.System.@out.println("unref " + uid.getAsString());
			// A cached prototype is kept and only detached from its father. Only an id that is not
			// among the prototypes is removed from the instance map.
			DefaultBOObject boremove = (listOfPrototype != null) ? (DefaultBOObject) listOfPrototype.get(uid.getAsString()) : null;
			if (boremove != null)
				boremove.setFather(ctx, null);
			else if (listOfInstance != null)
				listOfInstance.remove(uid.getAsString());
		}
		
		/// <summary> Gives the BOObject referenced by the specified uid.
		/// The object is load in memory if it's necessary (if it has never been loaded).
		/// </summary>
		/// <param name="uid">
		/// </param>
		/// <returns> A BOObject in the factory with the specified uid.
		/// If the corresponding object doesn't exist in the factory, creates it and load it
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOObject getPrototype(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, System.String name, System.String type)
		{
			DefaultProcessObjectFactory localThis = this;
			if (listOfPrototype == null)
				listOfPrototype = new java.util.Hashtable();
			// The cache is keyed by the uid string, so a hit returns without reading any file.
			com.quavanex.BOInterfaces.BODataInterfaces.BOObject value_Renamed = (com.quavanex.BOInterfaces.BODataInterfaces.BOObject) listOfPrototype.get(uuid.getAsString());
			
			if (value_Renamed == null)
			{
				try
				{
					com.quavanex.catjsystem.CATXMLNode cNode = loadDescription(uuid.getAsString());
					// Only a root tagged BPModeler takes the versioned path. The cast assumes the
					// loaded root is a CATXmlDefaultNode.
					com.quavanex.catjsystem.CATXMLNode entryNode = (String.Equals(((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode) cNode).getTag(), "BPModeler"))?cNode:null;

					if (entryNode != null)
					{ // tricky way for other versions
						String versionGrammar = com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getAttributeValue(entryNode, "versionGrammar");
						if (String.Equals(type, "BOProcess"))
						{// code for V1.1
							// Only grammar level 1, sublevel 1 builds a prototype. Any other
							// version leaves the value null, so nothing is cached and null is
							// returned.
							if (com.quavanex.defaultkit.BOEngineImpl.util.VersionManipulator.getLevel(versionGrammar) == 1 && com.quavanex.defaultkit.BOEngineImpl.util.VersionManipulator.getSubLevel(versionGrammar) == 1)
							{
								cNode = com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getChildNode(entryNode, "BOProcess");
								// When the caller gives no name, the process takes the alias
								// attribute of its BOProcess child.
								if (name == null)
									name = com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getAttributeValue(cNode, "alias");
								value_Renamed = new com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11(uuid, name);
							}
						}
						else if (String.Equals(type, "BOMethod"))
						{ // code for V1.1
							if (com.quavanex.defaultkit.BOEngineImpl.util.VersionManipulator.getLevel(versionGrammar) == 1 && com.quavanex.defaultkit.BOEngineImpl.util.VersionManipulator.getSubLevel(versionGrammar) == 1)
							{
								cNode = com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getChildNode(entryNode, "BOMethod");
								value_Renamed = new com.quavanex.defaultkit.BOEngineImpl.DefaultBOMethodV11(uuid, name);
							}
						}
					}
					else
					{
						com.quavanex.catjsystem.CATXMLNode cNode2 = (String.Equals(((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode) cNode).getTag(), "BPModeler"))?cNode:null;
						if (cNode2 != null)
							value_Renamed = localThis.getDefaultPrototype(cNode2, uuid, name, type);
						else
						{
							// The root is passed on only when its tag equals the requested type;
							// otherwise getDefaultPrototype receives null.
							cNode2 = (String.Equals(((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode) cNode).getTag(), type))?cNode:null;
							value_Renamed = localThis.getDefaultPrototype(cNode2, uuid, name, type);
						}
					}
					
					// For grammar 1.1 the stored description is the BOProcess or BOMethod child,
					// not the whole file. The cache key is the uid the new object reports.
					if (value_Renamed != null)
					{
						((DefaultBOObject) value_Renamed).setDescription(cNode);
						listOfPrototype.put(((DefaultBOObject) value_Renamed).getBOuid().getAsString(), value_Renamed);
					}
				}
				catch (com.quavanex.BOInterfaces.exception.BOException exc)
				{
					// A load failure is printed and turned into a null return. Nothing is cached,
					// so a later call tries the file again.
					exc.printStackTrace();
					value_Renamed = null;
				}
			}
			
			return value_Renamed;
		}
		/// <summary> load the prototype definition
		/// </summary>
		/// <param name="_uid">
		/// </param>
		/// <exception cref="com.quavanex.BOInterfaces.exception.BOException"> probleme
		/// </exception>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.catjsystem.CATXMLNode loadDescription(System.String _uid)
		{
			com.quavanex.catjsystem.CATXMLNode nodRet = null;
			java.io.BufferedInputStream bfInput;
			try
			{
				// The uid names the task file, e.g. uid "P1" reads "Tasks/P1.xml" through the
				// process manager's stream access.
				com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid ProcessInputPath = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid(null, "Tasks/" + _uid + ".xml");
				java.io.InputStream input = com.quavanex.corefoundation.ProcessManager.getProcessManager().getBOInputStreamAccess().getInputStream(ProcessInputPath);
				// A null stream means the task file does not exist and is reported as "Process
				// <uid> not found".
				if (input != null)
				{
					bfInput = new java.io.BufferedInputStream(input);
					try
					{
						java.io.Reader r = new java.io.InputStreamReader(bfInput, "UTF8");
						nodRet = com.quavanex.catjsystem.CATXMLNode.createNode(r);
						bfInput.close();
					}
					catch (java.io.IOException e)
					{
						// Both I/O error types are rethrown as BOException carrying only the
						// message text.
						throw new com.quavanex.BOInterfaces.exception.BOException(e.getMessage());
					}
				}
				else
					throw new com.quavanex.BOInterfaces.exception.BOException("Process " + _uid + " not found");
			}
			catch (com.quavanex.corefoundation.BODataInterfaces.BOIOException e)
			{
				throw new com.quavanex.BOInterfaces.exception.BOException(e.getMessage());
			}
			return nodRet;
		}
		
		/// <summary> Gives the BOObject referenced by the specified uid.
		/// The objects is load in memory if it's necessary (if it is never been loaded).
		/// This method don't load prototype, you need to use getPrototype.
		/// </summary>
		/// <param name="uid">
		/// </param>
		/// <returns> A BOObject in the factory with the specified uid.
		/// If the corresponding object doesn't exist in the factory, create it and load it
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOObject deref(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid)
		{
			if (uid == null)
			{
				throw new com.quavanex.BOInterfaces.exception.BOException("UID is null");
			}
			
			// deref never loads anything. It looks in prototypes first, then instances, and throws
			// when the uid is in neither.
			com.quavanex.BOInterfaces.BODataInterfaces.BOObject value_Renamed = null;
			if (listOfPrototype != null)
				value_Renamed = (com.quavanex.BOInterfaces.BODataInterfaces.BOObject) listOfPrototype.get(uid.getAsString());
			
			if (value_Renamed == null)
			{
				// This line is printed on every prototype miss, whatever BPTrace says.
				java.lang.System.@out.println("DefaultProcessObjectFactory deref in instanceList");
				if (listOfInstance != null)
					value_Renamed = (com.quavanex.BOInterfaces.BODataInterfaces.BOObject) listOfInstance.get(uid.getAsString());
			}
			
			if (value_Renamed == null)
			{
				throw new com.quavanex.BOInterfaces.exception.BOException("Object " + uid.getAsString() + " not found");
			}
			
			return value_Renamed;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
