/*
 * Presents a tree of PPRTreeNodeIF nodes to the dialog layer, expanding each node through its tree
 * walker the first time its children are requested. Every expanded node instance is recorded in
 * _expandedNodeTable under its id string, because one id can appear at several places in the tree.
 * Hookup notifications carrying node ids use that table either to re-expand those instances from
 * scratch or to refresh them. The table is pruned whenever a subtree is discarded, so it only
 * lists instances that are still displayed.
 */
namespace com.quavanex.PPRNUIBaseTree;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBJdialog;
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

public class PPRBaseTreeModel : com.quavanex.catjdialog.CATTreeModelBase, CATTreeModel, CATTreeModelCtxMenuEx
{
    public ActionMenuModel _menuModel = null;
    /// <summary>
    /// Key is a PortalUID string; the value lists the distinct node instances with that id that
    /// have already been expanded, compared by reference.
    /// </summary>
    public Hashtable _expandedNodeTable = new Hashtable(); // Map<String, Vector>
    public CATSession _session = null;
    
    private static CATIMonitor _trace = CATMonitorServices.createTrace(COMPONENT_NAME);
    private const string COMPONENT_NAME = "PPRBaseTreeModel";
    private PPRTreeNodeIF _root = null;
    // constructors
    //--------------
    public PPRBaseTreeModel(CATSession iSession)
    {
        _session = iSession;
        // Only this constructor creates the root and registers onHookup; the parameterless one
        // leaves the root, session and callback unset.
        _root = new BaseRootTreeWalker(iSession);
    
        CATHookup Hook = CATHookup.getHookup(iSession);    
        Hook.addCallback( new PPRTreeNotification(), this, "onHookup", null); // Callback
    }


    public PPRBaseTreeModel()
    {
    }

    //--------------
    public virtual void setSession(CATSession iSession)
    {
        _session = iSession;
    }

    public virtual void onHookup( CATDialog iDialog, CATNotification iNotification, Object iData )
    {
        PPRTreeNotification treeNotification = (PPRTreeNotification)iNotification;
        int Action = treeNotification.getAction();
        PortalUID[] nodeIds = treeNotification.getNodeIds();
        switch(Action)
        {
        // Action 1 drops all descendants of each recorded instance from the table before expanding
        // it again one level, so stale children are not counted as expanded.
        case 1:
            for (int i=0; i<nodeIds.Length; i++)
            {
                String strKey = nodeIds[i].ToString();
                Vector v = (Vector)_expandedNodeTable.get(strKey);
                if (v != null)
                {
                    Enumeration enumeration = v.elements();
                    while (enumeration.hasMoreElements())
                    {
                        PPRTreeNodeIF curNode = (PPRTreeNodeIF)enumeration.nextElement();
                        removeAllChildrenFromNodeList(curNode);
                        PPRTreeWalkerIF wIF = curNode.getTreeWalker();
                        wIF.expand(_session,wIF.getContext(),curNode.getId(),1); //$NON-NLS-1$
                    }
                }
            }
            refreshContent();
            break;

        // Action 2 keeps the recorded expansion state and only asks the view to refresh each
        // instance with a matching id.
        case 2:
            for (int i=0; i<nodeIds.Length; i++)
            {
                String strKey = nodeIds[i].ToString();
                Vector v = (Vector)_expandedNodeTable.get(strKey);
                if (v != null)
                {
                    Enumeration enumer = v.elements();
                    while (enumer.hasMoreElements())
                    {
                        PPRTreeNodeIF curNode = (PPRTreeNodeIF)enumer.nextElement();
                        refreshNode(curNode);
                    }
                }
            }
            break;
        }
    }


    /// <summary>
    /// Finds curNode by reference among the instances recorded for its id, then forgets its whole
    /// subtree and the node itself; an unrecorded node is ignored.
    /// </summary>
    private void removeNodeFromNodeList(PPRTreeNodeIF curNode)
    {
        Vector v = (Vector)_expandedNodeTable.get(curNode.getId().ToString());
        if (v != null)
        {
            Enumeration enumeration = v.elements();
            while (enumeration.hasMoreElements())
            {
                if (enumeration.nextElement()==curNode)
                {
                   removeAllChildrenFromNodeList(curNode);
                   v.removeElement(curNode);
                   break;
                }
            }
        }
    }


    /// <summary>
    /// Depth first: each descendant's own subtree is cleared before it is removed from its id's
    /// list, and an id whose list becomes empty is dropped from the table; curNode itself stays
    /// recorded.
    /// </summary>
    private void removeAllChildrenFromNodeList(PPRTreeNodeIF curNode)
    {
        if (curNode.hasChildren())
        {
            Enumeration enumer = curNode.getChildren();
            while (enumer.hasMoreElements())
            {
                PPRTreeNodeIF childNode = (PPRTreeNodeIF)enumer.nextElement();
                removeAllChildrenFromNodeList(childNode);
                String strChildKey = childNode.getId().ToString();
                Vector v = (Vector)_expandedNodeTable.get(strChildKey);
                if (v != null)
                {
                    if (v.contains(childNode)) v.removeElement(childNode);
                    if (v.isEmpty()) _expandedNodeTable.remove(strChildKey);
                }
            }
        }
    }

