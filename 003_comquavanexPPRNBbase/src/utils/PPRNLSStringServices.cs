using System;
using System.Linq;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query.filter;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.utils {
	// 2003/11/23 Methods to return filtered
	//            strings from PPRNLSStringIF and PPRNLSStringArrayIF
	//            (use the filter syntax used everywhere else in the APIs)
	// 2004/01/15 : fix in filter above for a typo.
	public class PPRNLSStringServices {

		/// <summary>
		/// Trace channel that logs the elements dropped by filterList.
		/// </summary>
		private static CATIMonitor _trace = CATMonitorServices.createTrace("PPR/PPRNLSStringServices");

        /// <summary>
        /// Search modes work as bit flags: SEARCH_BOTH equals SEARCH_INTERNAL_NAME |
        /// SEARCH_NLS_NAME.
        /// </summary>
        public const int SEARCH_INTERNAL_NAME = 1;
		public const int SEARCH_NLS_NAME      = 2;
		public const int SEARCH_BOTH          = 3;
            
        //convertToString
		//@param s PPRNLSString[]
		//@param iSession CATSession
		//@return       a table of string
        public static string[] convertToString(CATSession iSession, PPRNLSStringIF[] s) {
			return convertToString(iSession, s, false);
		}


		// convertToString
		//@param s PPRNLSStringArray
		//@param iSession CATSession
		//@return       a table of string
        public static string[] convertToString(CATSession iSession, PPRNLSStringArrayIF s) {
			return convertToString(iSession, s, false);
		}


		// convertToString
		//@param s PPRNLSString[]
		//@param iSession CATSession
		//@param useInternal get the name with the NLS one false, get the name with the internal one true
		//@return       a table of string
        public static string[] convertToString(CATSession iSession, PPRNLSStringIF[] s, bool useInternal) {
			// The result has the same length as the input, and a null element stays null at the
			// same index. A null array gives null.
			string[] rs=null;

			if(s!=null)
			{
				
					int nb=s.Length;
					rs=new String [nb];

				for(int i=0;i<s.Length;i++)
					rs[i]=s[i] != null ? (!useInternal ? s[i].getNLSName(iSession) : s[i].getInternalName())  : null;
			}
			return rs;
		}


		// convertToString
		//@param s PPRNLSStringArray
		//@param iSession CATSession
		//@param useInternal get the name with the NLS one false, get the name with the internal one true
		//@return       a table of string
        public static string[] convertToString(CATSession iSession, PPRNLSStringArrayIF s, bool useInternal) {
			string[] rs=null;
			int j;
			if(s!=null)
			{
				int nb=s.getNameCount();

				
					int y=nb;
					rs=new String [y];

				for(j=0;j<nb;j++)
					rs[j]= !useInternal ? s.getNLSName(iSession, j) : s.getInternalName(j);
			}
			return rs;
		}



		

		// PRB : Split "input string" in components with using ';' separator.
		// PRB : Search if each element of string array contains one of components, if yes keep it, if no remove it
		// 2003/11/23 Filter on element of a PPRNLSStringIF
		//@param list           PPRNLSStringIF[]
		//@param filter         
		//@return       a table of PPRNLSStringIF (the element must contain at least one of String)
        public static PPRNLSStringIF[] filterList(PPRNLSStringIF[] list, string filter) {
            string[] filters = null;

            if (filter != null)
            {
                java.util.StringTokenizer st = new java.util.StringTokenizer(filter, ";");

                // The tokenizer skips empty parts, so "a;;b" gives two filters and ";" gives none,
                // which leaves the list unfiltered.
                filters = new String[st.countTokens()];

                for (int i = 0; i < filters.Length; i++)
                    filters[i] = st.nextToken();
            }

            return filterList(list, filters);
        }


		// 2003/11/23 Filter on element of a PPRNLSStringArray
		//@param list           PPRNLSStringArray[]
		//@param filter         
		//@return       a table of PPRNLSStringArray (the element must contain at least one of String)
        public static PPRNLSStringArrayIF filterList(CATSession iSession, PPRNLSStringArrayIF list, string filter)
        {
            string[] filters = null;

            if (filter != null)
            {
                java.util.StringTokenizer st = new java.util.StringTokenizer(filter, ";");

                filters = new String[st.countTokens()];

                for (int i = 0; i < filters.Length; i++)
                    filters[i] = st.nextToken();
            }

            return filterList(iSession, list, filters);
        }


		// 2003/11/23 Filter on element of a PPRNLSStringIF
		//@param list           PPRNLSStringIF[]
		//@param filters        
		//@return       a table of PPRNLSStringIF (the element must contain at least one of String)
        public static PPRNLSStringIF[] filterList(PPRNLSStringIF[] list, string[] filters) {

			// With a null list, null filters or no filters, the same array instance is returned,
			// not a copy.
			PPRNLSStringIF[] rs = list;

			if(list!=null && filters!=null && filters.Length!=0)
			{

				java.util.Vector v=new java.util.Vector();

                PPRTextFilterServices tfs = new PPRTextFilterServices();
				bool match=false;

				for(int i=0;i<list.Length;i++)
				{
						match=false;
						// Stops at the first matching filter. Only the internal name is tested;
						// null elements never match and are dropped.
						for(int j=0;!match && j<filters.Length;j++)
						{
                            tfs.setFilter(filters[j]);
						    if(list[i] != null)	
							    match=tfs.matchFilter(list[i].getInternalName());
						}
						
						if(match)
							v.addElement(list[i]);
						else
							_trace.traceText("Non matching element = "+list[i]);
				}

					// The result is a new array in the input order, containing only the matching
					// elements.
					int nb=v.size();
					rs=new PPRNLSStringIF [nb];

				v.copyInto(rs);
			}

			return rs;
		}


		// 2003/11/23 Filter on element of a PPRNLSStringArray
		//@param list           PPRNLSStringArray[]
		//@param filters        
		//@return       a table of PPRNLSStringArray (the element must contain at least one of String)
        public static PPRNLSStringArrayIF filterList(CATSession iSession, PPRNLSStringArrayIF list, string[] filters)
        {

            // With no filters, the same list instance is returned; otherwise a new
            // PPRNLSStringArray is built from the matching pairs.
            PPRNLSStringArrayIF rs = list;

            if (list != null && filters != null && filters.Length != 0)
            {

                java.util.Vector vi = new java.util.Vector();
                java.util.Vector vn = new java.util.Vector();

                PPRTextFilterServices tfs = new PPRTextFilterServices();
                bool match = false;
                int nbName = list.getNameCount();

                string name = null;

                for (int i = 0; i < nbName; i++)
                {
                    match = false;
                    for (int j = 0; !match && j < filters.Length; j++)
                    {
                        tfs.setFilter(filters[j]);
                        // Read inside the loop, so after the loop name holds the value for element
                        // i even when there are no filters.
                        name = list.getInternalName(i);
                        if (name != null)
                            match = tfs.matchFilter(name);
                    }

                    if (match)
                    {
                        // The internal and NLS vectors grow together, so index k refers to the
                        // same entry in both.
                        vi.addElement(name);
                        vn.addElement(list.getNLSName(iSession, i));
                    }
                    else
                        _trace.traceText("Non matching element = " + name);
                }

                rs = new PPRNLSStringArray(vi, vn);
            }

            return rs;
        }




		// getNLSString
		// Match input string with internal name or nls name as shortcut and returns the matching PPRNLSStringIF
		// if not found, returns null
		//@param list           PPRNLSStringIF[]
		//@param name           
		//@param searchMode     int
		//@return      PPRNLSStringIF
		public static PPRNLSStringIF getNLSString(CATSession iSession, PPRNLSStringIF[] list, string name, int searchMode) {

			PPRNLSStringIF rs=null;
			if(list!=null && name!=null)
			{
				// An unknown searchMode compares neither name, so nothing matches and the result
				// is null.
				bool compareInternalName = (searchMode==SEARCH_INTERNAL_NAME || searchMode==SEARCH_BOTH);
				bool compareNLSName = (searchMode==SEARCH_NLS_NAME || searchMode==SEARCH_BOTH);
				for(int i=0;i<list.Length;i++)
					if( list[i]!=null && ( (compareInternalName && String.Equals(name, list[i].getInternalName())) || (compareNLSName && String.Equals(name, list[i].getNLSName(iSession))) ) ){
						rs=list[i];
						break;
					}
			}
			return rs;
		}


		// getNLSName
		//@param list           PPRNLSStringIF[]
		//@param name           
		//@param searchMode     int
		//@return      string
        public static string getNLSName(CATSession iSession, PPRNLSStringIF[] list, string name, int searchMode) {
			PPRNLSStringIF nlss =getNLSString(iSession,list, name, searchMode);
            // Falls back to the input name when there is no match, so "unknown" comes back
            // unchanged.
            return (nlss != null) ? nlss.getNLSName(iSession) : name; 
		}


		// getNLSName
		//@param list           PPRNLSStringIF[]
		//@param name           
		//@return      string
        public static string getNLSName(CATSession iSession, PPRNLSStringIF[] list, string name)
        {
			return getNLSName(iSession,list, name, SEARCH_BOTH);
		}


		// getNLSStringIndex
		// gets the index of the PPRNLSString matching input string [internal or nls name] in the list
		// returns -1 if not found
		//@param list           PPRNLSStringArray
		//@param name           
		//@param searchMode     int
		//@return      int
        public static int getNLSStringIndex(CATSession iSession, PPRNLSStringArrayIF list, string name, int searchMode) {
			int index=-1;
			if(list!=null && name!=null)
			{
				bool compareInternalName = (searchMode==SEARCH_INTERNAL_NAME || searchMode==SEARCH_BOTH);
				bool compareNLSName = (searchMode==SEARCH_NLS_NAME || searchMode==SEARCH_BOTH);
				int nb=list.getNameCount();
				for(int i=0;i<nb;i++)
					if( (compareInternalName && String.Equals(name, list.getInternalName(i))) || (compareNLSName && String.Equals(name, list.getNLSName(iSession, i))) ){
						index=i;
						break;
					}
			}
			return index;
		}


		// getNLSString
		// Match input string with internal name or nls name as shortcut and returns the matching PPRNLSStringIF
		// if not found, returns null
		//@param list           PPRNLSStringArray
		//@param name           
		//@param searchMode     int
		//@return      PPRNLSStringIF
		public static PPRNLSStringIF getNLSString(CATSession iSession, PPRNLSStringArrayIF list, string name, int searchMode) {

			int index=getNLSStringIndex(iSession,list, name, searchMode);
			return index!=-1 ? new PPRNLSString(list.getInternalName(index), list.getNLSName(iSession, index)) : null;
		}


		// getNLSName
		//@param list           PPRNLSStringArray
		//@param name           
		//@param searchMode     int
		//@return      string
        public static string getNLSName(CATSession iSession, PPRNLSStringArrayIF list, string name, int searchMode)
        {

			int index=getNLSStringIndex(iSession,list, name, searchMode);
            string rs = index != -1 ? list.getNLSName(iSession, index) : name;
			// The match may have a null NLS name; in that case the input name is returned.
			return rs!=null ? rs : name; // null security
		}


		// getNLSName
		//@param list           PPRNLSStringArray
		//@param name           
		//@return      string
        public static string getNLSName(CATSession iSession, PPRNLSStringArrayIF list, string name)
        {

			return getNLSName(iSession, list, name, SEARCH_BOTH);
		}


		// getNLSStringAt
        //@param list           PPRNLSStringArray
		//@param index          
		//@return      PPRNLSStringIF
        public static PPRNLSStringIF getNLSStringAt(CATSession iSession, PPRNLSStringArrayIF list, int index)
        {

			// Only -1 gives null. Any other index is passed straight to the list, so it must be
			// inside 0..count-1.
			return index!=-1 ? new PPRNLSString(list.getInternalName(index), list.getNLSName(iSession, index)) : null;
		}

        // dumpNLSStrings
        public static void dumpNLSStrings(CATSession iSession, java.lang.StringBuffer sb, PPRNLSStringArrayIF s, bool dumpNls)
        {
            if ((sb != null) && (s != null))
            {
                int nb = s.getNameCount();
                // An empty array writes "[No elements]". Otherwise each entry reads
                // "[i,internal]", or "[i,internal,nls]" when dumpNls is set.
                if (nb == 0)
                    sb.append("[No elements]");
                for (int i = 0; i < nb; i++)
                {
                    sb.append("[" + i + "," + s.getInternalName(i));
                    if (dumpNls)
                        sb.append("," + s.getNLSName(iSession, i));
                    sb.append("]");
                }
            }
        }
	}
}
