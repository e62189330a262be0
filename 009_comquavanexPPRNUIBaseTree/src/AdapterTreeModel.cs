using System;
using System.Collections;
using System.Runtime;

namespace com.quavanex.PPRNUIBaseTree
{
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/quavanex/catjdialog/CATKeyTreeModel;com/quavanex/catjdialog/CATKeyTreeModelCtxMenuEx;com/quavanex/catjdialog/CATKeyTreeModelFatherEx;")]
	public class AdapterTreeModel : com.quavanex.catjdialog.CATKeyTreeModelBase, com.quavanex.catjdialog.CATKeyTreeModel, com.quavanex.catjdialog.CATKeyTreeModelCtxMenuEx, com.quavanex.catjdialog.CATKeyTreeModelFatherEx
	{
		public static String COMPONENT_NAME = "PPRNUIBaseTree";

		private com.quavanex.PPRNBbase.uid.PortalUID _rootNode = null;
		private com.quavanex.catjdialog.CATDialog _dialog;
		private static com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace(com.quavanex.PPRNUIBaseTree.AdapterTreeModel.COMPONENT_NAME, "DebugAdapterTreeModel");
		private com.quavanex.PPRNBregistry.action.model.ActionMenuModel _menuModel = null;
		private String UID;
		private String _adapterInput;
		private com.quavanex.PPRNBbase.uid.PortalUID _rootAdapterInput;
		// ajout pour passage dans l'expand
		private com.quavanex.PPRNBbase.interfaces.GraphWalkerIF graphWalker;
		// the father key of each key handed out (getRootURIs, needChildren)
		private java.util.Hashtable _fathers = new java.util.Hashtable();

