using com.quavanex.catjdialog;
using com.quavanex.PPRNUIProperties.renderer.model;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNUIProperties.renderer
{
	/// <summary>
	/// Represents the currently displayed infos on a CATTable
	/// </summary>
	/// <seealso cref="CATTable">
	/// </seealso>
	/// <seealso cref="CATKeyTableModel">	 
	/// </seealso>
	public class JIdentityCardWSTable : CATFrame
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CATFrame _frame;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CATTable _table;
		
		/// <summary>
		/// Used for Properties data rendering.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public JIdentityCardWSModel _model;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="mainFrame">	The parent frame.
		/// </param>
		/// <param name="name">	The table name.
		/// </param>
		/// <param name="uid">	The selected object.
		/// </param>
		public JIdentityCardWSTable(CATFrame mainFrame, System.String name, PortalUID uid) : this(mainFrame, name)
		{
			// The two-argument constructor runs first, so generate sees null _table and _model and
			// builds both.
			generate(uid);
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="mainFrame">	The parent frame.
		/// </param>
		/// <param name="name">	The table name.
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public JIdentityCardWSTable(CATFrame mainFrame, System.String name) : base(mainFrame, name) 
		{
			_frame = null;
			_table = null;
			_model = null;
			_frame = mainFrame;
		}
		
		/// <summary>
		/// Builds the table and its model for the given object.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  generate(PortalUID uid)
		{
			// The table and model are created only once; later calls only reset the model to the
			// new uid.
			if (_table == null)
			{
				_table = new CATTable(this, "IdCard");
				// Sets the visible height of the table, in rows.
				_table.setHeight(8);
				setConstraints(_table, new GC(0, 0, 1, 1, 1, 3));
			}
			if (_model == null)
			{
				_model = new JIdentityCardWSModel(_table, uid);
				_table.setKeyModel(_model);
			}
			_model.initModel(uid);
		}
		
		public virtual void  setWidthPrefs(int nameWidth, int valueWidth)
		{
			// Width preferences are dropped if generate has not built the model yet.
			if (_model != null) _model.setWidthPrefs(nameWidth, valueWidth);
		}
	}
}
