#pragma warning disable 1591

namespace com.quavanex.enovtranslationservices
{
	using CATServlet = com.quavanex.catjsystem.CATServlet;
	using CATEnvironment = com.quavanex.catjsystem.catjsyenv.CATEnvironment;
	using CATSetting = com.quavanex.catjsystem.CATSetting;
	using CATSettingException = com.quavanex.catjsystem.catjsysetting.CATSettingException;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
	using XMLReader = com.quavanex.xmlparser.xmlutils.XMLReader;
	using ENOVTranslationStack = com.quavanex.enovtranslationservices.msg.ENOVTranslationStack;
	using ENOVTranslationStackChecker = com.quavanex.enovtranslationservices.msg.ENOVTranslationStackChecker;
	using ENOVTranslationParser = com.quavanex.enovtranslationservices.utils.ENOVTranslationParser;
	using ENOVTranslationServerResponse = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse;
	using ENOVTranslationServicesParser = com.quavanex.enovtranslationservices.utils.ENOVTranslationServicesParser;
	using ResponseException = com.quavanex.enovtranslationservices.exceptions.ResponseException;

	/// 
	/// <summary>
	/// <p>Translation Service Servlet, an implementation of CATServlet.</p>
	/// </summary>
	public class ENOVTranslationServlet : CATServlet
	{
		// message stack
		private ENOVTranslationStack stack;
		// message stack checker
		private ENOVTranslationStackChecker checker;

		/// <summary>
		/// Set by init before setSettings runs; setSettings reads it to build the CATSetting.
		/// </summary>
		private CATEnvironment curEnv;
		/// <summary>
		/// Nothing in this class assigns it, so setSettings skips publishing TSStorePath; request
		/// publishes it in each request's own session and hands that session to getResponse.
		/// </summary>
		private CATSession curSession;
		private string destinationDirectory;
		/// <summary>
		/// Filled in the constructor from java.io.File.separatorChar, so setSettings can rely on it
		/// being set before init is called.
		/// </summary>
		private char separator;

		/// 
		/// <summary>
		/// Sets the response of a correct request.
		/// <p>This method throws no exceptions but adds them to the response instead</p>
		/// <p>It uses an ENOVTranslationServicesParser to parse the XML file and an ENOVTranslationParser
		/// for the data in the xml.</p>
		/// </summary>
		/// <param name="XMLMessage"> Well-formed xml parameter string </param>
		/// <param name="message"> Returned xml message </param>
		/// <param name="parser"> Xml data parser </param>
		public virtual void getResponse(string XMLMessage, ENOVTranslationServerResponse message, ENOVTranslationParser parser)
		{
			getResponse(XMLMessage, message, parser, curSession);
		}

		/// <summary>
		/// The same for the session of one request.
		/// </summary>
		public virtual void getResponse(string XMLMessage, ENOVTranslationServerResponse message, ENOVTranslationParser parser, CATSession curSession)
		{
			// A fresh parser per call, so concurrent requests never share parse state.
			ENOVTranslationServicesParser servicesParser = new ENOVTranslationServicesParser();


			try
			{
				servicesParser.parse(XMLMessage);
				// A parse that throws nothing but yields no document still counts as a bad
				// request, and the request is not passed on.
				if (servicesParser.isDocNull())
				{
					message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
					return;
				}

				// The raw XMLMessage is passed on rather than the parsed document, so the manager
				// does its own parsing.
				ENOVDTUResponseManager dtu = new ENOVDTUResponseManager(XMLMessage, message, parser, curSession, stack);
				dtu.getResponse();

			}
			catch (java.io.IOException e)
			{
				// IO and SAX failures both map to the same bad-request code, so a caller cannot
				// tell them apart.
				message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
			}
			catch (org.xml.sax.SAXException e)
			{
				message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
			}
			catch (ResponseException e)
			{
				// The exception's own type string becomes the error code in the response, so
				// ResponseException types must match codes the client knows.
				java.lang.System.@out.println("ResponseException of type " + e.getType());
				message.addError(e.getType());
				e.printStackTrace();
			}
		}

