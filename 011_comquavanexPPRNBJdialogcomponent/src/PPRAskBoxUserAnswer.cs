using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// What a yes/no question box (dialog "PPRAskBox") calls back with the user's answer; the inputs are the box's
	/// parameters.
	/// </summary>
	public interface PPRAskBoxUserAnswer
	{
		void setInputs(java.util.Hashtable inputs);
		void userAnswered(CATDialog iDialog, bool isYes);
	}
}
