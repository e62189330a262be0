/*
 * Turns an XML reply from a translation adapter into entries on a server response for a viewer.
 * The constructor parses the reply and looks up the file extension in the viewer's
 * supported-format catalogue. From the request's viewer type and the reply's definition type and
 * process, it picks the output conversion type and the assembly flag. getResponse then handles the
 * reply by definition type: direct-loadable paths, streams and URLs are answered at once. Other
 * work is pushed onto a shared stack while the caller blocks on the request object until a command
 * server finishes it. The returned bytes are sorted into empty, XML error, Huffman-encoded
 * multi-sheet data or a plain file, and each case adds data or errors to the response.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.XPath;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.enovtranslationservices.comp;
using com.quavanex.enovtranslationservices.exceptions;
using com.quavanex.enovtranslationservices.msg;
using com.quavanex.enovtranslationservices.utils;

namespace com.quavanex.enovtranslationservices {
    public class ENOVDTUResponseManager {
        /// <summary>
        /// Holds the parsed adapter reply; getResponse and the handlers read its definition type,
        /// extension, path, encoded data and URL.
        /// </summary>
        private ENOVTranslationServicesParser TSParser;
        private PortalUID puid;
        /// <summary>
        /// Lower-case output format used in file UIDs and the response. It stays null when no
        /// constructor branch picks one, e.g. a viewer-type-3 DMU reply whose process is neither
        /// utility nor builder.
        /// </summary>
        private String conversionType;
        private CATSession curSession;
        /// <summary>
        /// True when the catalogue marks the extension as directly viewable; such paths and streams
        /// skip the command server.
        /// </summary>
        private bool isDirectLoadable;
        private bool isAssembly;
        private ENOVTranslationServerResponse message;
        /// <summary>
        /// Set only after the command server hand-off returns without exception, or after a direct
        /// stream is decoded. getResponse uses it to tell an internal failure (launched, no
        /// results) from an empty result.
        /// </summary>
        private bool commandLaunched;
        /// <summary>
        /// Queue shared with the command server; requests added here are processed elsewhere while
        /// this thread waits on the request.
        /// </summary>
        private ENOVTranslationStack stack;
        /// <summary>
        /// Built at the end of the constructor and used both as the work item and as the lock and
        /// wait target for the command-server hand-off.
        /// </summary>
        private ENOVTranslationRequest request;
        private static CATIMonitor _trace = CATMonitorServices.createTrace("ENOVTranslation/ENOVDTUResponseManager");
        private bool isODT;


        public ENOVDTUResponseManager(String XMLMessage, ENOVTranslationServerResponse msg, ENOVTranslationParser XMLRequest, CATSession session, ENOVTranslationStack stack) {
            TSParser = null;
            isAssembly = false;
            commandLaunched = false;

            // Echoes the raw message only at trace level 1 and only for messages under 1024
            // characters, keeping large payloads out of the trace.
            if ((_trace.isTracing(1)) &&
                    (XMLMessage != null) &&
                    (XMLMessage.Length < 1024))
                _trace.traceText("XMLMessage = " + XMLMessage);

            if (session == null)
                throw new ResponseException("Null session", ResponseException.NULL_SESSION);

            this.stack = stack;
            message = msg;
            // A caller may pass no response; a fresh one is created so every later add call has a
            // target.
            if (message == null) {
                message = new ENOVTranslationServerResponse();
            }
            curSession = session;
            TSParser = new ENOVTranslationServicesParser();
            TSParser.parse(XMLMessage);

            if (curSession.getProperty("ODTName") != null)
                isODT = true;
            // An error id in the reply means the adapter itself reported failure; it is rethrown
            // with the adapter's own id instead of being handled here.
            if (TSParser.getErrorMessageId() != null)
                throw new ResponseException("Custom exception sent by the adapter : " + 
                    TSParser.getErrorMessage(), TSParser.getErrorMessageId());
            puid = PortalUIDServices.convertToUID(TSParser.getId());
            if (puid == null)
                throw new ResponseException(ENOVTranslationServerResponse.ERROR_NO_TESSELLATION_UID, ResponseException.NULL_UID);
            // The catalogue lookup below is keyed by this upper-case extension.
            String upperType = TSParser.getExtension().ToUpper();
            isDirectLoadable = false;
            SupportedFormat format = null;
            // A missing or unreadable catalogue is only logged, and construction continues with
            // isDirectLoadable false and the defaults below.
            try {
                SupportedFilesParser viewerParser = new SupportedFilesParser(curSession);
                java.util.Hashtable formatsList = viewerParser.getFormats();
                if (formatsList != null) {
                    format = (SupportedFormat)formatsList.get(upperType);
                    if (format != null) {
                        System.Console.WriteLine("Format found.");
                        isDirectLoadable = format.isDirect();
                        isAssembly = format.isAssembly();
                    }
                }
            } catch (java.io.FileNotFoundException e) {
                e.printStackTrace();
            } catch (java.io.IOException e) {
                System.Console.WriteLine("I/O Error when trying to read the ViewerFormatSupport.xml file");
                e.printStackTrace();
            }
            // An extension the catalogue does not list takes the catalogue's defaults (3D, converted by a DTU).
            if (format == null)
                format = new SupportedFormat(upperType);
            // Native requests and direct-loadable formats keep the source format. Otherwise the
            // viewer type selects the chosen 3D, assembly or 2D format. Example: viewer type 3,
            // definition type 1 and a catalogue entry marked as assembly give the chosen assembly
            // format with isAssembly true.
            if (XMLRequest.isNative() || isDirectLoadable) {
                conversionType = format.getExtension().ToLower();
                isAssembly = format.isAssembly();            
            } else if (XMLRequest.getViewerType() == 3) {
                if (TSParser.getDefinitionType() == 3) {
                    if (TSParser.getProcess() != null && TSParser.getProcess().ToLower().Equals("utility")) {
                        conversionType = XMLRequest.getChosen3DFormat().ToLower();
                        isAssembly = false;
                    } else if (TSParser.getProcess() != null && TSParser.getProcess().ToLower().Equals("builder")) {
                        // With DMU3DXMLTESSEL set to any value, builder output is forced to 3dxml
                        // regardless of the request's chosen assembly format.
                        String testODT = System.Environment.GetEnvironmentVariable("DMU3DXMLTESSEL");
                        if (testODT == null)
                            conversionType = XMLRequest.getChosenASMFormat().ToLower();
                        else
                            conversionType = "3dxml";
                        isAssembly = true;
                    }
                } else if (TSParser.getDefinitionType() == 1 || TSParser.getDefinitionType() == 2) {
                    isAssembly = format.isAssembly();
                    if (isAssembly) 
                        conversionType = XMLRequest.getChosenASMFormat().ToLower();
                    else
                        conversionType = XMLRequest.getChosen3DFormat().ToLower();
                }
            } else {
                // Any viewer type other than 3 gets the chosen 2D format and is never treated as
                // an assembly.
                conversionType = XMLRequest.getChosen2DFormat().ToLower();
                isAssembly = false;
            }
            request = new ENOVTranslationRequest(TSParser, conversionType, curSession, format);
            
            // Only a non-empty matrix string is forwarded to the response.
            if (TSParser.getMatrix() != null && !"".Equals(TSParser.getMatrix()))
                message.addMatrix(TSParser.getMatrix());
            
            Console.WriteLine("isDirectLoadable = " + (isDirectLoadable ? "true" : "false"));
            Console.WriteLine("upperType = " + upperType);
            Console.WriteLine("conversionType = " + conversionType);
            Console.WriteLine("isAssembly = " + (isAssembly ? "true" : "false"));
        }

        /// <summary>
        /// Call once after construction. It fills the response, may block the calling thread until
        /// the command server handles the request, and lets exceptions carried by the request reach
        /// the caller.
        /// </summary>
        public virtual void getResponse() {
            if (TSParser == null) {
                this.manageStream();
            }
            // We ask for a computation
            request.setRequestType(TSParser.getDefinitionType());
            // An unknown definition type throws before any results are read. Direct paths and URLs
            // add their own entries and leave results null, so they end in the else branch at the
            // bottom.
            switch (TSParser.getDefinitionType()) {
                case 1:
                    this.managePath();
                    break;
                case 3:
                    this.manageDMU();
                    break;
                case 2:
                    this.manageStream();
                    break;
                case 4:
                    this.manageURL();
                    break;
                default:                        
                    throw new ResponseException(ENOVTranslationServerResponse.ERROR_UNKNOWN_DEFINITION_TYPE, ResponseException.UNKNOWN_DEF_TYPE);
            }            
            // Compute finished, we get the results
            if (request.getResults() != null) {
                // Case -1 only arises for null results, which this branch excludes; -2 means a
                // zero-length result.
                switch (getDTUResponseType()) {
                    case -1:
                        if (!message.hasAnyMessage())
                            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_EMPTY);
                        break;
                    case -2:
                        if (!message.hasAnyMessage())
                            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_EMPTY);
                        break;
                    case 0:
                        // Nothing special. Just proceeds.
                        System.Console.WriteLine("Nothing special");
                        String fileName = null;
                        // A direct-loadable file keeps its own extension as the temporary file's
                        // extension; anything else is named after the conversion type.
                        if (isDirectLoadable) {
                            try {
                                fileName = ENOVTranslationUtils.getTemporaryFile(TSParser.getExtension().ToLower(), curSession);
                            } catch (java.io.FileNotFoundException e) {
                                System.Console.WriteLine("ENOVDTUResponseManager.getResponse() ERROR : " + e.getMessage());
                                e.printStackTrace();
                            }
                        } else {
                            try {
                                fileName = ENOVTranslationUtils.getTemporaryFile(conversionType, curSession);
                            } catch (java.io.FileNotFoundException e) {
                                System.Console.WriteLine("ENOVDTUResponseManager.getResponse() ERROR : " + e.getMessage());
                                e.printStackTrace();
                            }
                        }
                        // Write the file (no name when the store path is unusable: nothing is written)
                        java.io.File file = new java.io.File(fileName == null ? "" : fileName);
                        ENOVTranslationUtils.saveFileFromData(file, request.getResults());
                        //add it to the server response
                        if (file.exists()) {
                            // The temporary file belongs to this service, so mustDelete is true,
                            // unlike direct path replies, which point at the user's own file.
                            PortalUID uid = PortalUID.getPortalUID("ServerFile", "localhost", fileName, conversionType);
                            message.addData(uid.ToString());
                            message.addMustDelete(true);
                            message.addIsASM(isAssembly);
                            if (isDirectLoadable)
                                message.addConversionType(TSParser.getExtension().ToLower());
                            else
                                message.addConversionType(conversionType);
                        } else {
                            message.addError(ENOVTranslationServerResponse.ERROR_CANNOT_CREATE_FILE);
                        }
                        break;
                    case 1:
                        // Considering XML as an error (User code error, ...)
                        System.Console.WriteLine("XML error");
                        // The bytes began with '<?xml', so they are read as an error document.
                        // Error kinds other than the two handled here add nothing to the response.
                        String result = com.ms.vjsharp.lang.StringImpl.createString(request.getResults());
                        ENOVDTUResultParser parser = new ENOVDTUResultParser(result);
                        String errorKind = parser.getErrorType();
                        if ("DMU error".Equals(errorKind)) {
                            String errorCode = parser.getErrorCode();
                            if (errorCode != null) {
                                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_WITH_CODE, errorCode);
                            } else {
                                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_NO_CODE);
                            }
                        } else if ("Connection error".Equals(errorKind)) {
                            String errorUtilityName = parser.getUtilityName();
                            if (errorUtilityName != null) {
                                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY, errorUtilityName);
                            } else {
                                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_NO_CONNECTION);
                            }
                        }
                        break;
                    case 2:
                        this.manageHuffmanResults();
                        break;
                    default:
                        break;
                }               
            } else {
                // No results after a completed command-server round trip is an internal error.
                // Otherwise (direct path, URL, interrupted wait) an empty-tessellation error is
                // added only if the handler left nothing in the response.
                if (commandLaunched == true)
                    message.addError(ENOVTranslationServerResponse.ERROR_INTERNAL);
                else if (!message.hasAnyMessage())
                    message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_EMPTY);
            }            
        }

        // The aim of this, is to determine whether the DTU has send us a message that contains
        // either nothing, XML or binary data.
        private int getDTUResponseType() {                    
            // Classifies by leading bytes: -1 for null, -2 for zero length, 1 for the five bytes
            // of '<?xml', 2 for 'HUF', 0 for anything else. Example: a 4-byte result '<?xm' fails
            // the length test and is reported as 0, a plain file.
            int returnedType = -1;
            sbyte[] result = request.getResults();
            if (result != null) {
                if (result.Length == 0)
                    return -2;
                // The length checks come first so that short results are never indexed past their
                // end.
                if (result.Length >= 5 &&
                    result[0] == 0x3C && // <
                    result[1] == 0x3F && //?
                    result[2] == 0x78 && // x
                    result[3] == 0x6D && // m
                    result[4] == 0x6C)   // l
                    returnedType = 1;
                else if (result.Length >= 3 &&
                    result[0] == 0x48 && // H
                    result[1] == 0x55 && // U
                    result[2] == 0x46) // F                
                    returnedType = 2;
                else
                    returnedType = 0;
            }
            return returnedType;
        }

        /// <summary>
        /// Decodes HUF-tagged results into an XML document that lists sheets, writes each sheet to
        /// its own temporary file and reports them together as one multi-sheet assembly.
        /// </summary>
        private void manageHuffmanResults() {
            HuffmanDecoder decoder = new HuffmanDecoder();
            try {
                String xmlResult = decoder.decodeString(request.getResults());
                if (xmlResult == null) {
                    System.Console.WriteLine("xmlResult null. Too bad.");
                    message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_DECODING);
                } else {
                    ENOVDTUResultParser parser = new ENOVDTUResultParser(xmlResult);
                    java.util.Hashtable sheetsData = parser.getSheetsData();
                    if ((sheetsData == null) || (sheetsData.size() == 0)) {
                        System.Console.WriteLine("No sheet.");
                        message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_NO_SHEET);
                    } else {
                        System.Console.WriteLine("Multi/Mono sheet");
                        // Maps each sheet id to the string form of a ServerFile UID carrying the
                        // parameter isSheet=true.
                        java.util.Hashtable sheetsUIDs = new java.util.Hashtable(sheetsData.size());
                        java.util.Enumeration sheetIds = sheetsData.keys();
                        while (sheetIds.hasMoreElements()) {
                            String currentId = (String)sheetIds.nextElement();
                            // Every sheet gets a new temporary file, all with the conversion
                            // type's extension.
                            String filePath = ENOVTranslationUtils.getTemporaryFile(conversionType, curSession);
                            java.io.File saveFile = new java.io.File(filePath);
                            ENOVTranslationUtils.saveFileFromData(saveFile, (sbyte[])sheetsData.get(currentId));
                            PortalUID puid = PortalUID.getPortalUID("ServerFile", "localhost", filePath, conversionType);
                            puid.addParameter("isSheet", "true");
                            sheetsUIDs.put(currentId, puid.ToString());
                        }
                        String masterId = parser.getMaster();
                        // The master id from the document is passed along unchanged with the sheet
                        // map.
                        message.addMultiSheet(sheetsUIDs, masterId);
                        message.addMustDelete(true);
                        message.addIsASM(true);
                        message.addConversionType(conversionType);
                    }
                }
            } catch (java.io.IOException) {
                // An IOException anywhere in the step ends it with one IO error and no multi-sheet
                // entry in the response.
                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_IO);
            }
        }

        /// <summary>
        /// A direct-loadable path is answered without the command server by pointing the response
        /// at the existing file; any other path uses the same command-server hand-off as DMU and
        /// stream replies.
        /// </summary>
        private void managePath() {
            if (isDirectLoadable) {
                String file = EncodeDecodeString.decode(TSParser.getPath());
                java.io.File check = new java.io.File(file);
                String extension = TSParser.getExtension().ToLower();
                // In ODT mode the path is not checked, and the response always points at BLEU.cgr
                // under the session's ODTName directory, whatever path the reply gave.
                if ((check.exists()) || (isODT)) {
                    String fileUID;
                    if (isODT) {
                        String cgr = ""+ curSession.getProperty("ODTName") + System.IO.Path.DirectorySeparatorChar + "BLEU.cgr";
                        message.addData("UID/ODTFile/default/" + EncodeDecodeString.encode(cgr) + ".cgr");
                    } else {
                        // Paths not starting with /RemoteFile are wrapped into a RemoteFile UID
                        // built from the encoded path and the source extension. Paths that already
                        // start with it become a UID by prefixing 'UID', e.g. /RemoteFile/x is
                        // converted from UID/RemoteFile/x.
                        if (file.IndexOf("/RemoteFile") != 0) {
                            fileUID = "UID/RemoteFile/default/" + EncodeDecodeString.encode(file) + "." + extension;
                        } else {
                            fileUID = PortalUIDServices.convertToUID("UID" + file).ToString();
                        }
                        message.addData(fileUID);
                    }                        
                    // The response points at a file this service did not create, so it is marked
                    // as not to be deleted.
                    message.addMustDelete(false);
                    message.addIsASM(isAssembly);
                    message.addConversionType(extension);
                }
                else {
                    message.addError(ENOVTranslationServerResponse.ERROR_FILE_NOT_FOUND, check.getAbsolutePath());
                }
            } else {
                // Prepare request for Command Server
                lock (request) {
                    // The request is added while holding its lock. A command server that notifies
                    // under the same lock therefore cannot notify before wait releases it, and the
                    // wake-up is not lost.
                    stack.add(request);
                    // Wait for Command Server to process our request
                    try {
                        // wait releases the lock on request and blocks until notified. After
                        // waking, any exception stored on the request is rethrown to the caller of
                        // getResponse.
                        com.ms.vjsharp.lang.ObjectImpl.wait(request);
                        if (request.getException() != null)
                            throw request.getException();
                        commandLaunched = true;
                    } catch (java.lang.InterruptedException e) {
                        // An interrupted wait is only printed. commandLaunched stays false, so
                        // getResponse reports an empty result instead of an internal error.
                        e.printStackTrace();
                    }
                }
            }
        }

        /// <summary>
        /// DMU replies always go through the command server, using the same lock, add, wait and
        /// rethrow sequence as managePath.
        /// </summary>
        private void manageDMU() {
            // Prepare request for Command Server
            lock (request) {
                stack.add(request);
                // Wait for Command Server to process our request
                try {
                    com.ms.vjsharp.lang.ObjectImpl.wait(request);
                    if (request.getException() != null)
                        throw request.getException();
                    commandLaunched = true;
                } catch (java.lang.InterruptedException e) {
                    e.printStackTrace();
                }
            }
        }

        private void manageStream() {
            if (isDirectLoadable) {
                // A direct-loadable stream needs no conversion. Its base64 payload becomes the
                // results, which getResponse then classifies and writes with the source extension.
                request.setResults(ENOVTranslationUtils.decodeBase64(TSParser.getEncodedData()));
                commandLaunched = true;
            } else {
                // Prepare request for Command Server
                lock (request) {
                    stack.add(request);
                    // Wait for Command Server to process our request
                    try {
                        com.ms.vjsharp.lang.ObjectImpl.wait(request);
                        if (request.getException() != null)
                            throw request.getException();
                        commandLaunched = true;
                    } catch (java.lang.InterruptedException e) {
                        e.printStackTrace();
                    }
                }
            }
        }

        /// <summary>
        /// The URL is passed to the response as is; nothing is fetched or written here, and a
        /// missing URL becomes an error.
        /// </summary>
        private void manageURL() {
            String url = TSParser.getURL();
            if (url != null) {
                message.addURL(url);
                message.addIsASM(isAssembly);
                message.addConversionType(conversionType);
            } else {
                message.addError(ENOVTranslationServerResponse.ERROR_NO_DOWNLOAD_URL);
            }
        }
    }
}
