/*
 * Loads navigator settings into the JVM system properties and builds a registry of adapter
 * definitions, one for each ".XMLAdapter" file found under the install path. init must run first.
 * It merges two properties files, sets DocsJavaPath, then calls initAdapters, which fills
 * _adapters (name to definition) and _orderedAdapters (names with "Workspace" first). Most public
 * queries pass a session and an adapter name through getAuthorizedAdapterAccessDefinition, which
 * combines the configured-adapter list, checkAdapter and the portal check before returning
 * per-adapter data. Each nested PPRAdapterAccessDefinition parses its XML once and answers widget,
 * command, implementation-property and portal questions from the maps it built.
 */
using System;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;

namespace com.quavanex.PPRNBbase.server
{
	// 
	// * CATPPRNavServer is the secondary server used to manage the adapters of PPR-N.
	// 
	public partial class CATPPRNavServer : CATServer
	{
		/// <summary>
		/// Steps run in a fixed order: both properties files, then DocsJavaPath, then initAdapters.
		/// A failed properties read is only reported and does not stop adapter loading.
		/// </summary>
		public override void  init(CATEnvironment iEnv)
		{
			_trace.traceText("Init CATPPRNavServer");
			
			// java.lang.System.getProperties returns the live system properties object, so each
			// put below changes the system properties themselves.
			Properties properties = java.lang.System.getProperties();

			string separator = java.lang.System.getProperty("file.separator");
			string fileBase = "pprnavigator" + separator + "PPRNavEnvironment.properties";
			Hashtable env;
			
			try
			{
				// Every key in the file is written over any existing system property with the same
				// key, and keys from the second file overwrite those from the first.
				env = new JExtProperties(iEnv, fileBase, null);
				for (Enumeration e = env.keys(); e.hasMoreElements(); )
				{
					object p = e.nextElement();
					properties.put(p, env.get(p));
				}
			}
			catch (java.io.IOException)
			{
				// A missing file is only reported, here on the console and for the second file in
				// the trace, and init continues with the properties it already has.
				Console.WriteLine("File " + fileBase + " not found");
			}
			
			fileBase = "pprnavigator" + separator + "Env3dcomNavigator.properties";
			
			try
			{
				env = new JExtProperties(iEnv, fileBase, null);
				for (Enumeration e = env.keys(); e.hasMoreElements(); )
				{
					object p = e.nextElement();
					properties.put(p, env.get(p));
				}
			}
			catch (java.io.IOException)
			{
				_trace.traceText("File " + fileBase + " not found");
			}
			
			// When getValue returns the "" default, the tokenizer below yields no tokens and
			// DocsJavaPath is set to an empty string.
			string catpath = iEnv.getValue("CATInstallPath", "");
			_trace.traceText("CATPPRNavServer [CATInstallPath]=" +catpath);
			
			if (catpath != null)
			{
				
				// Each ";"-separated install root gets "//docs//java" appended, and the results
				// are joined again with ";". For "C:/a;C:/b" the value becomes
				// "C:/a//docs//java;C:/b//docs//java".
				StringTokenizer str = new StringTokenizer(catpath, ";");
				int tokenCount = str.countTokens();
				java.lang.StringBuffer pathDoc = new java.lang.StringBuffer("");
				for (int i = 0; i < tokenCount; i++)
				{
					string temp = str.nextToken();
					// Only the first token is written without a leading ";", so the joined value
					// never starts with a separator.
					if (i == 0)
					{
						pathDoc.append(temp);
						pathDoc.append("//docs//java");
					}
					else
					{
						pathDoc.append(";");
						pathDoc.append(temp);
						pathDoc.append("//docs//java");
					}
				}
				
				_trace.traceText("CATPPRNavServer [DocsJavaPath]=" + pathDoc.ToString());
				properties.put("DocsJavaPath", pathDoc.ToString());
				
			}
			else
				java.lang.System.setProperties(properties);
			
			// initAdapters reads CATInstallPath again with a null default, so adapter loading can
			// fail on its own even after the properties steps succeed.
			initAdapters(iEnv);
		}

