// Stand-in for the framework's com.quavanex.catjsystem.catjsyxmlvisitor.CATXmlQueryVisitor: the object-type codes of a
// file-server query (project 1, directory 2, document 3).
namespace com.quavanex.catjsystem.catjsyxmlvisitor
{
    public class CATXmlQueryVisitor
    {
        public const int PROJECT_TYPE = 1;
        public const int DIR_TYPE = 2;
        public const int DOCUMENT_TYPE = 3;
    }
}
