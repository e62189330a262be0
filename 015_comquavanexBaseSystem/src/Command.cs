/*
 * Holds one command's settings and run record: name, requested host, argument, state, return code
 * with its type and check expression, timeouts, retry settings, four export and execution dates,
 * and name=value data. It keeps two-way links to source and target commands and to an attached
 * Sequence, ReleaseSequence, ReleaseHost and instance Sequence, and the Set, Connect, Unset and
 * Disconnect methods write each link on both sides. CheckExpression evaluates a comma-separated
 * postfix boolean expression over the return code, one token at a time through EvalExpression.
 * Several writers render the same state as line, definition and XML text, and ResetInstanceModel
 * followed by ComputeInstanceModel rebuilds the instance data from definition data and the
 * command's own data. Instance behaviour is delegated to a CommandInstanceImplementation created
 * at the end of the constructor, and RequestDestruction unlinks everything before destroying it.
 */
using com.quavanex.Base.System;

namespace com.quavanex.Base.System
{
	using System;
	using com.quavanex.Base.Util;

    using java.lang;
    using java.io;
	using java.text;
	using java.util;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/quavanex/Base/System/Instance;")]
    public partial class Command : Instance
    {
        /// <summary>
        /// Receives the Instance-related calls below (visibility, parameters, definition, instance
        /// name, final destruction); it is built last in the constructor with this command as its
        /// owner.
        /// </summary>
        public CommandInstanceImplementation _InstanceImplementation;

        /// <summary>
        /// Commands linked to this one; the Add and Remove methods keep the two vectors mirrored,
        /// so adding B to A's TargetVector also adds A to B's SourceVector, and removing the link
        /// undoes both.
        /// </summary>
        public Vector SourceVector;
        public Vector TargetVector;

        /// <summary>
        /// Name and type of the host the command ran on; they start as NoHost and NoType, are
        /// replaced by SetCommandExecutedOnHostInfo, and are passed to the release host's
        /// GetReleaseHostInfo in UnExportCommand.
        /// </summary>
        private StringBuffer _CommandExecutedOnHostName;
        private StringBuffer _CommandExecutedOnHostType;
        /// <summary>
        /// Four date strings in fixed slots: 0 begin exported, 1 end exported, 2 begin executed, 3
        /// end executed. The constructor fills every slot with NoDate, so the setElementAt calls in
        /// the date setters find an existing index.
        /// </summary>
        private Vector _CommandExportedAndExecutedDates;
        [JavaFlags(4)]
        public StringBuffer _CommandName;
        [JavaFlags(4)]
        public StringBuffer _CommandReturnCodeType;
        [JavaFlags(4)]
        public StringBuffer _CommandReturnCodeExpression;
        /// <summary>
        /// Compared against _CommandReturnCodeExpression by CheckExpression when
        /// IsCommandBlockingOrBlockingAbort is asked, and printed by the writers.
        /// </summary>
        private int _CommandReturnCode;
        /// <summary>
        /// State codes as the writers read them: 0 NONE, 1 ACTIVATED, 2 TERMINATED, 4 DESACTIVATED;
        /// the Gantt writer emits 4 as 3.
        /// </summary>
        private int _CommandState;
        /// <summary>
        /// Host name and type requested for the command, taken from the constructor; separate from
        /// the executed-on pair and from the attached release host.
        /// </summary>
        private StringBuffer _CommandHostName;
        private StringBuffer _CommandHostType;
        [JavaFlags(4)]
        public StringBuffer _CommandRetryExpression;
        /// <summary>
        /// Kept at 0 or above by SetCommandTimeOut; every writer omits the timeout entry when both
        /// this and _CommandTimeOutForce are 0.
        /// </summary>
        [JavaFlags(4)]
        public long _CommandTimeOut;
        [JavaFlags(4)]
        public long _CommandTimeOutForce;
        /// <summary>
        /// Clamped to 0 or above by SetCommandRetryNumberAndExpression; retry output appears only
        /// when this is above 0 and _CommandRetryExpression is not empty.
        /// </summary>
        [JavaFlags(4)]
        public int _CommandRetryNumber;
        /// <summary>
        /// Clamped to 0 or above like the other timeouts and written only when above 0.
        /// </summary>
        [JavaFlags(4)]
        public long _CommandDesactivateTimeOut;
        [JavaFlags(4)]
        public StringBuffer _CommandArgument;
        /// <summary>
        /// Three independent flags, false after construction and changed only by their Synchronize
        /// and UnSynchronize methods.
        /// </summary>
        private bool _TimeOutSynchronizeFlag;
        private bool _RetryNumberAndExpressionSynchronizeFlag;
        private bool _DesactivateTimeOutSynchronizeFlag;
        /// <summary>
        /// Peers joined by the Set, Unset, Connect and Disconnect families below; each field holds
        /// at most one object, and a Set call detaches the previous one first.
        /// </summary>
        [JavaFlags(4)]
        public ReleaseSequence AttachedReleaseSequence;
        public Sequence AttachedSequence;
        public ReleaseHost AttachedReleaseHost;
        /// <summary>
        /// Named data entries are stored twice: the vector keeps insertion order for the writers,
        /// and the hashtable finds an entry by name. Every add or removal in this class updates
        /// both.
        /// </summary>
        public Vector CommandDataVector;
        public Hashtable CommandDataHashTable;
        /// <summary>
        /// Same pairing for the instance model: ComputeInstanceModel fills it through the
        /// PutInstance methods, and ResetInstanceModel empties it.
        /// </summary>
        public Vector InstanceCommandDataVector;
        public Hashtable InstanceCommandDataHashTable;
        public Sequence AttachedInstanceSequence;
   
        /// <summary>
        /// Copies each argument into its buffer or field. Timeouts, retry settings and data start
        /// empty, and no sequence, release sequence or host is attached.
        /// </summary>
        public Command(string iCommandName, string iCommandHostName, string iCommandHostType, string iCommandArgument, int iCommandState, string iCommandReturnCodeType, string iCommandReturnCodeExpression, int iCommandReturnCode)
        {
            int Index_73;

            _InstanceImplementation = null;


            SourceVector = new Vector();
            TargetVector = new Vector();

            _CommandExecutedOnHostName = new StringBuffer();
            _CommandExecutedOnHostType = new StringBuffer();
            _CommandExportedAndExecutedDates = new Vector();
            _CommandName = new StringBuffer();
            _CommandReturnCodeType = new StringBuffer();
            _CommandReturnCodeExpression = new StringBuffer();
            _CommandReturnCode = 0;
            _CommandState = 0;
            _CommandHostName = new StringBuffer();
            _CommandHostType = new StringBuffer();
            _CommandRetryExpression = new StringBuffer();
            _CommandTimeOut = 0;
            _CommandTimeOutForce = 0;
            _CommandRetryNumber = 0;
            _CommandDesactivateTimeOut = 0;
            _CommandArgument = new StringBuffer();
            _TimeOutSynchronizeFlag = false;
            _RetryNumberAndExpressionSynchronizeFlag = false;
            _DesactivateTimeOutSynchronizeFlag = false;
            AttachedReleaseSequence = null;
            AttachedSequence = null;
            AttachedReleaseHost = null;
            CommandDataVector = new Vector();
            CommandDataHashTable = new Hashtable();

            InstanceCommandDataVector = new Vector();
            InstanceCommandDataHashTable = new Hashtable();


            AttachedInstanceSequence = null;


            AttachedReleaseSequence = null;
            AttachedSequence = null;
            AttachedInstanceSequence = null;
            AttachedReleaseHost = null;
            _CommandName.append(iCommandName);
            _CommandReturnCodeType.append(iCommandReturnCodeType);
            _CommandReturnCodeExpression.append(iCommandReturnCodeExpression);
            _CommandReturnCode = iCommandReturnCode;
            _CommandState = iCommandState;
            _CommandHostName.append(iCommandHostName);
            _CommandHostType.append(iCommandHostType);
            _CommandArgument.append(iCommandArgument);
            // Fill the four date slots with the placeholder so that later setElementAt calls at
            // indexes 0 to 3 have an element to replace.
            string NoDate = "NoDate";
            for (Index_73 = 0; Index_73 <= 3; Index_73++)
                _CommandExportedAndExecutedDates.addElement(NoDate);
            _CommandExecutedOnHostName.append("NoHost");
            _CommandExecutedOnHostType.append("NoType");

            // Created only after every field is set, because it receives this command.
            _InstanceImplementation = new CommandInstanceImplementation(this);
        }

        /// <summary>
        /// Tears down in a fixed order: instance sequence, command links on both sides, sequence,
        /// release host, release sequence, and only then the implementation. Each Unset call does
        /// nothing when no peer is attached, so destruction also works on a partly linked command.
        /// </summary>
        public virtual void RequestDestruction()
        {
            UnsetInstanceSequence();
            RemoveCommandSourceTarget();
            UnsetSequence();
            UnsetReleaseHost();
            UnsetReleaseSequence();
            _InstanceImplementation.RequestDestruction();
        }

