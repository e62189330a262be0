namespace com.quavanex.PPRNBbase.interfaces
{
/**
   *
   * Used for internal use only, DON'T USE IT !!!
   * <BR> 
   * @version V5R17
   *
   */

public interface PPRExchangeInterface
{
   /// <summary>
   /// Identifies an object by source, environment and uid. getObjectIdentifier returns it as a
   /// single string.
   /// </summary>
   void setObjectIdentifier(
      string source,
      string env,
      string uid
   );


   string getObjectIdentifier();

}
}
