using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// The yes/no question box (dialog "PPRAskBox"). Its document holds '/'-separated encoded parameters name=value: UserAnswer
	/// (the PPRAskBoxUserAnswer class called with the answer), Component and MsgId (the catalog and key of the
	/// question), P1, P2, ... (its /p1, /p2, ... parameters) and the answer class's own inputs. Yes or No calls the
	/// answer class with all the parameters, then closes the box.
	/// </summary>
	public class PPRAskBox : CATUserDialog
	{
		public CATLabel _message;
		private java.util.Hashtable _inputs;

		public PPRAskBox(CATDialog iParent, string iName) : base(iParent, iName, "PPRAskBox") { }

		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			_inputs = new java.util.Hashtable();
			// A '/' starts a parameter only before a name and '=': the encoded values keep their own '/' (a UID's).
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(CATDocumentManager.getDocument(this) ?? "", "(?:^|/)([A-Za-z0-9_]+)=(.*?)(?=/[A-Za-z0-9_]+=|$)"))
				_inputs.put(com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(m.Groups[1].Value), com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(m.Groups[2].Value));
			string msgId = (string)_inputs.get("MsgId");
			string text = getSession().getMessageCatalog().get((string)_inputs.get("Component"), msgId);
			java.util.Vector parameters = new java.util.Vector();
			for (int i = 1; _inputs.get("P" + i) != null; i++) parameters.addElement(_inputs.get("P" + i));
			_message.setTitle(com.quavanex.catjsystem.CATMessage.replaceParameters(text ?? msgId, parameters));
		}

		public virtual void onYes(CATDialog iDialog, CATNotification iNotification, object iData) { answer(true); }

		public virtual void onNo(CATDialog iDialog, CATNotification iNotification, object iData) { answer(false); }

		private void answer(bool isYes)
		{
			PPRAskBoxUserAnswer userAnswer = (PPRAskBoxUserAnswer)java.lang.Class.forName((string)_inputs.get("UserAnswer")).newInstance();
			userAnswer.setInputs(_inputs);
			userAnswer.userAnswered(this, isYes);
			CATDocumentManager.getDocumentManager(this).unstack();
		}
	}
}
