// Stand-in for the dialog toolkit's CATTableModelTypeEx: a table model whose cells have a type (text, check box,
// link, image).
namespace com.quavanex.catjdialog
{
    public interface CATTableModelTypeEx
    {
        int getType(int iRow, int iColumn);
        bool getCheck(int iRow, int iColumn);
        void setCheck(int iRow, int iColumn, bool iCheck);
        string getLink(int iRow, int iColumn);
        string getImage(int iRow, int iColumn);
    }
}
