/*
 * Builds the top level of a tree of roots as one fixed root node that is also its own tree walker.
 * expand reads the RootList property names and turns each into a PortalUID. It then finds the tree
 * walker class registered for that id's adapter, creates it by reflection and asks it for a root
 * node, which becomes a child of this node. getChildren and expandCount report only what the
 * latest expand found, so expand has to run before they return anything. Nodes built by an earlier
 * expand are reused for keys that are still listed.
 */
using System;
using System.Collections;
using System.Runtime;

namespace com.quavanex.PPRNUIBaseTree
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/quavanex/PPRNBbase/interfaces/PPRTreeNodeIF;com/quavanex/PPRNBbase/interfaces/PPRTreeWalkerIF;")]
	public class BaseRootTreeWalker : com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF, com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF
	{
		private static com.quavanex.catjsystem.CATTrace trace = new com.quavanex.catjsystem.CATTrace(com.quavanex.PPRNUIBaseTree.AdapterTreeModel.COMPONENT_NAME, "DebugBaseTreeUIRootTreeWalker");
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		public String _icon = "Tree/I_PPRTree_Computer";
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		public String _label = "root";
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Hashtable _nodeList = new java.util.Hashtable();
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Vector _children = new java.util.Vector();
		private com.quavanex.PPRNBbase.uid.PortalUID _id;
		public BaseRootTreeWalker(com.quavanex.catjsystem.CATSession session)
		{
			// The session is not used. Every instance gets this same fixed id, and so the same
			// type.
			_id = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("Root", "Root", "Root", "Root");			
		}
		public virtual void setContext(com.quavanex.PPRNBbase.interfaces.PPRRootContextIF context)
		{
		}
		public virtual com.quavanex.PPRNBbase.interfaces.PPRRootContextIF getContext()
		{
			return null;
		}
		public virtual java.util.Enumeration getRoot(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.uid.PortalUID uid, com.quavanex.PPRNBbase.uid.PortalUID parent)
		{
			// Whatever uid and parent are passed, the result holds only this node. expand takes
			// the first element of such an enumeration from other walkers in the same way.
			java.util.Vector roots = new java.util.Vector();
			// ajout de this pour passage du TreeWalker pour permettre a
			// la deuxieme couche PPRTreeWalker de commander ses enfants
			roots.addElement(this);
			return roots.elements();
		}
		public virtual int expandCount(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.interfaces.PPRRootContextIF context, com.quavanex.PPRNBbase.uid.PortalUID startNodeId, int numberOflevels)
		{
			// All arguments are ignored; this is the number of children kept by the last expand,
			// or 0 before any expand.
			return _children.size();
		}
		public virtual java.util.Enumeration expand(com.quavanex.catjsystem.CATSession session, com.quavanex.PPRNBbase.interfaces.PPRRootContextIF context, com.quavanex.PPRNBbase.uid.PortalUID startNodeId, int numberOflevels)
		{
			com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF treeWalker = null;
			String curKey = null;
			com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF rootNode = null;

			//recuperer la liste des RootId dans le BaseTreeUIProperties.xml
			String listName = "RootList";

			// Each property name under RootList is expected to parse as a PortalUID key.
			java.util.Enumeration nameList = ((com.quavanex.PPRNBJdialog.UIProperties)com.quavanex.PPRNBJdialog.BaseTreeUIProperties.updateBaseTreeUIProperties()).getPropNameList(listName, true);

			// cette table permet de retrouver les root treewalker deja positionne pour une URI
			// en forcant toujours le meme objet on reste sur les memes objets
			java.util.Hashtable walkerClassNames = new java.util.Hashtable();
			// Both tables are built fresh and stored in the fields only after the loop. If an
			// exception escapes the loop, the previous children and node table stay in place.
			java.util.Vector children = new java.util.Vector();
			java.util.Hashtable nodeList = new java.util.Hashtable();
			trace.println("nameList="+nameList+" hasMoreElements="+nameList.hasMoreElements());
			// parcours des roots par lecture des RootTree ou spec
			while ((nameList.hasMoreElements()))
			{
				curKey = ((String)nameList.nextElement());

				//parametres sur les roots sinon recuperer l'info via l'adapter
				com.quavanex.PPRNBbase.uid.PortalUID rootId = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(curKey);

				trace.println("curKey="+curKey+" rootId="+rootId);
				// A key that does not parse to a PortalUID is skipped.
				if (rootId != null)
				{
					trace.println("curKey="+curKey+" rootId="+rootId);
					// l'adapter du root a positionner 
					String adapter = rootId.getAdapter();
					String treeWalkerClassName = null;

					if (adapter != null)
					{
						// chercher le nom de la classe de ce TreeWalker si on ne 
						// l'a pas deja retrouve
						treeWalkerClassName = ((String)walkerClassNames.get(adapter));
						// Class names are cached per adapter only for this call, so several roots
						// of one adapter query the register manager once.
						if (treeWalkerClassName == null)
						{
							treeWalkerClassName = com.quavanex.PPRNBregistry.services.register.WSRegisterManager.getRegisterManager(session).getTreeWalkerForAdapter(session, adapter);
							walkerClassNames.put(adapter, treeWalkerClassName);
						}
					}
					trace.println("treeWalkerClassName="+treeWalkerClassName);
					// create the root node for this...
					if (!_nodeList.containsKey(curKey))
					{
						// A root whose id has no adapter has no walker class and gets no node.
						if (treeWalkerClassName != null)
						{
							try
							{
								// a new class instance
								trace.println("Class.forName("+treeWalkerClassName+")");
								java.lang.Class walkerClass = java.lang.Class.forName(treeWalkerClassName);

								treeWalker = ((com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF)walkerClass.newInstance());
								// get the node
								java.util.Enumeration roots = treeWalker.getRoot(session, rootId, getId());

								// Only the first node the walker returns is kept. It was asked for
								// with this node's id as parent.
								rootNode = ((com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF)roots.nextElement());
								
								trace.println("getROOT DU "+treeWalkerClassName+" PUT DE "+curKey+ " avec "+rootNode);
								nodeList.put(curKey, rootNode);
								children.addElement(rootNode);
							}
							catch (java.lang.ClassNotFoundException classNotFound)
							{
								// Only these three reflection failures are caught; the root is
								// then left out and the loop goes on. Any other exception leaves
								// expand.
								trace.printStackTrace(classNotFound);
							}
							catch (java.lang.InstantiationException instantiation)
							{
								trace.printStackTrace(instantiation);
							}
							catch (java.lang.IllegalAccessException illegalAccess)
							{
								trace.printStackTrace(illegalAccess);
							}
						}
					}
					else
					{
						// The node is reused rather than rebuilt, so the tree keeps the same
						// objects across expands.
						Object existingNode = _nodeList.get(curKey);
						// ajout
						children.addElement(existingNode);
						nodeList.put(curKey, existingNode);
					}
				}

			} // fin while
			_children = children;
			_nodeList = nodeList;
			// The result is always null; callers read the children afterwards through getChildren.
			return null;
		}
		public virtual com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF getTreeWalker()
		{
			return this;
		}
		public virtual com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF getParent()
		{
			return null;
		}
		public virtual java.util.Enumeration getChildren()
		{
			return _children.elements();
		}
		public virtual Boolean hasChildren()
		{
			// The result is true even when the last expand found no roots.
			return true;
		}
		public virtual com.quavanex.PPRNBbase.uid.PortalUID getId()
		{
			return _id;
		}
		public virtual String getType()
		{
			return _id.getType();
		}
		public virtual String getIcon()
		{
			return _icon;
		}
		public virtual String getLabel()
		{
			return _label;
		}
	}
}
