/*
 * Holds a whole release sequence in memory: its sequences and regions, its commands and its
 * release hosts, each kept in a Vector for order and a Hashtable for lookup by name or key. Two
 * loaders fill it, both starting with Reset and both giving one status per input line.
 * LoadDefinitionFromListOfString reads a definition with classes, instances and exclusions in
 * three passes and generates runtime lines into _ListOfGeneratedString.
 * LoadReleaseSequenceFromListOfString reads runtime text back. Block bodies are cut out by
 * GetInternalListOfString, which leaves the brace index in _CurrentPosition for the caller to read
 * at once. The writers turn the model into runtime text, XML, Gantt XML, definition text or a
 * readable report.
 */
using System;

namespace com.quavanex.Base.System
{
    public partial class ReleaseSequence
    {
        public static String UniversalSeparator;
        /// <summary>
        /// Runtime lines produced by the definition parser, in generation order. The "RelSeq" line
        /// is inserted at the front at the end of the parse. LoadDefinitionFromFile copies them out
        /// only when the parse ends with no error.
        /// </summary>
        public java.util.Vector _ListOfGeneratedString;
        /// <summary>
        /// Messages of the last load, mixed errors and warnings, each written as "Line N : text"
        /// with N counted from 1. A file that cannot be read leaves a single message here without
        /// the line prefix.
        /// </summary>
        public java.util.Vector _ListOfCheckedString;
        /// <summary>
        /// One java.lang.Integer per input line: 0 until some declaration claims the line, 1 after.
        /// Lines still at 0 when parsing ends are reported by PutInListOfIgnoredLine as ignored
        /// declarations.
        /// </summary>
        public java.util.Vector _ListOfLineStatus;
        /// <summary>
        /// Defaults to "NoName". It is rewritten by a "RelSeq" line in either loader.
        /// </summary>
        public java.lang.StringBuffer _ReleaseSequenceName;
        /// <summary>
        /// Defaults to "NoDate". Only the runtime "RelSeq:name:date" line sets it, so after a
        /// definition load it is still "NoDate". The report writer converts it to a formatted date;
        /// the XML writers print it as stored.
        /// </summary>
        public java.lang.StringBuffer _ReleaseSequenceBeginDate;
        /// <summary>
        /// Every kind of sequence, in insertion order: plain ones, regions, and class definitions.
        /// The writers walk this order. SequenceHashTable maps each name to the same object, and
        /// the Add, Remove, Connect and Disconnect methods keep the two views in step.
        /// </summary>
        public java.util.Vector SequenceVector;
        /// <summary>
        /// Lookup by sequence name. FindSequence returns null for an absent name, which the loaders
        /// use to detect undeclared names and duplicates.
        /// </summary>
        public java.util.Hashtable SequenceHashTable;
        /// <summary>
        /// Commands in insertion order, command class definitions included. They are walked by the
        /// report writer and by ComputeCommandSourceTarget.
        /// </summary>
        public java.util.Vector CommandVector;
        /// <summary>
        /// Lookup by GetCommandName, kept in step with CommandVector.
        /// </summary>
        public java.util.Hashtable CommandHashTable;
        /// <summary>
        /// Release hosts in declaration order. The report and the runtime writers emit them in this
        /// order.
        /// </summary>
        public java.util.Vector ReleaseHostVector;
        /// <summary>
        /// Lookup by GetReleaseHostKey. The loaders look hosts up with the lower-cased name, ":"
        /// and the type.
        /// </summary>
        public java.util.Hashtable ReleaseHostHashTable;
        /// <summary>
        /// Lookup built by HashListOfReleaseHost. It is null unless at least three hosts existed at
        /// the last build. ExistReleaseHost uses it when present and scans ReleaseHostVector
        /// otherwise, so it must be rebuilt whenever hosts are added or removed.
        /// </summary>
        public java.util.Hashtable _ReleaseHostVectorHashTable;
        /// <summary>
        /// Counts errors only; warnings go to _ListOfCheckedString without raising it. Both loaders
        /// return this count, so 0 means a correct input.
        /// </summary>
        public int _NumberOfError;
        /// <summary>
        /// File or body index of the "{" found by the last GetInternalListOfString call, or -1 when
        /// no complete block was found. Recursive calls overwrite it, so each caller reads it in
        /// its very next call.
        /// </summary>
        public int _CurrentPosition;

        /// <summary>
        /// Builds an empty model in exactly the state Reset leaves: empty collections, no host
        /// lookup, no errors, name "NoName" and date "NoDate".
        /// </summary>
        public ReleaseSequence()
        {
            _ListOfGeneratedString = new java.util.Vector();
            _ListOfCheckedString = new java.util.Vector();
            _ListOfLineStatus = new java.util.Vector();
            _ReleaseSequenceName = new java.lang.StringBuffer();
            _ReleaseSequenceBeginDate = new java.lang.StringBuffer();
            SequenceVector = new java.util.Vector();
            SequenceHashTable = new java.util.Hashtable();
            CommandVector = new java.util.Vector();
            CommandHashTable = new java.util.Hashtable();
            ReleaseHostVector = new java.util.Vector();
            ReleaseHostHashTable = new java.util.Hashtable();
            // No host lookup exists until HashListOfReleaseHost builds one, so ExistReleaseHost
            // starts in scanning mode.
            _ReleaseHostVectorHashTable = null;
            _NumberOfError = 0;
            // -1 marks that no block has been cut out yet.
            _CurrentPosition = -1;
            // The buffers start empty, so appending sets the default text.
            _ReleaseSequenceName.append("NoName");
            _ReleaseSequenceBeginDate.append("NoDate");
        }

        /// <summary>
        /// Returns the object to its constructed state. Both loaders call it first, so a load never
        /// merges with earlier content, and the messages of the previous load are lost.
        /// </summary>
        public virtual void Reset()
        {
            // Sequences, commands and hosts are emptied on this side only; no call is made on the
            // removed objects.
            this.ResetSequence();
            this.ResetCommand();
            this.ResetReleaseHost();
            // The host lookup is cleared and dropped, so ExistReleaseHost scans the vector until
            // HashListOfReleaseHost runs again.
            if (this._ReleaseHostVectorHashTable != null)
            {
                this._ReleaseHostVectorHashTable.clear();
                this._ReleaseHostVectorHashTable = null;
            }
            // Generated lines, messages and line statuses all belong to one load and are discarded
            // together.
            this._ListOfGeneratedString.removeAllElements();
            this._ListOfCheckedString.removeAllElements();
            this._ListOfLineStatus.removeAllElements();
            // setLength(0) followed by append rewrites the buffers in place, so the same
            // StringBuffer objects are kept.
            this._ReleaseSequenceName.setLength(0);
            this._ReleaseSequenceName.append("NoName");
            this._ReleaseSequenceBeginDate.setLength(0);
            this._ReleaseSequenceBeginDate.append("NoDate");
            // The error counter and the brace index go back to their constructor values.
            this._NumberOfError = 0;
            this._CurrentPosition = -1;
            return ;
        }

        /// <summary>
        /// Empties both views of the sequences together so the table and vector never disagree.
        /// </summary>
        public virtual void ResetSequence()
        {
            this.SequenceHashTable.clear();
            this.SequenceVector.removeAllElements();
            return ;
        }

        /// <summary>
        /// Lookup by exact name. It returns null when the name is absent, which the callers treat
        /// as undeclared.
        /// </summary>
        public virtual Sequence FindSequence(String iSequenceName)
        {
            return (Sequence)this.SequenceHashTable.get(iSequenceName);
        }

        /// <summary>
        /// Links both ways: the sequence is told its owner first, then it is registered here. The
        /// table keeps one entry per name while the vector appends, so a second sequence with an
        /// existing name would replace the table entry but leave both objects in the vector. The
        /// loaders therefore check names before adding.
        /// </summary>
        public virtual void AddSequence(Sequence iSequence)
        {
            iSequence.ConnectReleaseSequence(this);
            this.ConnectSequence(iSequence);
            return ;
        }

        /// <summary>
        /// Same two-way link as AddSequence, but the sequence is placed at the front of
        /// SequenceVector. Every writer that walks the vector then emits it first.
        /// </summary>
        public virtual void AddSequenceFirst(Sequence iSequence)
        {
            iSequence.ConnectReleaseSequence(this);
            // The table entry is put before the vector insert; the same name rule as AddSequence
            // applies.
            this.SequenceHashTable.put(iSequence.GetSequenceName(), iSequence);
            this.SequenceVector.insertElementAt(iSequence, 0);
            return ;
        }

        /// <summary>
        /// Inverse of AddSequence. This side drops the sequence before the sequence drops its link
        /// back.
        /// </summary>
        public virtual void RemoveSequence(Sequence iSequence)
        {
            this.DisconnectSequence(iSequence);
            iSequence.DisconnectReleaseSequence(this);
            return ;
        }

        /// <summary>
        /// Unregisters on this side only. The table entry is removed by name, and removeElement
        /// drops the first occurrence from the vector.
        /// </summary>
        public virtual void DisconnectSequence(Sequence iSequence)
        {
            this.SequenceHashTable.remove(iSequence.GetSequenceName());
            this.SequenceVector.removeElement(iSequence);
            return ;
        }

        /// <summary>
        /// Registers on this side only, with no back link. AddSequence pairs it with
        /// ConnectReleaseSequence on the sequence.
        /// </summary>
        public virtual void ConnectSequence(Sequence iSequence)
        {
            this.SequenceHashTable.put(iSequence.GetSequenceName(), iSequence);
            this.SequenceVector.addElement(iSequence);
            return ;
        }

        /// <summary>
        /// Same pattern as ResetSequence, applied to commands.
        /// </summary>
        public virtual void ResetCommand()
        {
            this.CommandHashTable.clear();
            this.CommandVector.removeAllElements();
            return ;
        }

        /// <summary>
        /// Returns null when neither a command nor a command class definition carries that name.
        /// </summary>
        public virtual Command FindCommand(String iCommandName)
        {
            return (Command)this.CommandHashTable.get(iCommandName);
        }

        /// <summary>
        /// Same two-way link as AddSequence. Command names must likewise be unique before calling,
        /// which the parsers check through FindCommand or the unique-name tables.
        /// </summary>
        public virtual void AddCommand(Command iCommand)
        {
            iCommand.ConnectReleaseSequence(this);
            this.ConnectCommand(iCommand);
            return ;
        }

        /// <summary>
        /// Drops this side first, then the command's link back.
        /// </summary>
        public virtual void RemoveCommand(Command iCommand)
        {
            this.DisconnectCommand(iCommand);
            iCommand.DisconnectReleaseSequence(this);
            return ;
        }

        /// <summary>
        /// One-sided removal: by name from the table, and by first occurrence from the vector.
        /// </summary>
        public virtual void DisconnectCommand(Command iCommand)
        {
            this.CommandHashTable.remove(iCommand.GetCommandName());
            this.CommandVector.removeElement(iCommand);
            return ;
        }

        /// <summary>
        /// One-sided registration without a back link.
        /// </summary>
        public virtual void ConnectCommand(Command iCommand)
        {
            this.CommandHashTable.put(iCommand.GetCommandName(), iCommand);
            this.CommandVector.addElement(iCommand);
            return ;
        }

        /// <summary>
        /// Same pattern as ResetSequence, applied to hosts. It does not touch
        /// _ReleaseHostVectorHashTable; Reset clears that lookup separately.
        /// </summary>
        public virtual void ResetReleaseHost()
        {
            this.ReleaseHostHashTable.clear();
            this.ReleaseHostVector.removeAllElements();
            return ;
        }

        /// <summary>
        /// Exact-key lookup. The callers here build the key as the lower-case host name, ":" and
        /// the type.
        /// </summary>
        public virtual ReleaseHost FindReleaseHost(String iReleaseHostKey)
        {
            return (ReleaseHost)this.ReleaseHostHashTable.get(iReleaseHostKey);
        }

        /// <summary>
        /// Two-way link, as with sequences. AnalyzeReleaseHost checks that the key is free before
        /// calling.
        /// </summary>
        public virtual void AddReleaseHost(ReleaseHost iReleaseHost)
        {
            iReleaseHost.ConnectReleaseSequence(this);
            this.ConnectReleaseHost(iReleaseHost);
            return ;
        }

        /// <summary>
        /// Drops this side first, then the host's link back. The host lookup is not rebuilt here.
        /// </summary>
        public virtual void RemoveReleaseHost(ReleaseHost iReleaseHost)
        {
            this.DisconnectReleaseHost(iReleaseHost);
            iReleaseHost.DisconnectReleaseSequence(this);
            return ;
        }

        /// <summary>
        /// Removes from the table by key and from the vector by first occurrence.
        /// </summary>
        public virtual void DisconnectReleaseHost(ReleaseHost iReleaseHost)
        {
            this.ReleaseHostHashTable.remove(iReleaseHost.GetReleaseHostKey());
            this.ReleaseHostVector.removeElement(iReleaseHost);
            return ;
        }

        /// <summary>
        /// One-sided registration without a back link.
        /// </summary>
        public virtual void ConnectReleaseHost(ReleaseHost iReleaseHost)
        {
            this.ReleaseHostHashTable.put(iReleaseHost.GetReleaseHostKey(), iReleaseHost);
            this.ReleaseHostVector.addElement(iReleaseHost);
            return ;
        }

        public virtual void PutInListOfErrorString(int iLineNumber, String iErrorString)
        {
            // The text is appended as is; callers put "Error" or "Warning" at its start.
            this._ListOfCheckedString.addElement("Line " + (iLineNumber + 1) + " : " + iErrorString);
            return ;
        }

        /// <summary>
        /// Marks a line as claimed (1) or unclaimed (0). Out-of-range indexes are ignored, so calls
        /// made before a loader has filled the list with zeros, or calls past its end, do nothing.
        /// </summary>
        public virtual void PutInListOfLineStatus(int iLineNumber, int iStatus)
        {
            if (iLineNumber >= 0 && iLineNumber < this._ListOfLineStatus.size())
                this._ListOfLineStatus.setElementAt(new java.lang.Integer(iStatus), iLineNumber);
            return ;
        }

        /// <summary>
        /// Rebuilds the host lookup. For each host a Vector is stored under the host's own key,
        /// under "keybuffer:NoType" (hosts with that key buffer) and under "NoHost:type" (hosts of
        /// that type), so ExistReleaseHost answers name-only and type-only queries with one get.
        /// With fewer than three hosts no table is kept, and lookups scan the vector instead.
        /// </summary>
        public virtual void HashListOfReleaseHost()
        {
            // The old table is dropped first. While the new one is built, ExistReleaseHost must
            // see a null table, so that it fills the two partial-match entries by scanning
            // ReleaseHostVector.
            if (this._ReleaseHostVectorHashTable != null)
            {
                this._ReleaseHostVectorHashTable.clear();
                this._ReleaseHostVectorHashTable = null;
            }
            // Below three hosts a scan is cheap, and _ReleaseHostVectorHashTable stays null.
            if (this.ReleaseHostVector.size() >= 3)
            {
                // The three buffers are reused for every host; GetReleaseHostInfo fills the key
                // and type buffers on each turn.
                java.util.Hashtable tempReleaseHostHashTable = new java.util.Hashtable();
                java.lang.StringBuffer tempReleaseHostName = new java.lang.StringBuffer();
                java.lang.StringBuffer tempReleaseHostKey = new java.lang.StringBuffer();
                java.lang.StringBuffer tempReleaseHostType = new java.lang.StringBuffer();
                for (int i = 0; i <= this.ReleaseHostVector.size() - 1; i++)
                {
                    ((ReleaseHost)this.ReleaseHostVector.elementAt(i)).GetReleaseHostInfo(tempReleaseHostKey, tempReleaseHostType);
                    // Entry for the exact key: a Vector holding just this host.
                    if (!tempReleaseHostHashTable.contains(((ReleaseHost)this.ReleaseHostVector.elementAt(i)).GetReleaseHostKey()))
                    {
                        java.util.Vector tempReleaseHostVectorFound = new java.util.Vector();
                        tempReleaseHostVectorFound.addElement((ReleaseHost)this.ReleaseHostVector.elementAt(i));
                        tempReleaseHostHashTable.put(((ReleaseHost)this.ReleaseHostVector.elementAt(i)).GetReleaseHostKey(), tempReleaseHostVectorFound);
                    }
                    // Name-only entry. A key buffer "web1" gives "web1:NoType", filled by a scan
                    // with type "NoType" that collects every host whose key buffer equals "web1".
                    tempReleaseHostName.setLength(0);
                    tempReleaseHostName.append(tempReleaseHostKey).append(":NoType");
                    if (!tempReleaseHostHashTable.contains(tempReleaseHostName.ToString()))
                    {
                        java.util.Vector tempReleaseHostVectorFound = new java.util.Vector();
                        // The call clears and fills its Vector itself, so a fresh Vector per entry
                        // keeps the entries apart.
                        this.ExistReleaseHost(tempReleaseHostVectorFound, tempReleaseHostKey.ToString(), "NoType");
                        tempReleaseHostHashTable.put(tempReleaseHostName.ToString(), tempReleaseHostVectorFound);
                    }
                    // Type-only entry. "NoHost:unix" holds every host whose type buffer is "unix",
                    // found by the same scan.
                    tempReleaseHostName.setLength(0);
                    tempReleaseHostName.append("NoHost:").append(tempReleaseHostType);
                    if (!tempReleaseHostHashTable.contains(tempReleaseHostName.ToString()))
                    {
                        java.util.Vector tempReleaseHostVectorFound = new java.util.Vector();
                        this.ExistReleaseHost(tempReleaseHostVectorFound, "NoHost", tempReleaseHostType.ToString());
                        tempReleaseHostHashTable.put(tempReleaseHostName.ToString(), tempReleaseHostVectorFound);
                    }
                }
                // The table is published only once all entries exist, so the scans above never
                // read a half-built table.
                this._ReleaseHostVectorHashTable = tempReleaseHostHashTable;
            }
            return ;
        }

        /// <summary>
        /// Fills ioListOfReleaseHost with the hosts matching a name and a type, and returns how
        /// many matched; 0 means no declared host fits. "NoHost" leaves the name open and "NoType"
        /// leaves the type open. The list is cleared first, so a reused Vector never carries
        /// results from an earlier call.
        /// </summary>
        public virtual int ExistReleaseHost(java.util.Vector ioListOfReleaseHost, String iReleaseHostName, String iReleaseHostType)
        {
            ioListOfReleaseHost.removeAllElements();
            if (this._ReleaseHostVectorHashTable != null)
            {
                // Both parts open: every host is listed, without touching the table.
                if ((iReleaseHostName == "NoHost") && (iReleaseHostType == "NoType"))
                {
                    for (int i = 0; i <= this.ReleaseHostVector.size() - 1; i++)
                        ioListOfReleaseHost.addElement((ReleaseHost)this.ReleaseHostVector.elementAt(i));
                }
                else
                {
                    // Any other query is one get on "name:type". Partial queries hit the entries
                    // HashListOfReleaseHost stored. A full query finds the host stored under its
                    // own key when GetReleaseHostKey has that same form.
                    java.lang.StringBuffer tempReleaseHostName = new java.lang.StringBuffer();
                    tempReleaseHostName.append(iReleaseHostName).append(":").append(iReleaseHostType);
                    java.util.Vector tempReleaseHostVectorFound = (java.util.Vector)this._ReleaseHostVectorHashTable.get(tempReleaseHostName.ToString());
                    // A missing entry leaves the list empty and the result 0.
                    if (tempReleaseHostVectorFound != null)
                    {
                        for (int i1 = 0; i1 <= tempReleaseHostVectorFound.size() - 1; i1++)
                            ioListOfReleaseHost.addElement((ReleaseHost)tempReleaseHostVectorFound.elementAt(i1));
                    }
                }
            }
            else
            {
                // No table: a linear scan comparing the key and type buffers from
                // GetReleaseHostInfo with the query. An empty host list gives 0 at once.
                if (this.ReleaseHostVector.size() != 0)
                {
                    java.lang.StringBuffer tempReleaseHostKey = new java.lang.StringBuffer();
                    java.lang.StringBuffer tempReleaseHostType = new java.lang.StringBuffer();
                    for (int i2 = 0; i2 <= this.ReleaseHostVector.size() - 1; i2++)
                    {
                        ((ReleaseHost)this.ReleaseHostVector.elementAt(i2)).GetReleaseHostInfo(tempReleaseHostKey, tempReleaseHostType);
                        // Name given, type open: a host matches on its key buffer alone.
                        if ((iReleaseHostName != "NoHost") && (iReleaseHostType == "NoType"))
                        {
                            if (tempReleaseHostKey.ToString() == iReleaseHostName)
                                ioListOfReleaseHost.addElement(this.ReleaseHostVector.elementAt(i2));
                        }
                        else if ((iReleaseHostName != "NoHost") && (iReleaseHostType != "NoType"))
                        {
                            // Name and type both given: a host matches only when both buffers
                            // match.
                            if ((tempReleaseHostKey.ToString() == iReleaseHostName) && (tempReleaseHostType.ToString() == iReleaseHostType))
                                ioListOfReleaseHost.addElement(this.ReleaseHostVector.elementAt(i2));
                        }
                        else if ((iReleaseHostName == "NoHost") && (iReleaseHostType == "NoType"))
                            ioListOfReleaseHost.addElement(this.ReleaseHostVector.elementAt(i2));
                        else if ((iReleaseHostName == "NoHost") && (iReleaseHostType != "NoType") && (tempReleaseHostType.ToString() == iReleaseHostType))
                            ioListOfReleaseHost.addElement(this.ReleaseHostVector.elementAt(i2));
                    }
                }
            }
            // The result equals the size of the caller's Vector, so callers simply test it against
            // 0.
            return ioListOfReleaseHost.size();
        }

        /// <summary>
        /// Asks the source sequence whether making it a source of the target would close a cycle,
        /// delegating to CheckSourceCyclicity. It returns -1 when either argument is null, and
        /// otherwise CheckSourceCyclicity's result; AddSourceSequenceChecked treats any non-zero
        /// result as a cycle. Both output Vectors are cleared first. The second collects the
        /// sequences whose flags must be reset afterwards.
        /// </summary>
        public virtual int ExistSourceCyclicity(Sequence iSourceSequence, Sequence iTargetSequence, java.util.Vector ioListOfSequence, java.util.Vector ioListOfSequenceToReset)
        {
            ioListOfSequence.removeAllElements();
            ioListOfSequenceToReset.removeAllElements();
            if (iSourceSequence != null && iTargetSequence != null)
            {
                // Only a region can enclose the target, so only a region source needs the
                // enclosure test.
                if (iSourceSequence is SequenceRegion)
                {
                    int tempSourceSequenceRegionFound = 0;
                    // Walks up the target's chain of enclosing regions. Mode 1 is passed when the
                    // source region is one of them, and mode 2 otherwise.
                    for (Sequence tempSequenceAttached = iTargetSequence.AttachedSequenceRegion; tempSequenceAttached != null; tempSequenceAttached = tempSequenceAttached.AttachedSequenceRegion)
                    {
                        // The casts to object force a reference comparison, so only the same
                        // instance counts, never a sequence that is merely equal to it.
                        if ((object)tempSequenceAttached == (object)iSourceSequence)
                        {
                            tempSourceSequenceRegionFound = 1;
                            break;
                        }
                    }
                    if (tempSourceSequenceRegionFound != 0)
                        return iSourceSequence.CheckSourceCyclicity(iTargetSequence, 1, ioListOfSequence, ioListOfSequenceToReset);
                    else
                        return iSourceSequence.CheckSourceCyclicity(iTargetSequence, 2, ioListOfSequence, ioListOfSequenceToReset);
                }
                else
                    return iSourceSequence.CheckSourceCyclicity(iTargetSequence, 2, ioListOfSequence, ioListOfSequenceToReset);
            }
            else
                return -1;
        }

