/*
 * Describes one command server by decoding its name into the facts a dispatcher can match requests
 * against: host name, operating system, accepted source formats, multi-CAD support, CPU speed and
 * memory. All parsing happens once in the constructor. The getters only read the resulting fields,
 * and both execute overloads pass straight through to the base server.
 */
using System;
using java.util;
using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.msg
{
    public class ENOVCommandServer : CATCommandServer
    {
        /// <summary>
        /// Set to 1 when the second name token is Windows in any case, 2 for any other token, and
        /// left at 0 when the name has no such token. The values 1 and 2 match
        /// ENOVTranslationServicesParser.OS_WINDOWS and OS_UNIX.
        /// </summary>
        private int OS;
        private Vector sources;
        private int CPUMHz;
        private int memoryMB;
        private String name;

        private bool multiCAD;

        public String _iName;

        /// <summary>
        /// The name is read as name;OS;sources;multiCAD;CPUMHz;memoryMB after everything from its
        /// first dot is dropped, so a dot inside any token truncates the rest. For example
        /// "srv;Windows;stp,igs;true;2400;4096.pool" gives name srv, OS 1, sources stp and igs,
        /// multiCAD true, 2400 MHz and 4096 MB. Missing trailing tokens leave the defaults (0,
        /// false, an empty source list). A non-numeric CPU or memory token makes Int32.Parse throw.
        /// </summary>
        public ENOVCommandServer(String iName) : base(iName)
        {
            _iName = iName;
            String tmp = iName;
            if (iName.IndexOf(".") != -1)
                tmp = iName.Substring(0, iName.IndexOf("."));
            StringTokenizer stf = new StringTokenizer(tmp, ";");
            sources = new Vector();
            if (stf.hasMoreTokens())
                name = stf.nextToken();
            if (stf.hasMoreTokens())
            {
                if (stf.nextToken().Equals("Windows", StringComparison.OrdinalIgnoreCase))
                    OS = 1;
                else
                    OS = 2;
            }
            if (stf.hasMoreTokens())
            {
                String tmpSource = stf.nextToken();
                StringTokenizer stfSource = new StringTokenizer(tmpSource, ",");
                while (stfSource.hasMoreTokens())
                    sources.addElement(stfSource.nextToken());
            }
            if (stf.hasMoreTokens())
            {
                // java.lang.Boolean yields true only for the text true in any case, so any other
                // token leaves multiCAD false.
                java.lang.Boolean isMulti = new java.lang.Boolean(stf.nextToken());
                multiCAD = isMulti.booleanValue();
            }
            if (stf.hasMoreTokens())
                CPUMHz = Int32.Parse(stf.nextToken());
            if (stf.hasMoreTokens())
                memoryMB = Int32.Parse(stf.nextToken());
        }

        public virtual int getCPUMHz()
        {
            return CPUMHz;
        }

        public virtual int getMemoryMB()
        {
            return memoryMB;
        }

        public virtual int getOS()
        {
            return OS;
        }

        /// <summary>
        /// An exact, case-sensitive match against the comma-separated tokens from the third name
        /// field.
        /// </summary>
        public virtual bool supportsSource(String src)
        {
            return sources.contains(src);
        }

        public virtual int countSupportedSources()
        {
            return sources.size();
        }

        public override sbyte[] execute(String iCommand, sbyte[] iArgs, Object iAffinity, int iTimeOut)
        {
            return base.execute(iCommand, iArgs, iAffinity, iTimeOut);
        }

        public override String execute(String iCommand, String iArgs, Object iAffinity, int iTimeOut)
        {
            return base.execute(iCommand, iArgs, iAffinity, iTimeOut);
        }

        public virtual String getName()
        {
            return name;
        }

        public virtual bool handlesMultiCAD()
        {
            return multiCAD;
        }
    }
}
