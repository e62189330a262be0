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
		
		/// <summary>
		/// The properties of the object as a report of type "array": one Row per attribute, with
		/// the Attribute and Value cells; null when the object has no properties.
		/// </summary>
		public static System.String getXMLRep(com.quavanex.catjsystem.CATSession session, PortalUID uid)
		{
			JIdentityCardWSModel model = new JIdentityCardWSModel(null, uid);
			int count = model.getKeyCount(session);
			if (count <= 0) return null;
			System.String[] keys = new System.String[count];
			model.getKeys(0, keys);
			System.Text.StringBuilder xml = new System.Text.StringBuilder("<Array>");
			xml.Append("<Columns><Column>").Append(model.getColumnTitle(0)).Append("</Column><Column>").Append(model.getColumnTitle(1)).Append("</Column></Columns>");
			for (int i = 0; i < count; i++)
			{
				System.Object value_Renamed = model.getValue(session, keys[i]);
				xml.Append("<Row><Cell>").Append(System.Security.SecurityElement.Escape(keys[i])).Append("</Cell><Cell>");
				xml.Append(System.Security.SecurityElement.Escape(value_Renamed == null ? "" : value_Renamed.ToString())).Append("</Cell></Row>");
			}
			return xml.Append("</Array>").ToString();
		}
		
		public virtual void  setWidthPrefs(int nameWidth, int valueWidth)
		{
			// Width preferences are dropped if generate has not built the model yet.
			if (_model != null) _model.setWidthPrefs(nameWidth, valueWidth);
		}
	}
}