        /// <summary>
        /// Each call removes element 0 from this side and removes this command from the peer's
        /// vector, so each vector shrinks by one per pass and the loops end. For a self-link, both
        /// vectors lose the entry in a single call.
        /// </summary>
        public virtual void RemoveCommandSourceTarget()
        {
            while (TargetVector.size() != 0)
                RemoveTargetCommand((Command)TargetVector.elementAt(0));
            while (SourceVector.size() != 0)
                RemoveSourceCommand((Command)SourceVector.elementAt(0));
        }

        /// <summary>
        /// Inserts at the front instead of the end. The contains check ends the mutual calls: the
        /// target's AddSourceCommandFirst inserts this command first in its SourceVector and calls
        /// back here, where the command is already present, so nothing more happens. A duplicate
        /// link is ignored.
        /// </summary>
        public virtual void AddTargetCommandFirst(Command iTargetCommand)
        {
            if (!TargetVector.contains(iTargetCommand))
            {
                TargetVector.insertElementAt(iTargetCommand, 0);
                iTargetCommand.AddSourceCommandFirst(this);
            }
        }

        /// <summary>
        /// Appending version of the same handshake. For example, A.AddTargetCommand(B) appends B to
        /// A.TargetVector, then B.AddSourceCommand(A) appends A to B.SourceVector and calls
        /// A.AddTargetCommand(B) again, which stops at the contains check.
        /// </summary>
        public virtual void AddTargetCommand(Command iTargetCommand)
        {
            if (!TargetVector.contains(iTargetCommand))
            {
                TargetVector.addElement(iTargetCommand);
                iTargetCommand.AddSourceCommand(this);
            }
        }

        /// <summary>
        /// Drops iTargetCommand from TargetVector and, through RemoveSourceCommand, drops this
        /// command from the target's SourceVector; an unlinked command leaves both sides as they
        /// were.
        /// </summary>
        public virtual void RemoveTargetCommand(Command iTargetCommand)
        {
            // Only a link that was there is removed on the other side; this ends the mutual calls.
            if (TargetVector.removeElement(iTargetCommand))
                iTargetCommand.RemoveSourceCommand(this);
        }

        /// <summary>
        /// Front-inserting mirror of AddTargetCommandFirst: the source then puts this command first
        /// in its TargetVector, and the contains checks stop the calls after one round.
        /// </summary>
        public virtual void AddSourceCommandFirst(Command iSourceCommand)
        {
            if (!SourceVector.contains(iSourceCommand))
            {
                SourceVector.insertElementAt(iSourceCommand, 0);
                iSourceCommand.AddTargetCommandFirst(this);
            }
        }

        /// <summary>
        /// Mirror of AddTargetCommand for the source side; a command already in SourceVector is not
        /// added twice.
        /// </summary>
        public virtual void AddSourceCommand(Command iSourceCommand)
        {
            if (!SourceVector.contains(iSourceCommand))
            {
                SourceVector.addElement(iSourceCommand);
                iSourceCommand.AddTargetCommand(this);
            }
        }

        /// <summary>
        /// Mirror of RemoveTargetCommand: the source is asked to drop this command from its
        /// TargetVector only when something was actually removed here.
        /// </summary>
        public virtual void RemoveSourceCommand(Command iSourceCommand)
        {
            if (SourceVector.removeElement(iSourceCommand))
                iSourceCommand.RemoveTargetCommand(this);
        }

        /// <summary>
        /// Leaves the computation to the attached Sequence, passing this command; with no sequence
        /// attached, it does nothing.
        /// </summary>
        public virtual void ComputeCommandSourceTarget()
        {
            if (AttachedSequence != null)
                AttachedSequence.ComputeCommandSourceTarget(this);
        }

        /// <summary>
        /// The Instance members from here to GetInstanceName only forward to
        /// _InstanceImplementation and return its answers unchanged.
        /// </summary>
        public virtual int GetInstanceVisibility()
        {
            return _InstanceImplementation.GetInstanceVisibility();
        }

        public virtual void SetParameter(string iHostName, string iHostType, string iOptional)
        {
            _InstanceImplementation.SetParameter(iHostName, iHostType, iOptional);
        }

        public virtual string GetParameterHostName()
        {
            return _InstanceImplementation.GetParameterHostName();
        }

        public virtual string GetParameterHostType()
        {
            return _InstanceImplementation.GetParameterHostType();
        }

        public virtual string GetParameterOptional()
        {
            return _InstanceImplementation.GetParameterOptional();
        }

        public virtual string GetInstanceParameter()
        {
            return _InstanceImplementation.GetInstanceParameter();
        }

        public virtual void SetDefinition(Definition iDefinition)
        {
            _InstanceImplementation.SetDefinition(iDefinition);
        }

        public virtual void UnsetDefinition()
        {
            _InstanceImplementation.UnsetDefinition();
        }

        public virtual void ConnectDefinition(Definition iDefinition)
        {
            _InstanceImplementation.ConnectDefinition(iDefinition);
        }

        public virtual void DisconnectDefinition(Definition iDefinition)
        {
            _InstanceImplementation.DisconnectDefinition(iDefinition);
        }

        public virtual string GetInstanceName()
        {
            return _InstanceImplementation.GetInstanceName();
        }

        public virtual string GetCommandArgument()
        {
            return _CommandArgument.ToString();
        }

        /// <summary>
        /// Replaces the whole argument by clearing the buffer first. The buffer object itself stays
        /// the same, so writers that append _CommandArgument see the new text.
        /// </summary>
        public virtual void SetCommandArgument(string iCommandArgument)
        {
            _CommandArgument.setLength(0);
            _CommandArgument.append(iCommandArgument);
        }

        public virtual bool IsTimeOutSynchronized()
        {
            return _TimeOutSynchronizeFlag;
        }

        /// <summary>
        /// Setting the flag when it is already set changes nothing; the same holds for the other
        /// Synchronize and UnSynchronize pairs below.
        /// </summary>
        public virtual void SynchronizeTimeOut()
        {
            if (!_TimeOutSynchronizeFlag)
                _TimeOutSynchronizeFlag = true;
        }

        public virtual void UnSynchronizeTimeOut()
        {
            if (_TimeOutSynchronizeFlag)
                _TimeOutSynchronizeFlag = false;
        }

        public virtual bool IsRetryNumberAndExpressionSynchronized()
        {
            return _RetryNumberAndExpressionSynchronizeFlag;
        }

        public virtual void SynchronizeRetryNumberAndExpression()
        {
            if (!_RetryNumberAndExpressionSynchronizeFlag)
                _RetryNumberAndExpressionSynchronizeFlag = true;
        }

        public virtual void UnSynchronizeRetryNumberAndExpression()
        {
            if (_RetryNumberAndExpressionSynchronizeFlag)
                _RetryNumberAndExpressionSynchronizeFlag = false;
        }

        public virtual bool IsDesactivateTimeOutSynchronized()
        {
            return _DesactivateTimeOutSynchronizeFlag;
        }

        public virtual void SynchronizeDesactivateTimeOut()
        {
            if (!_DesactivateTimeOutSynchronizeFlag)
                _DesactivateTimeOutSynchronizeFlag = true;
        }

        public virtual void UnSynchronizeDesactivateTimeOut()
        {
            if (_DesactivateTimeOutSynchronizeFlag)
                _DesactivateTimeOutSynchronizeFlag = false;
        }

        /// <summary>
        /// Any value of 0 or less is stored as 0: -10 gives 0, 45 gives 45. The writers treat 0 as
        /// no deactivation timeout.
        /// </summary>
        public virtual void SetCommandDesactivateTimeOut(long iDesactivateTimeOut)
        {
            _CommandDesactivateTimeOut = 0;
            if (iDesactivateTimeOut > 0)
                _CommandDesactivateTimeOut = iDesactivateTimeOut;
        }

        public virtual long GetCommandDesactivateTimeOut()
        {
            return _CommandDesactivateTimeOut;
        }

        /// <summary>
        /// Each argument is clamped on its own, so (-5, 30) stores 0 and 30. Both fields are reset
        /// before the checks so that an old value never survives a non-positive argument.
        /// </summary>
        public virtual void SetCommandTimeOut(long iTimeOut, long iTimeOutForce)
        {
            _CommandTimeOut = 0;
            _CommandTimeOutForce = 0;
            if (iTimeOut > 0)
                _CommandTimeOut = iTimeOut;
            if (iTimeOutForce > 0)
                _CommandTimeOutForce = iTimeOutForce;
        }

        public virtual long GetCommandTimeOut()
        {
            return _CommandTimeOut;
        }

        public virtual long GetCommandTimeOutForce()
        {
            return _CommandTimeOutForce;
        }

