using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * FACULTATIF, but must be used if we want to use it with other PCS workbenches. 
 * Browser of a graph. Specific adapter must implement it.<BR> 
 * @version V5R7
 *
 */

public interface GraphWalkerIF 
{
    /** 
     * Retourne un objet contenant le premier element(la racine) du graphe.
     * @param session appelant l'objet.
     * @param rootUID identifiant de l'objet racine.
     * @return GraphNodeIF retourne la racine du graphe.
     **/   
    GraphNodeIF getRoot(CATSession session, PortalUID rootUID);


    /** 
     * Compte le nombre de noeuds fils d'un noeud avec connaissant une profondeur.
     * @param session appelant l'objet.
     * @param startNodeId identifiant de l'objet.
     * @param numberOflevels profondeur. 
     * @return int retourne le nombre de noeuds fils.
     **/   
    int expandCount(CATSession session, PortalUID startNodeId, int numberOflevels);

    /**  
     * Retourne un tableau contenant dans l'ordre chaque fils d'un noeud.
     * 
     * @param session appelant l'objet.
     * @param startNodeId identifiant de l'objet.
     * @param numberOflevels profondeur. 
     * @return GraphNodeIF[] retourne la liste des fils.  
     **/   
    GraphNodeIF[] expand(CATSession session, PortalUID startNodeId, int numberOflevels);
}
}
