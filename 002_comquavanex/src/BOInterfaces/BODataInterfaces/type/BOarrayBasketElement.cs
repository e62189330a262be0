namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
    // Description: several basket elements given as one value
    public interface BOarrayBasketElement
    {
        int size();

        BOBasketElement getBasketElement(int index);
    }
}
