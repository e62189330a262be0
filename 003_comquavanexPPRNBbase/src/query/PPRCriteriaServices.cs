/*
 * Static helpers that move conditions between a PPRCriteria and an attribute-to-value Hashtable.
 * They also test whether a criteria has anything to search on, and copy its first context and its
 * conditions into another criteria.
 */
using System;

namespace com.quavanex.PPRNBbase.query
{
	public class PPRCriteriaServices
	{
		public PPRCriteriaServices()
		{}
		
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static java.util.Hashtable getAttributeValues(PPRCriteria criteria)
		{
			var nv = new java.util.Hashtable();
			if (criteria != null)
			{
				int sz = criteria.getNumConditions();
				com.quavanex.PPRNBbase.query.PPRCriteriaCondition vcond = null;
				string att = null;
				string val = null;
				for (int i = 0; i < sz; i++)
				{
					vcond = criteria.getConditionAt(i);
					if (vcond != null)
					{
						att = vcond.getAttributeName();
						val = vcond.getOperand();
						if (att != null && val != null)
							nv.put(att, val);
					}
				}
			}
			return nv;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void addPPRCriteriaConditions(com.quavanex.PPRNBbase.query.PPRCriteria criteria, java.util.Hashtable attr2value)
						=>addPPRCriteriaConditions(criteria, attr2value, "=");
	
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void addPPRCriteriaConditions(com.quavanex.PPRNBbase.query.PPRCriteria criteria, java.util.Hashtable attr2value, string @operator)
		{
			PPRCriteriaCondition cond = null;
			string attr = null;
			string vv = null;
			if (attr2value != null)
			{
				// Keys are cast to String and visited in Hashtable order, which is arbitrary, so
				// conditions are appended in no fixed order. criteria must be non-null once the
				// table has entries.
				for (var e = attr2value.keys(); e.hasMoreElements();)
				{
					attr = ((String) e.nextElement());
					vv = convertAttributeValueToString(attr2value.@get(attr));
					//we create a condition for each attribute
					cond = new PPRCriteriaCondition(attr, @operator, vv);
					criteria.addCondition(cond);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static string convertAttributeValueToString(Object value)
		{
			string ee = null;
			if (value == null)
				ee = "";
			else if (value is String)
				ee = ((String) value);
			else
				ee = value.ToString();
			return ee;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static bool existsCondition(PPRCriteria criteria)
		{
			bool ok = false;
			if (criteria != null)
			{
				// When getSearchType returns 1, only a non-null search string counts; any other
				// type needs at least one condition. A null criteria gives false.
				int mode = criteria.getSearchType();
				if (mode == 1)
					ok = criteria.getSearchString() != null;
				else
					ok = criteria.getNumConditions() > 0;
			}
			return ok;
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void copyFirstContext(PPRCriteria criteria, PPRCriteria newCriteria)
		{
			com.quavanex.PPRNBbase.query.PPRCriteriaContext currentContext = null;
			if (criteria != null)
				if (criteria.getNumContexts() != 0)
					currentContext = criteria.getContextAt(0);
			if (currentContext != null)
			{
				// The copy is rebuilt from the root's string form, so it passes through setRoot's
				// conversion. Existing contexts in newCriteria are kept and the copy is appended.
				var newContext = new com.quavanex.PPRNBbase.query.PPRCriteriaContext(currentContext.getRoot());
				if (newCriteria != null)
					newCriteria.addContext(newContext);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void copyConditions(com.quavanex.PPRNBbase.query.PPRCriteria criteria, com.quavanex.PPRNBbase.query.PPRCriteria newCriteria)
		{
			if (criteria != null && newCriteria != null)
			{
				var mode = criteria.getSearchType();
				// For search type 1 only the search string is copied, and newCriteria's conditions
				// are left as they were; otherwise its conditions are replaced. Null source
				// conditions are skipped, so the copy can have fewer conditions.
				if (mode == 1)
				{
					newCriteria.setSearchString(criteria.getSearchString());
				}
				else
				{
					int num = criteria.getNumConditions();
					newCriteria.removeAllConditions();
					com.quavanex.PPRNBbase.query.PPRCriteriaCondition newCondition = null;
					for (int i = 0; i < num; i++)
					{
						var curCondition = criteria.getConditionAt(i);
						if (curCondition != null)
						{
							newCondition = new com.quavanex.PPRNBbase.query.PPRCriteriaCondition(curCondition.getAttributeName(), curCondition.getOperator(), curCondition.getOperand());
							newCriteria.addCondition(newCondition);
						}
					}
				}
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
