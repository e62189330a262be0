/*
 * Models a named, typed host with a port, a numeric state, an encrypted-id string and two
 * timeouts. It also holds three registries: attached commands, attached sequences, and name=value
 * data entries. Each registry is kept in a Vector for insertion order and a Hashtable for lookup
 * by name. Links to a ReleaseSequence, Commands and Sequences are two-sided: the public
 * Set/Add/Remove methods update this host and also call the other object's matching method, while
 * the Connect/Disconnect methods touch only this side. The Write methods append lines describing
 * the host to a caller-supplied Vector, and Duplicate copies the host's definition into another
 * ReleaseSequence.
 */
using System;
using java.lang;
using java.util;
namespace com.quavanex.Base.System
{
    /// <summary>
    /// The Vector/Hashtable pairs below must be changed together, which the Connect/Disconnect and
    /// Put/Remove methods do, so that ordered output and lookup by name agree.
    /// </summary>
    public class ReleaseHost
    {
        public StringBuffer _ReleaseHostName;
        public StringBuffer _ReleaseHostType;
        /// <summary>
        /// Left at 0 until SetReleaseHostState is called; in the XML output, 0 is read as up and
        /// any other value as "Down".
        /// </summary>
        public int _ReleaseHostState;
        /// <summary>
        /// 0 until SetReleaseHostPort is called; the XML output reports a state-0 host with port 0
        /// as "Not attached".
        /// </summary>
        public int _ReleaseHostPort;
        /// <summary>
        /// An empty buffer means no id, and then no CryptedID line or element is written.
        /// </summary>
        public StringBuffer _ReleaseHostCryptedID;
        /// <summary>
        /// Kept at 0 or above by its setter; 0 means unset, and then it is left out of all written
        /// output.
        /// </summary>
        public long _ReleaseHostWaitTimeOut;
        public long _ReleaseHostUpdateTimeOut;
        /// <summary>
        /// At most one sequence at a time; ConnectReleaseSequence detaches the previous one before
        /// storing a new one.
        /// </summary>
        public ReleaseSequence AttachedReleaseSequence;

        public Vector CommandVector;
        public Hashtable CommandHashTable;

        public Vector SequenceVector;
        public Hashtable SequenceHashTable;

        /// <summary>
        /// Each element is a Data whose type is 0 (dynamic) or 1 (static), as created by the two
        /// Put methods.
        /// </summary>
        public Vector ReleaseHostDataVector;
        public Hashtable ReleaseHostDataHashTable;

        /// <summary>
        /// Port and state are not set here and keep their default of 0 until their setters run.
        /// </summary>
        public ReleaseHost(string iReleaseHostName, string iReleaseHostType)
        {
            _ReleaseHostName = new StringBuffer();
            _ReleaseHostType = new StringBuffer();
            _ReleaseHostCryptedID = new StringBuffer();
            _ReleaseHostWaitTimeOut = 0;
            _ReleaseHostUpdateTimeOut = 0;
            AttachedReleaseSequence = null;
            CommandVector = new Vector();
            CommandHashTable = new Hashtable();
            SequenceVector = new Vector();
            SequenceHashTable = new Hashtable();
            ReleaseHostDataVector = new Vector();
            ReleaseHostDataHashTable = new Hashtable();

            AttachedReleaseSequence = null;

            _ReleaseHostName.append(iReleaseHostName);
            _ReleaseHostType.append(iReleaseHostType);
        }

        /// <summary>
        /// Detaches the release sequence, then empties the command and sequence registries,
        /// notifying each removed object. Data entries are left in place. Each loop always takes
        /// element 0 because RemoveCommand and RemoveSequence shrink the vector through
        /// DisconnectCommand and DisconnectSequence.
        /// </summary>
        public virtual void RequestDestruction()
        {
            UnsetReleaseSequence();
            while (CommandVector.size() != 0)
            {
                RemoveCommand((Command)CommandVector.elementAt(0));
            }
            while (SequenceVector.size() != 0)
            {
                RemoveSequence((Sequence)SequenceVector.elementAt(0));
            }
        }

        /// <summary>
        /// Overwrites the caller's buffers: both are cleared first, so prior content never
        /// survives.
        /// </summary>
        public virtual void GetReleaseHostInfo(StringBuffer ioReleaseHostName, StringBuffer ioReleaseHostType)
        {
            ioReleaseHostName.setLength(0);
            ioReleaseHostType.setLength(0);
            ioReleaseHostName.append(_ReleaseHostName);
            ioReleaseHostType.append(_ReleaseHostType);
        }

