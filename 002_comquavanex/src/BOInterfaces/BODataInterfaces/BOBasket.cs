namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: the user's basket of selected elements
    public interface BOBasket
    {
        void putElement(BOBasketElement element);
    }
}
