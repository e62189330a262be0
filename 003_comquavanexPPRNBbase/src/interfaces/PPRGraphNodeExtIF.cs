namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * FACULTATIF, but must be used if we want to use it with other PCS workbenches. 
 * The interface of pension's node with a property field.<BR> 
 * @version V5R7
 *
 */
public interface PPRGraphNodeExtIF : PPRGraphNodeIF
{

    /// <summary>
    /// Names and values are addressed by the same index. Valid indexes run from 0 to
    /// getPropertiesSize() minus 1.
    /// </summary>
    int getPropertiesSize();

    /// <summary>
    /// The name and the value at the same index form one property.
    /// </summary>
    string getPropertyName(int idx);
    
    string getPropertyValue(int idx); 
}
}