        /// <summary>
        /// Ends the export. While the release host is still attached, the executed-on buffers are
        /// passed to its GetReleaseHostInfo, and then the host link is dropped on both sides. The
        /// end-exported date goes to slot 1 whether or not a host was attached.
        /// </summary>
        public virtual void UnExportCommand(string iEndExportedDate)
        {
            if (AttachedReleaseHost != null)
            {
                AttachedReleaseHost.GetReleaseHostInfo(_CommandExecutedOnHostName, _CommandExecutedOnHostType);
                UnsetReleaseHost();
            }
            _CommandExportedAndExecutedDates.setElementAt(iEndExportedDate, 1);
        }

        /// <summary>
        /// Output-parameter style: the caller's buffers are emptied and then receive the requested
        /// host name and type, so any earlier contents are lost.
        /// </summary>
        public virtual void GetCommandHostInfo(StringBuffer ioCommandHostName, StringBuffer ioCommandHostType)
        {
            ioCommandHostName.setLength(0);
            ioCommandHostType.setLength(0);
            ioCommandHostName.append(_CommandHostName);
            ioCommandHostType.append(_CommandHostType);
        }

        /// <summary>
        /// Empties the caller's vector and copies the date strings in slot order, which gives four
        /// entries since the constructor created four slots.
        /// </summary>
        public virtual void GetExportedAndExecutedDates(Vector ioExportedAndExecutedDates)
        {
            int Index_74;
            ioExportedAndExecutedDates.removeAllElements();
            for (Index_74 = 0; Index_74 <= _CommandExportedAndExecutedDates.size() - 1; Index_74++)
                ioExportedAndExecutedDates.addElement(((string)_CommandExportedAndExecutedDates.elementAt(Index_74)));
        }

        public virtual string GetCommandName()
        {
            return _CommandName.ToString();
        }

        public virtual int GetCommandState()
        {
            return _CommandState;
        }

        /// <summary>
        /// Same output-parameter style as GetCommandHostInfo, filled from the executed-on buffers.
        /// </summary>
        public virtual void GetCommandExecutedOnHostInfo(StringBuffer ioCommandExecutedOnHostName, StringBuffer ioCommandExecutedOnHostType)
        {
            ioCommandExecutedOnHostName.setLength(0);
            ioCommandExecutedOnHostType.setLength(0);
            ioCommandExecutedOnHostName.append(_CommandExecutedOnHostName.ToString());
            ioCommandExecutedOnHostType.append(_CommandExecutedOnHostType.ToString());
        }

        public virtual string GetCommandReturnCodeType()
        {
            return _CommandReturnCodeType.ToString();
        }

        public virtual void SetCommandReturnCodeType(string iCommandReturnCodeType)
        {
            _CommandReturnCodeType.setLength(0);
            _CommandReturnCodeType.append(iCommandReturnCodeType);
        }

        public virtual string GetCommandReturnCodeExpression()
        {
            return _CommandReturnCodeExpression.ToString();
        }

        public virtual void SetCommandReturnCodeExpression(string iCommandReturnCodeExpression)
        {
            _CommandReturnCodeExpression.setLength(0);
            _CommandReturnCodeExpression.append(iCommandReturnCodeExpression);
        }

        public virtual int GetCommandReturnCode()
        {
            return _CommandReturnCode;
        }

        /// <summary>
        /// The retry count is clamped to 0 or above, and the expression is stored as given. (3,
        /// "!=0") keeps both values; (-1, "!=0") keeps the expression with count 0, and the writers
        /// then omit the retry entry.
        /// </summary>
        public virtual void SetCommandRetryNumberAndExpression(int iRetryNumber, string iRetryExpression)
        {
            _CommandRetryNumber = 0;
            if (iRetryNumber > 0)
                _CommandRetryNumber = iRetryNumber;
            _CommandRetryExpression.setLength(0);
            _CommandRetryExpression.append(iRetryExpression);
        }

        public virtual int GetCommandRetryNumber()
        {
            return _CommandRetryNumber;
        }

        public virtual string GetCommandRetryExpression()
        {
            return _CommandRetryExpression.ToString();
        }


        /// <summary>
        /// Two-sided attach: ConnectReleaseSequence detaches any earlier release sequence and
        /// records the new one, then the release sequence is told to record this command. Sequence,
        /// ReleaseHost and the instance Sequence use the same four-method pattern.
        /// </summary>
        public virtual void SetReleaseSequence(ReleaseSequence iReleaseSequence)
        {
            ConnectReleaseSequence(iReleaseSequence);
            iReleaseSequence.ConnectCommand(this);
        }

        /// <summary>
        /// Does nothing when no release sequence is attached. Otherwise the peer is told first, and
        /// DisconnectReleaseSequence then clears the field because its argument is the attached
        /// object.
        /// </summary>
        public virtual void UnsetReleaseSequence()
        {
            if (AttachedReleaseSequence != null)
            {
                AttachedReleaseSequence.DisconnectCommand(this);
                DisconnectReleaseSequence(AttachedReleaseSequence);
            }
        }

        /// <summary>
        /// Detaching first stops the previous release sequence from still listing this command
        /// after the field moves on.
        /// </summary>
        public virtual void ConnectReleaseSequence(ReleaseSequence iReleaseSequence)
        {
            UnsetReleaseSequence();
            AttachedReleaseSequence = iReleaseSequence;
        }

        /// <summary>
        /// Clears the field only when iReleaseSequence equals the attached one, so a call naming a
        /// different release sequence leaves the link in place; Equals is called on the argument,
        /// so it must not be null.
        /// </summary>
        public virtual void DisconnectReleaseSequence(ReleaseSequence iReleaseSequence)
        {
            if (iReleaseSequence.Equals(AttachedReleaseSequence))
                AttachedReleaseSequence = null;
        }

        /// <summary>
        /// Same two-sided pattern as SetReleaseSequence, applied to the ordinary sequence that
        /// ComputeCommandSourceTarget and the line writers read.
        /// </summary>
        public virtual void SetSequence(Sequence iSequence)
        {
            ConnectSequence(iSequence);
            iSequence.ConnectCommand(this);
        }

        public virtual void UnsetSequence()
        {
            if (AttachedSequence != null)
            {
                AttachedSequence.DisconnectCommand(this);
                DisconnectSequence(AttachedSequence);
            }
        }

        public virtual void ConnectSequence(Sequence iSequence)
        {
            UnsetSequence();
            AttachedSequence = iSequence;
        }

        /// <summary>
        /// Clears AttachedSequence only when the argument equals it, as in
        /// DisconnectReleaseSequence.
        /// </summary>
        public virtual void DisconnectSequence(Sequence iSequence)
        {
            if (iSequence.Equals(AttachedSequence))
                AttachedSequence = null;
        }

        /// <summary>
        /// Same two-sided pattern for the release host. The XML writers read its name and type, and
        /// UnExportCommand detaches it.
        /// </summary>
        public virtual void SetReleaseHost(ReleaseHost iReleaseHost)
        {
            ConnectReleaseHost(iReleaseHost);
            iReleaseHost.ConnectCommand(this);
        }

        public virtual void UnsetReleaseHost()
        {
            if (AttachedReleaseHost != null)
            {
                AttachedReleaseHost.DisconnectCommand(this);
                DisconnectReleaseHost(AttachedReleaseHost);
            }
        }

        public virtual void ConnectReleaseHost(ReleaseHost iReleaseHost)
        {
            UnsetReleaseHost();
            AttachedReleaseHost = iReleaseHost;
        }

        /// <summary>
        /// Clears AttachedReleaseHost only when the argument equals it.
        /// </summary>
        public virtual void DisconnectReleaseHost(ReleaseHost iReleaseHost)
        {
            if (iReleaseHost.Equals(AttachedReleaseHost))
                AttachedReleaseHost = null;
        }

        /// <summary>
        /// The date setters write into fixed slots 0 to 3 of the date vector, and the constructor
        /// guarantees that those slots exist.
        /// </summary>
        public virtual void SetBeginExportedDate(string iBeginExportedDate)
        {
            _CommandExportedAndExecutedDates.setElementAt(iBeginExportedDate, 0);
        }

        public virtual void SetEndExportedDate(string iEndExportedDate)
        {
            _CommandExportedAndExecutedDates.setElementAt(iEndExportedDate, 1);
        }

        public virtual void SetBeginExecutedDate(string iBeginExecutedDate)
        {
            _CommandExportedAndExecutedDates.setElementAt(iBeginExecutedDate, 2);
        }

        public virtual void SetEndExecutedDate(string iEndExecutedDate)
        {
            _CommandExportedAndExecutedDates.setElementAt(iEndExecutedDate, 3);
        }

