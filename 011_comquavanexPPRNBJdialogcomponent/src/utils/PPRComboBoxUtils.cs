using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBJdialog.utils
{
	/// <summary>
	/// Fills combo boxes with internal names and restores a previous selection. The restoring calls give 2 when the
	/// previous selection is selected again, 1 when another (the first) item is selected, -1 when the previous
	/// selection is no longer in the list.
	/// </summary>
	public class PPRComboBoxUtils
	{
		public static void fillComboBox(CATComboBox iCombo, string[] iItems)
		{
			iCombo.setItemList(iItems);
		}

		public static void fillComboBox(CATComboBox iCombo, PPRNLSStringIF[] iItems)
		{
			string[] names = new string[iItems == null ? 0 : iItems.Length];
			for (int i = 0; i < names.Length; i++) names[i] = iItems[i].getInternalName();
			iCombo.setItemList(names);
		}

		public static int fillComboBox(CATComboBox iCombo, PPRNLSStringIF[] iItems, string iPreviousSelection, bool iRestore)
		{
			fillComboBox(iCombo, iItems);
			return selectInComboBox(iCombo, iPreviousSelection, iRestore);
		}

		public static int fillComboBox(CATComboBox iCombo, PPRNLSStringArrayIF iItems, string iPreviousSelection, bool iRestore)
		{
			iCombo.setItemList(iItems == null ? null : iItems.getInternalNames());
			return selectInComboBox(iCombo, iPreviousSelection, iRestore);
		}

		public static void selectInComboBox(CATComboBox iCombo, string iSelection)
		{
			iCombo.setSelection(iSelection);
		}

		public static int selectInComboBox(CATComboBox iCombo, string iPreviousSelection, bool iRestore)
		{
			if (iRestore && iPreviousSelection != null)
			{
				iCombo.setSelection(iPreviousSelection);
				if (iCombo.getSelection() != null) return 2;
				iCombo.setSelection(0);
				return -1;
			}
			string before = iCombo.getSelection();
			iCombo.setSelection(0);
			return before == iCombo.getSelection() ? 2 : 1;
		}
	}
}
