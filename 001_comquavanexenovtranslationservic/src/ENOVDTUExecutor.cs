using System;
using System.IO;
using System.Collections;
using System.Xml.XPath;
using System.Diagnostics;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovtranslationservices.exceptions;
using com.quavanex.enovtranslationservices.msg;
using com.quavanex.enovtranslationservices.utils;

namespace com.quavanex.enovtranslationservices {
    public class ENOVDTUExecutor : java.lang.Runnable {
        private java.util.Hashtable commandServers;
        private ENOVTranslationRequest request;
        private static CATIMonitor _trace = CATMonitorServices.createTrace("ENOVTranslation/ENOVDTUExecutor");

        public ENOVDTUExecutor(ENOVTranslationRequest request, java.util.Hashtable servers) {
            if (request == null)
                throw new ResponseException("Null request", ResponseException.NULL_REQUEST);

            // Null servers are accepted only when ODTName is set and non-empty. In that case
            // execute goes to the file exchange and never reaches chooseCommandServer.
            if (servers == null)
                if ((request.getSession().getProperty("ODTName") == null) || ("".Equals(request.getSession().getProperty("ODTName"))))
                    throw new ResponseException("Invalid CATCommandServer array", ResponseException.INVALID_COMMAND_SERVERS);

            this.request = request;
            this.commandServers = servers;
        }


        // Sends (to the DTU) a ModelPath request.
        public virtual sbyte[] executePath() {
            ENOVDTUXMLBuilder builder = new ENOVDTUXMLBuilder();
            builder.addCommand("Path");
            builder.addNode("ModelPath", request.getTSParser().getPath());
            builder.addNode("Conversion", request.getConversionType());
            return execute(builder.getBytes());
        }


        // Sends (to the DTU) a DMU request.
        public virtual sbyte[] executeDMU() {
            ENOVTranslationServicesParser TSParser = request.getTSParser();
            ENOVDTUXMLBuilder builder = new ENOVDTUXMLBuilder();
            builder.addCommand("DMU");
            java.util.Hashtable parameters = TSParser.getParameters();
            if (parameters != null) {
                builder.addParameters(parameters);
            }
            String[] fileData = TSParser.getTemporaryFile();
            PortalUID uid = PortalUIDServices.convertToUID(TSParser.getId());
            builder.addNode("Conversion", request.getConversionType());
            builder.addNode("Process", TSParser.getProcess());
            builder.addNode("Adapter", uid.getAdapter());
            builder.addNode("Id", uid.toStringWithoutParameters());
            if (fileData != null) {
                // fileData needs at least two entries: index 0 becomes the node text and index 1
                // its extension attribute.
                builder.addNodeWithAttribute("TemporaryFile",
                    fileData[0], "extension", fileData[1]);
            }
            if (_trace.isTracing(1))
                _trace.traceText(com.ms.vjsharp.lang.StringImpl.createString(builder.getBytes()));
            return execute(builder.getBytes());
        }


        // Sends (to the DTU) some encoded data.
        public virtual sbyte[] executeStream(String extension, String encodedData) {
            ENOVDTUXMLBuilder builder = new ENOVDTUXMLBuilder();
            builder.addCommand("Stream");
            builder.addNode("Extension", extension);
            builder.addNode("Conversion", request.getConversionType());
            builder.addNode("Data", encodedData);
            return execute(builder.getBytes());
        }

        public virtual sbyte[] executeStream() {
            return executeStream(request.getTSParser().getExtension(), request.getTSParser().getEncodedData());
        }

        private sbyte[] execute(sbyte[] XMLMessage) {
            if (request.getSession().getProperty("ODTName") != null) {
                return getODTData(XMLMessage);
            } else {
                ENOVCommandServer cs = chooseCommandServer();
                // Every request kind uses the same command name; the command element inside the
                // XML tells them apart.
                return cs.execute("ENOVTranslationCommand", XMLMessage, null, 3600);
            }
        }


