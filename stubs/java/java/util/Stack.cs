// Stand-in for java.util.Stack: a Vector whose last element is the top.
namespace java.util
{
    public class Stack : Vector
    {
        public virtual object push(object item)
        {
            addElement(item);
            return item;
        }

        public virtual object pop()
        {
            lock (elementData)
            {
                object top = peek();
                elementData.RemoveAt(elementData.Count - 1);
                return top;
            }
        }

        public virtual object peek()
        {
            lock (elementData)
            {
                if (elementData.Count == 0) throw new EmptyStackException();
                return elementData[elementData.Count - 1];
            }
        }
    }
}
