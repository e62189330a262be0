// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.AttributeDef: an attribute's name and type.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class AttributeDef : Element
    {
        private readonly string _name;
        private readonly AttributeType _type;

        public AttributeDef(string name, AttributeType type)
        {
            _name = name;
            _type = type;
        }

        public virtual string getName() { return _name; }
        public virtual AttributeType getType() { return _type; }
        private bool _multiValuation;
        /// <summary>Whether each instance holds an array of values for this attribute.</summary>
        public virtual bool isMultiValuation() { return _multiValuation; }
        public virtual void setMultiValuation(bool multiValuation) { _multiValuation = multiValuation; }
    }
}