		/// <summary>
		/// Answers one translation request: the XML document POSTed by the client, answered with
		/// a &lt;Translate type="response"&gt; document.
		/// </summary>
		public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			ENOVTranslationServerResponse message = new ENOVTranslationServerResponse();
			try
			{
				setSettings(); // read again: the administration panel (ENOVTranslationConfig) may have changed it
				iSession.setProperty("TSStorePath", destinationDirectory);
				string XMLMessage = null;
				if (!"POST".Equals(iRequest.getMethod()))
					message.addError(ENOVTranslationServerResponse.ERROR_NO_POST_REQUEST);
				else if ((XMLMessage = readRequest(iRequest)).Trim().Length == 0)
					message.addError(ENOVTranslationServerResponse.ERROR_EMPTY_REQUEST);
				else
				{
					XMLReader reader = new XMLReader();
					reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(XMLMessage)));
					ENOVTranslationParser parser = new ENOVTranslationParser(reader.getDocument());
					if (!"Translate".Equals(parser.getRootName()) || !"request".Equals(parser.getType()))
						message.addError(ENOVTranslationServerResponse.ERROR_UNKNOWN_REQUEST);
					else
						getResponse(XMLMessage, message, parser, iSession);
				}
			}
			catch (java.io.IOException)
			{
				message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
			}
			catch (org.xml.sax.SAXException)
			{
				message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println("ENOVTranslationServlet.request: " + e);
				message.addError(ENOVTranslationServerResponse.ERROR_INTERNAL);
			}
			iRequest.setContentType("text/xml");
			iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes(message.ToString()));
		}

		/// <summary>
		/// The request's body as text.
		/// </summary>
		private string readRequest(CATServletRequest iRequest)
		{
			java.io.InputStream input = iRequest.getInput();
			java.io.ByteArrayOutputStream body = new java.io.ByteArrayOutputStream();
			sbyte[] buffer = new sbyte[4096];
			int read;
			while ((read = input.read(buffer, 0, buffer.Length)) > 0)
				body.write(buffer, 0, read);
			return body.ToString();
		}

		/// <summary>
		/// Called by the provoking SERVICE upon startup
		/// </summary>
		/// <param name="iEnv"> The environment of the process </param>

		public override void init(CATEnvironment iEnv)
		{
			// Order matters: setSettings needs curEnv, and the checker thread starts only after
			// the settings are read.
			curEnv = iEnv;
			setSettings();
			startThread();
		}

		public virtual void startThread()
		{
			// Each call starts a new thread on the same checker and stack, so calling this twice
			// runs two checkers over one stack.
			java.lang.Thread t = new java.lang.Thread((java.lang.Runnable) checker);
			t.start();
		}


		/// 
		/// <summary>
		/// Gets the settings
		/// </summary>
		public virtual void setSettings()
		{
			CATSetting cs = new CATSetting(curEnv, true);
			try
			{
				destinationDirectory = cs.getString("TranslationService", "TSStorePath", "");
				// A missing or empty TSStorePath ends up as an empty string, never null.
				if (destinationDirectory != null && !(destinationDirectory.Equals("")))
				{
					// Ensures a trailing separator so callers can append a file name directly, for
					// example "/data/ts" becomes "/data/ts/" on Unix.
					if (destinationDirectory[destinationDirectory.Length - 1] != separator)
						destinationDirectory += separator;
				}
				else
				{
					destinationDirectory = "";
				}

			}
			catch (CATSettingException ex)
			{
				// A settings failure is treated the same as an unset path: empty string.
				destinationDirectory = "";
			}
			if (curSession != null)
				curSession.setProperty("TSStorePath", destinationDirectory);
		}


		/// 
		/// <summary>
		/// Constructor
		/// </summary>
		public ENOVTranslationServlet() : base()
		{
			stack = new ENOVTranslationStack();
			checker = new ENOVTranslationStackChecker(stack);
			separator = java.io.File.separatorChar;
		}
	}

}

#pragma warning restore 1591
