using System;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
    // Description: rendering name of a business object
    public class BOName
    {
        private String name;

        /// <summary>
        /// The name is kept as given; a null name is returned as null by both getName and ToString.
        /// </summary>
        public BOName(String name)
        {
            this.name = name;
        }

        public virtual String getName() { return name; }

        public override String ToString() { return name; }
    }
}