		private void  initAdapters(CATEnvironment iEnv)
		{
			// _adapters is replaced before the path check. An early return leaves an empty map,
			// while _orderedAdapters keeps its earlier value (null after the constructor), and
			// getAdapterList then returns null.
			_adapters = new Hashtable();

            string catInstallPath = iEnv.getValue("CATInstallPath", null);

			if (catInstallPath == null)
			{
				Console.Error.WriteLine("CATPPRNavServer: Parameter " + "CATInstallPath" + " not set in environment, init failed.");
				return ;
			}
			// Each name found is handed to the definition constructor, which builds the full path
			// as resources/pprregistry/access/<name>.XMLAdapter.
			string[] fileNames = CATUtilities.searchFileNames(catInstallPath, "resources/pprregistry/access", ".XMLAdapter");

			PPRAdapterAccessDefinition def = null;
			string name = null;
			for (int i = 0; i < fileNames.Length; i++)
			{
				if (_trace.isTracing(1))
					_trace.traceText("CATPPRNavServer.initAdapters adapters[" + i + "]=" + fileNames[i]);
				// A definition is built even when its XML fails to parse. It then keeps the file
				// name as its name and holds no widgets, but it is still registered.
				def = new PPRAdapterAccessDefinition(this, iEnv, fileNames[i]);
				name = def.getName();
				// The key is the Name attribute when one is present. A second file with the same
				// name replaces the first in the map.
				if (name != null)
					_adapters.put(name, def);
			}
			
			// "Workspace" (matched case-sensitively) is moved to index 0, and every other name
			// keeps the Hashtable's key enumeration order. For example, keys enumerated as B,
			// Workspace, A give [Workspace, B, A].
			Vector v = new Vector(_adapters.size());

			Enumeration e = _adapters.keys();
			while (e.hasMoreElements())
			{
				name = (System.String) e.nextElement();


				if (System.String.Compare("Workspace", name, false) == 0)
					v.insertElementAt(name, 0);
				else
					v.addElement(name);
			}

            _orderedAdapters = new string[v.size()];
			v.copyInto(_orderedAdapters);
		}
		
		
		
		/// <summary>
		/// Reports success only when a session is given; the adapter name has no effect on the
		/// result.
		/// </summary>
		private bool checkAdapterLicense(CATSession iSession, System.String iAdapter)
		{
			bool success = false;
			
			if (iSession == null)
				Console.Error.WriteLine("CATPPRNavServer.checkAdapterLicense CATSession is null");
			else
				success = true;

			return success;
		}
		
		public virtual bool checkAdapter(CATSession iSession, System.String iAdapter)
		{
			bool success = checkAdapterLicense(iSession, iAdapter);
			
			// Only the "Collaboration" adapter has an extra condition: the CMYServicesSAStarter
			// server must exist for the session's environment and report CATSERVER_UP.
			if (success && System.String.Compare("Collaboration", iAdapter, false) == 0)
			{
				CATServer cmyserver = CATServerManager.getServer(iSession.getEnv(), "CMYServicesSAStarter");
				success = (cmyserver != null) && (cmyserver.getServerStatus() == CATSERVER_UP);
				if (_trace.isTracing(1))
					_trace.traceText("CATPPRNavServer.checkAdapter(" + iAdapter + ") CATServer CMYServicesSAStarter up !");
			}
			
			return success;
		}
		
		/// <summary>
		/// These four names are reachable through getAuthorizedAdapterAccessDefinition without
		/// being configured or passing checkAdapter, and getAdapterList leaves them out. Matching
		/// is case-sensitive, and a null name gives false.
		/// </summary>
		public static bool isInnerAdapter(System.String iAdapter)
		{
			return (System.String.Compare("QueryAdapter", iAdapter, false) == 0 || System.String.Compare("CATSetting", iAdapter, false) == 0
			        || System.String.Compare("wec", iAdapter, false) == 0 || System.String.Compare("RELNAVSESSION", iAdapter, false) == 0);
		}

