/*
 * Declares lookups of column indices by group and by true index, and a setter for a column's true
 * index.
 */
namespace com.jalvovan.client.api.recordlist 
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaFlags(1544)]
	public interface IMutableColumnsManager
	{
		int[] getCloumnIndicesByGroup(string group);
		int getIndexOfColumn(int index);
		int getTrueIndexOfColumn(int index);
		void setTrueIndexOfColumn(int columnIndex, int newIndex);
	}
}
