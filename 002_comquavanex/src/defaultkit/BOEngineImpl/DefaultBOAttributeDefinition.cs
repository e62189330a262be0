using System;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// Definition of one attribute of a business object: its uid, name, alias and data type.
	/// </summary>
	public class DefaultBOAttributeDefinition : DefaultBOObject, BOAttributeDefinition
	{
		private String alias;
		private String datatype;

		public DefaultBOAttributeDefinition(BOuid b_uid, String b_name) : base(b_uid, b_name)
		{
			alias = null;
			datatype = null;
		}

		public virtual void setAlias(String _alias)
		{
			alias = _alias;
		}

		public virtual String getAlias()
		{
			return alias;
		}

		public virtual void setDataType(String _datatype)
		{
			datatype = _datatype;
		}

		public virtual Object getDataType()
		{
			return datatype;
		}
	}
}