        public virtual string GetReleaseHostName()
        {
            return _ReleaseHostName.ToString();
        }

        public virtual string GetReleaseHostType()
        {
            return _ReleaseHostType.ToString();
        }

        /// <summary>
        /// Joins name and type with a colon, e.g. name "alpha" and type "unix" give "alpha:unix".
        /// Duplicate uses this key to ask the target sequence whether it already holds an equal
        /// host.
        /// </summary>
        public virtual string GetReleaseHostKey()
        {
            StringBuffer aReleaseHostKey = new StringBuffer(_ReleaseHostName.ToString());
            aReleaseHostKey.append(":");
            aReleaseHostKey.append(_ReleaseHostType.ToString());
            return aReleaseHostKey.ToString();
        }

        /// <summary>
        /// Replaces the id; passing an empty string clears it and so suppresses the CryptedID
        /// output.
        /// </summary>
        public virtual void SetReleaseHostCryptedID(string iCryptedID)
        {
            _ReleaseHostCryptedID.setLength(0);
            _ReleaseHostCryptedID.append(iCryptedID);
        }

        public virtual string GetReleaseHostCryptedID()
        {
            return _ReleaseHostCryptedID.ToString();
        }

        public virtual int GetReleaseHostPort()
        {
            return _ReleaseHostPort;
        }

        public virtual int GetReleaseHostState()
        {
            return _ReleaseHostState;
        }

        /// <summary>
        /// ConnectReleaseSequence first releases any current sequence (which tells the old one to
        /// drop this host) and then stores the new one; only after that is the new sequence told
        /// about this host.
        /// </summary>
        public virtual void SetReleaseSequence(ReleaseSequence iReleaseSequence)
        {
            ConnectReleaseSequence(iReleaseSequence);
            iReleaseSequence.ConnectReleaseHost(this);
        }

        /// <summary>
        /// Does nothing when no sequence is attached. Otherwise the sequence is told to disconnect
        /// first, and then the local reference is cleared.
        /// </summary>
        public virtual void UnsetReleaseSequence()
        {
            if (AttachedReleaseSequence != null)
            {
                AttachedReleaseSequence.DisconnectReleaseHost(this);
                DisconnectReleaseSequence(AttachedReleaseSequence);
            }
        }

        public virtual void ConnectReleaseSequence(ReleaseSequence iReleaseSequence)
        {
            UnsetReleaseSequence();
            AttachedReleaseSequence = iReleaseSequence;
        }

        /// <summary>
        /// Clears the reference only when the argument is the attached sequence, so a stray
        /// disconnect from some other sequence leaves the link intact.
        /// </summary>
        public virtual void DisconnectReleaseSequence(ReleaseSequence iReleaseSequence)
        {
            if (iReleaseSequence.Equals(AttachedReleaseSequence))
                AttachedReleaseSequence = null;
        }

        /// <summary>
        /// Tells the command about this host first, then registers it here by name and in order.
        /// </summary>
        public virtual void AddCommand(Command iCommand)
        {
            iCommand.ConnectReleaseHost(this);
            ConnectCommand(iCommand);
        }

        /// <summary>
        /// Mirrors AddCommand in reverse order: local registration is dropped before the command is
        /// told.
        /// </summary>
        public virtual void RemoveCommand(Command iCommand)
        {
            DisconnectCommand(iCommand);
            iCommand.DisconnectReleaseHost(this);
        }

        /// <summary>
        /// The table entry is removed by name, whichever command that name currently maps to; the
        /// vector entry is removed by identity.
        /// </summary>
        public virtual void DisconnectCommand(Command iCommand)
        {
            CommandHashTable.remove(iCommand.GetCommandName());
            CommandVector.removeElement(iCommand);
        }

        /// <summary>
        /// A later command with the same name replaces the table entry, while both stay in
        /// CommandVector.
        /// </summary>
        public virtual void ConnectCommand(Command iCommand)
        {
            CommandHashTable.put(iCommand.GetCommandName(), iCommand);
            CommandVector.addElement(iCommand);
        }

        /// <summary>
        /// Same two-step pattern as AddCommand, for sequences keyed by GetSequenceName.
        /// </summary>
        public virtual void AddSequence(Sequence iSequence)
        {
            iSequence.ConnectReleaseHost(this);
            ConnectSequence(iSequence);
        }