    //------------------------------------------------------
    // CATTreeModelCtxMenuEx method
    //------------------------------------------------------
    public virtual Enumeration getChildren(Object iNode)
    {
        PPRTreeNodeIF node = (PPRTreeNodeIF) iNode;
        Enumeration enumChildren = null;
        
        if (iNode != _root)
        {
            PortalUID nodeId = node.getId();
            _trace.traceText("getChildren() on nodeId=" + nodeId.ToString()); String strKey = nodeId.ToString(); //$NON-NLS-1$
            Vector v = (Vector)_expandedNodeTable.get(strKey);
            if (v == null)
            {
                v = new Vector();
                _expandedNodeTable.put(strKey,v);
            }
            // Expansion happens once per instance: later calls reuse the children the walker
            // already attached to the node.
            if (!v.contains(iNode))
            {
                PPRTreeWalkerIF tree = node.getTreeWalker();
                tree.expand(_session,tree.getContext(),nodeId,1); //$NON-NLS-1$
                v.addElement(iNode);
            }
            _trace.traceText("node.getChildren()=" + node.getChildren()); //$NON-NLS-1$
            enumChildren = node.getChildren();
        }
        else
        {
            // root case:
            // - look at former list
            Enumeration oldEnumeration = _root.getChildren();
            // - ask for refreshments
            _root.getTreeWalker().expand(_session,null,null,0);
            // - get the new list
            enumChildren = _root.getChildren();
            // - and create a new one & add old non-updated nodes
            Vector v = new Vector();
            while(enumChildren.hasMoreElements()) v.addElement(enumChildren.nextElement());
            enumChildren = v.elements();
            while (oldEnumeration.hasMoreElements())
            {
                Object curNode = oldEnumeration.nextElement();
                if (!v.contains(curNode))
                    removeNodeFromNodeList((PPRTreeNodeIF)curNode);
            }
        }
        
        return enumChildren;
    }


    // override CATTreeModelCtxMenuEx method : 
    //------------------------------------------------------
public virtual Object getFather(Object iNode)
{
   _trace.traceText("getFather() iNode=" + iNode); //$NON-NLS-1$
   if (iNode == null) return null;
   PPRTreeNodeIF node = (PPRTreeNodeIF) iNode;
   PPRTreeNodeIF nodeFather = node.getParent();
   if (nodeFather != null)
   {
       _trace.traceText("node.getParent()=" + node.getParent() + " ID=" + node.getParent().getId()); //$NON-NLS-1$ //$NON-NLS-2$
       return node.getParent();
   }
   // A node without a parent is treated as a direct child of the root.
   return _root;
}

public virtual String getIcon(Object iNode)
{
   if(iNode == null)
        return ""; //$NON-NLS-1$
   PPRTreeNodeIF node = (PPRTreeNodeIF) iNode;
   return node.getIcon();
}

public virtual String getLabel(Object iNode)
{
   if(iNode == null) 
        return ""; //$NON-NLS-1$
   PPRTreeNodeIF node = (PPRTreeNodeIF) iNode;
   return node.getLabel();
}


public virtual Object getRoot()
{
   return _root;
}

private bool isExpandedInstance(PPRTreeNodeIF iNode)
{
   Object v = _expandedNodeTable.get(iNode.getId().ToString());
   if (v == null)
        return false;

   return ((Vector)v).contains(iNode);
}

/// <summary>
/// True when the node reports children, unless it is an expanded instance whose expansion produced
/// none; e.g. a node that was expanded to an empty list then shows no expander.
/// </summary>
public virtual bool hasChildren(Object iNode)
{
   if(iNode == null) 
        return false;
   PPRTreeNodeIF node = (PPRTreeNodeIF) iNode;
   if (node.hasChildren()    && !      (   isExpandedInstance(node) 
                                        && !node.getChildren().hasMoreElements() )) 
        return true;
   return false;
}

// context menu
//-------------
public virtual CATMenuModel getContextualMenu(Object iNode)
{
    if(iNode != null && ((PPRTreeNodeIF) iNode).getId() != null)
    {
        _trace.traceText("getContextualMenu on " + ((PPRTreeNodeIF) iNode).getId().ToString()); //$NON-NLS-1$
        // One menu model is shared by all nodes and re-targeted at the clicked node's id;
        // setContextualMenuModel must have been called first.
        _menuModel.setObjectUID(((PPRTreeNodeIF) iNode).getId());
        return _menuModel;
    }
    return null;
}


public virtual void setContextualMenuModel(ActionMenuModel menuModel)
{
   _menuModel = menuModel;
}


}
