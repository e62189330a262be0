// Stand-in for the registry's ActionDescriptionImpl: an action a widget declares: its label, the object types or roles
// it applies to, the commands, its kit and the method the registry calls on the widget by name.
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
    public class ActionDescriptionImpl : ActionDescription
    {
        private readonly string _label, _kitId;
        private readonly string[] _objectTypes, _commands;
        private string _methodActionName;
        private int _inputType;

        public ActionDescriptionImpl(string label, string[] objectTypes, string kitId) : this(label, objectTypes, null, kitId) { }

        public ActionDescriptionImpl(string label, string[] objectTypes, string[] commands, string kitId)
        {
            _label = label; _objectTypes = objectTypes; _commands = commands; _kitId = kitId;
        }

        public virtual string getLabel() { return _label; }
        public virtual string[] getObjectTypes() { return _objectTypes; }
        public virtual string[] getCommands() { return _commands; }
        public virtual string getKitId() { return _kitId; }
        public virtual void setMethodActionName(string name) { _methodActionName = name; }
        public virtual string getMethodActionName() { return _methodActionName; }
        public virtual void setInputType(int type) { _inputType = type; }
        public virtual int getInputType() { return _inputType; }
    }
}
