/*
 * Builds a small XML translate document in a DOM. The constructor makes an empty document, and one
 * init method adds the TranslateDocument root with Name, Id and Extension taken from the name, id
 * and type fields, plus a definition-specific part. The definition can be a URL, an OS-specific
 * path, Base64 stream data, or a DMU or Builder process with parameters; errorMessage puts an
 * error in its place. setMatrix adds a flattened matrix to an existing root, so it must follow one
 * of those calls. getXMLStream serialises the result.
 */
using System;
using com.ms.com;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.win32;
using com.quavanex.photon.accessor;
using com.quavanex.photon.maths;
using com.quavanex.photon.graphics;
using com.quavanex.photon.events;
using com.quavanex.photon.structures;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsydlg;
using com.quavanex.catjsystem.catjserr;
using com.quavanex.catjsystem.catjsymad;
using com.quavanex.catjsystem.catjsyutl;
using com.quavanex.catjsystem.catjsynot;
using com.quavanex.catjsystem.catjsylm;
using com.quavanex.catjsystem.catjsylmwn;
using com.quavanex.catjsystem.catjsylmutl;
using com.quavanex.catjsystem.catjsylmc5b;
using com.quavanex.catjsystem.catjsynro;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyvs3ccttraininterface;
using com.quavanex.catjsystem.catjsyhsc;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.xml;
using System.Runtime.CompilerServices;
using com.quavanex.xmlparser.xmlutils;
namespace com.quavanex.PPRNBbase.utils
{
	/// <summary>
	/// Logical Class which builds translate documents.
	/// </summary>
	
	public class UIDTranslateUtils01
	{
		/// <summary>
		/// These strings are written into DefinitionType; defType_URL and defType_Path also name
		/// the element that carries the location.
		/// </summary>
		public const System.String defType_Path = "Path";
		public const System.String defType_Stream = "Stream";
		public const System.String defType_DMU = "DMU";
		public const System.String defType_URL = "Url";
		// doc fields
		[JavaFlags(0)]
		public System.String name;
		[JavaFlags(0)]
		public System.String id;
		[JavaFlags(0)]
		public System.String type;
		
		/// <summary>
		/// These are candidate os strings; the init methods write whatever os string they receive,
		/// unchanged.
		/// </summary>
		public const System.String OS_UNIX = "UNIX";
		public const System.String OS_WINDOWS = "WINDOW";
		public const System.String OS_Default = "NONE";
		
		/// <summary>
		/// The DMU overloads write these as Process: the two-argument one uses Utility and
		/// initWithDefTypeBuilder uses Builder.
		/// </summary>
		public const System.String Utility_Process = "Utility";
		public const System.String Builder_Process = "Builder";

		/// <summary>
		/// Holds the last matrix passed to setMatrix; its XML form is built separately in rootnode.
		/// </summary>
		[JavaFlags(0)]
        public double[][] _matrix;
        [JavaFlags(0)]
		public org.w3c.dom.Document rootnode;
        
		
		/// <summary>
		/// Create a doc
		/// </summary>
		public UIDTranslateUtils01(System.String name, System.String id, System.String type)
		{
            // name, id and type are read only when an init method runs, so changing these fields
            // later does not alter elements already built.
            _matrix = null;
            rootnode = null;
            this.name = name;
			this.id = id;
			this.type = type;
			XMLReader tmp = new XMLReader();
			rootnode = tmp.newDocument();
		}
		
		/// <summary>
		/// Documents built this way record the literal "Not defined" as their Extension.
		/// </summary>
		public UIDTranslateUtils01(System.String name, System.String id):
            this(name, id, "Not defined"){}
        
		public virtual void  setMatrix(double[][] iMatrix)
		{
			_matrix = iMatrix;
			org.w3c.dom.Element docMatrix = (org.w3c.dom.Element)rootnode.getElementsByTagName("Matrix").item(0);
			if (docMatrix == null)
				docMatrix = rootnode.createElement("Matrix");
			java.lang.StringBuffer matbuf = new java.lang.StringBuffer();

            // Jsize is the row count, and Isize is the length of the shortest row, so longer rows
            // are cut. A null matrix throws here.
            int Jsize = iMatrix.Length;
		    int Isize = 0;
            for(int j = 0 ; j < Jsize ; j++)
            {
		        if (j == 0)
		            Isize = iMatrix[j].Length;
		        else
		            if (iMatrix[j].Length < Isize)
		                Isize = iMatrix[j].Length;
            }
   
			// Values are written row after row with a semicolon between every pair, across rows
			// too. For {{1,2,3},{4,5}} two columns are kept, giving "1.0;2.0;4.0;5.0" in
			// StringBuffer's double format. An empty matrix gives an empty value.
			for(int j = 0 ; j < Jsize ; j++)
			{
				for(int i = 0 ; i < Isize ; i++)
				{
					matbuf.append(iMatrix [j] [i]);
					if ( i < Isize -1 )
						matbuf.append(";");
				}
				if (j < Jsize -1) 
					matbuf.append(";");
			}
			Console.Out.WriteLine("iMatrix="+matbuf.ToString());
			docMatrix.setAttribute("value",matbuf.ToString());
			// This throws when no TranslateDocument exists yet. An existing Matrix element is
			// reused, and appending it again moves it to the end of the root.
			rootnode.getElementsByTagName("TranslateDocument").item(0).appendChild(docMatrix);
		}
		
