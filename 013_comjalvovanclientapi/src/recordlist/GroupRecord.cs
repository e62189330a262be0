/*
 * Reads one source record through a column set. getValue turns a position into a source index with
 * getIndexOfColumn, and getValueByName looks the name up in the columns, returning null when it is
 * absent. The constructor registers this record as a change listener on the source.
 */
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecord;")]
	public class GroupRecord : AbstractRecord, IRecord
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		private IColumns columns;
		private IRecord source;
		private IRecord readOnly;
		private string group;
		public GroupRecord(IRecord source, IColumns columns, string group)
		{
			readOnly = null;
			this.group = "";
			this.source = source;
			this.columns = columns;
			this.group = group;
			source.addRecordChangeListener(this);
		}
		/// <summary>
		/// The copy is a clone of the source record, not a GroupRecord, so it has none of this
		/// view's column mapping.
		/// </summary>
		public override object MemberwiseClone()
		{
			return source.MemberwiseClone();
		}
		public virtual object clone(IColumns columns)
		{
			return source.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IRecord getSource()
		{
			return source;
		}
		public virtual int compareTo(object o)
		{
			if (System.Type.GetType("com.jalvovan.client.api.recordlist.GroupRecord").IsInstanceOfType(o))
			{
				return source.compareTo(((GroupRecord)o).getSource());
			}
			return source.compareTo(o);
		}
		public virtual IColumns getColumns()
		{
			return columns;
		}
		public override object getValue(int index)
		{
			return source.getValue(((IMutableColumnsManager)columns).getIndexOfColumn(index));
		}
		public virtual object getValueByName(string columnName)
		{
			int index = columns.indexOf(columnName);
			if (index < 0)
			{
				return null;
			}
			return getValue(index);
		}
	}
}
