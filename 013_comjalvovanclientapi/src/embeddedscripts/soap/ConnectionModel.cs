/*
 * Client side of a remote script engine reached over SOAP. The constructor derives two endpoints
 * from one base URL, and each call sends a hashtable of named arguments to the server object
 * "SmartESEngine". A caller must hold a context handle, from createContext or setContextID, before
 * execute does anything. Without one, execute returns null and sends no request. releaseContext
 * sends whatever handle is current.
 */
using System;
using java.lang;
using com.jalvovan.client.api.embeddedscripts.soap;
using com.jalvovan.client.api.embeddedscripts;
using com.quavanex.catjsystem.catjsymonitor;
using vjco = com.ms.vjsharp.cor;
using System.Collections;

namespace com.jalvovan.client.api.embeddedscripts.soap {
  [vjco::JavaInterfaces("1;com/jalvovan/client/api/embeddedscripts/IConnectionModel;")]
  public class ConnectionModel : IConnectionModel {

    #region Field Members

    /// <summary>
    /// The trace monitor is static and shared; setTargetURL calls it from the constructor.
    /// </summary>
    private static CATIMonitor _trace = CATMonitorServices.createTrace("JalvoVan/EmbeddedScripts");
    /// <summary>
    /// Full script endpoint kept as text for tracing; url below holds the parsed form passed to
    /// every invoke.
    /// </summary>
    private String targetObjectURI;
    private java.net.URL url;
    /// <summary>
    /// Context handle returned by the server. It is null until createContext gets a reply or
    /// setContextID is called, and releaseContext does not clear it.
    /// </summary>
    private String JalvovanContextID;
    private String serverObjectName;
    private String methodNameNSURI;
    /// <summary>
    /// Base URL plus the upload suffix; every SOAPCallFactory.getSOAPCall in this class is given
    /// this address.
    /// </summary>
    private String UploadManagerURL;


    #endregion // Field Members

    #region Implementation

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public ConnectionModel(String targetURL) {
      this.targetObjectURI = null;
      this.url = null;
      this.JalvovanContextID = null;
      serverObjectName = "SmartESEngine";
      methodNameNSURI = "http://www.vendor.example/dev/ns/iplatform/embeddedscripts";
      // setTargetURL parses the endpoint with java.net.URL, so a malformed base URL makes the
      // constructor throw before UploadManagerURL is set.
      setTargetURL(targetURL + SOAPConstants.URL_EMBEDDEDSCRIPTS);
      UploadManagerURL = targetURL + SOAPConstants.URL_UPLOAD;
    }

    public virtual void setContextID(String contextID) {
      JalvovanContextID = contextID;
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    private void setTargetURL(String targetURL) {
      targetObjectURI = targetURL;
      if (_trace.isTracing(1)) 
        _trace.traceText("======> Connecting to: " + (String) targetObjectURI);
      url = new java.net.URL(targetURL);
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public virtual String createContext(String connectionString) {
      ISOAPCall soapCall;
      Object resultObj = null;
      String methodName = "CreateContext";

      soapCall = SOAPCallFactory.getSOAPCall(UploadManagerURL);
      java.util.Hashtable args = new java.util.Hashtable();
      args.put("ConnectionString", connectionString);
      resultObj = soapCall.invoke(url, serverObjectName, methodName, methodNameNSURI, args);
      // A null reply keeps the previous handle, so the method may return an earlier context ID, or
      // null if none was ever held.
      if (resultObj != null)
        JalvovanContextID = (String )resultObj;
      return JalvovanContextID;
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public virtual void releaseContext() {
      ISOAPCall soapCall;
      Object resultObj = null;
      String methodName = "ReleaseContext";
      java.util.Hashtable args = new java.util.Hashtable();
      // java.util.Hashtable rejects null values, so this put throws when no context handle is
      // held. The field keeps its value after the call.
      args.put("ContextHandle", JalvovanContextID);
      soapCall = SOAPCallFactory.getSOAPCall(UploadManagerURL);
      resultObj = soapCall.invoke(url, serverObjectName, methodName, methodNameNSURI, args);
    }

    [vjco::JavaThrownExceptions("1;java/lang/Exception;")]
    public virtual Object execute(String scriptLang, String script, Parameter[] @params) {
      ISOAPCall soapCall = null;
      Object resultObj = null;
      String methodName = "Execute";
      // With no handle no request is made, and the caller gets the same null as from a call whose
      // reply is null.
      if (JalvovanContextID != null) {
        java.util.Hashtable args = new java.util.Hashtable();
        args.put("ContextHandle", JalvovanContextID);
        args.put("ScriptLanguage", scriptLang);
        args.put("Script", script);
        // Because Hashtable rejects null values, the Params key is left out entirely when there
        // are no parameters.
        if (@params != null)
          args.put("Params", @params);
        soapCall = SOAPCallFactory.getSOAPCall(UploadManagerURL);
        resultObj = soapCall.invoke(url, serverObjectName, methodName, methodNameNSURI, args);
        return resultObj;
      }
      return null;
    }

    #endregion // Implementation

    #region VJ# GENERATED CODE
    [vjco::JavaFlags(0x408005), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual Object MemberwiseClone() {
      // Automatically generated.
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [vjco::JavaFlags(0x408001)]
    public override String ToString() {
      // Automatically generated.
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
    #endregion
  }
}