		/// <summary>
		/// Init a doc with DefinitionType type='Url'
		/// </summary>
		public virtual void  initWithDefTypeUrl(System.String url)
		{
			// Each init method and errorMessage appends a document element to rootnode. A DOM
			// document accepts only one, so each instance takes a single such call.
			org.w3c.dom.Element translateDoc = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element Name = rootnode.createElement("Name");
			org.w3c.dom.Element Id = rootnode.createElement("Id");
			org.w3c.dom.Element Ext = rootnode.createElement("Extension");
            org.w3c.dom.Element DefType = rootnode.createElement("DefinitionType");
            org.w3c.dom.Element Url = rootnode.createElement(defType_URL);
            rootnode.appendChild(translateDoc);
            // The append order fixes the output order: Name, Id, Extension, DefinitionType, then
            // Url.
            translateDoc.setAttribute("Version", "0.1");
            translateDoc.appendChild(Name);
            translateDoc.appendChild(Id);
            translateDoc.appendChild(Ext);
            translateDoc.appendChild(DefType);
            translateDoc.appendChild(Url);
            Name.setAttribute("value",  name);
			Id.setAttribute("value",  id);
			Ext.setAttribute("value",  type);
            DefType.setAttribute("value",  defType_URL);
            Url.setAttribute("value",  url);
		}
		
		
		/// <summary>
		/// Init a doc with DefinitionType type='Path'
		/// </summary>
		public virtual void  initWithDefTypePath(System.String os, System.String path)
		{
			org.w3c.dom.Element translateDoc = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element Name = rootnode.createElement("Name");
			org.w3c.dom.Element Id = rootnode.createElement("Id");
			org.w3c.dom.Element Ext = rootnode.createElement("Extension");
			org.w3c.dom.Element DefType = rootnode.createElement("DefinitionType");
            org.w3c.dom.Element OS = rootnode.createElement("OS");
            org.w3c.dom.Element Path = rootnode.createElement(defType_Path);
            rootnode.appendChild(translateDoc);
            translateDoc.setAttribute("Version", "0.1");
            translateDoc.appendChild(Name);
            translateDoc.appendChild(Id);
            translateDoc.appendChild(Ext);
            translateDoc.appendChild(DefType);
            translateDoc.appendChild(OS);
            translateDoc.appendChild(Path);
            Name.setAttribute("value",  name);
			Id.setAttribute("value",  id);
			Ext.setAttribute("value",  type);
            DefType.setAttribute("value",  defType_Path);
            OS.setAttribute("value",  os);
            Path.setAttribute("value",  path);
		}
		
		
		/// <summary>
		/// Init a doc with DefinitionType type='Stream'
		/// </summary>
		public virtual void  initWithDefTypeStream(System.SByte[] datas)
		{
			org.w3c.dom.Element translateDoc = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element Name = rootnode.createElement("Name");
			org.w3c.dom.Element Id = rootnode.createElement("Id");
			org.w3c.dom.Element Ext = rootnode.createElement("Extension");
			org.w3c.dom.Element DefType = rootnode.createElement("DefinitionType");
            org.w3c.dom.Element Data = rootnode.createElement("Data");
            rootnode.appendChild(translateDoc);
            translateDoc.setAttribute("Version", "0.1");
            translateDoc.appendChild(Name);
            translateDoc.appendChild(Id);
            translateDoc.appendChild(Ext);
            translateDoc.appendChild(DefType);
            translateDoc.appendChild(Data);
            Name.setAttribute("value",  name);
			Id.setAttribute("value",  id);
			Ext.setAttribute("value",  type);
            DefType.setAttribute("value",  defType_Stream);
            // Raw bytes are stored as Base64 text in the Data value attribute.
            Data.setAttribute("value",  CATBase64Utils.encode(datas));
		}
		public virtual void  initWithDefTypeDMU(String iOs, String iProcessID, java.util.Hashtable iParams)
		{
			// This records neither a temporary file nor its extension.
			initWithDefTypeDMU(iOs, iProcessID, iParams, null, null);
		}
		/// <summary>
		/// Init a doc with DefinitionType type='DMU'
		/// </summary>
		public virtual void  initWithDefTypeDMU(System.String iOs, System.String iProcessID, java.util.Hashtable iParams, String iTmpFile, String iExtFile)
		{
			org.w3c.dom.Element translateDoc = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element Name = rootnode.createElement("Name");
			org.w3c.dom.Element Id = rootnode.createElement("Id");
			org.w3c.dom.Element Ext = rootnode.createElement("Extension");
			org.w3c.dom.Element DefType = rootnode.createElement("DefinitionType");
            org.w3c.dom.Element OS = rootnode.createElement("OS");

            org.w3c.dom.Element Process = rootnode.createElement("Process");

            
            rootnode.appendChild(translateDoc);
            translateDoc.setAttribute("Version", "0.1");
            translateDoc.appendChild(Name);
            translateDoc.appendChild(Id);
            translateDoc.appendChild(Ext);
            translateDoc.appendChild(DefType);
            translateDoc.appendChild(OS);
            translateDoc.appendChild(Process);
            
            Name.setAttribute("value",  name);
			Id.setAttribute("value",  id);
			Ext.setAttribute("value",  type);
            DefType.setAttribute("value",  defType_DMU);
            OS.setAttribute("value",  iOs);


            Process.setAttribute("value",  iProcessID);
            
            // Parameters is always written, even when the table is empty and no temporary file is
            // given.
            org.w3c.dom.Element pEle = rootnode.createElement("Parameters");
            translateDoc.appendChild(pEle);

            
            // The temporary file path is stored as element text rather than a value attribute. Its
            // extension becomes an attribute only when one is given.
            if(iTmpFile != null)
            {
                org.w3c.dom.Element p2Ele = rootnode.createElement("TemporaryFile");
                Console.Out.WriteLine(new java.lang.StringBuffer("extension=").append(iExtFile).ToString());
                if(iExtFile != null)
                    p2Ele.setAttribute("extension",iExtFile);
                org.w3c.dom.Text textE = rootnode.createTextNode(iTmpFile);
                p2Ele.appendChild(textE);
                pEle.appendChild(p2Ele);
            }
            
            
            // A null table throws here. Every entry becomes a Parameter element with name and
            // value attributes, in the table's enumeration order.
            java.util.Enumeration iterate = iParams.keys();
            while(iterate.hasMoreElements())
            {
                System.String key = (System.String) iterate.nextElement();
                System.String valString = (System.String) iParams.get(key);    
                org.w3c.dom.Element p3Ele = rootnode.createElement("Parameter");
                if (key != null)
                    p3Ele.setAttribute("name", key);
                if (valString != null)
                    p3Ele.setAttribute("value", valString);
                pEle.appendChild(p3Ele);
            }
		}
		public virtual void  initWithDefTypeDMU(System.String os, java.util.Hashtable @params)
		{
			// This builds the same DMU document with Process "Utility" and no temporary file.
			initWithDefTypeDMU(os, Utility_Process, @params, null, null);
		}