		/// <summary>
		/// Returns the definition only when the name is an inner adapter, or is configured for the
		/// session and passes checkAdapter, and the portal check also passes. Otherwise it returns
		/// null.
		/// </summary>
		private PPRAdapterAccessDefinition getAuthorizedAdapterAccessDefinition(CATSession iSession, System.String iAdapter, Vector iConfiguredAdapters)
		{
			PPRAdapterAccessDefinition def = null;
			bool success = (_adapters != null) && (iAdapter != null);
			// The single & evaluates both operands, so the configured-list and checkAdapter tests
			// still run when _adapters or the name is null. The result is false in that case.
			success = success & (isInnerAdapter(iAdapter) || ((iConfiguredAdapters != null) && iConfiguredAdapters.contains(iAdapter) && checkAdapter(iSession, iAdapter)));
			if (success)
			{
				def = (PPRAdapterAccessDefinition) _adapters.get(iAdapter);
				// def is null when the name is authorized but was never loaded; it stays null.
				if (def != null && !checkPortalVisibility(iSession, def))
					def = null;
			}

			return def;
		}
		
		/// <summary>
		/// The portal filter applies only when a session manager exists, bit 1 of its session type
		/// is set, and a current portal is known. In every other case the adapter counts as
		/// visible.
		/// </summary>
		private bool checkPortalVisibility(CATSession iSession, PPRAdapterAccessDefinition iDef)
		{
			bool success = false;
			CATSessionManager sessionManager = CATSessionManager.getSessionManager(iSession);
			if ((sessionManager != null) && ((sessionManager.getSessionType() & 1) != 0))
			{
				System.String currentPortal = PPRPortalServices.getCurrentPortal(iSession);
				if (currentPortal != null)
				{
					Enumeration e = iDef.getSupportedPortals();
					// portalSupport stays true only when the definition lists no portals, so an
					// adapter without Portal entries is visible in every portal.
					bool portalSupport = true;
					
					if (e != null)
					{
						// With portals [A, B] and current portal B, the loop skips A and matches
						// B. With current portal C, nothing matches and portalSupport is already
						// false, so the result is false.
						while (e.hasMoreElements())
						{
							portalSupport = false;
							if (System.String.Compare(currentPortal, (System.String) e.nextElement(), false) == 0)
							{
								success = true;
								break;
							}
						}
					}

					if (portalSupport)
						success = true;
				}
				else
					success = true;
			}
			else
				success = true;
			
			return success;
		}

		/// <summary>
		/// Returns the field itself, so a caller that writes into the array changes the order every
		/// later query sees. The value is null before init runs.
		/// </summary>
		public virtual string[] getRawAdapters(CATSession iSession)
		{
			return _orderedAdapters;
		}

		/// <summary>
		/// Lists configured adapters that pass checkAdapter and are not inner adapters, in
		/// _orderedAdapters order. Unlike the widget queries, it applies no portal check.
		/// </summary>
		public virtual Enumeration getAdapterList(CATSession iSession)
		{
			Enumeration ret = null;
			
			if (_orderedAdapters != null)
			{
				Vector v = new Vector();
				Vector configuredAdapters = getConfiguredAdapterList(iSession);
                
				for (int i = 0; i < _orderedAdapters.Length; i++)
					if (configuredAdapters.contains(_orderedAdapters[i]) && this.checkAdapter(iSession, _orderedAdapters[i]) && !isInnerAdapter(_orderedAdapters[i]))
							v.addElement(_orderedAdapters[i]);
				
				ret = v.elements();
			}
			
			return ret;
		}
		
		public virtual bool isWidgetSupported(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType)
		{
			bool success = false;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			// An adapter that is not authorized, is unknown or is hidden by its portals gives
			// false, the same result as an adapter that lacks the widget.
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			if (def != null)
				success = def.supportsWidgetId(iSession, iWidgetId, iAdapter, iEnvironment, iType);
			
			return success;
		}
		
		public virtual string getCommandForWidget(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType)
		{
			string command = null;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			// The command comes either from the stored string or from the adapter's factory for
			// this environment and type.
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			if (def != null)
				command = def.getCommandForWidgetId(iSession, iWidgetId, iAdapter, iEnvironment, iType);
			
			return command;
		}