        public virtual void RemoveSequence(Sequence iSequence)
        {
            DisconnectSequence(iSequence);
            iSequence.DisconnectReleaseHost(this);
        }

        public virtual void DisconnectSequence(Sequence iSequence)
        {
            SequenceHashTable.remove(iSequence.GetSequenceName());
            SequenceVector.removeElement(iSequence);
        }

        public virtual void ConnectSequence(Sequence iSequence)
        {
            SequenceHashTable.put(iSequence.GetSequenceName(), iSequence);
            SequenceVector.addElement(iSequence);
        }

        /// <summary>
        /// Returns the removed entry, or null when no entry has that name, in which case neither
        /// collection changes.
        /// </summary>
        public virtual Data RemoveReleaseHostData(string iDataToRemoveName)
        {
            Data aDataToRemove = (Data)ReleaseHostDataHashTable.remove(iDataToRemoveName);
            if (aDataToRemove != null)
                ReleaseHostDataVector.removeElement(aDataToRemove);
            return aDataToRemove;
        }

        /// <summary>
        /// Parses "name=value" into a dynamic entry. It returns 1 when the text is malformed, 2
        /// when the name belongs to a static entry, and 0 otherwise. A zero iVerifyOrPutMode only
        /// checks; any other value also stores.
        /// </summary>
        public virtual int PutReleaseHostDataString(string iDataToStore, int iVerifyOrPutMode)
        {
            int aMyIndex = iDataToStore.IndexOf('=', 0);
            // Rejects a missing '=' (-1) and an empty name (index 0).
            if (aMyIndex <= 0)
                return (1);
            int aMyIndex2 = iDataToStore.IndexOf(' ', 0);
            // A space before the first '=' is rejected, so "a b=c" returns 1. Spaces after it are
            // allowed, and so are further '=' signs in the value: "x=a=b" gives name "x" and value
            // "a=b".
            if ((aMyIndex2 != (-1)) && (aMyIndex2 < aMyIndex))
                return (1);
            string aName = iDataToStore.Substring(0, aMyIndex);
            string aValue;
            // True when '=' is the last character, e.g. "port=" yields name "port" and an empty
            // value.
            if (iDataToStore.Length <= (aMyIndex + 1))
            {
                aValue = "";
            }
            else
            {
                aValue = iDataToStore.Substring(aMyIndex + 1);
            }
            Data aDataToPut = null;
            if ((aDataToPut = (Data)ReleaseHostDataHashTable.get(aName)) != null)
            {
                // A static entry is never overwritten by a dynamic put; a dynamic entry is updated
                // in place and keeps its position in the vector.
                if (aDataToPut.GetType() != 0)
                    return (2);
                if (iVerifyOrPutMode != 0)
                    aDataToPut.SetValue(aValue);
                return (0);
            }
            // Only reached for a new name; in check mode nothing is stored, but 0 still reports
            // that the text is acceptable.
            if (iVerifyOrPutMode != 0)
            {
                aDataToPut = new Data(aName, aValue, 0);
                ReleaseHostDataVector.addElement(aDataToPut);
                ReleaseHostDataHashTable.put(aDataToPut.GetName(), aDataToPut);
            }
            return (0);
        }

        /// <summary>
        /// Same parse and rejections as PutReleaseHostDataString, but it never returns 2. In put
        /// mode an existing entry of either type is turned static and given the new value, so
        /// static data overrides dynamic data of the same name.
        /// </summary>
        public virtual int PutReleaseHostStaticDataString(string iStaticDataToStore, int iVerifyOrPutMode)
        {
            int aMyIndex = iStaticDataToStore.IndexOf('=', 0);
            if (aMyIndex <= 0)
                return (1);
            int aMyIndex2 = iStaticDataToStore.IndexOf(' ', 0);
            if ((aMyIndex2 != (-1)) && (aMyIndex2 < aMyIndex))
                return (1);
            string aName = iStaticDataToStore.Substring(0, aMyIndex);
            string aValue;
            if (iStaticDataToStore.Length <= (aMyIndex + 1))
            {
                aValue = "";
            }
            else
            {
                aValue = iStaticDataToStore.Substring(aMyIndex + 1);
            }
            Data aDataToPut = null;
            if ((aDataToPut = (Data)ReleaseHostDataHashTable.get(aName)) != null)
            {
                if (iVerifyOrPutMode != 0)
                {
                    aDataToPut.SetType(1);
                    aDataToPut.SetValue(aValue);
                }
            }
            else if (iVerifyOrPutMode != 0)
            {
                aDataToPut = new Data(aName, aValue, 1);
                ReleaseHostDataVector.addElement(aDataToPut);
                ReleaseHostDataHashTable.put(aDataToPut.GetName(), aDataToPut);
            }
            return (0);
        }

