/*
 * Models a search query as a criteria object and moves it to and from XML. The object holds scalar
 * settings (search type and level, case flag, adapter, environment, type name, search string,
 * multi-operator) and four ordered lists: conditions, contexts, sorts and filters. Reading goes
 * through the static XML application, which maps the Criteria tag and its four child tags to
 * classes and hands each parsed child to addChild; a direct node reader is used only when that
 * application is null. Writing walks getChildren, and cloneCriteria copies by serializing and
 * re-reading. Conditions can be sorted, looked up by attribute and normalized by optimize, which
 * drops some conditions, removes duplicates and groups the rest by attribute.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.query
{
	public class PPRCriteria : PPRXmlBase
	{
		/// <summary>
		/// Search type codes kept in _searchType. ToString switches on them: it prints conditions
		/// for INTERMEDIATE, SIMPLE_LIST and SIMPLE_IDCARD, the search string for SIMPLE, and
		/// neither for EXTENDED or ADVANCED.
		/// </summary>
		public const int SIMPLE = 1;
		public const int INTERMEDIATE = 2;
		public const int EXTENDED = 3;
		public const int SIMPLE_LIST = 4;
		public const int ADVANCED = 5;
		public const int SIMPLE_IDCARD = 6;

		/// <summary>
		/// -1 until a constructor, setter or reader sets it; the node reader fills 1 (SIMPLE) when
		/// the attribute is absent.
		/// </summary>
		private int _searchType = -1;
		/// <summary>
		/// -1 until set; the node reader also falls back to -1 when the attribute is absent.
		/// </summary>
		private int _searchLevel = -1;
		private string _searchString;
		private string _adapter;
		private string _domainName;
		private string _typeName;
		private bool _caseSensitive;
		private string _multiOperator;
		/// <summary>
		/// Each list is created by its first add, so it may be null; the count, accessor and remove
		/// methods treat null as empty.
		/// </summary>
		private java.util.Vector _conditions;
		private java.util.Vector _contexts;
		private java.util.Vector _sorts;
		private java.util.Vector _filters;
		private string _name;

		/// <summary>
		/// Built once when the class loads and shared by every read and clone. While it is
		/// non-null, readCriteria(Reader) parses with it rather than with the node reader.
		/// </summary>
		public static CATXmlApplication xmlApplication = createXmlApplication();

		/// <summary>
		/// Root "Criteria" with the "Condition", "Context", "Sort" and "Filter" children that the
		/// reader below also knows.
		/// </summary>
		private static CATXmlApplication createXmlApplication()
		{
			CATXmlApplication application = new CATXmlApplication("PPRCriteria");
			application.addElement("Criteria", typeof(PPRCriteria));
			application.addElement("Condition", typeof(PPRCriteriaCondition));
			application.addElement("Context", typeof(PPRCriteriaContext));
			application.addElement("Sort", typeof(PPRCriteriaSort));
			application.addElement("Filter", typeof(PPRCriteriaFilter));
			return application;
		}

		public static CATXmlApplication getXmlApplication()
		{
			return xmlApplication;
		}

		/// <summary>
		/// Binds each XML attribute to a getter and setter by method name, so renaming one of those
		/// methods breaks that attribute's serialization. DomainName is bound to
		/// getEnvironment/setEnvironment, and CaseSensitive to the string overloads, which convert
		/// to and from "true"/"false".
		/// </summary>
		public static void contributeToXmlApplication(CATXmlElement element)
		{
			PPRXmlBase.contributeToXmlApplication(element);
			element.addAttribute("Name", "getName", "setName", true);
			element.addAttribute("SearchType", "getSearchType", "setSearchType", true);
			element.addAttribute("SearchLevel", "getSearchLevel", "setSearchLevel", false);
			element.addAttribute("CaseSensitive", "getCaseSensitive", "setCaseSensitive", false);
			element.addAttribute("Adapter", "getAdapter", "setAdapter", false);
			element.addAttribute("DomainName", "getEnvironment", "setEnvironment", true);
			element.addAttribute("TypeName", "getTypeName", "setTypeName", true);
			element.addAttribute("SearchString", "getSearchString", "setSearchString", false);
			element.addAttribute("MultiOperator", "getMultiOperator", "setMultiOperator", false);
		}

		/// <summary>
		/// Parses a whole criteria document. When the XML application exists, its location is reset
		/// to null and it reads the stream, and the root object it returns is cast to PPRCriteria.
		/// Otherwise the stream is turned into a node tree and read by the private node reader
		/// below.
		/// </summary>
		public static PPRCriteria readCriteria(java.io.Reader reader)
		{
			PPRCriteria criteria = null;
			if (xmlApplication == null)
			{
				CATXMLNode node = CATXMLNode.createNode(reader);
				criteria = readCriteria(node);
			}
			else
			{
				xmlApplication.setXmlLocation(null);
				criteria = (PPRCriteria)xmlApplication.readXmlStream(reader);
			}
			return criteria;
		}

		public PPRCriteria(ICATXml parent) : base(parent)
		{
		}

		public PPRCriteria()
		{
		}

		/// <summary>
		/// Leaves the search level at -1 and every list null.
		/// </summary>
		public PPRCriteria(int searchType)
		{
			_searchType = searchType;
		}

		public override object getObject()
		{
			return this;
		}

		/// <summary>
		/// Obsolete alias. The value lives in _domainName, which is also written under the
		/// DomainName XML attribute.
		/// </summary>
		[Obsolete]
		public virtual string getDomainName()
		{
			return getEnvironment();
		}

		public virtual string getEnvironment()
		{
			return _domainName;
		}

		public virtual string getMultiOperator()
		{
			return _multiOperator;
		}

		public virtual string getSearchString()
		{
			return _searchString;
		}

		public virtual int getSearchType()
		{
			return _searchType;
		}

		public virtual string getTypeName()
		{
			return _typeName;
		}

		public virtual string getAdapter()
		{
			return _adapter;
		}

		public virtual void setAdapter(string adapter)
		{
			_adapter = adapter;
		}

		[Obsolete]
		public virtual void setDomainName(string domainName)
		{
			setEnvironment(domainName);
		}

		public virtual void setEnvironment(string environment)
		{
			_domainName = environment;
		}

		public virtual void setMultiOperator(string multiOperator)
		{
			_multiOperator = multiOperator;
		}

		public virtual void setSearchString(string searchString)
		{
			_searchString = searchString;
		}

		public virtual void setSearchType(int searchType)
		{
			_searchType = searchType;
		}

		public virtual int getSearchLevel()
		{
			return _searchLevel;
		}

		public virtual void setSearchLevel(int searchLevel)
		{
			_searchLevel = searchLevel;
		}

		public virtual bool isCaseSensitive()
		{
			return _caseSensitive;
		}

		public virtual void setCaseSensitive(bool caseSensitive)
		{
			_caseSensitive = caseSensitive;
		}

		/// <summary>
		/// String form used for XML: yields "true" or "false" from the boolean flag.
		/// </summary>
		public virtual string getCaseSensitive()
		{
			return new java.lang.Boolean(_caseSensitive).ToString();
		}

		public virtual void setCaseSensitive(string caseSensitive)
		{
			// java.lang.Boolean treats only "true", in any letter case, as true; any other text,
			// including null, clears the flag.
			_caseSensitive = new java.lang.Boolean(caseSensitive).booleanValue();
		}

		public virtual void setTypeName(string typeName)
		{
			_typeName = typeName;
		}

		public virtual int getNumConditions()
		{
			return _conditions != null ? _conditions.size() : 0;
		}

		public virtual void addCondition(PPRCriteriaCondition condition)
		{
			if (_conditions == null)
				_conditions = new java.util.Vector();
			_conditions.addElement(condition);
		}

		/// <summary>
		/// An index outside 0..size-1 is ignored instead of throwing. Conditions after the removed
		/// one shift down by one.
		/// </summary>
		public virtual void removeConditionAt(int numCondition)
		{
			if (_conditions != null && numCondition > -1 && numCondition < _conditions.size())
				_conditions.removeElementAt(numCondition);
		}

		public virtual void removeAllConditions()
		{
			if (_conditions != null)
				_conditions.removeAllElements();
		}

		/// <summary>
		/// Returns null for an index out of range or when no condition was ever added, and the
		/// three accessors below pass that null on.
		/// </summary>
		public virtual PPRCriteriaCondition getConditionAt(int numCondition)
		{
			PPRCriteriaCondition condition = null;
			if (_conditions != null && numCondition > -1 && numCondition < _conditions.size())
				condition = (PPRCriteriaCondition)_conditions.elementAt(numCondition);
			return condition;
		}

		public virtual string getConditionAttributeAt(int numCondition)
		{
			PPRCriteriaCondition condition = getConditionAt(numCondition);
			return condition != null ? condition.getAttributeName() : null;
		}

		public virtual string getConditionOperatorAt(int numCondition)
		{
			PPRCriteriaCondition condition = getConditionAt(numCondition);
			return condition != null ? condition.getOperator() : null;
		}

		public virtual string getConditionOperandAt(int numCondition)
		{
			PPRCriteriaCondition condition = getConditionAt(numCondition);
			return condition != null ? condition.getOperand() : null;
		}

		/// <summary>
		/// Copies the list to an array, sorts it with the condition comparator (attribute, then
		/// operator, then operand) and refills the same vector in that order. A null or empty list
		/// is left alone.
		/// </summary>
		public virtual void sortConditions(bool ascending)
		{
			if (_conditions != null && !_conditions.isEmpty())
			{
				object[] conditions = new object[_conditions.size()];
				_conditions.copyInto(conditions);
				CATSortServices.sort(conditions, PPRCriteriaCondition.getConditionComparator(), ascending);
				_conditions.removeAllElements();
				for (int i = 0; i < conditions.Length; i++)
					_conditions.addElement(conditions[i]);
			}
		}

		/// <summary>
		/// Matches the attribute name by exact, case-sensitive equality and returns a new vector in
		/// the original order, empty when nothing matches.
		/// </summary>
		public virtual java.util.Vector getConditionsOn(string attributeName)
		{
			java.util.Vector result = new java.util.Vector();
			if (_conditions != null)
			{
				int count = _conditions.size();
				PPRCriteriaCondition condition = null;
				for (int i = 0; i < count; i++)
				{
					condition = (PPRCriteriaCondition)_conditions.elementAt(i);
					if (condition.getAttributeName().Equals(attributeName))
						result.addElement(condition);
				}
			}
			return result;
		}

		/// <summary>
		/// Normalizes the condition list in place in three passes. count tracks the list size as
		/// elements are removed, so the loops never read past the end.
		/// </summary>
		public virtual void optimize()
		{
			int count = getNumConditions();
			string attribute, operand, op;
			// Pass 1 drops each condition whose operand is AND or OR, or whose operator is
			// lastRevision, lock1, lock2 or clash. After a removal, i steps back so the element
			// that shifted into slot i is checked too.
			for (int i = 0; i < count; i++)
			{
				op = getConditionOperatorAt(i);
				operand = getConditionOperandAt(i);
				if (operand.Equals("AND") || operand.Equals("OR") || op.Equals("lastRevision") || op.Equals("lock1") || op.Equals("lock2") || op.Equals("clash"))
				{
					_conditions.removeElementAt(i);
					count--;
					i--;
				}
			}
			// Pass 2 keeps only the first of the conditions that are equal in attribute, operator
			// and operand; e.g. [a=1, b=2, a=1] becomes [a=1, b=2].
			if (count > 1)
			{
				for (int i = 0; i < count - 1; i++)
				{
					attribute = getConditionAttributeAt(i);
					op = getConditionOperatorAt(i);
					operand = getConditionOperandAt(i);
					for (int j = i + 1; j < count; j++)
					{
						if (getConditionAttributeAt(j).Equals(attribute) && getConditionOperatorAt(j).Equals(op) && getConditionOperandAt(j).Equals(operand))
						{
							_conditions.removeElementAt(j);
							count--;
							j--;
						}
					}
				}
			}
			// Pass 3 moves each later condition with the same attribute up to just after the
			// current group, keeping their relative order. Trace for [A1,B,A2,C,A3] with i=0: A2
			// at j=2 moves to slot 1, then A3 at j=4 moves to slot 2, giving [A1,A2,A3,B,C].
			if (count > 1)
			{
				int lastGrouped = -1;
				PPRCriteriaCondition moved = null;
				for (int i = 0; i < count - 1; i++)
				{
					attribute = getConditionAttributeAt(i);
					lastGrouped = i;
					for (int j = i + 1; j < count; j++)
					{
						if (getConditionAttributeAt(j).Equals(attribute))
						{
							lastGrouped++;
							// lastGrouped never exceeds j. When they are equal, the match already
							// sits right after the group and nothing moves.
							if (j > lastGrouped)
							{
								moved = getConditionAt(j);
								// Removing before inserting is harmless: lastGrouped is below j,
								// so taking the element out does not shift the target slot.
								_conditions.removeElementAt(j);
								_conditions.insertElementAt(moved, lastGrouped);
							}
						}
					}
				}
			}
		}

		public virtual int getNumContexts()
		{
			return _contexts != null ? _contexts.size() : 0;
		}

		public virtual void addContext(PPRCriteriaContext context)
		{
			if (_contexts == null)
				_contexts = new java.util.Vector();
			_contexts.addElement(context);
		}

		public virtual PPRCriteriaContext getContextAt(int numContext)
		{
			PPRCriteriaContext context = null;
			if (_contexts != null && numContext > -1 && numContext < _contexts.size())
				context = (PPRCriteriaContext)_contexts.elementAt(numContext);
			return context;
		}

		public virtual int getNumSorts()
		{
			return _sorts != null ? _sorts.size() : 0;
		}

		public virtual void addSort(PPRCriteriaSort sort)
		{
			if (_sorts == null)
				_sorts = new java.util.Vector();
			_sorts.addElement(sort);
		}

		public virtual PPRCriteriaSort getSortAt(int numSort)
		{
			PPRCriteriaSort sort = null;
			if (_sorts != null && numSort > -1 && numSort < _sorts.size())
				sort = (PPRCriteriaSort)_sorts.elementAt(numSort);
			return sort;
		}

		public virtual int getNumFilters()
		{
			return _filters != null ? _filters.size() : 0;
		}

		public virtual void addFilter(PPRCriteriaFilter iFilter)
		{
			if (_filters == null)
				_filters = new java.util.Vector();
			_filters.addElement(iFilter);
		}

		public virtual void removeFilterAt(int iNumFilter)
		{
			if (_filters != null && iNumFilter > -1 && iNumFilter < _filters.size())
				_filters.removeElementAt(iNumFilter);
		}

		public virtual void removeAllFilters()
		{
			if (_filters != null)
				_filters.removeAllElements();
		}

		public virtual PPRCriteriaFilter getFilterAt(int iNumFilter)
		{
			PPRCriteriaFilter filter = null;
			if (_filters != null && iNumFilter > -1 && iNumFilter < _filters.size())
				filter = (PPRCriteriaFilter)_filters.elementAt(iNumFilter);
			return filter;
		}

		public virtual string getFilterAttributeAt(int iNumFilter)
		{
			PPRCriteriaFilter filter = getFilterAt(iNumFilter);
			return filter != null ? filter.getAttributeName() : null;
		}

		public virtual string getFilterOperandAt(int iNumFilter)
		{
			PPRCriteriaFilter filter = getFilterAt(iNumFilter);
			return filter != null ? filter.getOperand() : null;
		}

		/// <summary>
		/// Same copy, sort and refill as sortConditions, using the filter comparator.
		/// </summary>
		public virtual void sortFilters(bool ascending)
		{
			if (_filters != null && !_filters.isEmpty())
			{
				object[] filters = new object[_filters.size()];
				_filters.copyInto(filters);
				CATSortServices.sort(filters, PPRCriteriaFilter.getFilterComparator(), ascending);
				_filters.removeAllElements();
				for (int i = 0; i < filters.Length; i++)
					_filters.addElement(filters[i]);
			}
		}

		/// <summary>
		/// Same exact attribute match as getConditionsOn, applied to the filters.
		/// </summary>
		public virtual java.util.Vector getFiltersOn(string attributeName)
		{
			java.util.Vector result = new java.util.Vector();
			if (_filters != null)
			{
				int count = _filters.size();
				PPRCriteriaFilter filter = null;
				for (int i = 0; i < count; i++)
				{
					filter = (PPRCriteriaFilter)_filters.elementAt(i);
					if (filter.getAttributeName().Equals(attributeName))
						result.addElement(filter);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a one-line debug string: scalar fields first, then each context and sort, then
		/// the conditions or the search string depending on the search type, then the filters. A
		/// SIMPLE criteria, for example, prints its search string and omits any conditions it
		/// holds.
		/// </summary>
		public override string ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer("[");
			buffer.append("Name:").append(_name);
			buffer.append(";Adapter:").append(_adapter);
			buffer.append(";Environment:").append(_domainName);
			buffer.append(";Type:").append(_typeName);
			buffer.append(";CaseSensitive:").append(_caseSensitive);
			int numContexts = getNumContexts();
			buffer.append(";Contexts #:").append(numContexts);
			for (int i = 0; i < numContexts; i++)
				buffer.append(getContextAt(i).ToString());
			int numSorts = getNumSorts();
			buffer.append(";Sorts #:").append(numSorts);
			for (int i = 0; i < numSorts; i++)
				buffer.append(getSortAt(i).ToString());
			switch (_searchType)
			{
				case INTERMEDIATE:
				case SIMPLE_LIST:
				case SIMPLE_IDCARD:
					int numConditions = getNumConditions();
					buffer.append(";Conditions #:").append(numConditions).append(" with:").append(_multiOperator);
					for (int i = 0; i < numConditions; i++)
						buffer.append(getConditionAt(i).ToString());
					break;
				case SIMPLE:
					buffer.append(";SearchString:").append(_searchString);
					break;
			}
			int numFilters = getNumFilters();
			buffer.append(";Filters #:").append(numFilters);
			for (int i = 0; i < numFilters; i++)
				buffer.append(getFilterAt(i).ToString());
			buffer.append("]");
			return buffer.ToString();
		}

		/// <summary>
		/// Called for each parsed child element. It dispatches on the child's runtime type to the
		/// matching list; a child of any other type is dropped without error.
		/// </summary>
		public override void addChild(ICATXml child)
		{
			if (child is PPRCriteriaCondition)
				addCondition((PPRCriteriaCondition)child);
			else if (child is PPRCriteriaContext)
				addContext((PPRCriteriaContext)child);
			else if (child is PPRCriteriaSort)
				addSort((PPRCriteriaSort)child);
			else if (child is PPRCriteriaFilter)
				addFilter((PPRCriteriaFilter)child);
		}

		/// <summary>
		/// Children are always written as conditions, then contexts, sorts and filters, whatever
		/// order they were added in. Returns null when the concatenation yields null.
		/// </summary>
		public override java.util.Enumeration getChildren()
		{
			java.util.Vector children = PPRXmlBase.concat(_conditions, _contexts);
			children = PPRXmlBase.concat(children, _sorts);
			children = PPRXmlBase.concat(children, _filters);
			return children != null ? children.elements() : null;
		}

		/// <summary>
		/// Copies by writing this criteria to an XML string and parsing it back, so the copy holds
		/// only what the registered attributes and child elements carry.
		/// </summary>
		public virtual PPRCriteria cloneCriteria()
		{
			return readCriteria(new java.io.StringReader(getXmlApplication().getXml(this, false)));
		}

		[Obsolete]
		public virtual PPRCriteria cloneCliteria()
		{
			return cloneCriteria();
		}

		/// <summary>
		/// Reader used when no XML application exists. Missing attributes take defaults: SearchType
		/// 1 (SIMPLE), SearchLevel -1, CaseSensitive false, empty Name, DomainName and TypeName,
		/// and null Adapter, SearchString and MultiOperator. A non-numeric SearchType or
		/// SearchLevel makes parseInt throw. Children with unknown tags are skipped.
		/// </summary>
		private static PPRCriteria readCriteria(CATXMLNode datas)
		{
			int searchType = java.lang.Integer.parseInt(datas.getAttr("SearchType", java.lang.Integer.toString(SIMPLE)));
			PPRCriteria criteria = new PPRCriteria(searchType);
			criteria.setName(datas.getAttr("Name", ""));
			criteria.setSearchLevel(java.lang.Integer.parseInt(datas.getAttr("SearchLevel", java.lang.Integer.toString(-1))));
			criteria.setCaseSensitive(new java.lang.Boolean(datas.getAttr("CaseSensitive", java.lang.Boolean.FALSE.ToString())).booleanValue());
			criteria.setAdapter(datas.getAttr("Adapter", null));
			criteria.setEnvironment(datas.getAttr("DomainName", ""));
			criteria.setTypeName(datas.getAttr("TypeName", ""));
			criteria.setSearchString(datas.getAttr("SearchString", null));
			criteria.setMultiOperator(datas.getAttr("MultiOperator", null));
			CATXMLNode child = null;
			string tag = null;
			// The node is cast to CATXmlDefaultNode to reach its children and their tags.
			java.util.Enumeration children = ((CATXmlDefaultNode)datas).getChildren();
			while (children.hasMoreElements())
			{
				child = (CATXMLNode)children.nextElement();
				tag = ((CATXmlDefaultNode)child).getTag();
				if ("Context".Equals(tag))
					criteria.addContext(PPRCriteriaContext.readCriteriaContext(child));
				else if ("Condition".Equals(tag))
					criteria.addCondition(PPRCriteriaCondition.readCriteriaCondition(child));
				else if ("Sort".Equals(tag))
					criteria.addSort(PPRCriteriaSort.readCriteriaSort(child));
				else if ("Filter".Equals(tag))
					criteria.addFilter(PPRCriteriaFilter.readCriteriaFilter(child));
			}
			return criteria;
		}

		public virtual void setName(string iName)
		{
			_name = iName;
		}

		public virtual string getName()
		{
			return _name;
		}
	}

	/// <summary>
	/// One search condition made of three strings: an attribute name, an operator and an operand.
	/// It is read from and written to a Condition element.
	/// </summary>
	public class PPRCriteriaCondition : PPRXmlBase
	{
		private string _attributeName;
		private string _operator;
		private string _operand;

		public PPRCriteriaCondition(ICATXml parent) : base(parent)
		{
		}

		public PPRCriteriaCondition(string attributeName, string @operator, string operand)
		{
			_attributeName = attributeName;
			_operator = @operator;
			_operand = operand;
		}

		public virtual string getAttributeName()
		{
			return _attributeName;
		}

		public virtual string getOperator()
		{
			return _operator;
		}

		public virtual string getOperand()
		{
			return _operand;
		}

		public virtual void setAttributeName(string attributeName)
		{
			_attributeName = attributeName;
		}

		public virtual void setOperator(string @operator)
		{
			_operator = @operator;
		}

		public virtual void setOperand(string operand)
		{
			_operand = operand;
		}

		public static CATIComparator getConditionComparator()
		{
			return new PPRCriteriaConditionComparator();
		}

		public static void contributeToXmlApplication(CATXmlElement element)
		{
			PPRXmlBase.contributeToXmlApplication(element);
			element.addAttribute("AttributeName", "getAttributeName", "setAttributeName", true);
			element.addAttribute("Operator", "getOperator", "setOperator", true);
			element.addAttribute("Operand", "getOperand", "setOperand", true);
		}

		public override object getObject()
		{
			return this;
		}

		public override string ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer("(");
			buffer.append(_attributeName).append(" ").append(_operator).append(" ").append(_operand);
			buffer.append(")");
			return buffer.ToString();
		}

		/// <summary>
		/// Missing attributes become empty strings rather than null, so conditions read here give
		/// non-null values to the comparator and to the Equals calls in PPRCriteria.optimize.
		/// </summary>
		public static PPRCriteriaCondition readCriteriaCondition(CATXMLNode datas)
		{
			string attributeName = datas.getAttr("AttributeName", "");
			string op = datas.getAttr("Operator", "");
			string operand = datas.getAttr("Operand", "");
			return new PPRCriteriaCondition(attributeName, op, operand);
		}

		/// <summary>
		/// Orders conditions by attribute name, then operator, then operand. It uses a Collator for
		/// the default locale taken when the comparator is created, so the order follows that
		/// locale's rules rather than raw character codes.
		/// </summary>
		private class PPRCriteriaConditionComparator : CATIComparator
		{
			private java.text.Collator _collator;

			public PPRCriteriaConditionComparator()
			{
				_collator = java.text.Collator.getInstance();
			}

			public virtual int compare(object arg0, object arg1)
			{
				PPRCriteriaCondition first = (PPRCriteriaCondition)arg0;
				PPRCriteriaCondition second = (PPRCriteriaCondition)arg1;
				int result = _collator.compare(first.getAttributeName(), second.getAttributeName());
				if (result == 0)
				{
					result = _collator.compare(first.getOperator(), second.getOperator());
					if (result == 0)
						result = _collator.compare(first.getOperand(), second.getOperand());
				}
				return result;
			}
		}
	}
}