		/// <summary>
		/// Names and localized names are collected in parallel vectors in adapter order. The widget
		/// test here only checks that the Id was registered and ignores factory conditions. With no
		/// widget id or no loaded adapters, an empty array is returned instead of null.
		/// </summary>
		public virtual PPRNLSStringArrayIF getAdaptersSupportingAccessWidget(CATSession iSession, System.String iAccessWidgetID)
		{
			PPRNLSStringArrayIF res = null;
			
			if (_orderedAdapters != null && iAccessWidgetID != null)
			{
				PPRAdapterAccessDefinition def;
				Vector names = new Vector();
				Vector nlsNames = new Vector();
				Vector configuredAdapters = getConfiguredAdapterList(iSession);
				for (int i = 0; i < _orderedAdapters.Length; i++)
				{
					def = getAuthorizedAdapterAccessDefinition(iSession, _orderedAdapters[i], configuredAdapters);
					if (def != null && def.supportsWidgetId(iAccessWidgetID))
					{
						names.addElement(def.getName());
						nlsNames.addElement(def.getNLSName(iSession));
					}
				}
				
				res = new PPRNLSStringArray(names, nlsNames);
			}
			
			return res != null?res:new PPRNLSStringArray(new string[0]);
		}

		/// <summary>
		/// Unlike most queries, this looks the adapter up directly, with no configuration, license
		/// or portal check.
		/// </summary>
		public virtual string getMessageCatalogNameForAdapter(CATSession iSession, System.String iAdapter)
		{
			System.String res = null;
			if (_adapters != null && iAdapter != null)
			{
				PPRAdapterAccessDefinition def = (PPRAdapterAccessDefinition) _adapters.get(iAdapter);
				if (def != null)
					res = def.getMsgCatalogName();
			}
			return res;
		}
		public virtual string getImplPropertyForAdapter(CATSession iSession, System.String iAdapter, System.String iImplId)
		{
			string property = null;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			// Returns null when the adapter is not authorized or its definition has no Impl entry
			// with that id.
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			if (def != null)
				property = def.getImplProperty(iImplId);
			
			return property;
		}
		
		/// <summary>
		/// A null or empty filter array means no filtering on that side, and null entries inside
		/// the arrays are dropped.
		/// </summary>
		public virtual PPRNLSStringArrayIF getAdaptersSupportingAccessWidgets(CATSession iSession, System.String[] supportedAccessWidgetIDs, System.String[] excludedAccessWidgetIDs)
		{
			Vector names = new Vector();
			Vector nlsNames = new Vector();
			
			Vector supportedAccessWidgetIDsV = null;
			int i;
			if (supportedAccessWidgetIDs != null && supportedAccessWidgetIDs.Length > 0)
			{
				supportedAccessWidgetIDsV = new Vector(supportedAccessWidgetIDs.Length);
				for (i = 0; i < supportedAccessWidgetIDs.Length; i++)
					if (supportedAccessWidgetIDs[i] != null)
						supportedAccessWidgetIDsV.addElement(supportedAccessWidgetIDs[i]);
			}
			
			Vector excludedAccessWidgetIDsV = null;
			if (excludedAccessWidgetIDs != null && excludedAccessWidgetIDs.Length > 0)
			{
				excludedAccessWidgetIDsV = new Vector(excludedAccessWidgetIDs.Length);
				for (i = 0; i < excludedAccessWidgetIDs.Length; i++)
					if (excludedAccessWidgetIDs[i] != null)
						excludedAccessWidgetIDsV.addElement(excludedAccessWidgetIDs[i]);
			}
			
			PPRAdapterAccessDefinition def = null;
			string[] supportedWidgets = null;
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			for (i = 0; i < _orderedAdapters.Length; i++)
			{
				def = getAuthorizedAdapterAccessDefinition(iSession, _orderedAdapters[i], configuredAdapters);
				if (def != null)
				{
					supportedWidgets = def.getSupportedWidgetIds();
					
					if (supportedWidgets != null)
					{
						
						// An adapter is listed once, as soon as one of its widgets is in the
						// supported set (any widget if there is no set) and not in the excluded
						// set. For example, with supported {Search}, excluded {Properties} and
						// widgets [Properties, Search], Properties fails the exclusion, Search
						// passes, and the adapter is added before the loop breaks.
						for (int j = 0; j < supportedWidgets.Length; j++)
							if (((supportedAccessWidgetIDsV == null) || ((supportedAccessWidgetIDsV != null) && supportedAccessWidgetIDsV.contains(supportedWidgets[j]))))
								if (((excludedAccessWidgetIDsV == null) || ((excludedAccessWidgetIDsV != null) && (!(excludedAccessWidgetIDsV.contains(supportedWidgets[j]))))))
								{
									names.addElement(def.getName());
									nlsNames.addElement(def.getNLSName(iSession));
									break; // for j
								}
					}
				}
			}
			
			return new PPRNLSStringArray(names, nlsNames);
		}
		
