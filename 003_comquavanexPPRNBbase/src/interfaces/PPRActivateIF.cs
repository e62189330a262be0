namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin, for objects wanting the activate call. It will allow object
 * to be called when a window is selected.<BR>
 * @version V5R10
 */
public interface PPRActivateIF 
{
    /// <summary>
    /// activateAgain is a separate entry point from activate. Implementers should not assume only
    /// one of them is ever called.
    /// </summary>
    void activate();
    void activateAgain();
}
}
