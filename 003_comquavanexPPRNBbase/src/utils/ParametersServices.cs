using System;
using System.Collections;
using System.Linq;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils {
    //Services that allows to manipulate parameters. Parameters are stored in
    //Hashtable, and the string version separate each items with the parameter
    //separator (default is '&'), and seperate key and value with the set
	//separator (default is '=').
    public class ParametersServices
    {

        //Service that extract parameters from a string.
        //This method use the default parameter and set separator
        //@param params the data as a string
        //@return a hashtable of parameters
        public static java.util.Hashtable extractParameters(string @params) {

            // Splits on '&' and then on the first '=', so "a=b=c" gives key "a" and value "b=c".
            // Tokens with no '=' are dropped silently, and a repeated key keeps its last value.
            // Null input gives null.
            int index=-1;
			if(@params!=null)
			{
				java.util.Hashtable results=new java.util.Hashtable();
				java.util.StringTokenizer st=new java.util.StringTokenizer(@params,"&");
                while (st.hasMoreTokens())//boucle principale qui prend une a une les variables
				{
					string token=st.nextToken();
                    index = token.IndexOf('=');
					if(index!=-1)
						results.put(EncodeDecodeString.decode(token.Substring(0,index)),EncodeDecodeString.decode(token.Substring(index+1)));
				}
				return results;
			}
			return null;
		}

		// extractParameters
		//@param str  the param string
		//@param parameterSeparator  parameter separator
		//@param setSeparator  set separator
		//@return       Hashtable of parameter
        public static java.util.Hashtable extractParameters(string str,char parameterSeparator, char setSeparator) {

	        java.util.Hashtable results=null;

			if(str!=null)
			{
				results=new java.util.Hashtable();

                // The tokenizer skips empty tokens, so "a=1&&b=2" yields two entries.
                java.util.StringTokenizer st = new java.util.StringTokenizer(str, parameterSeparator.ToString());
                string token;

				int index=-1;
				while (st.hasMoreTokens())
				{
					token=st.nextToken();
					index=token.IndexOf(setSeparator);
					if(index!=-1)
						results.put(EncodeDecodeString.decode(token.Substring(0,index)),EncodeDecodeString.decode(token.Substring(index+1)));
					else
						Console.Error.WriteLine("Unknown parameter format:"+token+" in "+str);
				}
			}
			return results;
		} 

        //Convert a table of parameters into a string.
        //It use the default parameter and set separator (i.e '&'et '=')
        //@param table the table of parameter
        //@return the data as a string
        public static string convertToString(java.util.Hashtable table){
			return convertToString(table,'&','=');
		} 

        //convertToString
        //@param table Hashtable of parameters
        //@param parameterSeparator  parameter separator
        //@param setSeparator  set separator
        //@return       the string version of parameters
        public static string convertToString(java.util.Hashtable table, char parameterSeparator, char setSeparator)
        {
            //string to be returned
			java.lang.StringBuffer sb = null;

			if(table!=null)
			{
				sb=new java.lang.StringBuffer("");
				
				//variable which is going to traverse the HashTable
                Object ob_key = null;
                Object ob_value = null;
                java.util.Enumeration enumKey = table.keys();
				// traverse the HashTable
				while(enumKey.hasMoreElements())
				{
                    ob_key = enumKey.nextElement();

			
                    // Only string keys are written. A key whose value is missing or not a string
                    // is written with no set separator, so it reads back as a malformed token.
                    if ((ob_key != null) && (ob_key is string))
					{

						ob_value = table.get(ob_key);

                        if ((ob_value != null) && (ob_value is string))
						{
							// The separator goes before every pair except the first. Hashtable
							// order is not defined, so the pair order can change between runs.
							if(sb.length()>0)
								sb.append(parameterSeparator);
                            sb.append(EncodeDecodeString.encode((string)ob_key)).
                                append(setSeparator).
								append(EncodeDecodeString.encode((string)ob_value));
						}
						else
						{
							if(sb.length()>0)
								sb.append(parameterSeparator);
							sb.append(EncodeDecodeString.encode((string)(ob_key)));
						}
					}

				}
			}
			// A null table gives null, while an empty table gives "".
			return sb!=null ? sb.ToString() : null;
		}

	} 

}