        /// <summary>
        /// Removes the entry by name from the hashtable and, if one was there, the same object from
        /// the vector. Returns the removed entry, or null when the name is unknown, in which case
        /// neither collection changes.
        /// </summary>
        public virtual Data RemoveCommandData(string iDataToRemoveName)
        {
            Data RemovedData;
            RemovedData = (Data)CommandDataHashTable.remove(iDataToRemoveName);
            if (RemovedData != null)
                CommandDataVector.removeElement(RemovedData);
            return RemovedData;
        }

        /// <summary>
        /// Parses name=value and stores a dynamic entry (type 0). Returns 1 when there is no '=',
        /// when '=' comes first (empty name) or when a space comes before '='. Returns 2 when the
        /// name already holds a static entry, which this method may not overwrite. Otherwise
        /// returns 0, after updating the existing dynamic entry or adding a new one to both
        /// collections.
        /// </summary>
        public virtual int PutCommandDataString(string iDataToStore)
        {
            int Index_75;
            string iDataName;
            string iDataValue;
            Data WasFoundData;
            // Example: "LOG=/tmp/a b" gives index 3, name LOG and value "/tmp/a b"; a space after
            // '=' is accepted because only spaces before it are rejected.
            Index_75 = StringImpl.indexOf(iDataToStore, "=", 0);
            if (Index_75 <= 0)
                return 1;
            if (StringImpl.indexOf(iDataToStore, " ", 0) != -1 && StringImpl.indexOf(iDataToStore, " ", 0) < Index_75)
                return 1;
            iDataName = StringImpl.substring(iDataToStore, 0, Index_75);
            // When '=' is the last character, as in "LOG=", an empty value is stored instead of
            // taking a substring past the end.
            if (StringImpl.length(iDataToStore) <= Index_75 + 1)
                iDataValue = "";
            else
                iDataValue = StringImpl.substring(iDataToStore, Index_75 + 1);
            WasFoundData = null;
            // Exact-name lookup; a hit is updated in place, so the entry keeps its position in the
            // vector.
            if ((WasFoundData = (Data)CommandDataHashTable.get(iDataName)) != null)
            {
                if (WasFoundData.GetType() != 0)
                    return 2;
                WasFoundData.SetValue(iDataValue);
            }
            else
            {
                WasFoundData = new Data(iDataName, iDataValue, 0);
                CommandDataVector.addElement(WasFoundData);
                CommandDataHashTable.put(WasFoundData.GetName(), WasFoundData);
            }
            return 0;
        }

        /// <summary>
        /// Same parsing and error code 1 as PutCommandDataString, but it never returns 2: an
        /// existing entry of either type becomes static (type 1) and gets the new value, and a new
        /// entry is created static.
        /// </summary>
        public virtual int PutCommandStaticDataString(string iStaticDataToStore)
        {
            int Index_76;
            string iDataName;
            string iDataValue;
            Data WasFoundData;
            Index_76 = StringImpl.indexOf(iStaticDataToStore, "=", 0);
            if (Index_76 <= 0)
                return 1;
            if (StringImpl.indexOf(iStaticDataToStore, " ", 0) != -1 && StringImpl.indexOf(iStaticDataToStore, " ", 0) < Index_76)
                return 1;
            iDataName = StringImpl.substring(iStaticDataToStore, 0, Index_76);
            if (StringImpl.length(iStaticDataToStore) <= Index_76 + 1)
                iDataValue = "";
            else
                iDataValue = StringImpl.substring(iStaticDataToStore, Index_76 + 1);
            WasFoundData = null;
            if ((WasFoundData = (Data)CommandDataHashTable.get(iDataName)) != null)
            {
                WasFoundData.SetType(1);
                WasFoundData.SetValue(iDataValue);
            }
            else
            {
                WasFoundData = new Data(iDataName, iDataValue, 1);
                CommandDataVector.addElement(WasFoundData);
                CommandDataHashTable.put(WasFoundData.GetName(), WasFoundData);
            }
            return 0;
        }

        /// <summary>
        /// Only the Blocking and BlockingAbort return code types are judged. For these, the stored
        /// expression is checked against the return code and the CheckExpression result (1, 0 or
        /// -1) is returned; any other type gives 0.
        /// </summary>
        public virtual int IsCommandBlockingOrBlockingAbort()
        {
            if (_CommandReturnCodeType.ToString().Equals("Blocking") ||
                _CommandReturnCodeType.ToString().Equals("BlockingAbort"))
                return CheckExpression(_CommandReturnCodeExpression.ToString(), _CommandReturnCode);
            return 0;
        }

