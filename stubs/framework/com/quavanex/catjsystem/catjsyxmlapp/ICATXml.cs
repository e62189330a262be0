// Stand-in for the framework's ICATXml: an object that the XML application maps to an element and its children.
namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public interface ICATXml
    {
        void addChild(ICATXml child);
        /// <summary>The children to write, or null when there are none.</summary>
        java.util.Enumeration getChildren();
    }
}