		/// <summary>
		/// Returns the adapter's widgets in XML order without any environment or type test, and
		/// never returns null.
		/// </summary>
		public virtual string[] getSupportedAccessWidgets(CATSession iSession, System.String iAdapter)
		{
			string[] list = null;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			if (def != null)
				list = def.getSupportedWidgetIds();
			
			return list != null?list:new string[0];
		}
		
		//to avoid those who do not support environment/type
		public virtual string[] getSupportedAccessWidgets(CATSession iSession, string iAdapter, string iEnvironment, string iType)
		{
			string[] list = null;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			// The definition returns null when no widget passes its factory test, and that null
			// becomes an empty array below.
			if (def != null)
				list = def.getSupportedWidgetIds(iSession, iAdapter, iEnvironment, iType);
			
			return list != null?list:new string[0];
		}
		
		public virtual Hashtable getSupportedAccessWidgetsWithCommand(CATSession iSession, System.String iAdapter)
		{
			Hashtable list = null;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			// Stored values are returned unresolved, so factory objects appear here instead of
			// command strings. An unauthorized adapter gives an empty table.
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			if (def != null)
				list = def.getSupportedWidgetIdsWithCommand();
			
			return list != null?list:new Hashtable();
		}
		public virtual Hashtable getSupportedAccessWidgetsWithCommand(CATSession iSession, System.String iAdapter, string iEnvironment, string iType)
		{
			Hashtable list = null;
			
			Vector configuredAdapters = getConfiguredAdapterList(iSession);
			
			PPRAdapterAccessDefinition def = getAuthorizedAdapterAccessDefinition(iSession, iAdapter, configuredAdapters);
			// Here factory entries are resolved into command strings for the given environment and
			// type.
			if (def != null)
				list = def.getSupportedWidgetIdsWithCommand(iSession, iAdapter, iEnvironment, iType);
			
			return list != null?list:new Hashtable();
		}
		/// <summary>
		/// Looks the adapter up with no authorization and returns the last SettingsLayout element
		/// of its XML, or null.
		/// </summary>
		public virtual CATXMLNode getSettingsLayout(CATSession iSession, System.String iAdapter)
		{
			CATXMLNode layout = null;
			
            PPRAdapterAccessDefinition def = (PPRAdapterAccessDefinition)_adapters.get(iAdapter);

			if (def != null)
				layout = def.getSettingsLayout();
			
			return layout;
		}
		public virtual Enumeration getSupportedPortals(CATSession iSession, System.String iAdapter)
		{
			Enumeration ret = null;
			
            // No authorization is applied. The result is null for an unknown adapter or one whose
            // XML failed to parse.
            PPRAdapterAccessDefinition def = (PPRAdapterAccessDefinition)_adapters.get(iAdapter);
			
			if (def != null)
				ret = def.getSupportedPortals();
			
			return ret;
		}


		public override void  destroy()
		{
		}
		
		/// <summary>
		/// Both fields stay null until init runs initAdapters.
		/// </summary>
		public CATPPRNavServer()
		{
			_adapters = null;
			_orderedAdapters = null;
		}
		
		
		private partial class PPRAdapterAccessDefinition
		{
			