        /// <summary>
        /// Evaluates a comma-separated expression in postfix order over iReferenceValue. Operand
        /// tokens go through EvalExpression and push true or false; "and" and "or" pop two values
        /// and push the result; "not" flips the top value. Returns 1 or 0 from the final top value,
        /// or -1 for a malformed token or a missing operand. With value 3, "&gt;=2,&lt;5,and"
        /// pushes true, true, then "and" leaves true, giving 1.
        /// </summary>
        public static int CheckExpression(string iReferenceExpression, int iReferenceValue)
        {
            // Combining a value with this true by XOR is how "not" inverts a boolean.
            bool BooleanIndiscernable = true;
            int Index;
            Vector VectorOfString;
            int Index_77;
            bool iEval1;
            bool iEval2;
            bool iEval;
            bool iEval_1;
            int iEval_2;
            bool iEval_3;
            bool[] ArrayOfBoolean = null;
            int ArrayOfBooleanSize = 0;
            Index = 0;
            // An empty expression skips evaluation and falls through to the nonzero test at the
            // end.
            if (StringImpl.length(iReferenceExpression) != 0)
            {
                VectorOfString = new Vector();
                BaseString.CreateListOfString(VectorOfString, iReferenceExpression, ",");
                if (VectorOfString.size() != 0)
                {
                    // One slot per token is enough, because only operand tokens grow the stack,
                    // one value each, so its depth never exceeds the token count.
                    ArrayOfBooleanSize = VectorOfString.size();
                    ArrayOfBoolean = new bool[ArrayOfBooleanSize];
                    for (Index_77 = 0; Index_77 <= VectorOfString.size() - 1; Index_77++)
                    {
                        if (((string)VectorOfString.elementAt(Index_77)).Equals("and"))
                        {
                            // "and" needs two values on the stack; with fewer it returns -1, as in
                            // "==0,and".
                            if (Index > 1)
                            {
                                // Index is decremented before each read, so after these two lines
                                // it points at the lower operand's slot, where the result is
                                // written before Index moves past it.
                                iEval1 = ArrayOfBoolean[Index = Index - 1];
                                iEval2 = ArrayOfBoolean[Index = Index - 1];
                                if (Index <= VectorOfString.size() - 1)
                                    ArrayOfBoolean[Index++] = (iEval1 && iEval2) ? true : false;
                                else
                                    return -1;
                            }
                            else
                                return -1;
                        }
                        else
                            if (((string)VectorOfString.elementAt(Index_77)).Equals("or"))
                            {
                                // "or" follows the same two-pop rule as "and" and returns -1 when
                                // fewer than two values are present.
                                if (Index > 1)
                                {
                                    iEval = ArrayOfBoolean[Index = Index - 1];
                                    iEval_1 = ArrayOfBoolean[Index = Index - 1];
                                    if (Index <= VectorOfString.size() - 1)
                                        ArrayOfBoolean[Index++] = (iEval || iEval_1) ? true : false;
                                    else
                                        return -1;
                                }
                                else
                                    return -1;
                            }
                            else
                                if (((string)VectorOfString.elementAt(Index_77)).Equals("not"))
                                {
                                    // "not" needs one value; the popped value is XORed with true
                                    // and pushed back into the same slot. Example with value 3:
                                    // "==0,not" pushes false, and "not" turns it into true, giving
                                    // 1.
                                    if (Index > 0)
                                    {
                                        iEval_3 = ArrayOfBoolean[Index = Index - 1];
                                        if (Index <= VectorOfString.size() - 1)
                                            ArrayOfBoolean[Index++] = iEval_3 ^ BooleanIndiscernable;
                                        else
                                            return -1;
                                    }
                                    else
                                        return -1;
                                }
                                else
                                {
                                    // Any other token is an operand. If EvalExpression returns -1,
                                    // for example for "abc" or "=5", the whole evaluation ends
                                    // with -1.
                                    iEval_2 = EvalExpression((string)VectorOfString.elementAt(Index_77), iReferenceValue);
                                    if ((Index <= VectorOfString.size() - 1) && (iEval_2 != -1))
                                    {
                                        if (iEval_2 == 0)
                                            ArrayOfBoolean[Index++] = false;
                                        else
                                            ArrayOfBoolean[Index++] = true;
                                    }
                                    else
                                        return -1;
                                }
                    }
                    // Only the top value decides the result; with value 3, "==0,==3" leaves false
                    // then true and returns 1.
                    if (ArrayOfBoolean[Index = Index - 1])
                        return 1;
                    else
                        return 0;
                }
            }
            // Without an expression, the return code alone decides: nonzero gives 1 and zero gives
            // 0.
            if (iReferenceValue != 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// Judges one operand of CheckExpression against the return code: an operator (==, !=, &lt;,
        /// &lt;=, &gt;, &gt;=) and an integer, e.g. "!=0". Returns 1 when it holds, 0 when not, and
        /// -1 when the token is malformed.
        /// </summary>
        public static int EvalExpression(string iToken, int iReferenceValue)
        {
            int Index_78;
            int iOperand;
            // Collects the leading run of operator characters. For "<=-1" the loop stops at '-',
            // giving operator "<=" and operand text "-1".
            for (Index_78 = 0; Index_78 < StringImpl.length(iToken) && "=!<>".IndexOf(iToken[Index_78]) != -1; Index_78++)
                ;
            // Only an optional sign followed by digits is accepted, in the invariant culture;
            // spaces, decimals or an empty remainder give -1.
            if (!int.TryParse(StringImpl.substring(iToken, Index_78), global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out iOperand))
                return -1;
            // An operator run that is not one of the six cases, such as "=", "<>" or no operator
            // at all as in "5", falls through to -1.
            switch (StringImpl.substring(iToken, 0, Index_78))
            {
                case "==": return iReferenceValue == iOperand ? 1 : 0;
                case "!=": return iReferenceValue != iOperand ? 1 : 0;
                case "<": return iReferenceValue < iOperand ? 1 : 0;
                case "<=": return iReferenceValue <= iOperand ? 1 : 0;
                case ">": return iReferenceValue > iOperand ? 1 : 0;
                case ">=": return iReferenceValue >= iOperand ? 1 : 0;
            }
            return -1;
        }

        /// <summary>
        /// Replaces both executed-on values; the buffers remain the same objects, which
        /// UnExportCommand later passes on.
        /// </summary>
        public virtual void SetCommandExecutedOnHostInfo(string iCommandExecutedOnHostName, string iCommandExecutedOnHostType)
        {
            _CommandExecutedOnHostName.setLength(0);
            _CommandExecutedOnHostType.setLength(0);
            _CommandExecutedOnHostName.append(iCommandExecutedOnHostName);
            _CommandExecutedOnHostType.append(iCommandExecutedOnHostType);
        }

        /// <summary>
        /// Writes one line: three spaces per level, then the name, the state name, the return code
        /// type with the expression in brackets when there is one, and the return code only for
        /// state 2. Level 1, name Build, state 2, type Blocking, expression ==0 and code 0 give "
        /// Command (Build,TERMINATED,Blocking[==0],0)". A state other than 0, 1, 2 or 4 leaves that
        /// field empty.
        /// </summary>
        public virtual void WriteSmartCommandToListOfString(Vector ioListOfString, int iLevel)
        {
            int Index_79;
            StringBuffer Buffer;
            Buffer = new StringBuffer();
            for (Index_79 = 1; Index_79 <= iLevel; Index_79++)
                Buffer.append("   ");
            Buffer.append("Command (" + _CommandName.ToString() + ",");
            if (_CommandState == 2)
                Buffer.append("TERMINATED");
            else
                if (_CommandState == 1)
                    Buffer.append("ACTIVATED");
                else
                    if (_CommandState == 0)
                        Buffer.append("NONE");
                    else
                        if (_CommandState == 4)
                            Buffer.append("DESACTIVATED");
            Buffer.append("," + _CommandReturnCodeType.ToString());
            if (_CommandReturnCodeExpression.length() != 0)
                Buffer.append("[" + _CommandReturnCodeExpression.ToString() + "]");
            if (_CommandState == 2)
                Buffer.append("," + StringImpl.valueOf(_CommandReturnCode));
            Buffer.append(")");
            ioListOfString.addElement(Buffer.ToString());
        }


        /// <summary>
        /// Emits the command as XML lines for a Gantt view: source command names, state, return
        /// code, optional timeout, retry and deactivation attributes, requested host, export host
        /// and dates, execution host and dates, and argument. The two expressions and the argument
        /// pass through BaseString.ConvertToXmlValue; names and host strings are written as stored.
        /// </summary>
        public virtual void WriteXmlGanttCommandToListOfString(Vector ioListOfString)
        {
            int Index_80;
            long[] TimeInSec;
            ioListOfString.addElement("<command name=\"" + _CommandName.ToString() + "\" type=\"Command\">");
            // An empty source list is written as the self-closing <sources/> element.
            if (SourceVector.size() > 0)
            {
                ioListOfString.addElement("<sources>");
                for (Index_80 = 0; Index_80 <= SourceVector.size() - 1; Index_80++)
                    ioListOfString.addElement("<source name=\"" + ((Command)SourceVector.elementAt(Index_80)).
                        GetCommandName() + "\"/>");
                ioListOfString.addElement("</sources>");
            }
            else
                ioListOfString.addElement("<sources/>");
            ioListOfString.addElement("<attributes>");
            ioListOfString.addElement("<attributeGroup name=\"State\">");
            // States 0 to 2 are written as their own value and state 4 as 3; any other state
            // writes no Value attribute.
            if (_CommandState == 0 || _CommandState == 1 || _CommandState == 2)
                ioListOfString.addElement("<attribute name=\"Value\" value=\"" + _CommandState + "\" type=\"integer\"/>");
            else
                if (_CommandState == 4)
                    ioListOfString.addElement("<attribute name=\"Value\" value=\"3\" type=\"integer\"/>");
            ioListOfString.addElement("</attributeGroup>");
            ioListOfString.addElement("<attributeGroup name=\"ReturnCode\">");
            ioListOfString.addElement("<attribute name=\"Value\" value=\"" + _CommandReturnCode + "\" type=\"integer\"/>");
            ioListOfString.addElement("<attribute name=\"Type\" value=\"" + _CommandReturnCodeType.ToString() + "\" type=\"string\"/>");
            ioListOfString.addElement("<attribute name=\"Expression\" value=\"" + BaseString.ConvertToXmlValue(_CommandReturnCodeExpression.ToString()) +
                "\" type=\"string\"/>");
            ioListOfString.addElement("</attributeGroup>");
            if (_CommandTimeOut > 0 || _CommandTimeOutForce > 0)
            {
                ioListOfString.addElement("<attribute name=\"TimeOut\" value=\"" + _CommandTimeOut + "\" type=\"long\"/>");
                ioListOfString.addElement("<attribute name=\"TimeOutForce\" value=\"" + _CommandTimeOutForce + "\" type=\"long\"/>");
            }
            if (_CommandRetryExpression.length() != 0 && _CommandRetryNumber > 0)
            {
                ioListOfString.addElement("<attributeGroup name=\"Retry\">");
                ioListOfString.addElement("<attribute name=\"Expression\" value=\"" + BaseString.ConvertToXmlValue
                    (_CommandRetryExpression.ToString()) + "\" type=\"string\"/>");
                ioListOfString.addElement("<attribute name=\"Number\" value=\"" + _CommandRetryNumber + "\" type=\"integer\"/>");
                ioListOfString.addElement("</attributeGroup>");
            }
            if (_CommandDesactivateTimeOut > 0)
                ioListOfString.addElement("<attribute name=\"DesactivatedTimeOut\" value=\"" + _CommandDesactivateTimeOut + "\" type=\"long\"/>");
            ioListOfString.addElement("<attributeGroup name=\"RequestedOn\">");
            ioListOfString.addElement("<attribute name=\"Name\" value=\"" + _CommandHostName.ToString() + "\" type=\"string\"/>");
            ioListOfString.addElement("<attribute name=\"Type\" value=\"" + _CommandHostType.ToString() + "\" type=\"string\"/>");
            ioListOfString.addElement("</attributeGroup>");
            ioListOfString.addElement("<attributeGroup name=\"ExportedOn\">");
            // The export host comes from the currently attached release host, not from the
            // executed-on buffers; NoHost and NoType are written when none is attached.
            if (AttachedReleaseHost != null)
            {
                ioListOfString.addElement("<attribute name=\"Name\" value=\"" +
                    AttachedReleaseHost.GetReleaseHostName() + "\" type=\"string\"/>");
                ioListOfString.addElement("<attribute name=\"Type\" value=\"" +
                    AttachedReleaseHost.GetReleaseHostType() + "\" type=\"string\"/>");
            }
            else
            {
                ioListOfString.addElement("<attribute name=\"Name\" value=\"NoHost\" type=\"string\"/>");
                ioListOfString.addElement("<attribute name=\"Type\" value=\"NoType\" type=\"string\"/>");
            }
            // One-element array used as the output slot of BaseString.CreateTimeInSec and reused
            // for all four dates.
            TimeInSec = new long[1];
            ioListOfString.addElement("<attributeGroup name=\"Date\">");
            // When the conversion reports -1, the date is written as 0 rather than whatever the
            // previous conversion left in TimeInSec[0].
            if (BaseString.CreateTimeInSec(TimeInSec, (string)_CommandExportedAndExecutedDates.elementAt(0)) == -1)
                TimeInSec[0] = 0;
            ioListOfString.addElement("<attribute name=\"Begin\" value=\"" + TimeInSec[0] + "\" type=\"long\"/>");
            if (BaseString.CreateTimeInSec(TimeInSec, (string)_CommandExportedAndExecutedDates.elementAt(1)) == -1)
                TimeInSec[0] = 0;
            ioListOfString.addElement("<attribute name=\"End\" value=\"" + TimeInSec[0] + "\" type=\"long\"/>");
            ioListOfString.addElement("</attributeGroup>");
            // This closes the ExportedOn group, so the export Date group is nested inside it; the
            // ExecutedOn group below is built the same way.
            ioListOfString.addElement("</attributeGroup>");
            ioListOfString.addElement("<attributeGroup name=\"ExecutedOn\">");
            ioListOfString.addElement("<attribute name=\"Name\" value=\"" + _CommandExecutedOnHostName.ToString() + "\" type=\"string\"/>");
            ioListOfString.addElement("<attribute name=\"Type\" value=\"" + _CommandExecutedOnHostType.ToString() + "\" type=\"string\"/>");
            ioListOfString.addElement("<attributeGroup name=\"Date\">");
            if (BaseString.CreateTimeInSec(TimeInSec, (string)_CommandExportedAndExecutedDates.elementAt(2)) == -1)
                TimeInSec[0] = 0;
            ioListOfString.addElement("<attribute name=\"Begin\" value=\"" + TimeInSec[0] + "\" type=\"long\"/>");
            if (BaseString.CreateTimeInSec(TimeInSec, (string)_CommandExportedAndExecutedDates.elementAt(3)) == -1)
                TimeInSec[0] = 0;
            ioListOfString.addElement("<attribute name=\"End\" value=\"" + TimeInSec[0] + "\" type=\"long\"/>");
            ioListOfString.addElement("</attributeGroup>");
            ioListOfString.addElement("</attributeGroup>");
            ioListOfString.addElement("<attribute name=\"Argument\" value=\"" + BaseString.ConvertToXmlValue(_CommandArgument.ToString()) +
                "\" type=\"string\"/>");
            ioListOfString.addElement("</attributes>");
            ioListOfString.addElement("</command>");
        }

        /// <summary>
        /// Full XML form: the state appears both as a name and as a number, the dates as their
        /// stored strings, and each CommandDataVector entry as a Data element typed Dynamic for
        /// type 0 and Static otherwise. Timeout, retry and deactivation elements appear under the
        /// same conditions as in the other writers.
        /// </summary>
        public virtual void WriteXmlCommandToListOfString(Vector ioListOfString)
        {
            int Index;
            StringBuffer Buffer;
            Buffer = new StringBuffer();
            ioListOfString.addElement("<Command>");
            ioListOfString.addElement("<Name>" + _CommandName.ToString() + "</Name>");
            ioListOfString.addElement("<State>");
            Buffer.setLength(0);
            Buffer.append("<Name>");
            if (_CommandState == 2)
                Buffer.append("TERMINATED");
            else
                if (_CommandState == 1)
                    Buffer.append("ACTIVATED");
                else
                    if (_CommandState == 0)
                        Buffer.append("NONE");
                    else
                        if (_CommandState == 4)
                            Buffer.append("DESACTIVATED");
            Buffer.append("</Name>");
            ioListOfString.addElement(Buffer.ToString());
            Buffer.setLength(0);
            Buffer.append("<Value>" + _CommandState + "</Value>");
            ioListOfString.addElement(Buffer.ToString());
            ioListOfString.addElement("</State>");
            ioListOfString.addElement("<ReturnCode>");
            Buffer.setLength(0);
            Buffer.append("<Value>" + _CommandReturnCode + "</Value>");
            ioListOfString.addElement(Buffer.ToString());
            ioListOfString.addElement("<Type>" + _CommandReturnCodeType.ToString() + "</Type>");
            if (_CommandReturnCodeExpression.length() != 0)
                ioListOfString.addElement("<Expression>" + BaseString.ConvertToXmlValue(_CommandReturnCodeExpression.ToString()) + "</Expression>");
            else
                ioListOfString.addElement("<Expression/>");
            ioListOfString.addElement("</ReturnCode>");
            ioListOfString.addElement("<RequestedOn>");
            ioListOfString.addElement("<Name>" + _CommandHostName.ToString() + "</Name>");
            ioListOfString.addElement("<Type>" + _CommandHostType.ToString() + "</Type>");
            ioListOfString.addElement("</RequestedOn>");
            ioListOfString.addElement("<ExportedOn>");
            Buffer.setLength(0);
            Buffer.append("<Name>");
            // The export host is read from the attached release host, with NoHost and NoType
            // written when none is attached.
            if (AttachedReleaseHost != null)
                Buffer.append(AttachedReleaseHost.GetReleaseHostName());
            else
                Buffer.append("NoHost");
            Buffer.append("</Name>");
            ioListOfString.addElement(Buffer.ToString());
            Buffer.setLength(0);
            Buffer.append("<Type>");
            if (AttachedReleaseHost != null)
                Buffer.append(AttachedReleaseHost.GetReleaseHostType());
            else
                Buffer.append("NoType");
            Buffer.append("</Type>");
            ioListOfString.addElement(Buffer.ToString());
            ioListOfString.addElement("<Date>");
            ioListOfString.addElement("<Begin>" + (string)_CommandExportedAndExecutedDates.elementAt(0) + "</Begin>");
            ioListOfString.addElement("<End>" + (string)_CommandExportedAndExecutedDates.elementAt(1) + "</End>");
            ioListOfString.addElement("</Date>");
            ioListOfString.addElement("</ExportedOn>");
            ioListOfString.addElement("<ExecutedOn>");
            ioListOfString.addElement("<Name>" + _CommandExecutedOnHostName.ToString() + "</Name>");
            ioListOfString.addElement("<Type>" + _CommandExecutedOnHostType.ToString() + "</Type>");
            ioListOfString.addElement("<Date>");
            ioListOfString.addElement("<Begin>" + (string)_CommandExportedAndExecutedDates.elementAt(2) + "</Begin>");
            ioListOfString.addElement("<End>" + (string)_CommandExportedAndExecutedDates.elementAt(3) + "</End>");
            ioListOfString.addElement("</Date>");
            ioListOfString.addElement("</ExecutedOn>");
            ioListOfString.addElement("<Argument>" + BaseString.ConvertToXmlValue(_CommandArgument.ToString()) + "</Argument>");
            if (_CommandTimeOut > 0 || _CommandTimeOutForce > 0)
            {
                Buffer.setLength(0);
                Buffer.append("<TimeOut>" + _CommandTimeOut + "</TimeOut>");
                ioListOfString.addElement(Buffer.ToString());
                Buffer.setLength(0);
                Buffer.append("<TimeOutForce>" + _CommandTimeOutForce + "</TimeOutForce>");
                ioListOfString.addElement(Buffer.ToString());
            }
            if (_CommandRetryExpression.length() != 0 && _CommandRetryNumber > 0)
            {
                ioListOfString.addElement("<Retry>");
                ioListOfString.addElement("<Expression>" + BaseString.ConvertToXmlValue(_CommandRetryExpression.ToString()) + "</Expression>");
                Buffer.setLength(0);
                Buffer.append("<Number>" + _CommandRetryNumber + "</Number>");
                ioListOfString.addElement(Buffer.ToString());
                ioListOfString.addElement("</Retry>");
            }
            if (_CommandDesactivateTimeOut > 0)
            {
                Buffer.setLength(0);
                Buffer.append("<DesactivateTimeOut>" + _CommandDesactivateTimeOut + "</DesactivateTimeOut>");
                ioListOfString.addElement(Buffer.ToString());
            }
            // Data entries are written in insertion order, with values passed through
            // ConvertToXmlValue.
            for (Index = 0; Index <= CommandDataVector.size() - 1; Index++)
            {
                ioListOfString.addElement("<Data>");
                ioListOfString.addElement("<Name>" + ((Data)CommandDataVector.elementAt(Index)).GetName() + "</Name>");
                if (((Data)CommandDataVector.elementAt(Index)).GetType() != 0)
                    ioListOfString.addElement("<Type>Static</Type>");
                else
                    ioListOfString.addElement("<Type>Dynamic</Type>");
                ioListOfString.addElement("<Value>" + BaseString.ConvertToXmlValue(((Data)CommandDataVector.elementAt(Index)).GetValue()) + "</Value>");
                ioListOfString.addElement("</Data>");
            }
            ioListOfString.addElement("</Command>");
        }

        /// <summary>
        /// Writes the colon-separated line form. The first line is
        /// Com:name:Seq:sequence:state:type[expression]:code:host:hostType:argument, with an empty
        /// sequence field when no sequence is attached, for example
        /// Com:Build:Seq:Main:2:Blocking[==0]:0:srv1:unix:-v. Optional TimeOut, Retry and
        /// DesactivateTimeOut lines follow, then one Data or StaticData line per entry in insertion
        /// order, and finally a Date line.
        /// </summary>
        public virtual void WriteCommandToListOfString(Vector ioListOfString)
        {
            int Index;
            StringBuffer Buffer;
            Buffer = new StringBuffer();
            Buffer.append("Com:").append(_CommandName).append(":Seq:");
            if (AttachedSequence != null)
                Buffer.append(AttachedSequence.GetSequenceName());
            Buffer.append(":").append(_CommandState).append(":").append(_CommandReturnCodeType);
            if (_CommandReturnCodeExpression.length() != 0)
                Buffer.append("[").append(_CommandReturnCodeExpression).append("]");
            Buffer.append(":").append(_CommandReturnCode).append(":");
            Buffer.append(_CommandHostName).append(":").
                append(_CommandHostType).append(":").append(_CommandArgument);
            ioListOfString.addElement(Buffer.ToString());
            if (_CommandTimeOut > 0 || _CommandTimeOutForce > 0)
            {
                Buffer.setLength(0);
                Buffer.append("Com:").append(_CommandName).append(":TimeOut:");
                Buffer.append(_CommandTimeOut).append(":").append(_CommandTimeOutForce);
                ioListOfString.addElement(Buffer.ToString());
            }
            if (_CommandRetryExpression.length() != 0 && _CommandRetryNumber > 0)
            {
                Buffer.setLength(0);
                Buffer.append("Com:").append(_CommandName).append(":Retry:");
                Buffer.append("[").append(_CommandRetryExpression).append("]").append(":").append(_CommandRetryNumber);
                ioListOfString.addElement(Buffer.ToString());
            }
            if (_CommandDesactivateTimeOut > 0)
            {
                Buffer.setLength(0);
                Buffer.append("Com:").append(_CommandName).append(":DesactivateTimeOut:").append(_CommandDesactivateTimeOut);
                ioListOfString.addElement(Buffer.ToString());
            }
            // Static entries (type other than 0) are tagged StaticData and dynamic ones Data,
            // followed by each entry's GetData() text.
            for (Index = 0; Index <= CommandDataVector.size() - 1; Index++)
            {
                Buffer.setLength(0);
                Buffer.append("Com:");
                Buffer.append(_CommandName);
                if (((Data)CommandDataVector.elementAt(Index)).GetType() != 0)
                    Buffer.append(":StaticData:");
                else
                    Buffer.append(":Data:");
                Buffer.append(((Data)CommandDataVector.elementAt(Index)).GetData());
                ioListOfString.addElement(Buffer.ToString());
            }
            // Date line: the four date slots are passed to BaseString.CreateString with ':' as the
            // separator, followed by the executed-on host name and type.
            Buffer.setLength(0);
            Buffer.append("Com:").append(_CommandName).append(":Date:");
            StringBuffer TempBuffer = new StringBuffer();
            BaseString.CreateString(TempBuffer, _CommandExportedAndExecutedDates, ":");
            Buffer.append(TempBuffer).append(":").append(_CommandExecutedOnHostName).
                append(":").append(_CommandExecutedOnHostType);
            ioListOfString.addElement(Buffer.ToString());
        }

        /// <summary>
        /// Same parsing and return codes as PutCommandDataString, but the entry goes into the
        /// instance tables, leaving the command's own data untouched.
        /// </summary>
        public virtual int PutInstanceCommandDataString(string iDataToStore)
        {
            int Index_87;
            string iDataName;
            string iDataValue;
            Data WasFoundData;
            Index_87 = StringImpl.indexOf(iDataToStore, "=", 0);
            if (Index_87 <= 0)
                return 1;
            if (StringImpl.indexOf(iDataToStore, " ", 0) != -1 && StringImpl.indexOf(iDataToStore, " ", 0) < Index_87)
                return 1;
            iDataName = StringImpl.substring(iDataToStore, 0, Index_87);
            if (StringImpl.length(iDataToStore) <= Index_87 + 1)
                iDataValue = "";
            else
                iDataValue = StringImpl.substring(iDataToStore, Index_87 + 1);
            WasFoundData = null;
            if ((WasFoundData = (Data)InstanceCommandDataHashTable.get(iDataName)) != null)
            {
                if (WasFoundData.GetType() != 0)
                    return 2;
                WasFoundData.SetValue(iDataValue);
            }
            else
            {
                WasFoundData = new Data(iDataName, iDataValue, 0);
                InstanceCommandDataVector.addElement(WasFoundData);
                InstanceCommandDataHashTable.put(WasFoundData.GetName(), WasFoundData);
            }
            return 0;
        }

        /// <summary>
        /// Static counterpart for the instance tables, matching PutCommandStaticDataString: it
        /// never returns 2 and turns an existing entry static.
        /// </summary>
        public virtual int PutInstanceCommandStaticDataString(string iStaticDataToStore)
        {
            int Index_88;
            string iDataName;
            string iDataValue;
            Data WasFoundData;
            Index_88 = StringImpl.indexOf(iStaticDataToStore, "=", 0);
            if (Index_88 <= 0)
                return 1;
            if (StringImpl.indexOf(iStaticDataToStore, " ", 0) != -1 && StringImpl.indexOf(iStaticDataToStore, " ", 0) < Index_88)
                return 1;
            iDataName = StringImpl.substring(iStaticDataToStore, 0, Index_88);
            if (StringImpl.length(iStaticDataToStore) <= Index_88 + 1)
                iDataValue = "";
            else
                iDataValue = StringImpl.substring(iStaticDataToStore, Index_88 + 1);
            WasFoundData = null;
            if ((WasFoundData = (Data)InstanceCommandDataHashTable.get(iDataName)) != null)
            {
                WasFoundData.SetType(1);
                WasFoundData.SetValue(iDataValue);
            }
            else
            {
                WasFoundData = new Data(iDataName, iDataValue, 1);
                InstanceCommandDataVector.addElement(WasFoundData);
                InstanceCommandDataHashTable.put(WasFoundData.GetName(), WasFoundData);
            }
            return 0;
        }

        /// <summary>
        /// Same line format as WriteCommandToListOfString, but the data lines come from the
        /// instance tables, and nothing is written unless the instance visibility is 0.
        /// </summary>
        public virtual void WriteInstanceModelToListOfString(Vector ioListOfString)
        {
            int Index;
            StringBuffer Buffer;
            if (GetInstanceVisibility() == 0)
            {
                Buffer = new StringBuffer();
                Buffer.append("Com:").append(_CommandName).append(":Seq:");
                if (AttachedSequence != null)
                    Buffer.append(AttachedSequence.GetSequenceName());
                Buffer.append(":").append(_CommandState).append(":").append(_CommandReturnCodeType);
                if (_CommandReturnCodeExpression.length() != 0)
                    Buffer.append("[").append(_CommandReturnCodeExpression).append("]");
                Buffer.append(":").append(_CommandReturnCode).append(":");
                Buffer.append(_CommandHostName).append(":").
                    append(_CommandHostType).append(":").append(_CommandArgument);
                ioListOfString.addElement(Buffer.ToString());
                if (_CommandTimeOut > 0 || _CommandTimeOutForce > 0)
                {
                    Buffer.setLength(0);
                    Buffer.append("Com:").append(_CommandName).append(":TimeOut:");
                    Buffer.append(_CommandTimeOut).append(":").append(_CommandTimeOutForce);
                    ioListOfString.addElement(Buffer.ToString());
                }
                if (_CommandRetryExpression.length() != 0 && _CommandRetryNumber > 0)
                {
                    Buffer.setLength(0);
                    Buffer.append("Com:").append(_CommandName).append(":Retry:");
                    Buffer.append("[").append(_CommandRetryExpression).append("]").append(":").append(_CommandRetryNumber);
                    ioListOfString.addElement(Buffer.ToString());
                }
                if (_CommandDesactivateTimeOut > 0)
                {
                    Buffer.setLength(0);
                    Buffer.append("Com:").append(_CommandName).append(":DesactivateTimeOut:").append(_CommandDesactivateTimeOut);
                    ioListOfString.addElement(Buffer.ToString());
                }
                for (Index = 0; Index <= InstanceCommandDataVector.size() - 1; Index++)
                {
                    Buffer.setLength(0);
                    Buffer.append("Com:");
                    Buffer.append(_CommandName);
                    if (((Data)InstanceCommandDataVector.elementAt(Index)).GetType() != 0)
                        Buffer.append(":StaticData:");
                    else
                        Buffer.append(":Data:");
                    Buffer.append(((Data)InstanceCommandDataVector.elementAt(Index)).GetData());
                    ioListOfString.addElement(Buffer.ToString());
                }
                Buffer.setLength(0);
                Buffer.append("Com:").append(_CommandName).append(":Date:");
                StringBuffer TempBuffer = new StringBuffer();
                BaseString.CreateString(TempBuffer, _CommandExportedAndExecutedDates, ":");
                Buffer.append(TempBuffer).append(":").append(_CommandExecutedOnHostName).
                    append(":").append(_CommandExecutedOnHostType);
                ioListOfString.addElement(Buffer.ToString());
            }
        }

        /// <summary>
        /// Instance sequence link, kept separate from AttachedSequence; the sequence side is
        /// informed through ConnectInstanceCommand and DisconnectInstanceCommand.
        /// </summary>
        public virtual void SetInstanceSequence(Sequence iSequence)
        {
            ConnectInstanceSequence(iSequence);
            iSequence.ConnectInstanceCommand(this);
        }

        public virtual void UnsetInstanceSequence()
        {
            if (AttachedInstanceSequence != null)
            {
                AttachedInstanceSequence.DisconnectInstanceCommand(this);
                DisconnectInstanceSequence(AttachedInstanceSequence);
            }
        }

        public virtual void ConnectInstanceSequence(Sequence iSequence)
        {
            UnsetInstanceSequence();
            AttachedInstanceSequence = iSequence;
        }

        public virtual void DisconnectInstanceSequence(Sequence iSequence)
        {
            if (iSequence.Equals(AttachedInstanceSequence))
                AttachedInstanceSequence = null;
        }

        /// <summary>
        /// Definition form: every line is prefixed with three spaces per level, and the first line
        /// is Com:name:host:hostType:type[expression]:argument, with no state, return code,
        /// sequence or dates. At level 0 this gives Com:Build:srv1:unix:Blocking[==0]:-v. Timeout,
        /// retry, deactivation and data lines follow as in WriteCommandToListOfString, and no Date
        /// line is written.
        /// </summary>
        public virtual void WriteDefinitionToListOfString(Vector ioListOfString, int iLevel)
        {
            int Index;
            StringBuffer Serie;
            StringBuffer Buffer;
            Serie = new StringBuffer();
            for (Index = 1; Index <= iLevel; Index++)
                Serie.append("   ");
            Buffer = new StringBuffer(Serie.ToString());
            Buffer.append("Com:").append(_CommandName).append(":").append(_CommandHostName).append(":").
                append(_CommandHostType);
            Buffer.append(":").append(_CommandReturnCodeType);
            if (_CommandReturnCodeExpression.length() != 0)
                Buffer.append("[").append(_CommandReturnCodeExpression).append("]");
            Buffer.append(":").append(_CommandArgument);
            ioListOfString.addElement(Buffer.ToString());
            if (_CommandTimeOut > 0 || _CommandTimeOutForce > 0)
            {
                Buffer.setLength(0);
                Buffer.append(Serie.ToString()).append("Com:").append(_CommandName).append(":TimeOut:");
                Buffer.append(_CommandTimeOut).append(":").append(_CommandTimeOutForce);
                ioListOfString.addElement(Buffer.ToString());
            }
            if (_CommandRetryExpression.length() != 0 && _CommandRetryNumber > 0)
            {
                Buffer.setLength(0);
                Buffer.append(Serie.ToString()).append("Com:").append(_CommandName).append(":Retry:");
                Buffer.append("[").append(_CommandRetryExpression).append("]").append(":").append(_CommandRetryNumber);
                ioListOfString.addElement(Buffer.ToString());
            }
            if (_CommandDesactivateTimeOut > 0)
            {
                Buffer.setLength(0);
                Buffer.append(Serie.ToString()).append("Com:").append(_CommandName).append(":DesactivateTimeOut:").append(_CommandDesactivateTimeOut);
                ioListOfString.addElement(Buffer.ToString());
            }
            for (Index = 0; Index <= CommandDataVector.size() - 1; Index++)
            {
                Buffer.setLength(0);
                Buffer.append(Serie.ToString()).append("Com:");
                Buffer.append(_CommandName);
                if (((Data)CommandDataVector.elementAt(Index)).GetType() != 0)
                    Buffer.append(":StaticData:");
                else
                    Buffer.append(":Data:");
                Buffer.append(((Data)CommandDataVector.elementAt(Index)).GetData());
                ioListOfString.addElement(Buffer.ToString());
            }
        }

        public virtual void WriteInstanceDefinitionToListOfString(Vector ioListOfString)
        {
        }

        public virtual void WriteVisibilityDefinitionToListOfString(Vector ioListOfString)
        {
        }

        /// <summary>
        /// Empties both instance tables. ComputeInstanceModel adds to whatever is already present,
        /// so a rebuild from scratch needs this call first.
        /// </summary>
        public virtual void ResetInstanceModel()
        {
            InstanceCommandDataVector.removeAllElements();
            InstanceCommandDataHashTable.clear();
        }

        /// <summary>
        /// Runs only when visibility is 0. Definition data is merged first and the command's own
        /// data second, each entry's GetData() text being parsed again by the PutInstance methods.
        /// Because of this order, the command's values replace the definition's for the same name,
        /// except that a dynamic entry cannot replace a static one: PutInstanceCommandDataString
        /// then returns 2, and that result is not checked.
        /// </summary>
        public virtual void ComputeInstanceModel()
        {
            int Index_100;
            int Index_101;
            if (GetInstanceVisibility() == 0)
            {
                // Definition data is used only when the attached definition is a
                // CommandDefinition; any other definition type contributes nothing.
                if (_InstanceImplementation.AttachedDefinition != null &&
                    _InstanceImplementation.AttachedDefinition is CommandDefinition)
                {
                    for (Index_100 = 0; Index_100 <= ((CommandDefinition)_InstanceImplementation.AttachedDefinition).CommandDataVector.size() - 1; Index_100++)
                        if (((Data)((CommandDefinition)_InstanceImplementation.AttachedDefinition).CommandDataVector.elementAt(Index_100)).
                            GetType() != 0)
                            PutInstanceCommandStaticDataString(((Data)((CommandDefinition)_InstanceImplementation.AttachedDefinition).
                                CommandDataVector.elementAt(Index_100)).GetData());
                        else
                            PutInstanceCommandDataString(((Data)((CommandDefinition)_InstanceImplementation.
                                AttachedDefinition).CommandDataVector.elementAt(Index_100)).GetData());
                }
                for (Index_101 = 0; Index_101 <= CommandDataVector.size() - 1; Index_101++)
                    if (((Data)CommandDataVector.elementAt(Index_101)).GetType() != 0)
                        PutInstanceCommandStaticDataString(((Data)CommandDataVector.elementAt(Index_101)).GetData());
                    else
                        PutInstanceCommandDataString(((Data)CommandDataVector.elementAt(Index_101)).GetData());
            }
        }

        /// <summary>
        /// Creates a copy in ioReleaseSequence only when this command has no attached definition
        /// and the release sequence has no command of the same name; otherwise it returns null and
        /// changes nothing. The copy starts in state 0 with return code 0 and takes the name, host,
        /// argument, return code type and expression, timeouts, retry settings and data, but not
        /// the links, dates or executed-on host.
        /// </summary>
        public virtual Command Duplicate(ReleaseSequence ioReleaseSequence)
        {
            int Index;
            Command DuplicatedCommand;
            DuplicatedCommand = null;
            if (_InstanceImplementation.AttachedDefinition == null && ioReleaseSequence.FindCommand(_CommandName.ToString()) == null)
            {
                DuplicatedCommand = new Command(_CommandName.ToString(), _CommandHostName.ToString(), _CommandHostType.ToString(),
                    _CommandArgument.ToString(), 0, _CommandReturnCodeType.ToString(), _CommandReturnCodeExpression.ToString(), 0);
                DuplicatedCommand.SetCommandTimeOut(_CommandTimeOut, _CommandTimeOutForce);
                DuplicatedCommand.SetCommandDesactivateTimeOut(_CommandDesactivateTimeOut);
                DuplicatedCommand.SetCommandRetryNumberAndExpression(_CommandRetryNumber, _CommandRetryExpression.ToString());
                // Data entries are recreated from their GetData() text, keeping their static or
                // dynamic type; this runs before AddCommand, so the copy is complete when the
                // release sequence receives it.
                for (Index = 0; Index <= CommandDataVector.size() - 1; Index++)
                    if (((Data)CommandDataVector.elementAt(Index)).GetType() != 0)
                        DuplicatedCommand.PutCommandStaticDataString(((Data)CommandDataVector.elementAt(Index)).GetData());
                    else
                        DuplicatedCommand.PutCommandDataString(((Data)CommandDataVector.elementAt(Index)).GetData());
                ioReleaseSequence.AddCommand(DuplicatedCommand);
            }
            return DuplicatedCommand;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