        /// <summary>
        /// Clears the cyclicity flags of every sequence, nested ones included. The definition
        /// loader calls it once, before its source pass, so the first check starts from clean
        /// flags.
        /// </summary>
        public virtual void ResetAllCyclicityFlag()
        {
            for (int i = 0; i <= this.SequenceVector.size() - 1; i++)
                ((Sequence)this.SequenceVector.elementAt(i)).ResetCyclicityFlag();
            return ;
        }

        /// <summary>
        /// Clears only the sequences that one check touched, as listed by ExistSourceCyclicity.
        /// This is cheaper than a full walk after each single check.
        /// </summary>
        public virtual void ResetAllCyclicityFlag(java.util.Vector iListOfSequenceToReset)
        {
            for (int i = 0; i <= iListOfSequenceToReset.size() - 1; i++)
                ((Sequence)iListOfSequenceToReset.elementAt(i)).ResetCyclicityFlag();
            return ;
        }

        /// <summary>
        /// Tells whether iSequenceToFind lies inside iSequenceToCheck, as CheckSubSequenceCyclicity
        /// reports it. The result is -1 on a null argument, and 0 when the first is not a region
        /// and so can hold nothing. The runtime loader refuses a sub-sequence for any non-zero
        /// result.
        /// </summary>
        public virtual int ExistSubSequenceCyclicity(Sequence iSequenceToCheck, Sequence iSequenceToFind)
        {
            if (iSequenceToCheck != null && iSequenceToFind != null)
            {
                if (iSequenceToCheck is SequenceRegion)
                    return ((SequenceRegion)iSequenceToCheck).CheckSubSequenceCyclicity(iSequenceToFind);
                else
                    return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Builds a readable report into ioListOfString, which is cleared first. The report holds a
        /// header with the name and formatted begin date, the top-level sequences, the hosts, and
        /// the commands grouped by state. With iReleaseSequenceType 0 the host part lists every
        /// host, with warnings for hosts still holding exported items. Any other value shows a host
        /// only when exactly one exists.
        /// </summary>
        public virtual void WriteSmartReleaseSequenceToListOfString(int iReleaseSequenceType, java.util.Vector ioListOfString)
        {
            ioListOfString.removeAllElements();
            // tempStrDate first holds the header line and is later reused as the buffer for each
            // command line.
            java.lang.StringBuffer tempStrDate = new java.lang.StringBuffer("ReleaseSequence (" + this._ReleaseSequenceName.ToString() + ") begin at ");
            java.lang.StringBuffer tempStrBeginDate = new java.lang.StringBuffer("NoDate");
            // One-element arrays serve as out-parameters for the time conversions.
            long[] tempSecond = new long[1];
            long[] tempMicroSecond = new long[1];
            // A "NoDate" begin date is printed as is. A date that CreateTimeInSec or
            // CreateFormatedDate rejects is printed as "ErrorDate".
            if (this._ReleaseSequenceBeginDate.ToString() != "NoDate")
            {
                if ((BaseString.CreateTimeInSec(tempSecond, this._ReleaseSequenceBeginDate.ToString()) == -1) || (BaseString.CreateFormatedDate(tempStrBeginDate, tempSecond[0]) == -1))
                {
                    tempStrBeginDate.setLength(0);
                    tempStrBeginDate.append("ErrorDate");
                }
            }
            tempStrDate.append(tempStrBeginDate.ToString());
            // Separator lines carry their own newlines, so they come out as blank-framed rules.
            ioListOfString.addElement("\n################################################################################\n");
            ioListOfString.addElement(tempStrDate.ToString());
            java.util.Vector tempListOfString = new java.util.Vector();
            // Only sequences outside any region are passed here, each with level 1. They all write
            // into the shared tempListOfString, which is copied over below.
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                if (((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null)
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteSmartSequenceToListOfString(tempListOfString, 1);
            }
            // Copied after the loop, so the sequence output sits between the two separator lines.
            for (int iString = 0; iString <= tempListOfString.size() - 1; iString++)
                ioListOfString.addElement((String)tempListOfString.elementAt(iString));
            ioListOfString.addElement("\n################################################################################\n");
            java.lang.StringBuffer tempReleaseHostKey = new java.lang.StringBuffer();
            java.lang.StringBuffer tempReleaseHostType = new java.lang.StringBuffer();
            if (iReleaseSequenceType == 0)
            {
                // Full host section: a count, the host lines from GetInfoListOfReleaseHost set in
                // columns, then a warning block per host.
                ioListOfString.addElement("Found " + this.ReleaseHostVector.size() + " logical host(s)\n");
                this.GetInfoListOfReleaseHost(tempListOfString);
                // 80 columns, 2-space gaps and a 1-space indent; PrintFormatedListOfString
                // computes how many entries fit on a line.
                this.PrintFormatedListOfString(tempListOfString, 80, 2, 1, ioListOfString);
                ioListOfString.addElement("");
                // The key and type buffers are refilled for each host before being printed.
                for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
                {
                    ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).GetReleaseHostInfo(tempReleaseHostKey, tempReleaseHostType);
                    // A host that still holds sequences or commands gets a warning block naming
                    // them. Hosts holding neither are left out of this part.
                    if ((((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).SequenceVector.size() != 0) || (((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).CommandVector.size() != 0))
                    {
                        tempListOfString.removeAllElements();
                        ioListOfString.addElement(" Warning for host [" + tempReleaseHostKey.ToString() + "," + tempReleaseHostType.ToString() + "]");
                        if (((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).SequenceVector.size() != 0)
                        {
                            tempListOfString.removeAllElements();
                            // Names of the sequences or regions the host still holds, listed with
                            // a 3-space indent.
                            for (int iSequence1 = 0; iSequence1 <= ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).SequenceVector.size() - 1; iSequence1++)
                                tempListOfString.addElement(((Sequence)((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).SequenceVector.elementAt(iSequence1)).GetSequenceName());
                            if (tempListOfString.size() != 0)
                            {
                                ioListOfString.addElement(" ->Found " + tempListOfString.size() + " exported sequence(s) or sequenceregion(s)");
                                this.PrintFormatedListOfString(tempListOfString, 80, 2, 3, ioListOfString);
                            }
                        }
                        // The same listing for commands held by the host.
                        if (((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).CommandVector.size() != 0)
                        {
                            tempListOfString.removeAllElements();
                            for (int iCommand = 0; iCommand <= ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).CommandVector.size() - 1; iCommand++)
                                tempListOfString.addElement(((Command)((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).CommandVector.elementAt(iCommand)).GetCommandName());
                            if (tempListOfString.size() != 0)
                            {
                                ioListOfString.addElement(" ->Found " + tempListOfString.size() + " exported command(s)");
                                this.PrintFormatedListOfString(tempListOfString, 80, 2, 3, ioListOfString);
                            }
                        }
                        // A blank line closes each host's warning block.
                        ioListOfString.addElement("");
                    }
                }
            }
            else
            {
                // Other report types show a host only when exactly one exists, as "[key,type]".
                if (this.ReleaseHostVector.size() == 1)
                {
                    ((ReleaseHost)this.ReleaseHostVector.elementAt(0)).GetReleaseHostInfo(tempReleaseHostKey, tempReleaseHostType);
                    ioListOfString.addElement("Found 1 logical host(s)");
                    ioListOfString.addElement("   [" + tempReleaseHostKey.ToString() + "," + tempReleaseHostType.ToString() + "]");
                    ioListOfString.addElement("");
                }
            }
            // Five buckets of command lines, emitted later in a fixed order: DESACTIVATED, NONE,
            // ACTIVATED, TERMINATED, then the terminated blocking ones as a warning.
            java.util.Vector tempListOfFormatedCommand = new java.util.Vector();
            java.util.Vector tempListOfFormatedTerminatedCommand = new java.util.Vector();
            java.util.Vector tempListOfFormatedNoActivatedCommand = new java.util.Vector();
            java.util.Vector tempListOfFormatedActivatedCommand = new java.util.Vector();
            java.util.Vector tempListOfFormatedDesactivatedCommand = new java.util.Vector();
            // State 2 is shown as TERMINATED, 1 as ACTIVATED, 0 as NONE and 4 as DESACTIVATED. A
            // command in any other state lands in no bucket and is left out of the report.
            for (int iCommand1 = 0; iCommand1 <= this.CommandVector.size() - 1; iCommand1++)
            {
                tempStrDate.setLength(0);
                tempStrDate.append(" " + ((Command)this.CommandVector.elementAt(iCommand1)).GetCommandName());
                // A terminated command's line gains the return-code type, the optional expression
                // in brackets, the return code, the declared host followed by the executing host,
                // and the execution times.
                if (((Command)this.CommandVector.elementAt(iCommand1)).GetCommandState() == 2)
                {
                    tempStrDate.append("," + ((Command)this.CommandVector.elementAt(iCommand1)).GetCommandReturnCodeType());
                    // The brackets are omitted when the return-code expression is empty.
                    if (((Command)this.CommandVector.elementAt(iCommand1)).GetCommandReturnCodeExpression().Length != 0)
                        tempStrDate.append("[" + ((Command)this.CommandVector.elementAt(iCommand1)).GetCommandReturnCodeExpression() + "]");
                    tempStrDate.append("," + ((Command)this.CommandVector.elementAt(iCommand1)).GetCommandReturnCode());
                    ((Command)this.CommandVector.elementAt(iCommand1)).GetCommandHostInfo(tempReleaseHostKey, tempReleaseHostType);
                    // The first pair comes from the command's declared host info, the second from
                    // the host it was executed on.
                    tempStrDate.append("\n    ReleaseHost: " + tempReleaseHostKey.ToString() + "," + tempReleaseHostType.ToString());
                    ((Command)this.CommandVector.elementAt(iCommand1)).GetCommandExecutedOnHostInfo(tempReleaseHostKey, tempReleaseHostType);
                    tempStrDate.append(" -> " + tempReleaseHostKey.ToString() + "," + tempReleaseHostType.ToString());
                    // tempListOfString is reused to receive the command's dates.
                    tempListOfString.removeAllElements();
                    ((Command)this.CommandVector.elementAt(iCommand1)).GetExportedAndExecutedDates(tempListOfString);
                    // Only a list of exactly four dates is used; elements 2 and 3 are the begin
                    // and end of execution.
                    if (tempListOfString.size() == 4)
                    {
                        bool tempStatus = true;
                        tempStrBeginDate.setLength(0);
                        // If either date fails to convert it is shown as "ErrorDate", and the
                        // elapsed-time part, which needs both, is skipped.
                        if ((BaseString.CreateTimeInSec(tempSecond, (String)tempListOfString.elementAt(2)) == -1) || (BaseString.CreateFormatedDate(tempStrBeginDate, tempSecond[0]) == -1))
                        {
                            tempStatus = false;
                            tempStrBeginDate.setLength(0);
                            tempStrBeginDate.append("ErrorDate");
                        }
                        tempStrDate.append("\n    Executed at: " + tempStrBeginDate.ToString() + " -> ");
                        // The second array receives the end time and is passed to ConnectionPerfo
                        // together with the start.
                        if ((BaseString.CreateTimeInSec(tempMicroSecond, (String)tempListOfString.elementAt(3)) == -1) || (BaseString.CreateFormatedDate(tempStrBeginDate, tempMicroSecond[0]) == -1))
                        {
                            tempStatus = false;
                            tempStrBeginDate.setLength(0);
                            tempStrBeginDate.append("ErrorDate");
                        }
                        tempStrDate.append(tempStrBeginDate.ToString());
                        if (tempStatus)
                        {
                            long[] tempTimeInFirstBreak = new long[2];
                            // ConnectionPerfo gets the start and end seconds. The first element
                            // filled by GetDiffCount is printed followed by "s", then
                            // GetDiffCountString appends its own text.
                            ConnectionPerfo tempConnectionPerfo = new ConnectionPerfo(tempSecond[0], tempMicroSecond[0]);
                            tempStrDate.append("\n    Elapsed time: ");
                            tempConnectionPerfo.GetDiffCount(tempTimeInFirstBreak);
                            tempStrDate.append(tempTimeInFirstBreak[0] + "s -> ");
                            tempConnectionPerfo.GetDiffCountString(tempStrDate, 0);
                        }
                    }
                    // Terminated commands whose mode is blocking or blocking-abort go to the
                    // warning bucket instead of the TERMINATED one.
                    if (((Command)this.CommandVector.elementAt(iCommand1)).IsCommandBlockingOrBlockingAbort() != 0)
                        tempListOfFormatedCommand.addElement(tempStrDate.ToString());
                    else
                        tempListOfFormatedTerminatedCommand.addElement(tempStrDate.ToString());
                }
                else if (((Command)this.CommandVector.elementAt(iCommand1)).GetCommandState() == 1)
                    tempListOfFormatedActivatedCommand.addElement(tempStrDate.ToString());
                else if (((Command)this.CommandVector.elementAt(iCommand1)).GetCommandState() == 0)
                    tempListOfFormatedNoActivatedCommand.addElement(tempStrDate.ToString());
                else if (((Command)this.CommandVector.elementAt(iCommand1)).GetCommandState() == 4)
                    tempListOfFormatedDesactivatedCommand.addElement(tempStrDate.ToString());
            }
            // Each bucket prints its count even when it is 0; the entries and a blank line follow
            // only when it is non-empty.
            ioListOfString.addElement("################################################################################\n");
            ioListOfString.addElement("Found " + tempListOfFormatedDesactivatedCommand.size() + " (DESACTIVATED) command(s)\n");
            if (tempListOfFormatedDesactivatedCommand.size() != 0)
            {
                // Single-line entries are set in columns. The terminated buckets below hold
                // multi-line entries, so they are copied one per element instead.
                this.PrintFormatedListOfString(tempListOfFormatedDesactivatedCommand, 80, 2, 1, ioListOfString);
                ioListOfString.addElement("");
            }
            ioListOfString.addElement("Found " + tempListOfFormatedNoActivatedCommand.size() + " (NONE) command(s)\n");
            if (tempListOfFormatedNoActivatedCommand.size() != 0)
            {
                this.PrintFormatedListOfString(tempListOfFormatedNoActivatedCommand, 80, 2, 1, ioListOfString);
                ioListOfString.addElement("");
            }
            ioListOfString.addElement("Found " + tempListOfFormatedActivatedCommand.size() + " (ACTIVATED) command(s)\n");
            if (tempListOfFormatedActivatedCommand.size() != 0)
            {
                this.PrintFormatedListOfString(tempListOfFormatedActivatedCommand, 80, 2, 1, ioListOfString);
                ioListOfString.addElement("");
            }
            // Terminated entries carry embedded newlines for their host, time and elapsed lines.
            ioListOfString.addElement("Found " + tempListOfFormatedTerminatedCommand.size() + " (TERMINATED) command(s)\n");
            if (tempListOfFormatedTerminatedCommand.size() != 0)
            {
                for (int i = 0; i <= tempListOfFormatedTerminatedCommand.size() - 1; i++)
                    ioListOfString.addElement((String)tempListOfFormatedTerminatedCommand.elementAt(i));
                ioListOfString.addElement("");
            }
            // The count is printed even when no blocking command terminated.
            ioListOfString.addElement("Warning found " + tempListOfFormatedCommand.size() + " (TERMINATED) blocking or blocking-abort command(s)\n");
            if (tempListOfFormatedCommand.size() != 0)
            {
                for (int i1 = 0; i1 <= tempListOfFormatedCommand.size() - 1; i1++)
                    ioListOfString.addElement((String)tempListOfFormatedCommand.elementAt(i1));
                ioListOfString.addElement("");
            }
            ioListOfString.addElement("################################################################################");
            return ;
        }

        /// <summary>
        /// Writes Gantt XML into ioListOfString, cleared first: the XML declaration, a containers
        /// element named "name.date", the output of each top-level sequence, and the closing tag.
        /// Sequences inside a region are not passed here.
        /// </summary>
        public virtual void WriteXmlGanttReleaseSequenceToListOfString(java.util.Vector ioListOfString)
        {
            ioListOfString.removeAllElements();
            ioListOfString.addElement("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            // The name and date are joined with ".", for example "nightly.NoDate" after a
            // definition load.
            ioListOfString.addElement("<containers name=\"" + this._ReleaseSequenceName.ToString() + "." + this._ReleaseSequenceBeginDate.ToString() + "\">");
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                if (((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null)
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteXmlGanttSequenceToListOfString(ioListOfString);
            }
            ioListOfString.addElement("</containers>");
            return ;
        }

        /// <summary>
        /// Writes the Gantt XML to a UTF-8 file, one element per line. It returns 0 on success. On
        /// a missing path, an unknown encoding or an I/O error it returns 1 and puts one message in
        /// ioListOfString, which otherwise stays empty.
        /// </summary>
        public virtual int WriteXmlGanttReleaseSequenceToFile(String iFileName, java.util.Vector ioListOfString)
        {
            ioListOfString.removeAllElements();
            java.util.Vector tempListOfString = new java.util.Vector();
            // The text is built in full before the file is opened.
            this.WriteXmlGanttReleaseSequenceToListOfString(tempListOfString);
            try
            {
                // A PrintWriter with autoflush on println; "UTF8" is the Java name of the charset.
                java.io.PrintWriter outStream = new java.io.PrintWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(iFileName), "UTF8"), true);
                for (int i = 0; i <= tempListOfString.size() - 1; i++)
                    outStream.println((String)tempListOfString.elementAt(i));
                outStream.close();
                return 0;
            }
            catch (java.io.FileNotFoundException e)
            {
                // The message carries the file name and the exception text; the three catch blocks
                // differ only in the exception type.
                ioListOfString.addElement("Error creating file...(" + iFileName + "): " + e);
                return 1;
            }
            catch (java.io.UnsupportedEncodingException e3)
            {
                ioListOfString.addElement("Error creating file...(" + iFileName + "): " + e3);
                return 1;
            }
            catch (java.io.IOException e4)
            {
                ioListOfString.addElement("Error creating file...(" + iFileName + "): " + e4);
                return 1;
            }
        }

        /// <summary>
        /// Structured XML: the name, a Date block whose End is always "NoDate", the top-level
        /// sequences, then every host.
        /// </summary>
        public virtual void WriteXmlReleaseSequenceToListOfString(java.util.Vector ioListOfString)
        {
            ioListOfString.removeAllElements();
            ioListOfString.addElement("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            ioListOfString.addElement("<ReleaseSequence>");
            ioListOfString.addElement("<Name>" + this._ReleaseSequenceName.ToString() + "</Name>");
            ioListOfString.addElement("<Date>");
            ioListOfString.addElement("<Begin>" + this._ReleaseSequenceBeginDate.ToString() + "</Begin>");
            ioListOfString.addElement("<End>NoDate</End>");
            ioListOfString.addElement("</Date>");
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                // Only sequences outside any region are passed here, as in the other writers.
                if (((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null)
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteXmlSequenceToListOfString(ioListOfString);
            }
            for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
                ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).WriteXmlReleaseHostToListOfString(ioListOfString);
            ioListOfString.addElement("</ReleaseSequence>");
            return ;
        }

        /// <summary>
        /// Same write and error handling as WriteXmlGanttReleaseSequenceToFile, applied to the
        /// structured XML.
        /// </summary>
        public virtual int WriteXmlReleaseSequenceToFile(String iFileName, java.util.Vector ioListOfString)
        {
            ioListOfString.removeAllElements();
            java.util.Vector tempListOfString = new java.util.Vector();
            this.WriteXmlReleaseSequenceToListOfString(tempListOfString);
            try
            {
                java.io.PrintWriter outStream = new java.io.PrintWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(iFileName), "UTF8"), true);
                for (int i = 0; i <= tempListOfString.size() - 1; i++)
                    outStream.println((String)tempListOfString.elementAt(i));
                outStream.close();
                return 0;
            }
            catch (java.io.FileNotFoundException e)
            {
                ioListOfString.addElement("Error creating file...(" + iFileName + "): " + e);
                return 1;
            }
            catch (java.io.UnsupportedEncodingException e3)
            {
                ioListOfString.addElement("Error creating file...(" + iFileName + "): " + e3);
                return 1;
            }
            catch (java.io.IOException e4)
            {
                ioListOfString.addElement("Error creating file...(" + iFileName + "): " + e4);
                return 1;
            }
        }

        /// <summary>
        /// Writes the runtime text: "RelSeq:name:date" first, then every sequence including those
        /// inside regions, then every host. LoadReleaseSequenceFromListOfString reads this form
        /// back.
        /// </summary>
        public virtual void WriteReleaseSequenceToListOfString(java.util.Vector ioListOfString)
        {
            java.lang.StringBuffer tempStrDate = new java.lang.StringBuffer("RelSeq:");
            // Appending a StringBuffer copies its current text, giving for example
            // "RelSeq:nightly:NoDate".
            tempStrDate.append(this._ReleaseSequenceName).append(":").append(this._ReleaseSequenceBeginDate);
            ioListOfString.removeAllElements();
            ioListOfString.addElement(tempStrDate.ToString());
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
                ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteSequenceToListOfString(ioListOfString);
            for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
                ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).WriteReleaseHostToListOfString(ioListOfString);
            return ;
        }

        /// <summary>
        /// Like WriteReleaseSequenceToListOfString, but class definitions are skipped, and each
        /// remaining sequence and host writes its instance model.
        /// </summary>
        public virtual void WriteInstanceModelToListOfString(java.util.Vector ioListOfString)
        {
            java.lang.StringBuffer tempStrDate = new java.lang.StringBuffer("RelSeq:");
            tempStrDate.append(this._ReleaseSequenceName).append(":").append(this._ReleaseSequenceBeginDate);
            ioListOfString.removeAllElements();
            ioListOfString.addElement(tempStrDate.ToString());
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                // Definition objects, that is sequence and region classes, are left out here.
                if (!(this.SequenceVector.elementAt(iSequence) is Definition))
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteInstanceModelToListOfString(ioListOfString);
            }
            for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
                ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).WriteInstanceModelToListOfString(ioListOfString);
            return ;
        }

        /// <summary>
        /// Two full passes over all sequences. Every reset finishes before the first computation
        /// starts, so no sequence is computed while another still holds its previous model.
        /// </summary>
        public virtual void ComputeInstanceModel()
        {
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                // The is-check skips any element that is not a Sequence.
                if (this.SequenceVector.elementAt(iSequence) is Sequence)
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).ResetInstanceModel();
            }
            for (int iSequence1 = 0; iSequence1 <= this.SequenceVector.size() - 1; iSequence1++)
            {
                if (this.SequenceVector.elementAt(iSequence1) is Sequence)
                    ((Sequence)this.SequenceVector.elementAt(iSequence1)).ComputeInstanceModel();
            }
            return ;
        }