        /// <summary>
        /// Returns the first command server that passes three filters in turn: OS, source adapter,
        /// then MultiCAD. An OS of 0 accepts any server, a negative OS matches none, and definition
        /// type 2 skips the source check.
        /// </summary>
        private ENOVCommandServer chooseCommandServer() {
            java.util.Vector possibleCommandServersList = new java.util.Vector();
            java.util.Enumeration commandServersList = commandServers.elements();
            int requestOS = request.getTSParser().getOS();
            String requestSource = PortalUIDServices.convertToUID(request.getTSParser().getId()).getAdapter();
            int requestDefinitionType = request.getTSParser().getDefinitionType();
        
            bool foundDTUrunningOnSpecifiedOS = false;
            bool foundDTUsupportingSource = false;
        
            while (commandServersList.hasMoreElements()) {
                ENOVCommandServer currentCS = (ENOVCommandServer)commandServersList.nextElement();
                // If the OS isn't matched, we don't need to check further
                if ((requestOS == 0) || ((requestOS > 0) && (currentCS.getOS() == requestOS))) { 
                    foundDTUrunningOnSpecifiedOS = true;
                    // If the Source is not matched, we don't need to check further
                    if ((currentCS.supportsSource(requestSource)) || (requestDefinitionType == 2)) {
                        foundDTUsupportingSource = true;
                        // Either both support MultiCAD, or the requester doesn't need it
                        if ((currentCS.handlesMultiCAD() && request.getFormat().isMultiCAD()) || !request.getFormat().isMultiCAD()) {
                            possibleCommandServersList.addElement(currentCS);
                        }
                    }
                }
            }
            // When no server passed, the error names the earliest filter that rejected all of
            // them. An empty server table therefore reports the OS error.
            if (possibleCommandServersList.isEmpty()) {
                if (!foundDTUrunningOnSpecifiedOS) {
                    throw new ResponseException("There is no DTU running on the specified OS", ResponseException.NO_DTU_MATCH_OS);
                }
                if (!foundDTUsupportingSource) {
                    throw new ResponseException("There is no DTU supporting the specified source", ResponseException.NO_DTU_MATCH_SOURCE);
                }
                throw new ResponseException("There is no DTU supporting MultiCAD", ResponseException.NO_DTU_MULTICAD);
            } else {
                // Hashtable enumeration order decides which of several candidates wins, so the
                // choice does not follow insertion order.
                return (ENOVCommandServer)possibleCommandServersList.elementAt(0);
            }
        }

        /// <summary>
        /// Writes the request to ODTOut/&lt;ODTName&gt;.xmlDTU and answers with the bytes of
        /// ODTIn/BLEU.cgr, whatever the request asked for. I/O failures are only logged, and a
        /// missing BLEU.cgr yields null results.
        /// </summary>
        private sbyte[] getODTData(sbyte[] XMLMessage) {
            CATSession session = request.getSession();
            String odt_out = (String)session.getProperty("ODTOut");
            String odt_in = (String)session.getProperty("ODTIn");
            String odt_name = (String)session.getProperty("ODTName");
            sbyte[] result = null;

            try {
                java.io.FileOutputStream xmlfos = new java.io.FileOutputStream(odt_out + java.io.File.separator + odt_name + ".xmlDTU");
                xmlfos.write(XMLMessage);
                xmlfos.flush();
                xmlfos.close();
            } catch (java.io.IOException) {
                System.Console.WriteLine("I/O problem when dumping XML request for file : " + odt_out + java.io.File.separator);
            }

            try {
                java.io.File bleu = new java.io.File(odt_in + java.io.File.separator + "BLEU.cgr");
                java.io.FileInputStream bleufis = new java.io.FileInputStream(bleu);
                int size = (int)bleu.length();
                result = new sbyte[size];
                bleufis.read(result);
                bleufis.close();
            } catch (java.io.FileNotFoundException) {
                System.Console.WriteLine("File not found : " + odt_in + java.io.File.separator + "BLEU.cgr");
            } catch (java.io.IOException) {
                System.Console.WriteLine("I/O access problem for file : " + odt_in + java.io.File.separator + "BLEU.cgr");
            }

            return result;
        }

        
        // Executes the request and notifies the waiting requester.
        public virtual void run() { 
            // Request types 1, 2 and 3 match the parser's definition types (path, stream, DMU),
            // and any other value leaves results unset. Only ResponseException is stored for the
            // waiter; other exceptions leave run after the finally block.
            try {
                switch (request.getRequestType()) {
                    case 1:
                        this.request.setResults(this.executePath());
                        break;
                    case 2:
                        this.request.setResults(this.executeStream());
                        break;
                    case 3:
                        this.request.setResults(this.executeDMU());
                        break;
                }
            } catch (ResponseException e) {
                e.printStackTrace();
                request.setException(e);
            } finally {
                // notify() needs the request's monitor and wakes one thread waiting on it. The
                // response manager waits on this same object after queuing it. Running it in
                // finally means that thread is woken on failure and on an unknown request type
                // too.
                lock (request) {
                    com.ms.vjsharp.lang.ObjectImpl.notify(request);
                }
            }
        }
    }
}
