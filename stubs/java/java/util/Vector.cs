// Stand-in for java.util.Vector: a synchronized growable array with Java's index checks.
using System.Collections.Generic;

namespace java.util
{
    public class Vector
    {
        protected readonly List<object> elementData;

        public Vector() { elementData = new List<object>(10); }
        public Vector(int initialCapacity)
        {
            if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
            elementData = new List<object>(initialCapacity);
        }

        public virtual void addElement(object obj) { lock (elementData) { elementData.Add(obj); } }

        /// <summary>Removes the first element equal to obj (null matches null); false when there is none.</summary>
        public virtual bool removeElement(object obj)
        {
            lock (elementData)
            {
                for (int i = 0; i < elementData.Count; i++)
                {
                    if (obj == null ? elementData[i] == null : obj.Equals(elementData[i]))
                    {
                        elementData.RemoveAt(i);
                        return true;
                    }
                }
                return false;
            }
        }

        public virtual object elementAt(int index)
        {
            lock (elementData)
            {
                if (index < 0 || index >= elementData.Count)
                    throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + elementData.Count);
                return elementData[index];
            }
        }

        public virtual int size() { lock (elementData) { return elementData.Count; } }

        public virtual void removeAllElements() { lock (elementData) { elementData.Clear(); } }
    }
}