        public virtual void  initWithDefTypeBuilder(System.String iOs,java.util.Hashtable iParams, String iTempFile, String iExtFile)
        {
            // Builder documents differ from DMU ones only by Process "Builder" and the optional
            // TemporaryFile entry.
            initWithDefTypeDMU(iOs, Builder_Process, iParams, iTempFile, iExtFile);
        }

		public virtual void  errorMessage(System.String iMessageID, System.String iMessageLabel)
		{
			org.w3c.dom.Element translateDoc = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element Name = rootnode.createElement("Name");
			org.w3c.dom.Element Id = rootnode.createElement("Id");
			org.w3c.dom.Element Ext = rootnode.createElement("Extension");
            // An ErrorMessage element takes the place of DefinitionType and carries the message ID
            // and label as attributes instead of a value.
            org.w3c.dom.Element DefType = rootnode.createElement("ErrorMessage");
            rootnode.appendChild(translateDoc);
            translateDoc.setAttribute("Version", "0.1");
            translateDoc.appendChild(Name);
            translateDoc.appendChild(Id);
            translateDoc.appendChild(Ext);
            translateDoc.appendChild(DefType);
            Name.setAttribute("value",  name);
			Id.setAttribute("value",  id);
			Ext.setAttribute("value",  type);
            DefType.setAttribute("MessageID",  iMessageID);
            DefType.setAttribute("MessageLabel",  iMessageLabel);
		}

		/// <summary>
		/// The document built by the init method, as XML text.
		/// </summary>
		public virtual System.String getXMLStream()
		{
			// The whole DOM, including any matrix, is written into memory and returned as a string
			// decoded with the platform's default charset.
			java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(os);
			writer.print(rootnode);
			return os.ToString();
		}
	}
}