			/// <summary>
			/// Parses the adapter XML once. If parsing fails, every collection stays null and _name
			/// keeps iName, so the getters below return null, empty or false answers.
			/// </summary>
			public PPRAdapterAccessDefinition(CATPPRNavServer enclosingInstance, CATEnvironment iEnv, string iName)
			{
				InitBlock(enclosingInstance);
				_description = null;
				_name = null;
				_msgCatalogName = null;
				_widget2command = null;
				_implPties = null;
				_settingsLayout = null;
				_supportedPortals = null;
				_orderedWidgets = null;
				
				PPRAdapterAccessDefinition thisPtr = this;
				
				_name = iName;
				
				java.io.File file = CATUtilities.searchFile(iEnv.getValue("CATInstallPath", null), "resources/pprregistry/access/" + iName + ".XMLAdapter");
				CATXMLNode node = CATXMLNode.createNode(file);
				if (node == null)
					Console.Error.WriteLine("CATPPRNavServer: Failed to parse adapter description file : " + file);
				else
				{
					_description = node.getAttr("Description", null);
					// The Name attribute, when present, replaces the file-derived name passed in.
					_name = node.getAttr("Name", iName);
					_msgCatalogName = node.getAttr("MsgCatalog", null);
					_widget2command = new Hashtable();
					_implPties = new Hashtable();
					_supportedPortals = new Vector();
					_orderedWidgets = new Vector();
					CATXMLNode child;
					
					// Children are handled by tag. Unknown tags are ignored, and a later
					// SettingsLayout replaces an earlier one.
					for (Enumeration e = ((CATXmlDefaultNode) node).getChildren(); e.hasMoreElements(); )
					{
						child = (CATXMLNode) e.nextElement();
						if (child.tagIs("Widget"))
							thisPtr.addWidget(child);
						else if (child.tagIs("Impl"))
							thisPtr.addImplPty(child);
						else if (child.tagIs("SettingsLayout"))
							_settingsLayout = child;
						else if (child.tagIs("Portal"))
							thisPtr.addPortal(child);
					}
				}
			}
			
			/// <summary>
			/// A widget is registered only when it has an Id and IsSupported parses as true
			/// (Boolean.valueOf ignores case). Its command is the Command attribute, or else a
			/// factory command, or else a built-in default for four known ids.
			/// </summary>
			private void  addWidget(CATXMLNode node)
			{
				PPRAdapterAccessDefinition thisPtr = this;
				
				System.String id = node.getAttr("Id", null);
				if (id != null)
					if (java.lang.Boolean.valueOf(node.getAttr("IsSupported", "false")).booleanValue())
					{
						object command = node.getAttr("Command", null);
						if (command == null)
							command = thisPtr.getFactoryCommand(node);
						if (command == null)
							if (System.String.Compare("QuickSearch", id, false) == 0)
								command = "QuickSearch";
							else if (System.String.Compare("SimpleSearch", id, false) == 0)
								command = "PPRSimpleCriteria";
							else if (System.String.Compare("AdvancedSearch", id, false) == 0)
								command = "PPRAdvancedCriteria";
							else if (System.String.Compare("Properties", id, false) == 0)
								command = "pprObjectProperties";
						
						// A widget left without a command is not registered. A repeated Id
						// replaces the stored command and is appended again to _orderedWidgets.
						if (command != null)
						{
							_widget2command.put(id, command);
							_orderedWidgets.addElement(id);
						}
					}
			}
			private void  addImplPty(CATXMLNode node)
			{
				System.String id = node.getAttr("Id", null);
				System.String value_Renamed = node.getAttr("Value", null);
				// Both Id and Value are required, and an entry missing either is ignored.
				if (id != null && value_Renamed != null)
				{
					_implPties.put(id, value_Renamed);
					
					// A GraphWalker entry also sets nodefactory and expansioncontroller, replacing
					// earlier entries under those keys. A later Impl with one of those ids
					// replaces them in turn.
					if (System.String.Compare(id, "GraphWalker", false) == 0)
					{
						_implPties.put("nodefactory", "com.quavanex.PPRNCUINavigatorBridge.relnav.impl.GraphWalkerNodeFactory");
						_implPties.put("expansioncontroller", "com.quavanex.PPRNCUINavigatorBridge.relnav.impl.GraphWalkerExpansionController");
					}
				}
			}
			/// <summary>
			/// Portal ids are kept in XML order, and only those whose IsSupported parses as true
			/// are added.
			/// </summary>
			private void  addPortal(CATXMLNode node)
			{
				System.String id = node.getAttr("Id", null);
				if (id != null)
					if (java.lang.Boolean.valueOf(node.getAttr("IsSupported", "false")).booleanValue())
						_supportedPortals.addElement(id);
			}
			