        public virtual void SetReleaseHostState(int iState)
        {
            _ReleaseHostState = iState;
        }

        public virtual void SetReleaseHostPort(int iPort)
        {
            _ReleaseHostPort = iPort;
        }

        public virtual long GetReleaseHostUpdateTimeOut()
        {
            return _ReleaseHostUpdateTimeOut;
        }

        /// <summary>
        /// Zero and negative inputs both become 0, which the Write methods treat as unset.
        /// </summary>
        public virtual void SetReleaseHostUpdateTimeOut(long iUpdateTimeOut)
        {
            _ReleaseHostUpdateTimeOut = 0;
            if (iUpdateTimeOut > 0)
                _ReleaseHostUpdateTimeOut = iUpdateTimeOut;
        }

        public virtual long GetReleaseHostWaitTimeOut()
        {
            return _ReleaseHostWaitTimeOut;
        }

        public virtual void SetReleaseHostWaitTimeOut(long iWaitTimeOut)
        {
            _ReleaseHostWaitTimeOut = 0;
            if (iWaitTimeOut > 0)
                _ReleaseHostWaitTimeOut = iWaitTimeOut;
        }

        /// <summary>
        /// Writes the runtime view of the host as colon-separated lines. The first line is, e.g.,
        /// "Host:alpha:unix:Info:8080:0:Seq:s1:Com:c1". It is followed by one line per data entry
        /// and then by optional CryptedID, UpdateTimeOut and WaitTimeOut lines.
        /// </summary>
        public virtual void WriteReleaseHostToListOfString(Vector ioListOfString)
        {
            StringBuffer aMyStringOut = new StringBuffer();
            StringBuffer aReleaseHostNamePrefix = new StringBuffer("Host:");
            aReleaseHostNamePrefix.append(_ReleaseHostName).append(":").append(_ReleaseHostType);
            aMyStringOut.append(aReleaseHostNamePrefix).
            append(":Info:").
            append(_ReleaseHostPort).append(":").
            append(_ReleaseHostState);

            // The Seq and Com markers appear together or not at all. With commands but no
            // sequences the header ends ":Seq:Com:c1".
            if ((SequenceVector.size() != 0) || (CommandVector.size() != 0))
            {
                aMyStringOut.append(":Seq");
                for (int i = 0; i <= (SequenceVector.size() - 1); i++)
                {
                    aMyStringOut.append(":").append(((Sequence)SequenceVector.elementAt(i)).GetSequenceName());
                }
                aMyStringOut.append(":Com");
                for (int i = 0; i <= (CommandVector.size() - 1); i++)
                {
                    aMyStringOut.append(":").append(((Command)CommandVector.elementAt(i)).GetCommandName());
                }
            }
            ioListOfString.addElement(aMyStringOut.ToString());
            // The output buffer is reused for each line, so it is cleared and refilled with the
            // prefix each time; the prefix buffer itself is never modified after it is built.
            for (int i = 0; i <= (ReleaseHostDataVector.size() - 1); i++)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix);
                // Type 0 entries are tagged "Data" and any other type "StaticData", matching the
                // Data types created by the two Put methods.
                if (((Data)ReleaseHostDataVector.elementAt(i)).GetType() != 0)
                    aMyStringOut.append(":StaticData:");
                else
                    aMyStringOut.append(":Data:");
                aMyStringOut.append(((Data)ReleaseHostDataVector.elementAt(i)).GetData());
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostCryptedID.length() != 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix).
                append(":CryptedID:").
                append(_ReleaseHostCryptedID);
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostUpdateTimeOut > 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix).
                append(":UpdateTimeOut:").
                append(_ReleaseHostUpdateTimeOut);
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostWaitTimeOut > 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix).
                append(":WaitTimeOut:").
                append(_ReleaseHostWaitTimeOut);
                ioListOfString.addElement(aMyStringOut.ToString());
            }
        }

        /// <summary>
        /// Writes the same host as XML-like lines, one element or tag per Vector entry, wrapped in
        /// ReleaseHost tags. Data values are passed through BaseString.ConvertToXmlValue before
        /// being written.
        /// </summary>
        public virtual void WriteXmlReleaseHostToListOfString(Vector ioListOfString)
        {
            StringBuffer aMyStringOut = new StringBuffer();

            ioListOfString.addElement("<ReleaseHost>");
            ioListOfString.addElement("<Name>" + _ReleaseHostName.ToString() + "</Name>");
            ioListOfString.addElement("<Type>" + _ReleaseHostType.ToString() + "</Type>");
            aMyStringOut.setLength(0);
            aMyStringOut.append("<Port>").
            append(_ReleaseHostPort).
            append("</Port>");
            ioListOfString.addElement(aMyStringOut.ToString());
            ioListOfString.addElement("<State>");
            aMyStringOut.setLength(0);
            aMyStringOut.append("<Name>");
            // Derives a label: nonzero state gives "Down". With state 0, port 0 gives "Not
            // attached". A nonzero port with any sequence or command gives "Running", otherwise
            // "Waiting". For example, state 0, port 8080 and no attachments gives "Waiting".
            if (_ReleaseHostState == 0)
            {
                if (_ReleaseHostPort != 0)
                    if ((SequenceVector.size() != 0) || (CommandVector.size() != 0))
                        aMyStringOut.append("Running");
                    else
                        aMyStringOut.append("Waiting");
                else
                    aMyStringOut.append("Not attached");
            }
            else
                aMyStringOut.append("Down");
            aMyStringOut.append("</Name>");
            ioListOfString.addElement(aMyStringOut.ToString());
            aMyStringOut.setLength(0);
            // The raw state number is written beside the label so that non-zero codes stay
            // distinguishable.
            aMyStringOut.append("<Value>").
            append(_ReleaseHostState).
            append("</Value>");
            ioListOfString.addElement(aMyStringOut.ToString());
            ioListOfString.addElement("</State>");

            if (_ReleaseHostCryptedID.length() != 0)
            {
                ioListOfString.addElement("<CryptedID>" + _ReleaseHostCryptedID.ToString() + "</CryptedID>");
            }
            if (_ReleaseHostUpdateTimeOut > 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append("<UpdateTimeOut>").
                append(_ReleaseHostUpdateTimeOut).
                append("</UpdateTimeOut>");
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostWaitTimeOut > 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append("<WaitTimeOut>").
                append(_ReleaseHostWaitTimeOut).
                append("</WaitTimeOut>");
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if ((SequenceVector.size() != 0) || (CommandVector.size() != 0))
            {
                for (int i = 0; i <= (SequenceVector.size() - 1); i++)
                {
                    ioListOfString.addElement("<AttachedOn>");
                    ioListOfString.addElement("<Name>" + ((Sequence)SequenceVector.elementAt(i)).GetSequenceName() + "</Name>");
                    // Sequences that are SequenceRegion instances are labelled as such; every
                    // other sequence is labelled plain Sequence.
                    if (SequenceVector.elementAt(i) is SequenceRegion)
                        ioListOfString.addElement("<Type>SequenceRegion</Type>");
                    else
                        ioListOfString.addElement("<Type>Sequence</Type>");
                    ioListOfString.addElement("</AttachedOn>");
                }
                for (int i = 0; i <= (CommandVector.size() - 1); i++)
                {
                    ioListOfString.addElement("<AttachedOn>");
                    ioListOfString.addElement("<Name>" + ((Command)CommandVector.elementAt(i)).GetCommandName() + "</Name>");
                    ioListOfString.addElement("<Type>Command</Type>");
                    ioListOfString.addElement("</AttachedOn>");
                }
            }
            for (int i = 0; i <= (ReleaseHostDataVector.size() - 1); i++)
            {
                ioListOfString.addElement("<Data>");
                ioListOfString.addElement("<Name>" + ((Data)ReleaseHostDataVector.elementAt(i)).GetName() + "</Name>");
                // Data type 0 is reported as "Dynamic" and any other type as "Static".
                if (((Data)ReleaseHostDataVector.elementAt(i)).GetType() != 0)
                    ioListOfString.addElement("<Type>" + "Static" + "</Type>");
                else
                    ioListOfString.addElement("<Type>" + "Dynamic" + "</Type>");
                ioListOfString.addElement("<Value>" + BaseString.ConvertToXmlValue(((Data)ReleaseHostDataVector.elementAt(i)).GetValue()) + "</Value>");
                ioListOfString.addElement("</Data>");
            }
            ioListOfString.addElement("</ReleaseHost>");
        }

        /// <summary>
        /// The instance model is currently the same text as WriteReleaseHostToListOfString.
        /// </summary>
        public virtual void WriteInstanceModelToListOfString(Vector ioListOfString)
        {
            WriteReleaseHostToListOfString(ioListOfString);
        }

        /// <summary>
        /// Writes only the definition: a bare "Host:name:type" header, then data, crypted-id and
        /// timeout lines. Port, state and attachments are left out, which makes this the part that
        /// Duplicate also copies.
        /// </summary>
        public virtual void WriteDefinitionToListOfString(Vector ioListOfString)
        {
            StringBuffer aMyStringOut = new StringBuffer();
            StringBuffer aReleaseHostNamePrefix = new StringBuffer("Host:");
            aReleaseHostNamePrefix.append(_ReleaseHostName).append(":").append(_ReleaseHostType);

            ioListOfString.addElement(aReleaseHostNamePrefix.ToString());
            for (int i = 0; i <= (ReleaseHostDataVector.size() - 1); i++)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix);
                if (((Data)ReleaseHostDataVector.elementAt(i)).GetType() != 0)
                    aMyStringOut.append(":StaticData:");
                else
                    aMyStringOut.append(":Data:");
                aMyStringOut.append(((Data)ReleaseHostDataVector.elementAt(i)).GetData());
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostCryptedID.length() != 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix).
                append(":CryptedID:").
                append(_ReleaseHostCryptedID);
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostUpdateTimeOut > 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix).
                append(":UpdateTimeOut:").
                append(_ReleaseHostUpdateTimeOut);
                ioListOfString.addElement(aMyStringOut.ToString());
            }
            if (_ReleaseHostWaitTimeOut > 0)
            {
                aMyStringOut.setLength(0);
                aMyStringOut.append(aReleaseHostNamePrefix).
                append(":WaitTimeOut:").
                append(_ReleaseHostWaitTimeOut);
                ioListOfString.addElement(aMyStringOut.ToString());
            }
        }

        /// <summary>
        /// Copies this host into ioReleaseSequence unless that sequence already holds a host with
        /// the same name:type key, in which case nothing happens and null is returned. The copy
        /// takes name, type, id, timeouts and data; port and state stay 0 and no commands or
        /// sequences are attached.
        /// </summary>
        public virtual ReleaseHost Duplicate(ReleaseSequence ioReleaseSequence)
        {
            ReleaseHost aNewReleaseHost = null;

            if (ioReleaseSequence.FindReleaseHost(GetReleaseHostKey()) == null)
            {
                aNewReleaseHost = new ReleaseHost(_ReleaseHostName.ToString(), _ReleaseHostType.ToString());
                aNewReleaseHost.SetReleaseHostCryptedID(_ReleaseHostCryptedID.ToString());
                // The setters are used rather than direct field writes, so the copy goes through
                // the same clamping to 0.
                aNewReleaseHost.SetReleaseHostUpdateTimeOut(_ReleaseHostUpdateTimeOut);
                aNewReleaseHost.SetReleaseHostWaitTimeOut(_ReleaseHostWaitTimeOut);
                for (int i = 0; i <= (ReleaseHostDataVector.size() - 1); i++)
                {
                    // Each entry is re-parsed from its GetData text in put mode, and static
                    // entries go through the static put so their type is kept. Return codes are
                    // ignored, so an entry whose text fails the parse is not copied.
                    if (((Data)ReleaseHostDataVector.elementAt(i)).GetType() != 0)
                        aNewReleaseHost.PutReleaseHostStaticDataString(((Data)ReleaseHostDataVector.elementAt(i)).GetData(), 1);
                    else
                        aNewReleaseHost.PutReleaseHostDataString(((Data)ReleaseHostDataVector.elementAt(i)).GetData(), 1);
                }
                // The new host is added only after it is fully populated.
                ioReleaseSequence.AddReleaseHost(aNewReleaseHost);
            }
            return (aNewReleaseHost);
        }

    }
}
