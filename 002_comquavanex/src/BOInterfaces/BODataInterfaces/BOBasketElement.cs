namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: an element that can be put in the basket
    public interface BOBasketElement
    {
    }
}