			public virtual string getDescription()
			{
				return _description;
			}
			
			public virtual string getMsgCatalogName()
			{
				return _msgCatalogName;
			}
			
			public virtual string getName()
			{
				return _name;
			}
			
			/// <summary>
			/// Looks up the "Adapter" key in the adapter's message catalog. It falls back to the
			/// raw name when there is no session, no catalog name, no catalog or no entry.
			/// </summary>
			public virtual string getNLSName(CATSession iSession)
			{
				string nlsName = _name;
				if (iSession != null && _msgCatalogName != null)
				{
					CATMessageCatalog catalog = iSession.getMessageCatalog();
					nlsName = (catalog != null)?catalog.get(_msgCatalogName, "Adapter"):null;
					if (nlsName == null)
						nlsName = _name;
				}
				return nlsName;
			}
			
			/// <summary>
			/// Returns a new array, so callers can change it without touching _orderedWidgets. The
			/// result is null only after a parse failure.
			/// </summary>
			public virtual string[] getSupportedWidgetIds()
			{
				string[] list = null;
				if (_orderedWidgets != null)
				{
					int vectSize = _orderedWidgets.size();
					list = new string[vectSize];
					_orderedWidgets.copyInto(list);
				}
				
				return list;
			}
			
			/// <summary>
			/// String commands always count, and factory commands count only when the factory
			/// accepts the session, environment and type. The order follows _orderedWidgets, and
			/// null is returned instead of an empty array.
			/// </summary>
			public virtual string[] getSupportedWidgetIds(CATSession iSession, System.String iAdapter, System.String iEnvironment, System.String iType)
			{
				string[] list = null;
				object cmdPty;
				if (_widget2command != null && _orderedWidgets != null)
				{
					Vector v = new Vector();
					string id;
					Enumeration e = _orderedWidgets.elements();
					while (e.hasMoreElements())
					{
						id = (System.String) e.nextElement();
						cmdPty = _widget2command.get(id);
						if (cmdPty != null)
							if (cmdPty is string)
								v.addElement((System.String) id);
							else if (cmdPty is PPRFactoryCommandIF)
							{
								PPRFactoryCommandIF factoryCommand = (PPRFactoryCommandIF) cmdPty;
								if (factoryCommand.isWidgetSupported(iSession, id, iAdapter, iEnvironment, iType))
									v.addElement((System.String) id);
							}
					}
					if (!v.isEmpty())
					{
						int vectSize = v.size();
						list = new string[vectSize];
						v.copyInto(list);
					}
				}
								
				return list;
			}

            public virtual string getImplProperty(string iImplId)
            {
                return (_implPties != null && iImplId != null ? (string)_implPties.get(iImplId) : null);
            }
			