		public AdapterTreeModel(com.quavanex.catjsystem.CATSession iSession, String iAdapter, com.quavanex.PPRNBbase.uid.PortalUID iRootURI, com.quavanex.catjdialog.CATDialog iParent)
		{
			_adapterInput = iAdapter;
			_rootAdapterInput = iRootURI;

			if (_trace.isActivated()) 
				_trace.println("constructeur AdapterTreeModel(CATDialog dialog )");
			// Concatenation turns the user ID into a string; it is used as the owner when creating
			// the workspace folder and reading its bookmarks.
			UID = "" + iSession.getUserID();
			_dialog = iParent;
			// The adapter's tree walker expands the nodes below the roots; the root is the user's folder of roots.
			graphWalker = (com.quavanex.PPRNBbase.interfaces.GraphWalkerIF)java.lang.Class.forName(com.quavanex.PPRNBregistry.services.register.WSRegisterManager.getRegisterManager(iSession).getTreeWalkerForAdapter(iSession, _adapterInput)).newInstance();
			_rootNode = getWorspaceRootID(iSession);
			// Runs last so the adapter input, root URI, user ID and dialog are already set when
			// base initialisation runs.
			init(iSession, null);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual java.util.Vector getRootURIs(com.quavanex.catjsystem.CATSession iSession)
		{
			java.util.Vector rootURIs = null;

			//1.on demande le rootWorkSpaceID en sortie
			com.quavanex.PPRNBbase.uid.PortalUID workspaceID = getWorspaceRootID(iSession);
			java.lang.System.err.println("MyWorkspaceID=" + workspaceID);

			com.quavanex.PPRNBbase.favorites.FavoritesServiceIF favorites = com.quavanex.PPRNBbase.favorites.FavoritesAccessFactory.getFavoritesAccess();
			//2.On demande les URI bookmarked par l'utilisateur
			com.quavanex.PPRNBbase.uid.PortalUID[] docs = favorites.getDocsFromFatherID(iSession, workspaceID, UID);

			if ((docs != null) && (docs.Length > 0))
			{
				int count = docs.Length;
				rootURIs = new java.util.Vector(count);

				for (int index = 0; index < count; index++)
				{
					rootURIs.addElement(docs[index]);
					_fathers.put(docs[index].ToString(), getRootKey());
				}
			}
			else
			{
				//Le nickname
				java.util.Hashtable parameters = _rootAdapterInput.extractParameters();
				String nickname = ((String)parameters.get("Nickname"));
				// The workspace ID may carry a Nickname parameter, so it is rebuilt without
				// parameters before being used as a bookmark folder.
				com.quavanex.PPRNBbase.uid.PortalUID folderID = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(workspaceID.toStringWithoutParameters());

				//3.Bookmarker l'arbre par defaut : Local File Tree
				if (!favorites.bookmarkElement(iSession, folderID, nickname, _rootAdapterInput, new String[0]))
					java.lang.System.err.println("Impossible to bookmarl [" + _rootAdapterInput + "]");

				//4.On retourne le root connu : Local File Tree
				rootURIs = new java.util.Vector(1);
				rootURIs.addElement(_rootAdapterInput);
				_fathers.put(_rootAdapterInput.ToString(), getRootKey());
			}

			return rootURIs;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual int getWorkspaceRootIndex()
		{
			// The folder-root slot that holds the workspace; creating and looking up the folder
			// must use the same index.
			return 7;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual String getWorkspaceRootName()
		{
			return "Remote File Place";
		}
		/// <summary>
		/// Finds the workspace folder by root index, or creates it and bookmarks the default root
		/// in it, so the first tree is not empty.
		/// </summary>
		private com.quavanex.PPRNBbase.uid.PortalUID getWorspaceRootID(com.quavanex.catjsystem.CATSession iSession)
		{
			//1.rechercher le workspace id
			com.quavanex.PPRNBbase.uid.PortalUID workspaceID = null;
			com.quavanex.PPRNBbase.favorites.FavoritesServiceIF favorites = com.quavanex.PPRNBbase.favorites.FavoritesAccessFactory.getFavoritesAccess();
			java.util.Hashtable rootInfo = favorites.getFolderRootInformation(iSession, getWorkspaceRootIndex());

			if (rootInfo == null)
			{
				//2.Si on ne trouve pas on le cree sous le root du Business Tree et on
				// le return
				workspaceID = favorites.createFolder(iSession, getWorkspaceRootName(), UID, "roottree", getWorkspaceRootIndex());
				//On rajoute le nom instance du nickname
				//pour avoir un premier arbre accessible du type : Workspace/MyComputer
				// on rajoute les parametres
				workspaceID.addParameter("Nickname", getWorkspaceRootName());
				//3.On bookmarke le premier arbre
				java.util.Hashtable parameters = _rootAdapterInput.extractParameters();
				String nickname = ((String)parameters.get("Nickname"));
				com.quavanex.PPRNBbase.uid.PortalUID folderID = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(workspaceID.toStringWithoutParameters());

				if (!favorites.bookmarkElement(iSession, folderID, nickname, _rootAdapterInput, new String[0]))
					java.lang.System.err.println("Impossible to bookmarl [" + _rootAdapterInput + "]");
			}
			else
			{
				// The stored workspace ID gets the stored name as its Nickname parameter, as a newly
				// created ID gets the name it was created with.
				workspaceID = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(((String)rootInfo.get("RichAtt:Workspace_ID")));
				// parametger l'uri du workspace avec le nickname correspondant au RICH_ATT_WORKSPACE_NAME
				workspaceID.addParameter("Nickname", ((String)rootInfo.get("RichAtt:Workspace_Name")));
			}

			return workspaceID;
		}
		/// <summary>
		/// Bookmarks a root under the workspace using the root's own Nickname parameter as the
		/// name; a failure is only logged.
		/// </summary>
		public virtual void addRootURI(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iRootURI)
		{
			com.quavanex.PPRNBbase.uid.PortalUID workspaceID = getWorspaceRootID(iSession);
			com.quavanex.PPRNBbase.favorites.FavoritesServiceIF favorites = com.quavanex.PPRNBbase.favorites.FavoritesAccessFactory.getFavoritesAccess();
			java.util.Hashtable parameters = iRootURI.extractParameters();
			String nickname = ((String)parameters.get("Nickname"));

			com.quavanex.PPRNBbase.uid.PortalUID folderID = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(workspaceID.toStringWithoutParameters());

			if (!favorites.bookmarkElement(iSession, folderID, nickname, iRootURI, new String[0]))
				java.lang.System.err.println("Impossible to bookmarl [" + iRootURI + "]");

		}
		public virtual String getRootKey()
		{
			if (_trace.isActivated()) 
				_trace.println("getRootKey _rootNode=" + _rootNode); 

			if (_rootNode != null) 
				return ""+_rootNode; 
			
			return "No root";
		}
		// les methodes de CATKeyTreeModel
		public virtual void methodCalledOK(com.quavanex.PPRNBbase.uid.PortalUID[] uids)
		{
			// Only the first UID is refreshed; an empty array throws.
			refreshNode(uids[0].ToString());
		}

		public virtual void methodCalledKO(com.quavanex.PPRNBbase.uid.PortalUID[] uids, com.quavanex.PPRNBbase.exception.CATPPRCtrlError e)
		{
		}

		public virtual java.util.Vector needChildren(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID ifather)
		{
			// Expands one level below the father; a null result is passed on as null rather than
			// as an empty vector.
			com.quavanex.PPRNBbase.interfaces.GraphNodeIF[] nodes = graphWalker.expand(iSession, ifather, 0);

			if (nodes != null)
			{
				java.util.Vector children = new java.util.Vector(nodes.Length);

				for (int index = 0; index < nodes.Length; index++)
				{
					children.addElement(nodes[index].getId());
					_fathers.put(nodes[index].getId().ToString(), ifather.ToString());
				}

				return children;
			}
			else
				return null;
		}
		public virtual void setContextualMenuModel(com.quavanex.PPRNBregistry.action.model.ActionMenuModel menuModel)
		{
			//Le Navh lance le setContextualMenu puis la methode setObjectUID qui depend du UID
			//selectionne par l'utilisateur

			if(_trace.isActivated()) 
				_trace.println("ds setContextualMenuModel");

			_menuModel = menuModel;
		}
		public virtual String getFatherKey(String iKey)
		{
			java.lang.System.err.println("getFatherKey iKey=" + iKey);
			// The key it was handed out under; null for the root.
			return (String)_fathers.get(iKey);
		}
		public virtual com.quavanex.catjdialog.CATMenuModel getContextualMenu(String iKey)
		{
			if(_trace.isActivated()) 
				_trace.println("ds getContextualMenu, iKey="+iKey);

			// on construit l'URI a partir de la key pour avoir le parametre 
			com.quavanex.PPRNBbase.uid.PortalUID uri = 
				com.quavanex.PPRNBbase.uid.PortalUIDServices.convertToUID(iKey);
			// The shared menu model is retargeted to the clicked node, so it always reflects the
			// most recent request.
			_menuModel.setObjectUID(com.quavanex.catjsystem.CATSession.getCurrentSession(),  uri);
			
			return _menuModel;
		}
	}
}