        /// <summary>
        /// Writes a definition text back out: a generated header comment, each host after a blank
        /// line, "RelSeq:name" without its date, the top-level sequences that are not class
        /// instances, and the instance and visibility lines of the class definitions.
        /// </summary>
        public virtual void WriteDefinitionToListOfString(java.util.Vector ioListOfString)
        {
            ioListOfString.removeAllElements();
            ioListOfString.addElement("# This definition has been generated programmatically V1.1.0 November 2, 2006");
            for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
            {
                ioListOfString.addElement("");
                ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).WriteDefinitionToListOfString(ioListOfString);
            }
            ioListOfString.addElement("");
            java.lang.StringBuffer tempStrDate = new java.lang.StringBuffer();
            tempStrDate.append("RelSeq:").append(this._ReleaseSequenceName);
            ioListOfString.addElement(tempStrDate.ToString());
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                // Top-level and not attached to a class definition as an instance: written at
                // indent level 0.
                if ((((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null) && (((Sequence)this.SequenceVector.elementAt(iSequence))._InstanceImplementation.AttachedDefinition == null))
                {
                    ioListOfString.addElement("");
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteDefinitionToListOfString(ioListOfString, 0);
                }
                if (this.SequenceVector.elementAt(iSequence) is Definition)
                {
                    // Instance and visibility lines are written for a class definition that is
                    // top-level, or whose enclosing region is not itself a definition.
                    if ((((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null) || !(((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion is Definition))
                    {
                        ioListOfString.addElement("");
                        ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteInstanceDefinitionToListOfString(ioListOfString);
                        ((Sequence)this.SequenceVector.elementAt(iSequence)).WriteVisibilityDefinitionToListOfString(ioListOfString);
                    }
                }
            }
            return ;
        }

        /// <summary>
        /// Lays strings out in columns, appended to ioListOfString. The column width is the longest
        /// string plus iSeparatorWidth, and the columns per line are (iWidth - iTabulation) /
        /// column width. With width 80, indent 1, gap 2 and a longest entry of 18, 79 / 20 gives 3
        /// per line, each padded to 20. Empty strings are skipped. When only one column fits,
        /// entries go one per line without padding.
        /// </summary>
        public virtual void PrintFormatedListOfString(java.util.Vector iListOfString, int iWidth, int iSeparatorWidth, int iTabulation, java.util.Vector ioListOfString)
        {
            int tempTypeWidth = 0;
            int tempLast = -1;
            for (int i = 0; i <= iListOfString.size() - 1; i++)
            {
                // The longest entry sets the column width for all entries.
                if (((String)iListOfString.elementAt(i)).Length > tempTypeWidth)
                    tempTypeWidth = ((String)iListOfString.elementAt(i)).Length;
                // tempLast is the index of the last non-empty entry, so the final partial line is
                // flushed there even if empty strings follow. It stays -1 for an all-empty list,
                // which then adds nothing.
                if (((String)iListOfString.elementAt(i)).Length != 0)
                    tempLast = i;
            }
            // There is no division by zero while iSeparatorWidth is positive; every caller here
            // passes 2.
            int tempTypePerLine = (iWidth - iTabulation) / (tempTypeWidth + iSeparatorWidth);
            int tempTypeCount = 1;
            java.lang.StringBuffer tempTypesInLine = new java.lang.StringBuffer();
            for (int i1 = 0; i1 <= iListOfString.size() - 1; i1++)
            {
                if (((String)iListOfString.elementAt(i1)).Length != 0)
                {
                    // The indent is added only at the start of a line.
                    if (tempTypeCount == 1)
                    {
                        for (int tempI = 1; tempI <= iTabulation; tempI++)
                            tempTypesInLine.append(" ");
                    }
                    tempTypesInLine.append((String)iListOfString.elementAt(i1));
                    // Padding is added only when several columns fit; a one-column layout keeps
                    // entries unpadded.
                    if (tempTypePerLine > 1)
                    {
                        for (int tempJ = 1; tempJ <= tempTypeWidth + iSeparatorWidth - ((String)iListOfString.elementAt(i1)).Length; tempJ++)
                            tempTypesInLine.append(" ");
                    }
                    // A line is flushed when it is full or when the last non-empty element has
                    // been placed.
                    if ((tempTypeCount < tempTypePerLine) && (tempTypePerLine > 1) && (i1 != tempLast))
                        tempTypeCount++;
                    else
                    {
                        // A flushed line keeps the padding of its last entry, so lines may end in
                        // spaces.
                        ioListOfString.addElement(tempTypesInLine.ToString());
                        tempTypesInLine.setLength(0);
                        tempTypeCount = 1;
                    }
                }
            }
            return ;
        }

        /// <summary>
        /// Returns one line per host, "[key,type,port]..." followed by a status, and the number of
        /// lines, which equals the host count. A non-zero state prints "(Down)". State 0 with port
        /// 0 prints "(Not attached)". Otherwise the host shows "(Running)" while it holds sequences
        /// or commands and "(Waiting)" when it holds none.
        /// </summary>
        public virtual int GetInfoListOfReleaseHost(java.util.Vector ioListOfString)
        {
            // Cleared first, so the result holds only this call's lines.
            ioListOfString.removeAllElements();
            java.lang.StringBuffer tempReleaseHostKey = new java.lang.StringBuffer();
            java.lang.StringBuffer tempReleaseHostType = new java.lang.StringBuffer();
            for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
            {
                java.lang.StringBuffer tempString = new java.lang.StringBuffer();
                ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).GetReleaseHostInfo(tempReleaseHostKey, tempReleaseHostType);
                tempString.append("[" + tempReleaseHostKey.ToString() + "," + tempReleaseHostType.ToString() + "," + ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).GetReleaseHostPort() + "]...");
                if (((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).GetReleaseHostState() == 0)
                {
                    if (((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).GetReleaseHostPort() != 0)
                    {
                        if ((((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).SequenceVector.size() != 0) || (((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).CommandVector.size() != 0))
                            tempString.append("(Running)");
                        else
                            tempString.append("(Waiting)");
                    }
                    else
                        tempString.append("(Not attached)");
                }
                else
                    tempString.append("(Down)");
                ioListOfString.addElement(tempString.ToString());
            }
            return ioListOfString.size();
        }

        /// <summary>
        /// Runs each top-level sequence's own check, which may add to iListOfString, and returns -1
        /// if any check returned -1, else 0. Every sequence is checked even after a failure. With
        /// iUpdate 0, each top-level sequence's export status is also reset right after its check;
        /// other values leave it as is.
        /// </summary>
        public virtual int CheckSequenceExportStatusWhenNoExport(int iUpdate, java.util.Vector iListOfString)
        {
            int tempStatus = 0;
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                if (((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null)
                {
                    if (((Sequence)this.SequenceVector.elementAt(iSequence)).CheckSequenceExportStatusWhenNoExport(iListOfString) == -1)
                        tempStatus = -1;
                    if (iUpdate == 0)
                        ((Sequence)this.SequenceVector.elementAt(iSequence)).ResetExportStatus();
                }
            }
            return tempStatus;
        }

        /// <summary>
        /// Builds the current time text from iGmtDate once, using "ErrorDate" when GetDate fails,
        /// and hands it to each top-level sequence's state check. Then every sequence, nested ones
        /// included, whose state is 0 or 1 is asked to modify its state. The second loop reads the
        /// states only after all checks have run.
        /// </summary>
        public virtual void CheckReleaseSequenceState(int iGmtDate)
        {
            java.lang.StringBuffer tempCurStrTime = new java.lang.StringBuffer();
            if (BaseString.GetDate(tempCurStrTime, iGmtDate) == -1)
            {
                tempCurStrTime.setLength(0);
                tempCurStrTime.append("ErrorDate");
            }
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                if (((Sequence)this.SequenceVector.elementAt(iSequence)).AttachedSequenceRegion == null)
                    ((Sequence)this.SequenceVector.elementAt(iSequence)).CheckSequenceState(tempCurStrTime.ToString());
            }
            // All sequences are walked here, not only top-level ones.
            for (int iSequence1 = 0; iSequence1 <= this.SequenceVector.size() - 1; iSequence1++)
            {
                if ((((Sequence)this.SequenceVector.elementAt(iSequence1)).GetSequenceState() == 0) || (((Sequence)this.SequenceVector.elementAt(iSequence1)).GetSequenceState() == 1))
                    ((Sequence)this.SequenceVector.elementAt(iSequence1)).ModifySequenceState();
            }
            return ;
        }

        /// <summary>
        /// All command links are dropped before any are computed, so no computation runs next to
        /// links left from an earlier run. The runtime loader calls it once every command and
        /// sequence exists.
        /// </summary>
        public virtual void ComputeCommandSourceTarget()
        {
            for (int iCommand = 0; iCommand <= this.CommandVector.size() - 1; iCommand++)
                ((Command)this.CommandVector.elementAt(iCommand)).RemoveCommandSourceTarget();
            for (int iCommand1 = 0; iCommand1 <= this.CommandVector.size() - 1; iCommand1++)
                ((Command)this.CommandVector.elementAt(iCommand1)).ComputeCommandSourceTarget();
            return ;
        }

        /// <summary>
        /// Reads the file into lines and parses them as runtime text. If the file cannot be read,
        /// the message list holds only "Error opening file...(name)" and 1 is returned. Otherwise
        /// the parser's error count is returned, 0 on success.
        /// </summary>
        public virtual int LoadReleaseSequenceFromFile(String iFileName, java.util.Vector ioListOfSequence)
        {
            java.util.Vector tempListOfString = new java.util.Vector();
            // The third argument is passed as 0; a result of -1 means the file could not be turned
            // into lines.
            if (BaseString.ConvertFileToListOfString(iFileName, tempListOfString, 0) == -1)
            {
                this._ListOfCheckedString.removeAllElements();
                this._ListOfCheckedString.addElement("Error opening file...(" + iFileName + ")");
                return 1;
            }
            return this.LoadReleaseSequenceFromListOfString(tempListOfString, ioListOfSequence);
        }

        /// <summary>
        /// Reads a definition file, normalizes its blanks and parses it. With no error it copies
        /// the generated runtime lines into ioListOfGeneratedString, which is cleared first, and
        /// returns 0. A read failure or any error count returns 1, and the details stay in
        /// _ListOfCheckedString.
        /// </summary>
        public virtual int LoadDefinitionFromFile(String iFileName, java.util.Vector ioListOfGeneratedString)
        {
            ioListOfGeneratedString.removeAllElements();
            java.util.Vector tempListOfString = new java.util.Vector();
            if (BaseString.ConvertFileToListOfString(iFileName, tempListOfString, 0) == -1)
            {
                this._ListOfCheckedString.removeAllElements();
                this._ListOfCheckedString.addElement("Error opening file...(" + iFileName + ")");
                return 1;
            }
            // Must run before parsing: the parser compares keywords exactly, and
            // GetInternalListOfString matches "{" and "}" lines exactly.
            this.StripBlankNoCommandArgument(tempListOfString);
            if (this.LoadDefinitionFromListOfString(tempListOfString) == 0)
            {
                for (int i = 0; i <= this._ListOfGeneratedString.size() - 1; i++)
                    ioListOfGeneratedString.addElement((String)this._ListOfGeneratedString.elementAt(i));
                return 0;
            }
            else
                return 1;
        }

        /// <summary>
        /// Builds a runtime command line with state 0 and return code 0 at fields 4 and 6, where
        /// LoadReleaseSequenceFromListOfString parses them.
        /// ("c1","s1","Blocking","h1","unix","run") gives the fields Com, c1, Seq, s1, 0, Blocking,
        /// 0, h1, unix, run, joined by ":". An argument holding ":" survives a reload because the
        /// loader rejoins the fields from 9 on.
        /// </summary>
        public virtual String CreateCommandString(String iCommandName, String iSequenceName, String iCommandType, String iHostName, String iHostType, String iCommandArgument)
        {
            java.lang.StringBuffer tempString = new java.lang.StringBuffer();
            java.util.Vector tempListOfStringToCreate = new java.util.Vector();
            tempListOfStringToCreate.addElement("Com");
            tempListOfStringToCreate.addElement(iCommandName);
            tempListOfStringToCreate.addElement("Seq");
            tempListOfStringToCreate.addElement(iSequenceName);
            tempListOfStringToCreate.addElement("0");
            tempListOfStringToCreate.addElement(iCommandType);
            tempListOfStringToCreate.addElement("0");
            tempListOfStringToCreate.addElement(iHostName);
            tempListOfStringToCreate.addElement(iHostType);
            tempListOfStringToCreate.addElement(iCommandArgument);
            BaseString.CreateString(tempString, tempListOfStringToCreate, ":");
            return tempString.ToString();
        }

        /// <summary>
        /// A command value line, for example the fields Com, c1.h1.unix, Data, x=1 joined by ":".
        /// The loaders read the attribute at field 2 and rejoin the rest as the value.
        /// </summary>
        public virtual String CreateCommandDataString(String iCommandName, String iCommandDataType, String iCommandData)
        {
            java.lang.StringBuffer tempString = new java.lang.StringBuffer();
            java.util.Vector tempListOfStringToCreate = new java.util.Vector();
            tempListOfStringToCreate.addElement("Com");
            tempListOfStringToCreate.addElement(iCommandName);
            tempListOfStringToCreate.addElement(iCommandDataType);
            tempListOfStringToCreate.addElement(iCommandData);
            BaseString.CreateString(tempString, tempListOfStringToCreate, ":");
            return tempString.ToString();
        }

        /// <summary>
        /// A null source list gives just "Seq:name", which the runtime loader takes as a
        /// declaration. A non-null list, even an empty one, adds "Source" and then each name.
        /// </summary>
        public virtual String CreateSequenceString(String iSequenceName, java.util.Vector iListOfSource)
        {
            java.lang.StringBuffer tempString = new java.lang.StringBuffer();
            java.util.Vector tempListOfStringToCreate = new java.util.Vector();
            tempListOfStringToCreate.addElement("Seq");
            tempListOfStringToCreate.addElement(iSequenceName);
            if (iListOfSource != null)
            {
                tempListOfStringToCreate.addElement("Source");
                for (int i = 0; i <= iListOfSource.size() - 1; i++)
                    tempListOfStringToCreate.addElement((String)iListOfSource.elementAt(i));
            }
            BaseString.CreateString(tempString, tempListOfStringToCreate, ":");
            return tempString.ToString();
        }

        /// <summary>
        /// The keyword ("Sub" or "Source") and the list are written only when both are non-null.
        /// The definition parser always passes a list with "Sub", so even an empty region yields
        /// "SeqReg:name:Sub", the form the runtime loader needs to declare a region.
        /// </summary>
        public virtual String CreateSequenceRegionString(String iSequenceRegionName, String iSourceOrSub, java.util.Vector iListOfSourceOrSub)
        {
            java.lang.StringBuffer tempString = new java.lang.StringBuffer();
            java.util.Vector tempListOfStringToCreate = new java.util.Vector();
            tempListOfStringToCreate.addElement("SeqReg");
            tempListOfStringToCreate.addElement(iSequenceRegionName);
            if ((iSourceOrSub != null) && (iListOfSourceOrSub != null))
            {
                tempListOfStringToCreate.addElement(iSourceOrSub);
                for (int i = 0; i <= iListOfSourceOrSub.size() - 1; i++)
                    tempListOfStringToCreate.addElement((String)iListOfSourceOrSub.elementAt(i));
            }
            BaseString.CreateString(tempString, tempListOfStringToCreate, ":");
            return tempString.ToString();
        }

        /// <summary>
        /// Reads the body of a plain sequence. Each "Com:name:host:type:mode:argument..." line
        /// declares a command in the sequence registered under iSequenceName, and its runtime line
        /// follows the sequence's own "Seq:name" line. Lines naming a command attribute in field 2
        /// are left for the loader's second pass, and other lines stay unclaimed. iLinePosition is
        /// the file index of the "{", so body index k is file line iLinePosition + k + 1.
        /// </summary>
        public virtual void AnalyzeSequence(int iLineNumber, String iSequenceName, int iLinePosition, java.util.Vector iListOfString, java.util.Hashtable ioSequenceClassHashTable, java.util.Hashtable ioCommandClassHashTable, java.util.Hashtable ioSequenceUniqueHashTable, java.util.Hashtable ioCommandUniqueHashTable)
        {
            // The caller adds the sequence before calling, so this lookup finds it.
            Sequence tempSequence = this.FindSequence(iSequenceName);
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            // The sequence's declaration line precedes the lines of its commands.
            this._ListOfGeneratedString.addElement(this.CreateSequenceString(iSequenceName, null));
            int tempNumber = 0;
            // begin the loop
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                // This is the file line of body line iString, used for statuses and messages.
                tempNumber = iLinePosition + iString + 1;
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                // At least six fields: Com, name, host, type, mode and argument. Value lines such
                // as "Com:c1:Data:..." and the other attribute forms are excluded here.
                if ((tempListOfInternalString.size() >= 6) && ((String)tempListOfInternalString.elementAt(0) == "Com") && ((String)tempListOfInternalString.elementAt(2) != "Data") && ((String)tempListOfInternalString.elementAt(2) != "StaticData") && ((String)tempListOfInternalString.elementAt(2) != "TimeOut") && ((String)tempListOfInternalString.elementAt(2) != "Retry") && ((String)tempListOfInternalString.elementAt(2) != "DesactivateTimeOut"))
                {
                    // The line is claimed before the name is checked, so a rejected command gives
                    // one error and no ignored-line warning.
                    this.PutInListOfLineStatus(tempNumber, 1);
                    if (((String)tempListOfInternalString.elementAt(1)).Length != 0)
                    {
                        // A command name is accepted when it has no ".", is not a command class,
                        // and PutInUniqueList takes it. "." is the separator
                        // CreateClassInstanceName uses to build instance names.
                        if ((((String)tempListOfInternalString.elementAt(1)).IndexOf(".") == -1) && (this.IsInClassList(ioCommandClassHashTable, (String)tempListOfInternalString.elementAt(1)) == null) && (this.PutInUniqueList(ioCommandUniqueHashTable, (String)tempListOfInternalString.elementAt(1), (String)tempListOfInternalString.elementAt(0)) != 0))
                        {
                            // +++ Preparing argument checking for Command
                            java.lang.StringBuffer tempStrTimeOut = new java.lang.StringBuffer();
                            java.lang.StringBuffer tempStrExpressionTimeOut = new java.lang.StringBuffer();
                            // Same mode parsing as AnalyzeCommandMode. "Blocking[expr]" keeps type
                            // Blocking and expression expr when CheckExpression accepts it.
                            int tempExpressionOption = ((String)tempListOfInternalString.elementAt(4)).IndexOf("[", 0);
                            int tempStatus = 0;
                            if (tempExpressionOption != -1)
                            {
                                tempStrTimeOut.append(((String)tempListOfInternalString.elementAt(4)).Substring(0, tempExpressionOption));
                                int tempEndExpressionOption = ((String)tempListOfInternalString.elementAt(4)).IndexOf("]", tempExpressionOption + 1);
                                if (tempEndExpressionOption != -1)
                                {
                                    tempStrExpressionTimeOut.append(((String)tempListOfInternalString.elementAt(4)).Substring(tempExpressionOption + 1, tempEndExpressionOption - tempExpressionOption - 1));
                                    if (Command.CheckExpression(tempStrExpressionTimeOut.ToString(), 0) == -1)
                                        tempStatus = -1;
                                    else
                                        tempStatus = 1;
                                }
                                else
                                    tempStatus = -1;
                            }
                            else
                                tempStrTimeOut.append((String)tempListOfInternalString.elementAt(4));
                            // Falls back to NoBlocking with no expression when the expression is
                            // bad or unclosed, when NoBlocking carries an expression, or when the
                            // type is not one of the three. "NoBlocking[x]" thus loses its "[x]",
                            // and "Foo" becomes NoBlocking.
                            if ((tempStatus == -1) || ((tempStrTimeOut.ToString() != "NoBlocking" || tempStatus != 0) && (tempStrTimeOut.ToString() != "BlockingAbort") && (tempStrTimeOut.ToString() != "Blocking")))
                            {
                                tempStrExpressionTimeOut.setLength(0);
                                tempStrTimeOut.setLength(0);
                                tempStrTimeOut.append("NoBlocking");
                            }
                            // --- Preparing argument checking for Command
                            java.lang.StringBuffer tempStrArgument = new java.lang.StringBuffer();
                            // Fields from 5 on are rejoined with ":", since splitting cut every
                            // colon inside the argument. "run:a:b", split into three fields, comes
                            // back whole.
                            for (int iArgument = 5; iArgument <= tempListOfInternalString.size() - 1; iArgument++)
                            {
                                tempStrArgument.append((String)tempListOfInternalString.elementAt(iArgument));
                                if (iArgument != tempListOfInternalString.size() - 1)
                                    tempStrArgument.append(":");
                            }
                            String tempHostType = (String)tempListOfInternalString.elementAt(2);
                            // Host names are stored lower case, except for the "NoHost" keyword.
                            if (tempHostType != "NoHost")
                                tempHostType = tempHostType.ToLower();
                            // A new command starts in state 0 with return code 0.
                            Command tempCommand = new Command((String)tempListOfInternalString.elementAt(1), tempHostType, (String)tempListOfInternalString.elementAt(3), tempStrArgument.ToString(), 0, tempStrTimeOut.ToString(), tempStrExpressionTimeOut.ToString(), 0);
                            // The command is added both to its sequence and to this object's
                            // command lists.
                            tempSequence.AddCommand(tempCommand);
                            this.AddCommand(tempCommand);
                            // The generated line is built from the raw mode and host fields of the
                            // line.
                            this._ListOfGeneratedString.addElement(this.CreateCommandString((String)tempListOfInternalString.elementAt(1), iSequenceName, (String)tempListOfInternalString.elementAt(4), (String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(3), tempStrArgument.ToString()));
                        }
                        else
                        {
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of Command (");
                            tempString.append((String)tempListOfInternalString.elementAt(1));
                            // Both rejections share this message: a "." in the name, or a name
                            // already used, also when it is used by a command class.
                            if (((String)tempListOfInternalString.elementAt(1)).IndexOf(".") != -1)
                                tempString.append(") contains a . character");
                            else
                                tempString.append(") is previously defined");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                    else
                    {
                        // An empty name is an error counted like the others.
                        java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Command name is empty");
                        this.PutInListOfErrorString(tempNumber, tempString.ToString());
                        this._NumberOfError++;
                    }
                }
            }
            return ;
        }

        /// <summary>
        /// Records each instance of a class as "type:class,host,type[,option]". Class Web of type
        /// Seq with "h1,unix" gives "Seq:Web,h1,unix". Each entry is appended to
        /// ioListOfClassInstance once, and the table remembers what is already listed.
        /// ReplaceClassInstanceName later accepts only the instances recorded here.
        /// </summary>
        public virtual void AddInInstanceList(String iClassName, String iClassType, java.util.Vector iListOfClassInstanceFound, java.util.Vector ioListOfClassInstance, java.util.Hashtable ioInstanceHashTable)
        {
            java.lang.StringBuffer tempInstanceName = new java.lang.StringBuffer();
            for (int i = 0; i <= iListOfClassInstanceFound.size() - 1; i++)
            {
                tempInstanceName.setLength(0);
                tempInstanceName.append(iClassType);
                tempInstanceName.append(":");
                tempInstanceName.append(iClassName);
                tempInstanceName.append(",");
                tempInstanceName.append((String)iListOfClassInstanceFound.elementAt(i));
                // An instance already listed, for example from a parent class, is not appended
                // again.
                if (!ioInstanceHashTable.containsKey(tempInstanceName.ToString()))
                {
                    ioListOfClassInstance.addElement(tempInstanceName.ToString());
                    if (ioInstanceHashTable.put(tempInstanceName.ToString(), tempInstanceName.ToString()) != null)
                        ioListOfClassInstance.removeElementAt(ioListOfClassInstance.size() - 1);
                }
            }
            return ;
        }

        /// <summary>
        /// Returns the stored string for a "type:class,params" key, or null when that instance was
        /// never recorded.
        /// </summary>
        public virtual String IsInInstanceList(java.util.Hashtable ioClassInstanceHashTable, String iInstanceName)
        {
            return (String)ioClassInstanceHashTable.get(iInstanceName);
        }

        /// <summary>
        /// Reads the body of a region class. "Class:Seq:name" and "Class:SeqReg:name" lines declare
        /// nested classes, recorded with this class as father and added as sub-sequences of its
        /// definition; each inherits this class's instance list, and nested bodies are read
        /// recursively. Afterwards, unless this class is excluded, each instance gets a runtime
        /// "SeqReg:Class.h.t:Sub:..." line naming the matching instances of the nested classes that
        /// are not excluded.
        /// </summary>
        public virtual void AnalyzeSequenceRegionClass(int iLineNumber, java.util.Vector ioListOfClass, String iSequenceRegionClassName, int iLinePosition, java.util.Vector iListOfClassString, java.util.Vector iListOfClassInstanceFound, java.util.Vector ioListOfClassInstance, java.util.Hashtable ioClassInstanceHashTable, java.util.Hashtable ioSequenceClassHashTable, java.util.Hashtable ioCommandClassHashTable, java.util.Hashtable ioSequenceUniqueHashTable, java.util.Hashtable ioCommandUniqueHashTable, java.util.Vector ioListOfClassToDelete)
        {
            // The cast holds because the caller registered a region definition under this name
            // before calling.
            SequenceRegion tempSequenceRegion = (SequenceRegion)this.FindSequence(iSequenceRegionClassName);
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            java.util.Vector tempListOfString = new java.util.Vector();
            java.util.Vector tempListOfClassCreatedInstance = new java.util.Vector();
            java.util.Vector tempListOfCreatedInstance = new java.util.Vector();
            java.lang.StringBuffer tempStrExcludeInstance = new java.lang.StringBuffer();
            // Set when this region class is itself excluded; the whole subtree is then excluded.
            bool tempExcludedInstanceFound = false;
            int tempNumber = 0;
            if (ioListOfClassToDelete.size() != 0)
            {
                if (this.IsClassToDelete(iSequenceRegionClassName, "SeqReg", ioListOfClassToDelete) != 0)
                    tempExcludedInstanceFound = true;
            }
            // begin the loop
            for (int iString = 0; iString <= iListOfClassString.size() - 1; iString++)
            {
                tempNumber = iLinePosition + iString + 1;
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfClassString.elementAt(iString), ":");
                // Only "Class:..." lines with at least three fields act here; other lines stay
                // unclaimed and are warned about later.
                if ((tempListOfInternalString.size() >= 3) && ((String)tempListOfInternalString.elementAt(0) == "Class"))
                {
                    if ((String)tempListOfInternalString.elementAt(1) == "Seq")
                    {
                        this.PutInListOfLineStatus(tempNumber, 1);
                        if (((String)tempListOfInternalString.elementAt(2)).Length != 0)
                        {
                            // Nested class names share the namespace with sequences. A name fails
                            // when any sequence, or any earlier class, already has it.
                            if ((((String)tempListOfInternalString.elementAt(2)).IndexOf(".") == -1) && (this.IsInUniqueList(ioSequenceUniqueHashTable, (String)tempListOfInternalString.elementAt(2)) == null) && (this.PutInClassList(ioListOfClass, ioSequenceClassHashTable, (String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), iSequenceRegionClassName) != 0))
                            {
                                // The nested Seq class becomes a SequenceDefinition, registered
                                // both as a sub of this region class and in this object's lists.
                                Sequence tempClassSequence = new SequenceDefinition((String)tempListOfInternalString.elementAt(2));
                                tempSequenceRegion.AddSubSequence(tempClassSequence);
                                this.AddSequence(tempClassSequence);
                                // Appending "!Class:Seq:name" before the check below makes that
                                // check fail. A child of an excluded class therefore gets no
                                // instances, and its own children are excluded in turn when its
                                // body is read.
                                if (tempExcludedInstanceFound)
                                {
                                    tempStrExcludeInstance.setLength(0);
                                    tempStrExcludeInstance.append("!Class:Seq:");
                                    tempStrExcludeInstance.append((String)tempListOfInternalString.elementAt(2));
                                    ioListOfClassToDelete.addElement(tempStrExcludeInstance.ToString());
                                }
                                // A child that is not excluded is remembered for the Sub line and
                                // given the inherited instances.
                                if ((ioListOfClassToDelete.size() == 0) || (this.IsClassToDelete((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), ioListOfClassToDelete) == 0))
                                {
                                    tempListOfCreatedInstance.addElement((String)tempListOfInternalString.elementAt(2));
                                    this.AddInInstanceList((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), iListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable);
                                }
                                // The nested body is cut out and read at once. iLinePosition + 1
                                // turns body indexes into file lines for the messages of
                                // GetInternalListOfString.
                                iString = this.GetInternalListOfString(iListOfClassString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                // iLinePosition + _CurrentPosition + 1 is the file index of the
                                // nested "{", the base the callee adds its body indexes to.
                                this.AnalyzeSequenceClass(tempNumber, ioListOfClass, (String)tempListOfInternalString.elementAt(2), iLinePosition + _CurrentPosition + 1, tempListOfString, iListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable, ioSequenceClassHashTable, ioCommandClassHashTable, ioSequenceUniqueHashTable, ioCommandUniqueHashTable, ioListOfClassToDelete);
                            }
                            else
                            {
                                // The body is skipped even on an error, so its lines are not read
                                // as part of this class.
                                iString = this.GetInternalListOfString(iListOfClassString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of Class Sequence (");
                                tempString.append((String)tempListOfInternalString.elementAt(2));
                                if (((String)tempListOfInternalString.elementAt(2)).IndexOf(".") != -1)
                                    tempString.append(") contains a . character");
                                else
                                    tempString.append(") is previously defined");
                                this.PutInListOfErrorString(tempNumber, tempString.ToString());
                                this._NumberOfError++;
                            }
                        }
                        else
                        {
                            iString = this.GetInternalListOfString(iListOfClassString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Class Sequence name is empty");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                    else if ((String)tempListOfInternalString.elementAt(1) == "SeqReg")
                    {
                        this.PutInListOfLineStatus(tempNumber, 1);
                        if (((String)tempListOfInternalString.elementAt(2)).Length != 0)
                        {
                            if ((((String)tempListOfInternalString.elementAt(2)).IndexOf(".") == -1) && (this.IsInUniqueList(ioSequenceUniqueHashTable, (String)tempListOfInternalString.elementAt(2)) == null) && (this.PutInClassList(ioListOfClass, ioSequenceClassHashTable, (String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), iSequenceRegionClassName) != 0))
                            {
                                // Same handling as the Seq branch, with a SequenceRegionDefinition
                                // and a recursive call to this method.
                                Sequence tempClassSequence = new SequenceRegionDefinition((String)tempListOfInternalString.elementAt(2));
                                tempSequenceRegion.AddSubSequence(tempClassSequence);
                                this.AddSequence(tempClassSequence);
                                if (tempExcludedInstanceFound)
                                {
                                    tempStrExcludeInstance.setLength(0);
                                    tempStrExcludeInstance.append("!Class:SeqReg:");
                                    tempStrExcludeInstance.append((String)tempListOfInternalString.elementAt(2));
                                    ioListOfClassToDelete.addElement(tempStrExcludeInstance.ToString());
                                }
                                if ((ioListOfClassToDelete.size() == 0) || (this.IsClassToDelete((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), ioListOfClassToDelete) == 0))
                                {
                                    tempListOfCreatedInstance.addElement((String)tempListOfInternalString.elementAt(2));
                                    this.AddInInstanceList((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), iListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable);
                                }
                                iString = this.GetInternalListOfString(iListOfClassString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                this.AnalyzeSequenceRegionClass(tempNumber, ioListOfClass, (String)tempListOfInternalString.elementAt(2), iLinePosition + _CurrentPosition + 1, tempListOfString, iListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable, ioSequenceClassHashTable, ioCommandClassHashTable, ioSequenceUniqueHashTable, ioCommandUniqueHashTable, ioListOfClassToDelete);
                            }
                            else
                            {
                                iString = this.GetInternalListOfString(iListOfClassString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of Class SequenceRegion (");
                                tempString.append((String)tempListOfInternalString.elementAt(2));
                                if (((String)tempListOfInternalString.elementAt(2)).IndexOf(".") != -1)
                                    tempString.append(") contains a . character");
                                else
                                    tempString.append(") is previously defined");
                                this.PutInListOfErrorString(tempNumber, tempString.ToString());
                                this._NumberOfError++;
                            }
                        }
                        else
                        {
                            iString = this.GetInternalListOfString(iListOfClassString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Class SequenceRegion name is empty");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                }
            }
            // An excluded class generates no runtime lines for its instances.
            if (!tempExcludedInstanceFound)
            {
                for (int iClassInstanceFound = 0; iClassInstanceFound <= iListOfClassInstanceFound.size() - 1; iClassInstanceFound++)
                {
                    // tempListOfClassCreatedInstance now receives the split of one instance,
                    // "h1,unix[,opt]".
                    BaseString.CreateListOfString(tempListOfClassCreatedInstance, (String)iListOfClassInstanceFound.elementAt(iClassInstanceFound), ",");
                    // Only two or three parts are used; other shapes are skipped.
                    if ((tempListOfClassCreatedInstance.size() == 2) || (tempListOfClassCreatedInstance.size() == 3))
                    {
                        tempStrExcludeInstance.setLength(0);
                        if (tempListOfClassCreatedInstance.size() == 3)
                            tempStrExcludeInstance.append((String)tempListOfClassCreatedInstance.elementAt(2));
                        java.util.Vector tempListOfToReplace = new java.util.Vector();
                        for (int iClassCreatedInstance = 0; iClassCreatedInstance <= tempListOfCreatedInstance.size() - 1; iClassCreatedInstance++)
                            tempListOfToReplace.addElement(this.CreateClassInstanceName((String)tempListOfCreatedInstance.elementAt(iClassCreatedInstance), (String)tempListOfClassCreatedInstance.elementAt(0), (String)tempListOfClassCreatedInstance.elementAt(1), tempStrExcludeInstance.ToString()));
                        this._ListOfGeneratedString.addElement(this.CreateSequenceRegionString(this.CreateClassInstanceName(iSequenceRegionClassName, (String)tempListOfClassCreatedInstance.elementAt(0), (String)tempListOfClassCreatedInstance.elementAt(1), tempStrExcludeInstance.ToString()), "Sub", tempListOfToReplace));
                    }
                }
            }
            return ;
        }

        /// <summary>
        /// Reads the body of a plain region. Class declarations here behave as at top level, with
        /// no father, and take their instances from the prior scan of the whole file. Plain
        /// "Seq:name" and "SeqReg:name" lines declare sub-sequences and recurse into their bodies.
        /// At the end the collected child names are resolved, and the region's
        /// "SeqReg:name:Sub:..." line follows the lines of its children.
        /// </summary>
        public virtual void AnalyzeSequenceRegion(int iLineNumber, java.util.Vector ioListOfClass, String iSequenceRegionName, int iLinePosition, java.util.Vector iListOfString, java.util.Vector ioListOfPriorClassInstance, java.util.Vector ioListOfClassInstance, java.util.Hashtable ioClassInstanceHashTable, java.util.Hashtable ioSequenceClassHashTable, java.util.Hashtable ioCommandClassHashTable, java.util.Hashtable ioSequenceUniqueHashTable, java.util.Hashtable ioCommandUniqueHashTable, java.util.Vector ioListOfClassToDelete)
        {
            // The caller registered a SequenceRegion under this name before calling.
            SequenceRegion tempSequenceRegion = (SequenceRegion)this.FindSequence(iSequenceRegionName);
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            // Names of the children in body order: plain names for sequences, class names for
            // classes, the latter expanded at the end.
            java.util.Vector tempListOfCreatedInstance = new java.util.Vector();
            java.util.Vector tempListOfString = new java.util.Vector();
            int tempNumber = 0;
            // begin the loop
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                tempNumber = iLinePosition + iString + 1;
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                if ((tempListOfInternalString.size() >= 3) && ((String)tempListOfInternalString.elementAt(0) == "Class"))
                {
                    if ((String)tempListOfInternalString.elementAt(1) == "Seq")
                    {
                        this.PutInListOfLineStatus(tempNumber, 1);
                        if (((String)tempListOfInternalString.elementAt(2)).Length != 0)
                        {
                            // A class declared inside a region gets a null father, unlike a class
                            // nested in a region class.
                            if ((((String)tempListOfInternalString.elementAt(2)).IndexOf(".") == -1) && (this.IsInUniqueList(ioSequenceUniqueHashTable, (String)tempListOfInternalString.elementAt(2)) == null) && (this.PutInClassList(ioListOfClass, ioSequenceClassHashTable, (String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), null) != 0))
                            {
                                Definition tempClassSequence = new SequenceDefinition((String)tempListOfInternalString.elementAt(2));
                                tempSequenceRegion.AddSubSequence((Sequence)tempClassSequence);
                                this.AddSequence((Sequence)tempClassSequence);
                                // The instances come from ioListOfPriorClassInstance, filled by
                                // SearchAllClassInstance before parsing, so an instance may be
                                // declared anywhere in the file.
                                java.util.Vector tempListOfClassInstanceFound = this.FindClassInstance((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), ioListOfPriorClassInstance);
                                java.util.Vector tempListOfClassCreatedInstanceString = new java.util.Vector();
                                for (int iClassInstanceFound = 0; iClassInstanceFound <= tempListOfClassInstanceFound.size() - 1; iClassInstanceFound++)
                                {
                                    BaseString.CreateListOfString(tempListOfClassCreatedInstanceString, (String)tempListOfClassInstanceFound.elementAt(iClassInstanceFound), ",");
                                    // A third part is the option; with two parts null is passed.
                                    if ((tempListOfClassCreatedInstanceString.size() == 2) || (tempListOfClassCreatedInstanceString.size() == 3))
                                        tempClassSequence.CreateInstance((String)tempListOfClassCreatedInstanceString.elementAt(0), (String)tempListOfClassCreatedInstanceString.elementAt(1), ((tempListOfClassCreatedInstanceString.size() != 3) ? null : (String)tempListOfClassCreatedInstanceString.elementAt(2)));
                                }
                                // The definition's instances are created either way. Exclusion
                                // only keeps them out of the instance list and out of the Sub
                                // line.
                                if ((ioListOfClassToDelete.size() == 0) || (this.IsClassToDelete((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), ioListOfClassToDelete) == 0))
                                {
                                    tempListOfCreatedInstance.addElement((String)tempListOfInternalString.elementAt(2));
                                    this.AddInInstanceList((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), tempListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable);
                                }
                                iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                // The class body is read with the instance parameters found above.
                                this.AnalyzeSequenceClass(tempNumber, ioListOfClass, (String)tempListOfInternalString.elementAt(2), iLinePosition + _CurrentPosition + 1, tempListOfString, tempListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable, ioSequenceClassHashTable, ioCommandClassHashTable, ioSequenceUniqueHashTable, ioCommandUniqueHashTable, ioListOfClassToDelete);
                                // Called once the class body has been analyzed, as at top level.
                                tempClassSequence.UpdateInstances();
                            }
                            else
                            {
                                iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of Class Sequence (");
                                tempString.append((String)tempListOfInternalString.elementAt(2));
                                if (((String)tempListOfInternalString.elementAt(2)).IndexOf(".") != -1)
                                    tempString.append(") contains a . character");
                                else
                                    tempString.append(") is previously defined");
                                this.PutInListOfErrorString(tempNumber, tempString.ToString());
                                this._NumberOfError++;
                            }
                        }
                        else
                        {
                            iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Class Sequence name is empty");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                    else if ((String)tempListOfInternalString.elementAt(1) == "SeqReg")
                    {
                        this.PutInListOfLineStatus(tempNumber, 1);
                        if (((String)tempListOfInternalString.elementAt(2)).Length != 0)
                        {
                            if ((((String)tempListOfInternalString.elementAt(2)).IndexOf(".") == -1) && (this.IsInUniqueList(ioSequenceUniqueHashTable, (String)tempListOfInternalString.elementAt(2)) == null) && (this.PutInClassList(ioListOfClass, ioSequenceClassHashTable, (String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), null) != 0))
                            {
                                // Same handling as the Seq branch, for a region class, whose body
                                // goes to AnalyzeSequenceRegionClass.
                                Definition tempClassSequence = new SequenceRegionDefinition((String)tempListOfInternalString.elementAt(2));
                                tempSequenceRegion.AddSubSequence((Sequence)tempClassSequence);
                                this.AddSequence((Sequence)tempClassSequence);
                                java.util.Vector tempListOfClassInstanceFound = this.FindClassInstance((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), ioListOfPriorClassInstance);
                                java.util.Vector tempListOfClassCreatedInstanceString = new java.util.Vector();
                                for (int iClassInstanceFound = 0; iClassInstanceFound <= tempListOfClassInstanceFound.size() - 1; iClassInstanceFound++)
                                {
                                    BaseString.CreateListOfString(tempListOfClassCreatedInstanceString, (String)tempListOfClassInstanceFound.elementAt(iClassInstanceFound), ",");
                                    if ((tempListOfClassCreatedInstanceString.size() == 2) || (tempListOfClassCreatedInstanceString.size() == 3))
                                        tempClassSequence.CreateInstance((String)tempListOfClassCreatedInstanceString.elementAt(0), (String)tempListOfClassCreatedInstanceString.elementAt(1), ((tempListOfClassCreatedInstanceString.size() != 3) ? null : (String)tempListOfClassCreatedInstanceString.elementAt(2)));
                                }
                                if ((ioListOfClassToDelete.size() == 0) || (this.IsClassToDelete((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), ioListOfClassToDelete) == 0))
                                {
                                    tempListOfCreatedInstance.addElement((String)tempListOfInternalString.elementAt(2));
                                    this.AddInInstanceList((String)tempListOfInternalString.elementAt(2), (String)tempListOfInternalString.elementAt(1), tempListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable);
                                }
                                iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                this.AnalyzeSequenceRegionClass(tempNumber, ioListOfClass, (String)tempListOfInternalString.elementAt(2), iLinePosition + _CurrentPosition + 1, tempListOfString, tempListOfClassInstanceFound, ioListOfClassInstance, ioClassInstanceHashTable, ioSequenceClassHashTable, ioCommandClassHashTable, ioSequenceUniqueHashTable, ioCommandUniqueHashTable, ioListOfClassToDelete);
                                tempClassSequence.UpdateInstances();
                            }
                            else
                            {
                                iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                                java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of Class SequenceRegion (");
                                tempString.append((String)tempListOfInternalString.elementAt(2));
                                if (((String)tempListOfInternalString.elementAt(2)).IndexOf(".") != -1)
                                    tempString.append(") contains a . character");
                                else
                                    tempString.append(") is previously defined");
                                this.PutInListOfErrorString(tempNumber, tempString.ToString());
                                this._NumberOfError++;
                            }
                        }
                        else
                        {
                            iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(1), tempListOfString);
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Class SequenceRegion name is empty");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                }
                else if ((tempListOfInternalString.size() >= 2) && ((String)tempListOfInternalString.elementAt(0) == "Seq") && ((((String)tempListOfInternalString.elementAt(1)).IndexOf("(", 0) != 0) || (((String)tempListOfInternalString.elementAt(1)).IndexOf(")", ((String)tempListOfInternalString.elementAt(1)).Length - 1) != ((String)tempListOfInternalString.elementAt(1)).Length - 1)))
                {
                    // A plain sub-sequence, whose name is not wrapped as "(...)". Wrapped names
                    // are instance references, already claimed by SearchAllClassInstance.
                    this.PutInListOfLineStatus(tempNumber, 1);
                    if (((String)tempListOfInternalString.elementAt(1)).Length != 0)
                    {
                        // A sequence name must contain no ".", must not be a class name, and must
                        // not be used yet.
                        if ((((String)tempListOfInternalString.elementAt(1)).IndexOf(".") == -1) && (this.IsInClassList(ioSequenceClassHashTable, (String)tempListOfInternalString.elementAt(1)) == null) && (this.PutInUniqueList(ioSequenceUniqueHashTable, (String)tempListOfInternalString.elementAt(1), (String)tempListOfInternalString.elementAt(0)) != 0))
                        {
                            Sequence tempSubSequence = new Sequence((String)tempListOfInternalString.elementAt(1));
                            tempSequenceRegion.AddSubSequence(tempSubSequence);
                            this.AddSequence(tempSubSequence);
                            // The child is listed by name for the Sub line.
                            tempListOfCreatedInstance.addElement((String)tempListOfInternalString.elementAt(1));
                            iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(0), tempListOfString);
                            // The body base follows the same rule as for class bodies: the file
                            // index of the nested "{".
                            this.AnalyzeSequence(tempNumber, (String)tempListOfInternalString.elementAt(1), iLinePosition + _CurrentPosition + 1, tempListOfString, ioSequenceClassHashTable, ioCommandClassHashTable, ioSequenceUniqueHashTable, ioCommandUniqueHashTable);
                        }
                        else
                        {
                            iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(0), tempListOfString);
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of Sequence (");
                            tempString.append((String)tempListOfInternalString.elementAt(1));
                            if (((String)tempListOfInternalString.elementAt(1)).IndexOf(".") != -1)
                                tempString.append(") contains a . character");
                            else
                                tempString.append(") is previously defined");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                    else
                    {
                        iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(0), tempListOfString);
                        java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Sequence name is empty");
                        this.PutInListOfErrorString(tempNumber, tempString.ToString());
                        this._NumberOfError++;
                    }
                }
                else if ((tempListOfInternalString.size() >= 2) && ((String)tempListOfInternalString.elementAt(0) == "SeqReg") && ((((String)tempListOfInternalString.elementAt(1)).IndexOf("(", 0) != 0) || (((String)tempListOfInternalString.elementAt(1)).IndexOf(")", ((String)tempListOfInternalString.elementAt(1)).Length - 1) != ((String)tempListOfInternalString.elementAt(1)).Length - 1)))
                {
                    this.PutInListOfLineStatus(tempNumber, 1);
                    if (((String)tempListOfInternalString.elementAt(1)).Length != 0)
                    {
                        if ((((String)tempListOfInternalString.elementAt(1)).IndexOf(".") == -1) && (this.IsInClassList(ioSequenceClassHashTable, (String)tempListOfInternalString.elementAt(1)) == null) && (this.PutInUniqueList(ioSequenceUniqueHashTable, (String)tempListOfInternalString.elementAt(1), (String)tempListOfInternalString.elementAt(0)) != 0))
                        {
                            // A nested region goes through the same steps and recurses into this
                            // method.
                            Sequence tempSubSequence = new SequenceRegion((String)tempListOfInternalString.elementAt(1));
                            tempSequenceRegion.AddSubSequence(tempSubSequence);
                            this.AddSequence(tempSubSequence);
                            tempListOfCreatedInstance.addElement((String)tempListOfInternalString.elementAt(1));
                            iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(0), tempListOfString);
                            // The recursion shares the same tables, so names stay unique across
                            // the whole file.
                            this.AnalyzeSequenceRegion(tempNumber, ioListOfClass, (String)tempListOfInternalString.elementAt(1), iLinePosition + _CurrentPosition + 1, tempListOfString, ioListOfPriorClassInstance, ioListOfClassInstance, ioClassInstanceHashTable, ioSequenceClassHashTable, ioCommandClassHashTable, ioSequenceUniqueHashTable, ioCommandUniqueHashTable, ioListOfClassToDelete);
                        }
                        else
                        {
                            iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(0), tempListOfString);
                            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error declaration of SequenceRegion (");
                            tempString.append((String)tempListOfInternalString.elementAt(1));
                            if (((String)tempListOfInternalString.elementAt(1)).IndexOf(".") != -1)
                                tempString.append(") contains a . character");
                            else
                                tempString.append(") is previously defined");
                            this.PutInListOfErrorString(tempNumber, tempString.ToString());
                            this._NumberOfError++;
                        }
                    }
                    else
                    {
                        iString = this.GetInternalListOfString(iListOfString, iLinePosition + 1, iString, (String)tempListOfInternalString.elementAt(0), tempListOfString);
                        java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error SequenceRegion name is empty");
                        this.PutInListOfErrorString(tempNumber, tempString.ToString());
                        this._NumberOfError++;
                    }
                }
            }
            // Class names among the children become "(Class,host,type[,opt])", one per recorded
            // instance; the names of other children pass through.
            this.ReplaceListOfClassName(tempListOfCreatedInstance, ioSequenceClassHashTable, ioListOfClassInstance, ioListOfClassToDelete);
            // Those instance forms then become "Class.host.type[.opt]", and unresolved names are
            // dropped with a warning at the header line iLineNumber.
            this.ReplaceListOfClassInstanceName(iLineNumber, tempListOfCreatedInstance, null, ioClassInstanceHashTable, ioSequenceClassHashTable, ioSequenceUniqueHashTable, ioListOfClassToDelete);
            // This line is written after the children's own lines, which were generated during the
            // loop.
            this._ListOfGeneratedString.addElement(this.CreateSequenceRegionString(iSequenceRegionName, "Sub", tempListOfCreatedInstance));
            return ;
        }

        /// <summary>
        /// Resolves each entry in place with ReplaceClassInstanceName and removes the ones it
        /// emptied. The index steps back after a removal, so the element moved into that slot is
        /// not skipped.
        /// </summary>
        public virtual void ReplaceListOfClassInstanceName(int iLineNumber, java.util.Vector ioListOfClassInstanceName, String iClassInstanceType, java.util.Hashtable iClassInstanceHashTable, java.util.Hashtable iClassHashTable, java.util.Hashtable iUniqueHashTable, java.util.Vector iListOfClassToDelete)
        {
            // begin the loop
            for (int iClassInstance = 0; iClassInstance <= ioListOfClassInstanceName.size() - 1; iClassInstance++)
            {
                // The entry is copied into a buffer, because ReplaceClassInstanceName rewrites its
                // argument.
                java.lang.StringBuffer tempStrInstanceClassName = new java.lang.StringBuffer((String)ioListOfClassInstanceName.elementAt(iClassInstance));
                this.ReplaceClassInstanceName(iLineNumber, tempStrInstanceClassName, iClassInstanceType, iClassInstanceHashTable, iClassHashTable, iUniqueHashTable, iListOfClassToDelete);
                ioListOfClassInstanceName.setElementAt(tempStrInstanceClassName.ToString(), iClassInstance);
                if (((String)ioListOfClassInstanceName.elementAt(iClassInstance)).Length == 0)
                {
                    ioListOfClassInstanceName.removeElementAt(iClassInstance);
                    iClassInstance--;
                }
            }
            return ;
        }

        /// <summary>
        /// Turns a reference into the name a sequence is registered under, or empties it.
        /// "(Web,h1,unix)" becomes "Web.h1.unix" when Web is a class of the wanted type (any type
        /// when iClassInstanceType is null), is not excluded, and the instance was recorded. A
        /// plain name stays when it is a declared sequence of the wanted type. Failures empty the
        /// buffer and warn when iLineNumber is not negative.
        /// </summary>
        public virtual void ReplaceClassInstanceName(int iLineNumber, java.lang.StringBuffer ioClassInstanceName, String iClassInstanceType, java.util.Hashtable iClassInstanceHashTable, java.util.Hashtable iClassHashTable, java.util.Hashtable iUniqueHashTable, java.util.Vector iListOfClassToDelete)
        {
            java.lang.StringBuffer tempString = new java.lang.StringBuffer();
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            if (ioClassInstanceName.length() != 0)
            {
                // A reference must start with "(" and end with ")"; IndexOf from the last index
                // finds ")" there only when it is the final character.
                if (ioClassInstanceName.ToString().IndexOf("(", 0) == 0 && ioClassInstanceName.ToString().IndexOf(")", ioClassInstanceName.ToString().Length - 1) == ioClassInstanceName.ToString().Length - 1)
                {
                    // The parentheses are stripped and the inside split on ",". With other than
                    // three or four parts the name is left unchanged.
                    BaseString.CreateListOfString(tempListOfInternalString, ioClassInstanceName.ToString().Substring(1, ioClassInstanceName.ToString().Length - 2), ",");
                    if ((tempListOfInternalString.size() == 3) || (tempListOfInternalString.size() == 4))
                    {
                        tempString.setLength(0);
                        // A fourth part is the option passed to CreateClassInstanceName; without
                        // one the option is "".
                        if (tempListOfInternalString.size() == 4)
                            tempString.append((String)tempListOfInternalString.elementAt(3));
                        String tempClassType = null;
                        // With a null type the class's own type is taken; otherwise the class must
                        // have exactly that type.
                        if (iClassInstanceType == null)
                            tempClassType = this.IsInClassList(iClassHashTable, (String)tempListOfInternalString.elementAt(0));
                        else if (this.IsInClassList(iClassHashTable, (String)tempListOfInternalString.elementAt(0), iClassInstanceType) != 0)
                            tempClassType = iClassInstanceType;
                        if (tempClassType != null)
                        {
                            // An excluded class empties the name silently, without a warning.
                            if ((iListOfClassToDelete.size() == 0) || (this.IsClassToDelete((String)tempListOfInternalString.elementAt(0), tempClassType, iListOfClassToDelete) == 0))
                            {
                                java.lang.StringBuffer tempClassInstance = new java.lang.StringBuffer();
                                tempClassInstance.append(tempClassType);
                                tempClassInstance.append(":");
                                // Rebuilt as "type:Class,host,type[,opt]", the key
                                // AddInInstanceList stored.
                                tempClassInstance.append(ioClassInstanceName.ToString().Substring(1, ioClassInstanceName.ToString().Length - 2));
                                // A null instance table accepts any instance.
                                if (iClassInstanceHashTable == null || this.IsInInstanceList(iClassInstanceHashTable, tempClassInstance.ToString()) != null)
                                {
                                    ioClassInstanceName.setLength(0);
                                    ioClassInstanceName.append(this.CreateClassInstanceName((String)tempListOfInternalString.elementAt(0), (String)tempListOfInternalString.elementAt(1), (String)tempListOfInternalString.elementAt(2), tempString.ToString()));
                                }
                                else
                                {
                                    if (iLineNumber >= 0)
                                    {
                                        tempString.setLength(0);
                                        tempString.append("Warning unable to replace Instance ").append(ioClassInstanceName).append(" since it is not created");
                                        this.PutInListOfErrorString(iLineNumber, tempString.ToString());
                                    }
                                    ioClassInstanceName.setLength(0);
                                }
                            }
                            else
                                ioClassInstanceName.setLength(0);
                        }
                        else
                        {
                            if (iLineNumber >= 0)
                            {
                                tempString.setLength(0);
                                tempString.append("Warning unable to replace Instance ").append(ioClassInstanceName).append(" since its Class (");
                                tempString.append((String)tempListOfInternalString.elementAt(0)).append(") is not defined or has a bad type");
                                this.PutInListOfErrorString(iLineNumber, tempString.ToString());
                            }
                            ioClassInstanceName.setLength(0);
                        }
                    }
                }
                else
                {
                    // A plain name takes its declared type from the unique-name table.
                    String tempClassType = null;
                    if (iClassInstanceType == null)
                        tempClassType = this.IsInUniqueList(iUniqueHashTable, ioClassInstanceName.ToString());
                    else
                        tempClassType = iClassInstanceType;
                    if (tempClassType != null)
                    {
                        // This matters only when a type was given; with a null type, the type was
                        // just read from the same table and always matches.
                        if (this.IsInUniqueList(iUniqueHashTable, ioClassInstanceName.ToString(), tempClassType) == 0)
                        {
                            if (iLineNumber >= 0)
                            {
                                tempString.setLength(0);
                                tempString.append("Warning unable to replace (");
                                tempString.append(ioClassInstanceName).append(") since it is not defined or has a bad type (").append(tempClassType).append(")");
                                this.PutInListOfErrorString(iLineNumber, tempString.ToString());
                            }
                            ioClassInstanceName.setLength(0);
                        }
                    }
                    else
                    {
                        if (iLineNumber >= 0)
                        {
                            tempString.setLength(0);
                            tempString.append("Warning unable to replace (").append(ioClassInstanceName).append(") since it is not defined");
                            this.PutInListOfErrorString(iLineNumber, tempString.ToString());
                        }
                        ioClassInstanceName.setLength(0);
                    }
                }
            }
            else if (iClassInstanceType != null)
            {
                // An empty name with a sequence or command type is an error and is counted. Other
                // empty names pass through unchanged.
                if ((iClassInstanceType == "Seq") || (iClassInstanceType == "SeqReg") || (iClassInstanceType == "Com"))
                {
                    tempString.setLength(0);
                    if (iClassInstanceType == "Seq")
                        tempString.append("Error empty Sequence name could not be replaced");
                    else if (iClassInstanceType == "SeqReg")
                        tempString.append("Error empty SequenceRegion name could not be replaced");
                    else if (iClassInstanceType == "Com")
                        tempString.append("Error empty Command name could not be replaced");
                    this.PutInListOfErrorString(iLineNumber, tempString.ToString());
                    this._NumberOfError++;
                }
            }
            return ;
        }

        /// <summary>
        /// Expands every class name in the list into its recorded instances, written
        /// "(Class,host,type[,option])", in the order FindClassInstance returns them. Entries that
        /// are not class names are kept. An excluded class, or one with no recorded instances,
        /// disappears from the list, which is rebuilt in place.
        /// </summary>
        public virtual void ReplaceListOfClassName(java.util.Vector ioListOfClassNameToReplace, java.util.Hashtable iClassHashTable, java.util.Vector iListOfClassInstance, java.util.Vector iListOfClassToDelete)
        {
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            java.util.Vector tempListOfModifiedClassNameToReplace = new java.util.Vector();
            for (int iClassNameToReplace = 0; iClassNameToReplace <= ioListOfClassNameToReplace.size() - 1; iClassNameToReplace++)
            {
                // The class type is needed to build the "type:Class," prefix for the instance
                // search.
                String tempClassType = this.IsInClassList(iClassHashTable, (String)ioListOfClassNameToReplace.elementAt(iClassNameToReplace));
                if (tempClassType != null)
                {
                    if ((iListOfClassToDelete.size() == 0) || (this.IsClassToDelete((String)ioListOfClassNameToReplace.elementAt(iClassNameToReplace), tempClassType, iListOfClassToDelete) == 0))
                    {
                        java.util.Vector tempListOfClassInstanceFound = new java.util.Vector();
                        // Instances are matched on the prefix "type:Class," in
                        // iListOfClassInstance; "Seq:Web,h1,unix" yields "h1,unix".
                        tempListOfClassInstanceFound = this.FindClassInstance((String)ioListOfClassNameToReplace.elementAt(iClassNameToReplace), tempClassType, iListOfClassInstance);
                        for (int iClassInstanceFound = 0; iClassInstanceFound <= tempListOfClassInstanceFound.size() - 1; iClassInstanceFound++)
                        {
                            BaseString.CreateListOfString(tempListOfInternalString, (String)tempListOfClassInstanceFound.elementAt(iClassInstanceFound), ",");
                            // Two or three parameter parts only; other shapes are dropped.
                            if ((tempListOfInternalString.size() == 2) || (tempListOfInternalString.size() == 3))
                            {
                                java.lang.StringBuffer tempString = new java.lang.StringBuffer("(");
                                tempString.append((String)ioListOfClassNameToReplace.elementAt(iClassNameToReplace));
                                tempString.append(",");
                                tempString.append((String)tempListOfInternalString.elementAt(0));
                                tempString.append(",");
                                tempString.append((String)tempListOfInternalString.elementAt(1));
                                if (tempListOfInternalString.size() == 3)
                                {
                                    tempString.append(",");
                                    tempString.append((String)tempListOfInternalString.elementAt(2));
                                }
                                tempString.append(")");
                                tempListOfModifiedClassNameToReplace.addElement(tempString.ToString());
                            }
                        }
                    }
                }
                else
                    tempListOfModifiedClassNameToReplace.addElement((String)ioListOfClassNameToReplace.elementAt(iClassNameToReplace));
            }
            // Rebuilt through a second Vector, so the loop above never edits the list it is
            // reading.
            ioListOfClassNameToReplace.removeAllElements();
            for (int iClassNameNewToReplace = 0; iClassNameNewToReplace <= tempListOfModifiedClassNameToReplace.size() - 1; iClassNameNewToReplace++)
                ioListOfClassNameToReplace.addElement((String)tempListOfModifiedClassNameToReplace.elementAt(iClassNameNewToReplace));
            return ;
        }

        /// <summary>
        /// Scans every line before parsing for instance references "Seq:(Class,host,type[,opt])..."
        /// or "SeqReg:(...)...", and collects each distinct one as "Seq:Class,host,type[,opt]".
        /// These lines are marked claimed, and the count is returned. The parsers take instances
        /// from this list, so an instance may be named before or after its class.
        /// </summary>
        public virtual int SearchAllClassInstance(java.util.Vector iListOfString, java.util.Vector ioListOfPriorClassInstance)
        {
            java.util.Hashtable tempClassInstanceHashTable = new java.util.Hashtable();
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            // Cleared first, so only this scan's instances are returned.
            ioListOfPriorClassInstance.removeAllElements();
            for (int i = 0; i <= iListOfString.size() - 1; i++)
            {
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(i), ":");
                if (tempListOfInternalString.size() >= 2)
                {
                    if ((((String)tempListOfInternalString.elementAt(0)) == "Seq") || (((String)tempListOfInternalString.elementAt(0)) == "SeqReg"))
                    {
                        // Field 1 must start with "(" and end with ")".
                        if ((((String)tempListOfInternalString.elementAt(1)).IndexOf("(", 0) == 0) && (((String)tempListOfInternalString.elementAt(1)).IndexOf(")", ((String)tempListOfInternalString.elementAt(1)).Length - 1) == ((String)tempListOfInternalString.elementAt(1)).Length - 1))
                        {
                            java.util.Vector tempListOfStringToCreate = new java.util.Vector();
                            BaseString.CreateListOfString(tempListOfStringToCreate, ((String)tempListOfInternalString.elementAt(1)).Substring(1, ((String)tempListOfInternalString.elementAt(1)).Length - 2), ",");
                            // Three or four comma parts: class, host, type, and optionally a
                            // fourth. Other shapes are left unclaimed.
                            if ((tempListOfStringToCreate.size() == 3) || (tempListOfStringToCreate.size() == 4))
                            {
                                this.PutInListOfLineStatus(i, 1);
                                java.lang.StringBuffer tempClassInstanceName = new java.lang.StringBuffer((String)tempListOfInternalString.elementAt(0));
                                tempClassInstanceName.append(":");
                                // "Seq:(Web,h1,unix):Source:X" is recorded as "Seq:Web,h1,unix".
                                tempClassInstanceName.append(((String)tempListOfInternalString.elementAt(1)).Substring(1, ((String)tempListOfInternalString.elementAt(1)).Length - 2));
                                // A reference repeated on several lines is listed once; each of
                                // those lines is still claimed.
                                if (!tempClassInstanceHashTable.containsKey(tempClassInstanceName.ToString()))
                                {
                                    ioListOfPriorClassInstance.addElement(tempClassInstanceName.ToString());
                                    if (tempClassInstanceHashTable.put(tempClassInstanceName.ToString(), tempClassInstanceName.ToString()) != null)
                                        ioListOfPriorClassInstance.removeElementAt(ioListOfPriorClassInstance.size() - 1);
                                }
                            }
                        }
                    }
                }
            }
            return ioListOfPriorClassInstance.size();
        }

        /// <summary>
        /// Collects each distinct exclusion line "!Class:Seq|SeqReg|Com:name" of exactly three
        /// fields, as written, marks it claimed, and returns the count. Exclusions therefore apply
        /// wherever they appear in the file.
        /// </summary>
        public virtual int SearchAllClassToDelete(java.util.Vector iListOfString, java.util.Vector ioListOfClassToDelete)
        {
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            java.util.Hashtable tempClassInstanceHashTable = new java.util.Hashtable();
            ioListOfClassToDelete.removeAllElements();
            for (int i = 0; i <= iListOfString.size() - 1; i++)
            {
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(i), ":");
                if ((tempListOfInternalString.size() == 3) && ((String)tempListOfInternalString.elementAt(0) == "!Class"))
                {
                    if (((String)tempListOfInternalString.elementAt(1) == "Seq") || ((String)tempListOfInternalString.elementAt(1) == "SeqReg") || ((String)tempListOfInternalString.elementAt(1) == "Com"))
                    {
                        this.PutInListOfLineStatus(i, 1);
                        // Stored verbatim, so IsClassToDelete can split it again.
                        java.lang.StringBuffer tempExcludeInstance = new java.lang.StringBuffer((String)iListOfString.elementAt(i));
                        if (!tempClassInstanceHashTable.containsKey(tempExcludeInstance.ToString()))
                        {
                            ioListOfClassToDelete.addElement(tempExcludeInstance.ToString());
                            if (tempClassInstanceHashTable.put(tempExcludeInstance.ToString(), tempExcludeInstance.ToString()) != null)
                                ioListOfClassToDelete.removeElementAt(ioListOfClassToDelete.size() - 1);
                        }
                    }
                }
            }
            return ioListOfClassToDelete.size();
        }

        /// <summary>
        /// Returns 1 when the list holds "!Class:type:name" for exactly this type and name, and 0
        /// otherwise, also for an empty list. ("Web","Seq") matches "!Class:Seq:Web" but not
        /// "!Class:SeqReg:Web". The list is split and scanned anew on every call.
        /// </summary>
        public virtual int IsClassToDelete(String iClassName, String iClassType, java.util.Vector iListOfString)
        {
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                if ((tempListOfInternalString.size() == 3) && ((String)tempListOfInternalString.elementAt(0) == "!Class") && ((String)tempListOfInternalString.elementAt(1) == iClassType) && ((String)tempListOfInternalString.elementAt(2) == iClassName))
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the parameter parts of the recorded instances of one class: the prefix
        /// "Seq:Web," takes "Seq:Web,h1,unix" to "h1,unix". The trailing "," keeps the entries of a
        /// class named Web2 out. A new Vector is always returned, empty when nothing matches.
        /// </summary>
        public virtual java.util.Vector FindClassInstance(String iClassName, String iClassType, java.util.Vector iListOfString)
        {
            java.lang.StringBuffer tempClassInstance = new java.lang.StringBuffer(iClassType);
            tempClassInstance.append(":");
            tempClassInstance.append(iClassName);
            tempClassInstance.append(",");
            java.util.Vector tempListOfStringToReturn = new java.util.Vector();
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                if (((String)iListOfString.elementAt(iString)).IndexOf(tempClassInstance.ToString(), 0) == 0)
                    tempListOfStringToReturn.addElement(((String)iListOfString.elementAt(iString)).Substring(tempClassInstance.length()));
            }
            return tempListOfStringToReturn;
        }

        /// <summary>
        /// Registers a class name with its type, and appends "type:name", or "type:name:father" for
        /// a nested class, to ioClassList, which GetClassFather reads. It returns 1 for a new name
        /// and 0 when the name is already a class of any type.
        /// </summary>
        public virtual int PutInClassList(java.util.Vector ioClassList, java.util.Hashtable ioClassHashTable, String iClassName, String iClassType, String iClassFather)
        {
            if (!ioClassHashTable.containsKey(iClassName))
            {
                if (ioClassHashTable.put(iClassName, iClassType) == null)
                {
                    java.lang.StringBuffer tempStrClass = new java.lang.StringBuffer(iClassType);
                    tempStrClass.append(":").append(iClassName);
                    // Only region classes pass a father, so only nested classes get three parts.
                    if (iClassFather != null)
                        tempStrClass.append(":").append(iClassFather);
                    ioClassList.addElement(tempStrClass.ToString());
                    return 1;
                }
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 only when the name is a class of exactly that type.
        /// </summary>
        public virtual int IsInClassList(java.util.Hashtable ioClassHashTable, String iClassName, String iClassType)
        {
            String tempClassType = (String)ioClassHashTable.get(iClassName);
            return (tempClassType != null && tempClassType == iClassType) ? 1 : 0;
        }

        /// <summary>
        /// Returns the class's type, or null when the name is not a class.
        /// </summary>
        public virtual String IsInClassList(java.util.Hashtable ioClassHashTable, String iClassName)
        {
            return (String)ioClassHashTable.get(iClassName);
        }

        /// <summary>
        /// Returns 1 when the name was free and is now stored with its type, and 0 when it is
        /// taken; the callers report 0 as "previously defined".
        /// </summary>
        public virtual int PutInUniqueList(java.util.Hashtable ioUniqueHashTable, String iUniqueName, String iUniqueType)
        {
            return (!ioUniqueHashTable.containsKey(iUniqueName) && ioUniqueHashTable.put(iUniqueName, iUniqueType) == null) ? 1 : 0;
        }

        /// <summary>
        /// Returns 1 only when the name is stored with exactly that type.
        /// </summary>
        public virtual int IsInUniqueList(java.util.Hashtable ioUniqueHashTable, String iUniqueName, String iUniqueType)
        {
            String tempUniqueType = (String)ioUniqueHashTable.get(iUniqueName);
            return (tempUniqueType != null && tempUniqueType == iUniqueType) ? 1 : 0;
        }

        /// <summary>
        /// Returns the stored type, or null when the name is free.
        /// </summary>
        public virtual String IsInUniqueList(java.util.Hashtable ioUniqueHashTable, String iUniqueName)
        {
            return (String)ioUniqueHashTable.get(iUniqueName);
        }

        /// <summary>
        /// Builds the name of a class instance as it is registered and written to runtime lines.
        /// ("Web","h1","unix","") gives "Web.h1.unix", and option "a" gives "Web.h1.unix.a".
        /// iClassParameterOption must be non-null; callers pass "" for no option.
        /// </summary>
        public virtual String CreateClassInstanceName(String iClassName, String iClassParameterHostName, String iClassParameterHostType, String iClassParameterOption)
        {
            java.lang.StringBuffer tempStr = new java.lang.StringBuffer(iClassName);
            tempStr.append(".");
            tempStr.append(iClassParameterHostName);
            tempStr.append(".");
            tempStr.append(iClassParameterHostType);
            if (iClassParameterOption.Length != 0)
            {
                tempStr.append(".");
                tempStr.append(iClassParameterOption);
            }
            return tempStr.ToString();
        }

        /// <summary>
        /// Finds the "type:name:father" entry of a nested class in the list PutInClassList builds,
        /// copies the father's name out and returns 1. Top-level classes, stored with two parts,
        /// give 0 and an empty buffer.
        /// </summary>
        public virtual int GetClassFather(java.lang.StringBuffer ioFather, String iClassName, String iClassType, java.util.Vector iListOfClass)
        {
            ioFather.setLength(0);
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            for (int i = 0; i <= iListOfClass.size() - 1; i++)
            {
                // Cleared before each split so no parts of an earlier entry remain.
                tempListOfInternalString.removeAllElements();
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfClass.elementAt(i), ":");
                if ((tempListOfInternalString.size() == 3) && ((String)tempListOfInternalString.elementAt(0) == iClassType) && ((String)tempListOfInternalString.elementAt(1) == iClassName))
                {
                    ioFather.append((String)tempListOfInternalString.elementAt(2));
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Climbs the chain of fathers to the outermost class. After the first step the type is set
        /// to "SeqReg", since a father is always a region class. It returns 1 with the last father
        /// found, or 0 with an empty buffer when the class has no father.
        /// </summary>
        public virtual int GetClassBigFather(java.lang.StringBuffer ioFather, String iClassName, String iClassType, java.util.Vector iListOfClass)
        {
            java.lang.StringBuffer tempClassFather = new java.lang.StringBuffer();
            java.lang.StringBuffer tempClassModified = new java.lang.StringBuffer(iClassName);
            java.lang.StringBuffer tempClassType = new java.lang.StringBuffer(iClassType);
            int tempStatus = 0;
            ioFather.setLength(0);
            while (this.GetClassFather(tempClassFather, tempClassModified.ToString(), tempClassType.ToString(), iListOfClass) != 0)
            {
                tempClassModified.setLength(0);
                tempClassType.setLength(0);
                tempClassModified.append(tempClassFather);
                tempClassType.append("SeqReg");
                ioFather.setLength(0);
                // Overwritten on each step, so the buffer ends with the outermost father.
                ioFather.append(tempClassFather);
                tempStatus = 1;
            }
            return tempStatus;
        }

        /// <summary>
        /// Cuts out the body of the block whose header is at iLinePosition. The lines strictly
        /// between its braces go into ioListOfExtractedString, both brace lines are claimed, and
        /// the index of the "}" is returned so the caller's loop resumes after it. iLineNumber is
        /// added to indexes to report file lines. Without a complete block it reports an error,
        /// leaves the list empty, sets _CurrentPosition to -1 and returns iLinePosition.
        /// </summary>
        public virtual int GetInternalListOfString(java.util.Vector iListOfString, int iLineNumber, int iLinePosition, String iType, java.util.Vector ioListOfExtractedString)
        {
            int tempNewPosition = iLinePosition;
            ioListOfExtractedString.removeAllElements();
            int tempPosition = 0;
            int tempBegin = 0;
            int tempEnd = 0;
            // Reset first, so a failed search leaves no stale brace index.
            _CurrentPosition = -1;
            if (iType == "Seq")
            {
                // The search starts after the header, so a found brace never sits at index 0 and 0
                // can stand for "not found".
                tempPosition = iLinePosition + 1;
                while (tempPosition <= iListOfString.size() - 1)
                {
                    // Lines must be exactly "{" or "}", as StripBlankNoCommandArgument trims them.
                    // A plain sequence has no nested blocks, so the last "{" before the first "}"
                    // is taken.
                    if (((String)iListOfString.elementAt(tempPosition)) == "{")
                        tempBegin = tempPosition;
                    else if (((String)iListOfString.elementAt(tempPosition)) == "}")
                    {
                        tempEnd = tempPosition;
                        break;
                    }
                    tempPosition++;
                }
                java.lang.StringBuffer tempString = new java.lang.StringBuffer();
                // Both braces are needed, in order; otherwise the declaration is incomplete.
                if (tempBegin != 0 && tempEnd != 0 && tempEnd > tempBegin)
                {
                    tempPosition = iLinePosition + 1;
                    while (tempPosition < tempBegin)
                    {
                        // Non-empty, non-comment lines between the header and "{" are warned about
                        // and dropped.
                        if (((String)iListOfString.elementAt(tempPosition)).Length != 0 && (((String)iListOfString.elementAt(tempPosition)).IndexOf("#", 0) != 0))
                        {
                            tempString.setLength(0);
                            tempString.append("Warning declaration ignored before {} (" + (String)iListOfString.elementAt(tempPosition) + ")");
                            this.PutInListOfErrorString(iLineNumber + tempPosition, tempString.ToString());
                        }
                        tempPosition++;
                    }
                    tempPosition = tempBegin + 1;
                    while (tempPosition < tempEnd)
                    {
                        ioListOfExtractedString.addElement((String)iListOfString.elementAt(tempPosition));
                        tempPosition++;
                    }
                    // Both brace lines are claimed, so they are not reported as ignored.
                    this.PutInListOfLineStatus(iLineNumber + tempBegin, 1);
                    this.PutInListOfLineStatus(iLineNumber + tempEnd, 1);
                    // The caller derives its line base from this brace index.
                    _CurrentPosition = tempBegin;
                    tempNewPosition = tempEnd;
                }
                else
                {
                    tempString.setLength(0);
                    tempString.append("Error declaration of Sequence incomplete {}");
                    // The error is placed at the header's file line.
                    this.PutInListOfErrorString(iLinePosition + iLineNumber, tempString.ToString());
                    this._NumberOfError++;
                }
            }
            else if (iType == "SeqReg")
            {
                // A depth counter. The first "{" opens the block, each further "{" nests one
                // level, and the "}" that brings the depth back to 0 closes it. For the lines {,
                // Seq:a, {, }, } the block closes at the fifth line.
                int tempIsFirstBegin = 0;
                tempPosition = iLinePosition + 1;
                while (tempPosition <= iListOfString.size() - 1)
                {
                    if (((String)iListOfString.elementAt(tempPosition)) == "{")
                    {
                        if (tempIsFirstBegin == 0)
                        {
                            tempBegin = tempPosition;
                            tempIsFirstBegin++;
                        }
                        else
                            tempIsFirstBegin++;
                    }
                    else if (((String)iListOfString.elementAt(tempPosition)) == "}")
                    {
                        // A "}" before any "{" leaves the depth at 0 and is taken as the end; the
                        // check below then rejects it because no begin was found.
                        if (tempIsFirstBegin != 0)
                            tempIsFirstBegin--;
                        if (tempIsFirstBegin == 0)
                        {
                            tempEnd = tempPosition;
                            break;
                        }
                    }
                    tempPosition++;
                }
                java.lang.StringBuffer tempString = new java.lang.StringBuffer();
                if (tempBegin != 0 && tempEnd != 0 && tempEnd > tempBegin)
                {
                    tempPosition = iLinePosition + 1;
                    while (tempPosition < tempBegin)
                    {
                        if (((String)iListOfString.elementAt(tempPosition)).Length != 0 && (((String)iListOfString.elementAt(tempPosition)).IndexOf("#", 0) != 0))
                        {
                            tempString.setLength(0);
                            tempString.append("Warning declaration ignored before {} (").append((String)iListOfString.elementAt(tempPosition)).append(")");
                            this.PutInListOfErrorString(iLineNumber + tempPosition, tempString.ToString());
                        }
                        tempPosition++;
                    }
                    tempPosition = tempBegin + 1;
                    while (tempPosition < tempEnd)
                    {
                        ioListOfExtractedString.addElement((String)iListOfString.elementAt(tempPosition));
                        tempPosition++;
                    }
                    this.PutInListOfLineStatus(iLineNumber + tempBegin, 1);
                    this.PutInListOfLineStatus(iLineNumber + tempEnd, 1);
                    // As for a plain sequence, the brace index is left for the caller.
                    _CurrentPosition = tempBegin;
                    tempNewPosition = tempEnd;
                }
                else
                {
                    tempString.setLength(0);
                    tempString.append("Error declaration of SequenceRegion incomplete {}");
                    this.PutInListOfErrorString(iLineNumber + iLinePosition, tempString.ToString());
                    this._NumberOfError++;
                }
            }
            return tempNewPosition;
        }

        /// <summary>
        /// Normalizes blanks in place, line by line. Keyword fields are trimmed. For lines ending
        /// in free text (command and host values, command arguments, class command lines), that
        /// field loses only its leading spaces and tabs, and the fields after it are kept as they
        /// are. Every other line is trimmed whole. " Com : c1 : Data :  x=1 " becomes
        /// "Com:c1:Data:x=1 ".
        /// </summary>
        public virtual void StripBlankNoCommandArgument(java.util.Vector ioListOfString)
        {
            // One-character prefixes, a space and a tab, that are stripped repeatedly from the
            // front of the free-text field.
            java.lang.StringBuffer tempStrStart1 = new java.lang.StringBuffer();
            tempStrStart1.append(' ');
            java.lang.StringBuffer tempStrStart2 = new java.lang.StringBuffer();
            tempStrStart2.append('\t');
            java.util.Vector tempListOfStringUsed = new java.util.Vector();
            java.lang.StringBuffer tempStr = new java.lang.StringBuffer();
            for (int iString = 0; iString <= ioListOfString.size() - 1; iString++)
            {
                BaseString.CreateListOfString(tempListOfStringUsed, (String)ioListOfString.elementAt(iString), ":");
                // A command value line: keyword fields 0 to 2 are trimmed and the value at 3 is
                // left-stripped.
                if ((tempListOfStringUsed.size() >= 4) && (((String)tempListOfStringUsed.elementAt(0)).Trim() == "Com") && ((((String)tempListOfStringUsed.elementAt(2)).Trim() == "Data") || (((String)tempListOfStringUsed.elementAt(2)).Trim() == "StaticData")))
                {
                    for (int iPosition = 0; iPosition <= 2; iPosition++)
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(iPosition)).Trim(), iPosition);
                    // Stripping repeats until neither a space nor a tab leads the field.
                    while (((String)tempListOfStringUsed.elementAt(3)).StartsWith(tempStrStart1.ToString()) || ((String)tempListOfStringUsed.elementAt(3)).StartsWith(tempStrStart2.ToString()))
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(3)).Substring(1), 3);
                    // The fields are joined again with ":", so colons inside the value are kept.
                    BaseString.CreateString(tempStr, tempListOfStringUsed, ":");
                    ioListOfString.setElementAt(tempStr.ToString(), iString);
                }
                else if ((tempListOfStringUsed.size() >= 6) && (((String)tempListOfStringUsed.elementAt(0)).Trim() == "Com") && (((String)tempListOfStringUsed.elementAt(2)).Trim() != "Data") && (((String)tempListOfStringUsed.elementAt(2)).Trim() != "StaticData"))
                {
                    // A command declaration: fields 0 to 4 are trimmed and the argument at 5 is
                    // left-stripped.
                    for (int iPosition = 0; iPosition <= 4; iPosition++)
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(iPosition)).Trim(), iPosition);
                    while (((String)tempListOfStringUsed.elementAt(5)).StartsWith(tempStrStart1.ToString()) || ((String)tempListOfStringUsed.elementAt(5)).StartsWith(tempStrStart2.ToString()))
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(5)).Substring(1), 5);
                    BaseString.CreateString(tempStr, tempListOfStringUsed, ":");
                    ioListOfString.setElementAt(tempStr.ToString(), iString);
                }
                else if ((tempListOfStringUsed.size() >= 5) && (((String)tempListOfStringUsed.elementAt(0)).Trim() == "Class") && (((String)tempListOfStringUsed.elementAt(1)).Trim() == "Com"))
                {
                    // A class command line: fields 0 to 3 are trimmed and the field at 4 is
                    // left-stripped.
                    for (int iPosition = 0; iPosition <= 3; iPosition++)
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(iPosition)).Trim(), iPosition);
                    while (((String)tempListOfStringUsed.elementAt(4)).StartsWith(tempStrStart1.ToString()) || ((String)tempListOfStringUsed.elementAt(4)).StartsWith(tempStrStart2.ToString()))
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(4)).Substring(1), 4);
                    BaseString.CreateString(tempStr, tempListOfStringUsed, ":");
                    ioListOfString.setElementAt(tempStr.ToString(), iString);
                }
                else if ((tempListOfStringUsed.size() >= 5) && (((String)tempListOfStringUsed.elementAt(0)).Trim() == "Host") && ((((String)tempListOfStringUsed.elementAt(3)).Trim() == "Data") || (((String)tempListOfStringUsed.elementAt(3)).Trim() == "StaticData")))
                {
                    // A host value line: name, type and attribute are trimmed and the value at 4
                    // is left-stripped.
                    for (int iPosition = 0; iPosition <= 3; iPosition++)
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(iPosition)).Trim(), iPosition);
                    while (((String)tempListOfStringUsed.elementAt(4)).StartsWith(tempStrStart1.ToString()) || ((String)tempListOfStringUsed.elementAt(4)).StartsWith(tempStrStart2.ToString()))
                        tempListOfStringUsed.setElementAt(((String)tempListOfStringUsed.elementAt(4)).Substring(1), 4);
                    BaseString.CreateString(tempStr, tempListOfStringUsed, ":");
                    ioListOfString.setElementAt(tempStr.ToString(), iString);
                }
                else
                    ioListOfString.setElementAt(((String)ioListOfString.elementAt(iString)).Trim(), iString);
            }
            return ;
        }

        /// <summary>
        /// The definition parser, on lines already stripped by StripBlankNoCommandArgument. Blocks,
        /// classes and their instances are read first, then the command data, visibility, instance
        /// and host checks, and the sources; then the instance model is computed and the runtime
        /// lines are generated. Every problem goes to _ListOfCheckedString as "Line N : ...".
        /// Returns the number of errors, so 0 when the definition is correct.
        /// </summary>
        public virtual int LoadDefinitionFromListOfString(java.util.Vector iListOfString)
        {
            // Reset also clears the messages, so _ListOfCheckedString afterwards holds only this
            // load's messages.
            this.Reset();
            // One status per input line, all 0, so the parse can claim lines by index and
            // PutInListOfIgnoredLine can report the rest.
            for (int i = 0; i <= iListOfString.size() - 1; i++)
                this._ListOfLineStatus.addElement(new java.lang.Integer(0));
            // Parse state shared by every Analyze call: the class list with fathers, recorded
            // instances, exclusions, and separate name tables for sequences and commands.
            java.util.Vector tempListOfClass = new java.util.Vector();
            java.util.Vector tempListOfPriorClassInstance = new java.util.Vector();
            java.util.Vector tempListOfClassInstance = new java.util.Vector();
            java.util.Vector tempListOfClassToDelete = new java.util.Vector();
            java.util.Hashtable tempClassInstanceHashTable = new java.util.Hashtable();
            java.util.Hashtable tempSequenceClassHashTable = new java.util.Hashtable();
            java.util.Hashtable tempCommandClassHashTable = new java.util.Hashtable();
            java.util.Hashtable tempSequenceUniqueHashTable = new java.util.Hashtable();
            java.util.Hashtable tempCommandUniqueHashTable = new java.util.Hashtable();
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            java.util.Vector tempListOfString = new java.util.Vector();
            // Exclusions and instance references are collected from the whole file first, so their
            // position relative to the classes does not matter.
            this.SearchAllClassToDelete(iListOfString, tempListOfClassToDelete);
            this.SearchAllClassInstance(iListOfString, tempListOfPriorClassInstance);
            // First pass: comments, hosts, the release name and the top-level blocks, whose bodies
            // are skipped here.
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                String tempLine = (String)iListOfString.elementAt(iString);
                // Comments must start with "#" in the first column; blank lines are claimed too.
                if (tempLine.Length == 0 || tempLine.IndexOf("#", 0) == 0)
                {
                    this.PutInListOfLineStatus(iString, 1);
                    continue;
                }
                BaseString.CreateListOfString(tempListOfInternalString, tempLine, ":");
                String tempType = (String)tempListOfInternalString.elementAt(0);
                // Host lines are handled in file order, so a host's value lines must come after
                // its declaration.
                if ((tempType == "Host") && (tempListOfInternalString.size() >= 3))
                    this.AnalyzeReleaseHost(iString, tempListOfInternalString);
                else if ((tempType == "RelSeq") && (tempListOfInternalString.size() == 2))
                {
                    // Only a two-field "RelSeq:name" is taken here; a runtime line with a date
                    // does not match.
                    this.PutInListOfLineStatus(iString, 1);
                    this._ReleaseSequenceName.setLength(0);
                    this._ReleaseSequenceName.append((String)tempListOfInternalString.elementAt(1));
                }
                else if (((tempType == "Seq") || (tempType == "SeqReg")) && (tempListOfInternalString.size() >= 2) && (((String)tempListOfInternalString.elementAt(1)).IndexOf("(", 0) != 0))
                {
                    // A block header whose name is not an instance reference "(...)"; those were
                    // handled by SearchAllClassInstance.
                    String tempName = (String)tempListOfInternalString.elementAt(1);
                    int tempHeader = iString;
                    this.PutInListOfLineStatus(iString, 1);
                    // The body is cut out before the name is checked, so even a rejected block is
                    // skipped as a whole. iLineNumber is 0 because indexes here are already file
                    // lines.
                    iString = this.GetInternalListOfString(iListOfString, 0, iString, tempType, tempListOfString);
                    // The name must be non-empty, contain no ".", not be a class, and not be used
                    // yet; PutInUniqueList records it with its type.
                    if ((tempName.Length != 0) && (tempName.IndexOf(".") == -1) && (this.IsInClassList(tempSequenceClassHashTable, tempName) == null) && (this.PutInUniqueList(tempSequenceUniqueHashTable, tempName, tempType) != 0))
                    {
                        if (tempType == "Seq")
                        {
                            this.AddSequence(new Sequence(tempName));
                            // _CurrentPosition still holds the "{" index from the call above;
                            // nothing in between changes it.
                            this.AnalyzeSequence(tempHeader, tempName, _CurrentPosition, tempListOfString, tempSequenceClassHashTable, tempCommandClassHashTable, tempSequenceUniqueHashTable, tempCommandUniqueHashTable);
                        }
                        else
                        {
                            this.AddSequence(new SequenceRegion(tempName));
                            this.AnalyzeSequenceRegion(tempHeader, tempListOfClass, tempName, _CurrentPosition, tempListOfString, tempListOfPriorClassInstance, tempListOfClassInstance, tempClassInstanceHashTable, tempSequenceClassHashTable, tempCommandClassHashTable, tempSequenceUniqueHashTable, tempCommandUniqueHashTable, tempListOfClassToDelete);
                        }
                    }
                    else
                        this.PutInListOfDeclarationError(tempHeader, (tempType == "Seq") ? "Sequence" : "SequenceRegion", tempName);
                }
                else if ((tempType == "Class") && (tempListOfInternalString.size() >= 3) && (((String)tempListOfInternalString.elementAt(1) == "Seq") || ((String)tempListOfInternalString.elementAt(1) == "SeqReg")))
                {
                    // Class blocks of type Seq or SeqReg; command classes exist only inside Seq
                    // class bodies.
                    String tempClassType = (String)tempListOfInternalString.elementAt(1);
                    String tempName = (String)tempListOfInternalString.elementAt(2);
                    int tempHeader = iString;
                    this.PutInListOfLineStatus(iString, 1);
                    // The body is skipped before validation, as for plain blocks.
                    iString = this.GetInternalListOfString(iListOfString, 0, iString, tempClassType, tempListOfString);
                    // A class name must not clash with a sequence name, and PutInClassList fails
                    // for an existing class.
                    if ((tempName.Length != 0) && (tempName.IndexOf(".") == -1) && (this.IsInUniqueList(tempSequenceUniqueHashTable, tempName) == null) && (this.PutInClassList(tempListOfClass, tempSequenceClassHashTable, tempName, tempClassType, null) != 0))
                    {
                        // Top-level classes have no father.
                        Definition tempClassSequence = (tempClassType == "Seq") ? (Definition)new SequenceDefinition(tempName) : (Definition)new SequenceRegionDefinition(tempName);
                        this.AddSequence((Sequence)tempClassSequence);
                        // Instances named anywhere in the file: "Seq:(Web,h1,unix)" gives
                        // "h1,unix" for class Web.
                        java.util.Vector tempListOfClassInstanceFound = this.FindClassInstance(tempName, tempClassType, tempListOfPriorClassInstance);
                        java.util.Vector tempListOfClassCreatedInstanceString = new java.util.Vector();
                        for (int iClassInstanceFound = 0; iClassInstanceFound <= tempListOfClassInstanceFound.size() - 1; iClassInstanceFound++)
                        {
                            BaseString.CreateListOfString(tempListOfClassCreatedInstanceString, (String)tempListOfClassInstanceFound.elementAt(iClassInstanceFound), ",");
                            if ((tempListOfClassCreatedInstanceString.size() == 2) || (tempListOfClassCreatedInstanceString.size() == 3))
                                tempClassSequence.CreateInstance((String)tempListOfClassCreatedInstanceString.elementAt(0), (String)tempListOfClassCreatedInstanceString.elementAt(1), ((tempListOfClassCreatedInstanceString.size() != 3) ? null : (String)tempListOfClassCreatedInstanceString.elementAt(2)));
                        }
                        // Excluded classes keep their model instances but are not recorded, so
                        // references to them resolve to nothing.
                        if ((tempListOfClassToDelete.size() == 0) || (this.IsClassToDelete(tempName, tempClassType, tempListOfClassToDelete) == 0))
                            this.AddInInstanceList(tempName, tempClassType, tempListOfClassInstanceFound, tempListOfClassInstance, tempClassInstanceHashTable);
                        if (tempClassType == "Seq")
                            this.AnalyzeSequenceClass(tempHeader, tempListOfClass, tempName, _CurrentPosition, tempListOfString, tempListOfClassInstanceFound, tempListOfClassInstance, tempClassInstanceHashTable, tempSequenceClassHashTable, tempCommandClassHashTable, tempSequenceUniqueHashTable, tempCommandUniqueHashTable, tempListOfClassToDelete);
                        else
                            this.AnalyzeSequenceRegionClass(tempHeader, tempListOfClass, tempName, _CurrentPosition, tempListOfString, tempListOfClassInstanceFound, tempListOfClassInstance, tempClassInstanceHashTable, tempSequenceClassHashTable, tempCommandClassHashTable, tempSequenceUniqueHashTable, tempCommandUniqueHashTable, tempListOfClassToDelete);
                        // The instances made before the body was read get their commands and
                        // sub-sequences now.
                        tempClassSequence.UpdateInstances();
                    }
                    else
                        this.PutInListOfDeclarationError(tempHeader, (tempClassType == "Seq") ? "Class Sequence" : "Class SequenceRegion", tempName);
                }
            }
            // Built after every host line is read and before the second pass, whose host checks go
            // through ExistReleaseHost.
            this.HashListOfReleaseHost();
            // Second pass: the lines that refer to what the first pass declared.
            java.util.Vector tempListOfReleaseHost = new java.util.Vector();
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                // Lines are split again, so this pass revisits every line; only the forms below
                // act, and lines with fewer than two fields are skipped.
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                if (tempListOfInternalString.size() < 2)
                    continue;
                String tempType = (String)tempListOfInternalString.elementAt(0);
                String tempName = (String)tempListOfInternalString.elementAt(1);
                if ((tempType == "Com") && (tempListOfInternalString.size() >= 4) && this.IsCommandAttribute((String)tempListOfInternalString.elementAt(2)))
                {
                    // "Com:name:Data:..." for a command, or "Com:(Class,host,type[,opt]):..." for a
                    // command instance, whose values then stop following the class.
                    this.PutInListOfLineStatus(iString, 1);
                    Command tempCommand = this.FindCommand(tempName);
                    String tempGeneratedName = tempName;
                    // An instance form names the command class and the instance parameters.
                    if ((tempName.IndexOf("(", 0) == 0) && (tempName.IndexOf(")", tempName.Length - 1) == tempName.Length - 1))
                    {
                        BaseString.CreateListOfString(tempListOfString, tempName.Substring(1, tempName.Length - 2), ",");
                        tempCommand = null;
                        // Only a command class with three or four parameters is accepted;
                        // otherwise tempCommand stays null and the error below is reported.
                        if (((tempListOfString.size() == 3) || (tempListOfString.size() == 4)) && (this.FindCommand((String)tempListOfString.elementAt(0)) is CommandDefinition))
                        {
                            // The option is "" without a fourth part, matching the names
                            // AnalyzeSequenceClass generated.
                            tempGeneratedName = this.CreateClassInstanceName((String)tempListOfString.elementAt(0), (String)tempListOfString.elementAt(1), (String)tempListOfString.elementAt(2), (tempListOfString.size() == 4) ? (String)tempListOfString.elementAt(3) : "");
                            // The instance is looked up by its generated name: "(Run,h1,unix)" as
                            // "Run.h1.unix".
                            tempCommand = (Command)((CommandDefinition)this.FindCommand((String)tempListOfString.elementAt(0))).FindInstance(tempGeneratedName);
                            if (tempCommand == null)
                            {
                                this.PutInListOfErrorString(iString, "Warning unable to replace Instance " + tempName + " since it is not created");
                                // A missing instance is only a warning, and the line is then
                                // skipped.
                                continue;
                            }
                            // Data and StaticData lines call no UnSynchronize method.
                            String tempAttribute = (String)tempListOfInternalString.elementAt(2);
                            if (tempAttribute == "TimeOut")
                                tempCommand.UnSynchronizeTimeOut();
                            else if (tempAttribute == "Retry")
                                tempCommand.UnSynchronizeRetryNumberAndExpression();
                            else if (tempAttribute == "DesactivateTimeOut")
                                tempCommand.UnSynchronizeDesactivateTimeOut();
                        }
                    }
                    // Values of a command class itself are set inside its class body, so a class
                    // name here counts as undeclared.
                    if ((tempCommand == null) || (tempCommand is CommandDefinition))
                    {
                        // The message shows the name as written, wrapped form included.
                        this.PutInListOfErrorString(iString, "Error Command " + tempName + " is not declared");
                        this._NumberOfError++;
                    }
                    else if ((this.AnalyzeCommandAttribute(iString, tempCommand, tempListOfInternalString, 2) == 0) && (tempCommand.GetInstanceVisibility() == 0))
                        this._ListOfGeneratedString.addElement(this.CreateCommandDataString(tempGeneratedName, (String)tempListOfInternalString.elementAt(2), this.JoinListOfString(tempListOfInternalString, 3)));
                }
                else if ((tempType == "Com") && (tempListOfInternalString.size() >= 6) && (this.FindCommand(tempName) != null) && (tempName.IndexOf("(", 0) != 0))
                {
                    // A command runs on a declared host; "NoHost" stands for any host of the type.
                    String tempHostName = (String)tempListOfInternalString.elementAt(2);
                    // The host field is lower-cased as in AnalyzeSequence, except for "NoHost".
                    if (tempHostName != "NoHost")
                        tempHostName = tempHostName.ToLower();
                    // "Com:c1:NoHost:unix:..." needs some host of type unix, and
                    // "Com:c1:H1:unix:..." needs host h1 of type unix.
                    if (this.ExistReleaseHost(tempListOfReleaseHost, tempHostName, (String)tempListOfInternalString.elementAt(3)) == 0)
                    {
                        this.PutInListOfErrorString(iString, "Error Host (" + tempHostName + "," + (String)tempListOfInternalString.elementAt(3) + ") of Command (" + tempName + ") is not declared");
                        this._NumberOfError++;
                    }
                }
                else if ((tempType == "!Class") && (tempListOfInternalString.size() == 3))
                {
                    // Hides a class and its instances: its local visibility becomes 1.
                    Object tempClass = ((String)tempListOfInternalString.elementAt(1) == "Com") ? (Object)this.FindCommand((String)tempListOfInternalString.elementAt(2)) : (Object)this.FindSequence((String)tempListOfInternalString.elementAt(2));
                    // The kind in the line must match the definition's class: Com with
                    // CommandDefinition, Seq with SequenceDefinition, SeqReg with
                    // SequenceRegionDefinition.
                    if ((tempClass is Definition) && ((((String)tempListOfInternalString.elementAt(1) == "Com") && (tempClass is CommandDefinition)) || (((String)tempListOfInternalString.elementAt(1) == "Seq") && (tempClass is SequenceDefinition)) || (((String)tempListOfInternalString.elementAt(1) == "SeqReg") && (tempClass is SequenceRegionDefinition))))
                        ((Definition)tempClass).SetLocalVisibility(1);
                    else
                    {
                        this.PutInListOfErrorString(iString, "Error Class (" + (String)tempListOfInternalString.elementAt(2) + ") of type (" + (String)tempListOfInternalString.elementAt(1) + ") is not defined");
                        this._NumberOfError++;
                    }
                }
                else if (((tempType == "Seq") || (tempType == "SeqReg")) && (tempName.IndexOf("(", 0) == 0) && (tempName.IndexOf(")", tempName.Length - 1) == tempName.Length - 1))
                {
                    // An instance needs a class of its type and a declared host.
                    BaseString.CreateListOfString(tempListOfString, tempName.Substring(1, tempName.Length - 2), ",");
                    // Other part counts are not checked here.
                    if ((tempListOfString.size() == 3) || (tempListOfString.size() == 4))
                    {
                        // An instance of a missing class, or of a class of the other kind, is an
                        // error.
                        if (this.IsInClassList(tempSequenceClassHashTable, (String)tempListOfString.elementAt(0), tempType) == 0)
                        {
                            this.PutInListOfErrorString(iString, "Error Class (" + (String)tempListOfString.elementAt(0) + ") of Instance " + tempName + " is not defined or has a bad type");
                            this._NumberOfError++;
                        }
                        else if (this.ExistReleaseHost(tempListOfReleaseHost, ((String)tempListOfString.elementAt(1)).ToLower(), (String)tempListOfString.elementAt(2)) == 0)
                        {
                            // The host name is lower-cased before the check and in the message.
                            this.PutInListOfErrorString(iString, "Error Host (" + ((String)tempListOfString.elementAt(1)).ToLower() + "," + (String)tempListOfString.elementAt(2) + ") of Instance " + tempName + " is not declared");
                            this._NumberOfError++;
                        }
                    }
                }
            }
            // Third pass: the sources, once every sequence, class and instance is known.
            java.util.Vector tempListOfSequence = new java.util.Vector();
            // Scratch lists filled by each cyclicity check.
            java.util.Vector tempListOfSequenceToReset = new java.util.Vector();
            // All flags are cleared once here; each check then resets only what it touched.
            this.ResetAllCyclicityFlag();
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                int tempSourcePosition = -1;
                // "Seq:target:Source:..." has its sources from field 3, and
                // "Class:Seq:Name:Source:..." from field 4.
                if ((tempListOfInternalString.size() >= 3) && (((String)tempListOfInternalString.elementAt(0) == "Seq") || ((String)tempListOfInternalString.elementAt(0) == "SeqReg")) && ((String)tempListOfInternalString.elementAt(2) == "Source"))
                    tempSourcePosition = 2;
                else if ((tempListOfInternalString.size() >= 4) && ((String)tempListOfInternalString.elementAt(0) == "Class") && (((String)tempListOfInternalString.elementAt(1) == "Seq") || ((String)tempListOfInternalString.elementAt(1) == "SeqReg")) && ((String)tempListOfInternalString.elementAt(3) == "Source"))
                    tempSourcePosition = 3;
                if (tempSourcePosition == -1)
                    continue;
                // The target field sits just before "Source".
                java.lang.StringBuffer tempTargetName = new java.lang.StringBuffer((String)tempListOfInternalString.elementAt(tempSourcePosition - 1));
                // Plain and instance targets are resolved with the type from field 0. A class
                // target is the class definition itself, looked up by name.
                if (tempSourcePosition == 2)
                    this.ReplaceClassInstanceName(iString, tempTargetName, (String)tempListOfInternalString.elementAt(0), tempClassInstanceHashTable, tempSequenceClassHashTable, tempSequenceUniqueHashTable, tempListOfClassToDelete);
                // An unresolved target was warned about, and its line is skipped.
                Sequence tempTarget = (tempTargetName.length() != 0) ? this.FindSequence(tempTargetName.ToString()) : null;
                if (tempTarget == null)
                    continue;
                tempListOfString.removeAllElements();
                // The names after "Source" are sorted into direct class definitions and names
                // still to resolve.
                for (int iSource = tempSourcePosition + 1; iSource <= tempListOfInternalString.size() - 1; iSource++)
                {
                    // A class stays the source of a class; elsewhere it stands for its instances.
                    if ((tempTarget is Definition) && (this.IsInClassList(tempSequenceClassHashTable, (String)tempListOfInternalString.elementAt(iSource)) != null))
                        tempListOfSequence.addElement(this.FindSequence((String)tempListOfInternalString.elementAt(iSource)));
                    else
                        tempListOfString.addElement((String)tempListOfInternalString.elementAt(iSource));
                }
                // For an ordinary target, a class source expands to all its recorded instances:
                // target T with source Web and instances h1,unix and h2,unix gets the sources
                // Web.h1.unix and Web.h2.unix.
                if (!(tempTarget is Definition))
                    this.ReplaceListOfClassName(tempListOfString, tempSequenceClassHashTable, tempListOfClassInstance, tempListOfClassToDelete);
                // Instance references and plain names are resolved; the ones that fail drop out
                // with a warning.
                this.ReplaceListOfClassInstanceName(iString, tempListOfString, null, tempClassInstanceHashTable, tempSequenceClassHashTable, tempSequenceUniqueHashTable, tempListOfClassToDelete);
                for (int iSource = 0; iSource <= tempListOfString.size() - 1; iSource++)
                    tempListOfSequence.addElement(this.FindSequence((String)tempListOfString.elementAt(iSource)));
                for (int iSource = 0; iSource <= tempListOfSequence.size() - 1; iSource++)
                {
                    // Null lookups are skipped.
                    if (tempListOfSequence.elementAt(iSource) != null)
                        this.AddSourceSequenceChecked(iString, tempTarget, (Sequence)tempListOfSequence.elementAt(iSource));
                }
                // Cleared for the next line, since class sources were added to it directly.
                tempListOfSequence.removeAllElements();
            }
            // Computed once the source pass has run.
            this.ComputeInstanceModel();
            // The runtime lines: the sources of the instance model, the hosts, and the release
            // first.
            for (int iSequence = 0; iSequence <= this.SequenceVector.size() - 1; iSequence++)
            {
                Sequence tempSequence = (Sequence)this.SequenceVector.elementAt(iSequence);
                // Only visible sequences that are not classes and have instance-model sources
                // produce a Source line; the names come from InstanceSourceVector, not from the
                // declared sources.
                if (!(tempSequence is Definition) && (tempSequence.GetInstanceVisibility() == 0) && (tempSequence.InstanceSourceVector.size() != 0))
                {
                    tempListOfString.removeAllElements();
                    for (int iSource = 0; iSource <= tempSequence.InstanceSourceVector.size() - 1; iSource++)
                        tempListOfString.addElement(((Sequence)tempSequence.InstanceSourceVector.elementAt(iSource)).GetSequenceName());
                    if (tempSequence is SequenceRegion)
                        this._ListOfGeneratedString.addElement(this.CreateSequenceRegionString(tempSequence.GetSequenceName(), "Source", tempListOfString));
                    else
                        this._ListOfGeneratedString.addElement(this.CreateSequenceString(tempSequence.GetSequenceName(), tempListOfString));
                }
            }
            // Every host writes its own runtime lines after the sequence lines.
            for (int iReleaseHost = 0; iReleaseHost <= this.ReleaseHostVector.size() - 1; iReleaseHost++)
                ((ReleaseHost)this.ReleaseHostVector.elementAt(iReleaseHost)).WriteReleaseHostToListOfString(this._ListOfGeneratedString);
            // Inserted at index 0 so the runtime text starts with it. The begin date is still
            // "NoDate" from Reset, giving for example "RelSeq:nightly:NoDate", the three fields
            // the runtime loader expects.
            this._ListOfGeneratedString.insertElementAt("RelSeq:" + this._ReleaseSequenceName.ToString() + ":" + this._ReleaseSequenceBeginDate.ToString(), 0);
            // Run last, so every line claimed by the passes is counted.
            this.PutInListOfIgnoredLine(iListOfString);
            return this._NumberOfError;
        }

        /// <summary>
        /// Parses the body of a Seq class: "Class:Com:Name:Mode[expr]:Argument" declares a command
        /// class, "Class:Com:Name:TimeOut|Retry|DesactivateTimeOut|Data|StaticData:..." sets its
        /// values. For each instance "host,type[,option]" of the class, unless it is excluded, the
        /// runtime lines of the instance sequence and of its commands are generated.
        /// </summary>
        public virtual void AnalyzeSequenceClass(int iLineNumber, java.util.Vector ioListOfClass, String iSequenceClassName, int iLinePosition, java.util.Vector iListOfClassString, java.util.Vector iListOfClassInstanceFound, java.util.Vector ioListOfClassInstance, java.util.Hashtable ioClassInstanceHashTable, java.util.Hashtable ioSequenceClassHashTable, java.util.Hashtable ioCommandClassHashTable, java.util.Hashtable ioSequenceUniqueHashTable, java.util.Hashtable ioCommandUniqueHashTable, java.util.Vector ioListOfClassToDelete)
        {
            // The caller registered a SequenceDefinition under this name, so the cast holds.
            SequenceDefinition tempSequenceDefinition = (SequenceDefinition)this.FindSequence(iSequenceClassName);
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            java.util.Vector tempListOfInstance = new java.util.Vector();
            java.util.Vector tempListOfParameter = new java.util.Vector();
            // The instances as "host,type,option" triples; none when the class is excluded.
            if ((ioListOfClassToDelete.size() == 0) || (this.IsClassToDelete(iSequenceClassName, "Seq", ioListOfClassToDelete) == 0))
            {
                // Each instance also gets its "Seq:Class.h.t[.o]" declaration line now, before the
                // lines of its commands.
                for (int iInstance = 0; iInstance <= iListOfClassInstanceFound.size() - 1; iInstance++)
                {
                    BaseString.CreateListOfString(tempListOfParameter, (String)iListOfClassInstanceFound.elementAt(iInstance), ",");
                    if ((tempListOfParameter.size() == 2) || (tempListOfParameter.size() == 3))
                    {
                        // A missing option is stored as "", as CreateClassInstanceName expects.
                        tempListOfInstance.addElement(new String[] { (String)tempListOfParameter.elementAt(0), (String)tempListOfParameter.elementAt(1), (tempListOfParameter.size() == 3) ? (String)tempListOfParameter.elementAt(2) : "" });
                        this._ListOfGeneratedString.addElement(this.CreateSequenceString(this.CreateClassInstanceName(iSequenceClassName, (String)tempListOfParameter.elementAt(0), (String)tempListOfParameter.elementAt(1), (tempListOfParameter.size() == 3) ? (String)tempListOfParameter.elementAt(2) : ""), null));
                    }
                }
            }
            for (int iString = 0; iString <= iListOfClassString.size() - 1; iString++)
            {
                int tempNumber = iLinePosition + iString + 1;
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfClassString.elementAt(iString), ":");
                // Only "Class:Com:..." lines with at least five fields act here; other lines stay
                // unclaimed and are warned about at the end.
                if ((tempListOfInternalString.size() < 5) || ((String)tempListOfInternalString.elementAt(0) != "Class") || ((String)tempListOfInternalString.elementAt(1) != "Com"))
                    continue;
                this.PutInListOfLineStatus(tempNumber, 1);
                String tempName = (String)tempListOfInternalString.elementAt(2);
                // A command class excluded by "!Class:Com:name" is still declared but generates no
                // runtime lines.
                bool tempVisible = (ioListOfClassToDelete.size() == 0) || (this.IsClassToDelete(tempName, "Com", ioListOfClassToDelete) == 0);
                if (this.IsCommandAttribute((String)tempListOfInternalString.elementAt(3)))
                {
                    Command tempCommand = this.FindCommand(tempName);
                    // A value line must follow the declaration in the same class body: FindCommand
                    // runs as lines are read, and the command must be a class of this very
                    // definition, compared by reference.
                    if ((tempCommand == null) || !(tempCommand is CommandDefinition) || (tempCommand.AttachedSequence != tempSequenceDefinition))
                    {
                        this.PutInListOfErrorString(tempNumber, "Error Class Command (" + tempName + ") is not declared in Class Sequence (" + iSequenceClassName + ")");
                        this._NumberOfError++;
                    }
                    else if ((this.AnalyzeCommandAttribute(tempNumber, tempCommand, tempListOfInternalString, 3) == 0) && tempVisible)
                    {
                        // One value line per instance: a value of Run for instance h1,unix goes to
                        // "Run.h1.unix".
                        for (int iInstance = 0; iInstance <= tempListOfInstance.size() - 1; iInstance++)
                        {
                            String[] tempParameter = (String[])tempListOfInstance.elementAt(iInstance);
                            this._ListOfGeneratedString.addElement(this.CreateCommandDataString(this.CreateClassInstanceName(tempName, tempParameter[0], tempParameter[1], tempParameter[2]), (String)tempListOfInternalString.elementAt(3), this.JoinListOfString(tempListOfInternalString, 4)));
                        }
                    }
                }
                else if ((tempName.Length != 0) && (tempName.IndexOf(".") == -1) && (this.IsInUniqueList(ioCommandUniqueHashTable, tempName) == null) && (this.PutInClassList(ioListOfClass, ioCommandClassHashTable, tempName, "Com", null) != 0))
                {
                    // A new command class: the mode is parsed as AnalyzeCommandMode does, and the
                    // argument is rejoined from field 4.
                    java.lang.StringBuffer tempStrType = new java.lang.StringBuffer();
                    java.lang.StringBuffer tempStrExpression = new java.lang.StringBuffer();
                    this.AnalyzeCommandMode((String)tempListOfInternalString.elementAt(3), tempStrType, tempStrExpression);
                    String tempArgument = this.JoinListOfString(tempListOfInternalString, 4);
                    CommandDefinition tempCommandDefinition = new CommandDefinition(tempName, tempArgument, tempStrType.ToString(), tempStrExpression.ToString());
                    // Added to the class definition and to this object's command lists, so later
                    // value lines find it.
                    tempSequenceDefinition.AddCommand(tempCommandDefinition);
                    this.AddCommand(tempCommandDefinition);
                    if (tempVisible)
                    {
                        for (int iInstance = 0; iInstance <= tempListOfInstance.size() - 1; iInstance++)
                        {
                            String[] tempParameter = (String[])tempListOfInstance.elementAt(iInstance);
                            // Per instance, command "Run.h1.unix" belongs to sequence
                            // "Web.h1.unix" and runs on host h1, lower-cased unless NoHost, of
                            // type unix, with state 0 and code 0 as CreateCommandString writes
                            // them. The raw mode field is written.
                            this._ListOfGeneratedString.addElement(this.CreateCommandString(this.CreateClassInstanceName(tempName, tempParameter[0], tempParameter[1], tempParameter[2]), this.CreateClassInstanceName(iSequenceClassName, tempParameter[0], tempParameter[1], tempParameter[2]), (String)tempListOfInternalString.elementAt(3), (tempParameter[0] != "NoHost") ? tempParameter[0].ToLower() : tempParameter[0], tempParameter[1], tempArgument));
                        }
                    }
                }
                else
                    this.PutInListOfDeclarationError(tempNumber, "Class Command", tempName);
            }
            return ;
        }

        /// <summary>
        /// Loads a runtime release sequence, the text WriteReleaseSequenceToListOfString writes:
        /// "RelSeq:name:date", the hosts ("Host:name:type:Info:port:state[:Seq:..:Com:..]" and
        /// their data), the sequences ("Seq:name", "SeqReg:name:Sub:...", "...:Source:..."), the
        /// commands ("Com:name:Seq:seq:state:type[expr]:code:host:hosttype:argument") and their
        /// data and dates. The names of the sequences go to ioListOfSequence in file order. Then
        /// the links between commands are computed. Returns the number of errors.
        /// </summary>
        public virtual int LoadReleaseSequenceFromListOfString(java.util.Vector iListOfString, java.util.Vector ioListOfSequence)
        {
            // Everything from a previous load is dropped, messages included.
            this.Reset();
            // Cleared here; it then receives the declared sequence names in file order.
            ioListOfSequence.removeAllElements();
            for (int i = 0; i <= iListOfString.size() - 1; i++)
                this._ListOfLineStatus.addElement(new java.lang.Integer(0));
            java.util.Vector tempListOfInternalString = new java.util.Vector();
            // First pass: the release, the hosts and the sequences.
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                String tempLine = (String)iListOfString.elementAt(iString);
                // Lines are not pre-stripped here, unlike the definition loader, so a line of
                // blanks only counts as empty.
                if (tempLine.Trim().Length == 0 || tempLine.IndexOf("#", 0) == 0)
                {
                    this.PutInListOfLineStatus(iString, 1);
                    continue;
                }
                BaseString.CreateListOfString(tempListOfInternalString, tempLine, ":");
                String tempType = (String)tempListOfInternalString.elementAt(0);
                // Three fields: the name and the begin date, both stored as written.
                if ((tempType == "RelSeq") && (tempListOfInternalString.size() == 3))
                {
                    this.PutInListOfLineStatus(iString, 1);
                    this._ReleaseSequenceName.setLength(0);
                    this._ReleaseSequenceName.append((String)tempListOfInternalString.elementAt(1));
                    this._ReleaseSequenceBeginDate.setLength(0);
                    this._ReleaseSequenceBeginDate.append((String)tempListOfInternalString.elementAt(2));
                }
                else if ((tempType == "Host") && (tempListOfInternalString.size() >= 5) && ((String)tempListOfInternalString.elementAt(3) != "Info" || tempListOfInternalString.size() >= 6))
                    this.AnalyzeReleaseHost(iString, tempListOfInternalString);
                else if (((tempType == "Seq") && (tempListOfInternalString.size() == 2)) || ((tempType == "SeqReg") && (tempListOfInternalString.size() >= 3) && ((String)tempListOfInternalString.elementAt(2) == "Sub")))
                {
                    // A plain sequence is declared by "Seq:name" with exactly two fields, a region
                    // by its "SeqReg:name:Sub..." line. Source lines are left for the second pass.
                    this.PutInListOfLineStatus(iString, 1);
                    String tempName = (String)tempListOfInternalString.elementAt(1);
                    // An empty name or a duplicate is reported, and the first declaration stays.
                    if ((tempName.Length != 0) && (this.FindSequence(tempName) == null))
                    {
                        this.AddSequence((tempType == "Seq") ? new Sequence(tempName) : new SequenceRegion(tempName));
                        ioListOfSequence.addElement(tempName);
                    }
                    else
                        this.PutInListOfDeclarationError(iString, (tempType == "Seq") ? "Sequence" : "SequenceRegion", tempName);
                }
            }
            // Second pass: the commands, the sub-sequences and the sources.
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                // All sequences are known now, so Sub and Source lines may name sequences declared
                // later in the file.
                if (tempListOfInternalString.size() < 3)
                    continue;
                String tempType = (String)tempListOfInternalString.elementAt(0);
                String tempName = (String)tempListOfInternalString.elementAt(1);
                // At least ten fields: the argument starts at field 9 and is rejoined.
                if ((tempType == "Com") && (tempListOfInternalString.size() >= 10) && ((String)tempListOfInternalString.elementAt(2) == "Seq"))
                {
                    this.PutInListOfLineStatus(iString, 1);
                    // The owning sequence is named in field 3.
                    Sequence tempSequence = this.FindSequence((String)tempListOfInternalString.elementAt(3));
                    long[] tempState = new long[1];
                    long[] tempReturnCode = new long[1];
                    // An empty or already used command name is reported, and the first command
                    // keeps the name.
                    if ((tempName.Length == 0) || (this.FindCommand(tempName) != null))
                        this.PutInListOfDeclarationError(iString, "Command", tempName);
                    else if (tempSequence == null)
                    {
                        this.PutInListOfErrorString(iString, "Error Sequence (" + (String)tempListOfInternalString.elementAt(3) + ") of Command (" + tempName + ") is not declared");
                        this._NumberOfError++;
                    }
                    else if ((this.ParseNumber((String)tempListOfInternalString.elementAt(4), tempState) != 0) || (this.ParseNumber((String)tempListOfInternalString.elementAt(6), tempReturnCode) != 0))
                    {
                        // Either field failing ParseNumber rejects the whole command.
                        this.PutInListOfErrorString(iString, "Error state or return code of Command (" + tempName + ") is not a number");
                        this._NumberOfError++;
                    }
                    else
                    {
                        // Mode field 5 goes through the same normalization as in definitions.
                        java.lang.StringBuffer tempStrType = new java.lang.StringBuffer();
                        java.lang.StringBuffer tempStrExpression = new java.lang.StringBuffer();
                        this.AnalyzeCommandMode((String)tempListOfInternalString.elementAt(5), tempStrType, tempStrExpression);
                        // Host and host type are taken as written from fields 7 and 8; state and
                        // code are the parsed numbers.
                        Command tempCommand = new Command(tempName, (String)tempListOfInternalString.elementAt(7), (String)tempListOfInternalString.elementAt(8), this.JoinListOfString(tempListOfInternalString, 9), (int)tempState[0], tempStrType.ToString(), tempStrExpression.ToString(), (int)tempReturnCode[0]);
                        tempSequence.AddCommand(tempCommand);
                        this.AddCommand(tempCommand);
                    }
                }
                else if (((tempType == "SeqReg") && ((String)tempListOfInternalString.elementAt(2) == "Sub")) || (((tempType == "Seq") || (tempType == "SeqReg")) && ((String)tempListOfInternalString.elementAt(2) == "Source")))
                {
                    this.PutInListOfLineStatus(iString, 1);
                    Sequence tempSequence = this.FindSequence(tempName);
                    // The keyword must match the declared kind: "SeqReg" needs a SequenceRegion,
                    // and "Seq" needs a sequence that is not one.
                    if ((tempSequence == null) || ((tempType == "SeqReg") != (tempSequence is SequenceRegion)))
                    {
                        this.PutInListOfErrorString(iString, "Error " + ((tempType == "Seq") ? "Sequence (" : "SequenceRegion (") + tempName + ") is not declared");
                        this._NumberOfError++;
                        continue;
                    }
                    // The names from field 3 on are the sources or the subs.
                    for (int iSequence = 3; iSequence <= tempListOfInternalString.size() - 1; iSequence++)
                    {
                        Sequence tempOther = this.FindSequence((String)tempListOfInternalString.elementAt(iSequence));
                        if (tempOther == null)
                        {
                            // Each unknown name is an error of its own; the other names on the
                            // line still apply.
                            this.PutInListOfErrorString(iString, "Error Sequence (" + (String)tempListOfInternalString.elementAt(iSequence) + ") is not declared");
                            this._NumberOfError++;
                        }
                        else if ((String)tempListOfInternalString.elementAt(2) == "Source")
                            this.AddSourceSequenceChecked(iString, tempSequence, tempOther);
                        else if ((tempOther.AttachedSequenceRegion != null) || (this.ExistSubSequenceCyclicity(tempOther, tempSequence) != 0))
                        {
                            // A sequence can belong to one region only, and a region may not
                            // become a sub of something it contains.
                            this.PutInListOfErrorString(iString, "Error SubSequence (" + tempOther.GetSequenceName() + ") of SequenceRegion (" + tempName + ") is already in a region or contains it");
                            this._NumberOfError++;
                        }
                        else
                            ((SequenceRegion)tempSequence).AddSubSequence(tempOther);
                    }
                }
            }
            // Third pass: the values of the commands and what the hosts hold.
            for (int iString = 0; iString <= iListOfString.size() - 1; iString++)
            {
                BaseString.CreateListOfString(tempListOfInternalString, (String)iListOfString.elementAt(iString), ":");
                // At least four fields, enough for a value line.
                if (tempListOfInternalString.size() < 4)
                    continue;
                String tempType = (String)tempListOfInternalString.elementAt(0);
                String tempName = (String)tempListOfInternalString.elementAt(1);
                // Value lines and "Date" lines of commands.
                if ((tempType == "Com") && (this.IsCommandAttribute((String)tempListOfInternalString.elementAt(2)) || ((String)tempListOfInternalString.elementAt(2) == "Date")))
                {
                    this.PutInListOfLineStatus(iString, 1);
                    Command tempCommand = this.FindCommand(tempName);
                    if (tempCommand == null)
                    {
                        this.PutInListOfErrorString(iString, "Error Command (" + tempName + ") is not declared");
                        this._NumberOfError++;
                    }
                    else if ((String)tempListOfInternalString.elementAt(2) != "Date")
                        this.AnalyzeCommandAttribute(iString, tempCommand, tempListOfInternalString, 2);
                    else if (tempListOfInternalString.size() == 9)
                    {
                        // Layout of a Date line:
                        // Com:name:Date:beginExported:endExported:beginExecuted:endExecuted:host:type,
                        // exactly nine fields.
                        tempCommand.SetBeginExportedDate((String)tempListOfInternalString.elementAt(3));
                        tempCommand.SetEndExportedDate((String)tempListOfInternalString.elementAt(4));
                        tempCommand.SetBeginExecutedDate((String)tempListOfInternalString.elementAt(5));
                        tempCommand.SetEndExecutedDate((String)tempListOfInternalString.elementAt(6));
                        tempCommand.SetCommandExecutedOnHostInfo((String)tempListOfInternalString.elementAt(7), (String)tempListOfInternalString.elementAt(8));
                    }
                    else
                    {
                        this.PutInListOfErrorString(iString, "Error Date of Command (" + tempName + ") needs four dates, a host and a type");
                        this._NumberOfError++;
                    }
                }
                else if ((tempType == "Host") && (tempListOfInternalString.size() >= 7) && ((String)tempListOfInternalString.elementAt(3) == "Info") && ((String)tempListOfInternalString.elementAt(6) == "Seq"))
                {
                    // What is exported on the host: ":Seq:s1:s2:Com:c1".
                    ReleaseHost tempReleaseHost = this.FindReleaseHost(tempName.ToLower() + ":" + (String)tempListOfInternalString.elementAt(2));
                    // The position of the "Com" marker, or -1 when only sequences are listed.
                    // Items before the marker are looked up as sequences, items after it as
                    // commands, and the marker itself is skipped.
                    int tempComPosition = tempListOfInternalString.indexOf("Com");
                    // An unknown host ends the loop at once, so its exports are neither checked
                    // nor reported.
                    for (int iItem = 7; (tempReleaseHost != null) && (iItem <= tempListOfInternalString.size() - 1); iItem++)
                    {
                        String tempItem = (String)tempListOfInternalString.elementAt(iItem);
                        if (iItem == tempComPosition)
                            continue;
                        Sequence tempSequence = (tempComPosition == -1 || iItem < tempComPosition) ? this.FindSequence(tempItem) : null;
                        Command tempCommand = (tempComPosition != -1 && iItem > tempComPosition) ? this.FindCommand(tempItem) : null;
                        if (tempSequence != null)
                            tempReleaseHost.AddSequence(tempSequence);
                        else if (tempCommand != null)
                            tempReleaseHost.AddCommand(tempCommand);
                        else
                        {
                            this.PutInListOfErrorString(iString, "Error " + ((tempComPosition == -1 || iItem < tempComPosition) ? "Sequence (" : "Command (") + tempItem + ") exported on host [" + tempReleaseHost.GetReleaseHostKey() + "] is not declared");
                            this._NumberOfError++;
                        }
                    }
                }
            }
            // Links between commands are computed only once all commands and sequences exist.
            this.ComputeCommandSourceTarget();
            // The host lookup is rebuilt for the loaded hosts.
            this.HashListOfReleaseHost();
            // Unclaimed lines are warned about last.
            this.PutInListOfIgnoredLine(iListOfString);
            return this._NumberOfError;
        }

        /// <summary>
        /// A "Host:name:type..." line: "Host:name:type" (definition) or "Host:name:type:Info:port:
        /// state..." (runtime) declares the host, its name in lower case; Data, StaticData,
        /// CryptedID, UpdateTimeOut and WaitTimeOut lines set a declared host.
        /// </summary>
        public virtual void AnalyzeReleaseHost(int iLineNumber, java.util.Vector iListOfInternalString)
        {
            // Every host line is claimed even when it is rejected, so its error is not repeated as
            // an ignored-line warning.
            this.PutInListOfLineStatus(iLineNumber, 1);
            // Names are lower-cased before the key is built, so "H1" and "h1" are the same host;
            // types keep their case.
            String tempName = ((String)iListOfInternalString.elementAt(1)).ToLower();
            String tempType = (String)iListOfInternalString.elementAt(2);
            ReleaseHost tempReleaseHost = this.FindReleaseHost(tempName + ":" + tempType);
            // Null when the line is only "Host:name:type".
            String tempAttribute = (iListOfInternalString.size() >= 4) ? (String)iListOfInternalString.elementAt(3) : null;
            // The value is everything from field 4, colons included, and "" when there is none.
            String tempValue = this.JoinListOfString(iListOfInternalString, 4);
            // Two slots, so port and state can be parsed into one array.
            long[] tempNumber = new long[2];
            int tempStatus = 0;
            if ((tempAttribute == null) || (tempAttribute == "Info"))
            {
                // An empty name or type, or a key already taken, rejects the declaration, and the
                // first host stays.
                if ((tempName.Length == 0) || (tempType.Length == 0) || (tempReleaseHost != null))
                {
                    this.PutInListOfErrorString(iLineNumber, "Error declaration of Host (" + tempName + "," + tempType + ") " + ((tempReleaseHost != null) ? "is previously defined" : "has an empty name or type"));
                    this._NumberOfError++;
                    return ;
                }
                tempReleaseHost = new ReleaseHost(tempName, tempType);
                if (tempAttribute != null)
                {
                    // The port goes into tempNumber[0] and the state into tempNumber[1]:
                    // "Host:h1:unix:Info:4000:0" gives port 4000 and state 0. A non-numeric port
                    // or state leaves the host undeclared.
                    if ((this.ParseNumber((String)iListOfInternalString.elementAt(4), tempNumber) != 0) || (this.ParseNumber((String)iListOfInternalString.elementAt(5), tempNumber, 1) != 0))
                    {
                        this.PutInListOfErrorString(iLineNumber, "Error port or state of Host (" + tempName + "," + tempType + ") is not a number");
                        this._NumberOfError++;
                        return ;
                    }
                    tempReleaseHost.SetReleaseHostPort((int)tempNumber[0]);
                    tempReleaseHost.SetReleaseHostState((int)tempNumber[1]);
                }
                // The host is linked only after its port and state are set.
                this.AddReleaseHost(tempReleaseHost);
                return ;
            }
            // Status codes: 0 fine, 1 invalid value, 2 from the Data setter when the name is
            // already static data, 3 host not declared.
            if (tempReleaseHost == null)
                tempStatus = 3;
            else if (tempAttribute == "Data")
                tempStatus = tempReleaseHost.PutReleaseHostDataString(tempValue, 1);
            else if (tempAttribute == "StaticData")
                tempStatus = tempReleaseHost.PutReleaseHostStaticDataString(tempValue, 1);
            else if ((tempAttribute == "CryptedID") && (tempValue.Length != 0))
                tempReleaseHost.SetReleaseHostCryptedID(tempValue);
            else if (((tempAttribute == "UpdateTimeOut") || (tempAttribute == "WaitTimeOut")) && (this.ParseNumber(tempValue, tempNumber) == 0) && (tempNumber[0] > 0))
            {
                // Timeouts must parse and be positive; 0 or a negative value is rejected as
                // invalid.
                if (tempAttribute == "UpdateTimeOut")
                    tempReleaseHost.SetReleaseHostUpdateTimeOut(tempNumber[0]);
                else
                    tempReleaseHost.SetReleaseHostWaitTimeOut(tempNumber[0]);
            }
            else
                tempStatus = 1;
            // Each failure gives one message and one counted error.
            if (tempStatus != 0)
            {
                if (tempStatus == 3)
                    this.PutInListOfErrorString(iLineNumber, "Error Host (" + tempName + "," + tempType + ") is not declared");
                else if (tempStatus == 2)
                    this.PutInListOfErrorString(iLineNumber, "Error Host (" + tempName + "," + tempType + ") data (" + tempValue + ") is previously defined as StaticData");
                else
                    this.PutInListOfErrorString(iLineNumber, "Error Host (" + tempName + "," + tempType + ") " + tempAttribute + " (" + tempValue + ") is not valid");
                this._NumberOfError++;
            }
            return ;
        }

        /// <summary>
        /// True for the names of the lines that set a command: TimeOut, Retry, DesactivateTimeOut,
        /// Data and StaticData.
        /// </summary>
        public virtual bool IsCommandAttribute(String iAttribute)
        {
            // Exact, case-sensitive names.
            return (iAttribute == "TimeOut") || (iAttribute == "Retry") || (iAttribute == "DesactivateTimeOut") || (iAttribute == "Data") || (iAttribute == "StaticData");
        }

        /// <summary>
        /// Sets one value of a command from its line, whose attribute is at iPosition:
        /// "TimeOut:t:tForce", "Retry:[expr]:n", "DesactivateTimeOut:n", "Data:name=value" or
        /// "StaticData:name=value". Returns 0, or -1 after reporting the error.
        /// </summary>
        public virtual int AnalyzeCommandAttribute(int iLineNumber, Command ioCommand, java.util.Vector iListOfInternalString, int iPosition)
        {
            // The attribute sits at iPosition: 2 on a "Com:name:..." line, 3 on a
            // "Class:Com:name:..." line.
            String tempAttribute = (String)iListOfInternalString.elementAt(iPosition);
            String tempValue = this.JoinListOfString(iListOfInternalString, iPosition + 1);
            long[] tempNumber = new long[2];
            int tempStatus = -1;
            // The number of fields after the attribute; "TimeOut:10:20" has 2.
            int tempSize = iListOfInternalString.size() - iPosition - 1;
            // Exactly two numbers; the second one lands in tempNumber[1].
            if ((tempAttribute == "TimeOut") && (tempSize == 2) && (this.ParseNumber((String)iListOfInternalString.elementAt(iPosition + 1), tempNumber) == 0) && (this.ParseNumber((String)iListOfInternalString.elementAt(iPosition + 2), tempNumber, 1) == 0))
            {
                ioCommand.SetCommandTimeOut(tempNumber[0], tempNumber[1]);
                tempStatus = 0;
            }
            else if ((tempAttribute == "Retry") && (tempSize == 2) && (this.ParseNumber((String)iListOfInternalString.elementAt(iPosition + 2), tempNumber) == 0))
            {
                String tempExpression = (String)iListOfInternalString.elementAt(iPosition + 1);
                // The expression must be bracketed and accepted by CheckExpression.
                // "Retry:[expr]:3" sets 3 retries and passes expr without its brackets.
                if ((tempExpression.Length >= 2) && (tempExpression.IndexOf("[", 0) == 0) && (tempExpression.IndexOf("]", 0) == tempExpression.Length - 1) && (Command.CheckExpression(tempExpression.Substring(1, tempExpression.Length - 2), 0) != -1))
                {
                    ioCommand.SetCommandRetryNumberAndExpression((int)tempNumber[0], tempExpression.Substring(1, tempExpression.Length - 2));
                    tempStatus = 0;
                }
            }
            else if ((tempAttribute == "DesactivateTimeOut") && (tempSize == 1) && (this.ParseNumber(tempValue, tempNumber) == 0))
            {
                // Exactly one number.
                ioCommand.SetCommandDesactivateTimeOut(tempNumber[0]);
                tempStatus = 0;
            }
            else if (tempAttribute == "Data")
            {
                // Status 2 from the setter gets a longer label in the message below; any non-zero
                // status is an error.
                tempStatus = ioCommand.PutCommandDataString(tempValue);
                if (tempStatus == 2)
                    tempAttribute = "Data previously defined as StaticData";
            }
            else if (tempAttribute == "StaticData")
                tempStatus = ioCommand.PutCommandStaticDataString(tempValue);
            // An attribute that matched no rule, or a rule whose values failed, keeps -1 and is
            // reported.
            if (tempStatus != 0)
            {
                this.PutInListOfErrorString(iLineNumber, "Error " + tempAttribute + " (" + tempValue + ") of Command (" + ioCommand.GetCommandName() + ") is not valid");
                this._NumberOfError++;
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Splits a mode field "Type[expr]" as AnalyzeSequence does: a type other than Blocking or
        /// BlockingAbort, a bad expression, or NoBlocking with an expression gives NoBlocking.
        /// </summary>
        public virtual void AnalyzeCommandMode(String iMode, java.lang.StringBuffer ioType, java.lang.StringBuffer ioExpression)
        {
            ioType.setLength(0);
            ioExpression.setLength(0);
            // "BlockingAbort[rc>1]" gives type BlockingAbort and expression rc>1 when
            // CheckExpression accepts it. "Blocking[rc" has no "]" and gives NoBlocking.
            int tempExpressionOption = iMode.IndexOf("[", 0);
            int tempStatus = 0;
            if (tempExpressionOption != -1)
            {
                ioType.append(iMode.Substring(0, tempExpressionOption));
                int tempEndExpressionOption = iMode.IndexOf("]", tempExpressionOption + 1);
                if (tempEndExpressionOption != -1)
                {
                    ioExpression.append(iMode.Substring(tempExpressionOption + 1, tempEndExpressionOption - tempExpressionOption - 1));
                    tempStatus = (Command.CheckExpression(ioExpression.ToString(), 0) == -1) ? -1 : 1;
                }
                else
                    tempStatus = -1;
            }
            else
                ioType.append(iMode);
            // NoBlocking is kept only without an expression, when the status is still 0.
            if ((tempStatus == -1) || ((ioType.ToString() != "NoBlocking" || tempStatus != 0) && (ioType.ToString() != "BlockingAbort") && (ioType.ToString() != "Blocking")))
            {
                ioExpression.setLength(0);
                ioType.setLength(0);
                ioType.append("NoBlocking");
            }
            return ;
        }

        /// <summary>
        /// Adds a source and reports a cycle it makes ("Error Source ... makes a cycle").
        /// </summary>
        public virtual void AddSourceSequenceChecked(int iLineNumber, Sequence ioSequence, Sequence iSourceSequence)
        {
            // Scratch lists for the cycle path and the flags to reset.
            java.util.Vector tempListOfSequence = new java.util.Vector();
            java.util.Vector tempListOfSequenceToReset = new java.util.Vector();
            // The source is checked against the target before they are linked.
            int tempCycle = this.ExistSourceCyclicity(iSourceSequence, ioSequence, tempListOfSequence, tempListOfSequenceToReset);
            // Flags are reset whatever the result, so the next check starts clean.
            this.ResetAllCyclicityFlag(tempListOfSequenceToReset);
            if (tempCycle == 0)
                ioSequence.AddSourceSequence(iSourceSequence);
            else
            {
                java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error Source (" + iSourceSequence.GetSequenceName() + ") of (" + ioSequence.GetSequenceName() + ") makes a cycle:");
                // The sequences collected during the check are appended as the cycle's path.
                for (int i = 0; i <= tempListOfSequence.size() - 1; i++)
                    tempString.append(" ").append(((Sequence)tempListOfSequence.elementAt(i)).GetSequenceName());
                this.PutInListOfErrorString(iLineNumber, tempString.ToString());
                this._NumberOfError++;
            }
        }

        /// <summary>
        /// Shared message for rejected declarations: an empty name, a name with ".", or otherwise a
        /// name already used. All three count as errors.
        /// </summary>
        public virtual void PutInListOfDeclarationError(int iLineNumber, String iDeclaration, String iName)
        {
            java.lang.StringBuffer tempString = new java.lang.StringBuffer("Error ");
            if (iName.Length == 0)
                tempString.append(iDeclaration).append(" name is empty");
            else
                tempString.append("declaration of ").append(iDeclaration).append(" (").append(iName).append((iName.IndexOf(".") != -1) ? ") contains a . character" : ") is previously defined");
            this.PutInListOfErrorString(iLineNumber, tempString.ToString());
            this._NumberOfError++;
        }

        /// <summary>
        /// Warns about every line that no declaration took.
        /// </summary>
        public virtual void PutInListOfIgnoredLine(java.util.Vector iListOfString)
        {
            // _ListOfLineStatus has one entry per input line, so index i is the same line in
            // iListOfString.
            for (int i = 0; i <= this._ListOfLineStatus.size() - 1; i++)
            {
                if (((java.lang.Integer)this._ListOfLineStatus.elementAt(i)).intValue() == 0)
                    this.PutInListOfErrorString(i, "Warning declaration ignored (" + (String)iListOfString.elementAt(i) + ")");
            }
        }

        /// <summary>
        /// The fields from iPosition on, joined again with ":" (an argument or a value may hold
        /// some); "" when there are none.
        /// </summary>
        public virtual String JoinListOfString(java.util.Vector iListOfString, int iPosition)
        {
            // ["Com","c1","Data","a=b","c"] from index 3 gives "a=b:c"; a start past the end gives
            // "".
            java.lang.StringBuffer tempString = new java.lang.StringBuffer();
            for (int i = iPosition; i <= iListOfString.size() - 1; i++)
            {
                tempString.append((String)iListOfString.elementAt(i));
                if (i != iListOfString.size() - 1)
                    tempString.append(":");
            }
            return tempString.ToString();
        }

        /// <summary>
        /// Parses into element 0.
        /// </summary>
        public virtual int ParseNumber(String iString, long[] ioNumber)
        {
            return this.ParseNumber(iString, ioNumber, 0);
        }

        /// <summary>
        /// Reads a decimal integer into ioNumber[iIndex]; returns 0, or -1 when it is not one.
        /// </summary>
        public virtual int ParseNumber(String iString, long[] ioNumber, int iIndex)
        {
            // Only a leading sign is allowed, so "-5" and "+5" parse while " 5", "1,000", "1.0"
            // and values beyond the range of Int64 fail. On failure TryParse stores 0 in the slot.
            return Int64.TryParse(iString, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out ioNumber[iIndex]) ? 0 : -1;
        }
    }
}