			public virtual Hashtable getSupportedWidgetIdsWithCommand()
			{
				return (_widget2command != null) ? (Hashtable) _widget2command.MemberwiseClone() : null;
			}
            /// <summary>
            /// Iterates the map's keys, so the result has no widget order. A factory entry is kept
            /// only if the factory supports the widget and its getCommand returns a string. An
            /// unsupported factory leaves cmdPty as the factory object, which the string test then
            /// drops.
            /// </summary>
            public virtual Hashtable getSupportedWidgetIdsWithCommand(CATSession iSession, string iAdapter, string iEnvironment, string iType)
			{
				Hashtable commands = null;
				object cmdPty;
				if (_widget2command != null)
				{
					commands = new Hashtable();
                    string id;
					Enumeration e = _widget2command.keys();
					while (e.hasMoreElements())
					{
						id = (string)e.nextElement();
                        cmdPty = _widget2command.get(id);
						if (cmdPty is string)
							commands.put(id, (System.String) cmdPty);
						else if (cmdPty is PPRFactoryCommandIF)
						{
							PPRFactoryCommandIF factoryCommand = (PPRFactoryCommandIF) cmdPty;
							if (factoryCommand.isWidgetSupported(iSession, id, iAdapter, iEnvironment, iType))
								cmdPty = ((PPRFactoryCommandIF) cmdPty).getCommand(iSession, id, iAdapter, iEnvironment, iType);
							if (cmdPty is string)
								commands.put(id, (System.String) cmdPty);
						}
					}
				}
				
				return commands;
			}
			
            /// <summary>
            /// Only checks that the id was registered; factory conditions are not consulted.
            /// </summary>
            public virtual bool supportsWidgetId(string widgetId)
			{
				return (_widget2command != null)?_widget2command.containsKey(widgetId):false;
			}
            /// <summary>
            /// An unregistered id gives false, a string command always gives true, and a factory
            /// decides for its own entries.
            /// </summary>
            public virtual bool supportsWidgetId(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType)
			{
				bool supports = false;
				object commandPty;
				if (_widget2command != null && iWidgetId != null)
				{
                    commandPty = _widget2command.get(iWidgetId);
					if (commandPty is PPRFactoryCommandIF)
						supports = ((PPRFactoryCommandIF) commandPty).isWidgetSupported(iSession, iWidgetId, iAdapter, iEnvironment, iType);
					else if (commandPty is string)
						supports = true;
				}
				return supports;
			}
			
			/// <summary>
			/// Returns null for an unregistered id, and otherwise the stored string or the
			/// factory's command for this context.
			/// </summary>
			public virtual string getCommandForWidgetId(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType)
			{
				string command = null;
				object commandPty;
				if (_widget2command != null && iWidgetId != null)
				{
					commandPty = _widget2command.get(iWidgetId);
					if (commandPty is PPRFactoryCommandIF)
						command = ((PPRFactoryCommandIF) commandPty).getCommand(iSession, iWidgetId, iAdapter, iEnvironment, iType);
					else if (commandPty is string)
						command = (string) commandPty;
				}
				return command;
			}
			
			public virtual CATXMLNode getSettingsLayout()
			{
				return _settingsLayout;
			}
			
			public virtual Enumeration getSupportedPortals()
			{
				// Returns null after a parse failure, when _supportedPortals is null.
				return (_supportedPortals != null) ? _supportedPortals.elements() : null;
			}

			
			private string _description;
			private string _name;
			private System.String _msgCatalogName;
            /// <summary>
            /// Each value is either a command string or an object from getFactoryCommand, and the
            /// query methods tell them apart with type tests.
            /// </summary>
            private Hashtable _widget2command;
            private Hashtable _implPties;
			private CATXMLNode _settingsLayout;
            private Vector _supportedPortals;
            /// <summary>
            /// Holds widget ids in XML order, because the Hashtable alone keeps no order.
            /// </summary>
            private Vector _orderedWidgets;
			private void  InitBlock(CATPPRNavServer enclosingInstance)
			{
				this._enclosingInstance = enclosingInstance;
			}
			private CATPPRNavServer _enclosingInstance;
		}
		
		
		// Fields --->
		
		private static CATIMonitor _trace = CATMonitorServices.createTrace("PPR/CATPPRNavServer");
		
		/// <summary>
		/// Maps each adapter name to its definition and is filled by initAdapters.
		/// </summary>
		private Hashtable _adapters;
		/// <summary>
		/// Holds adapter names with "Workspace" first, and every list query follows this order.
		/// </summary>
		private string[] _orderedAdapters;
	}
}
