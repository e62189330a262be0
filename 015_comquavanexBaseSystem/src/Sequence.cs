using com.ms.vjsharp.cor;
using java.lang;
using java.util;

namespace com.quavanex.Base.System
{
	/// <summary>
	/// A sequence: commands run one after the other once its source sequences are done. It is the
	/// base of SequenceRegion and SequenceDefinition, and an instance when a definition made it.
	/// Its state follows its commands: 0 NONE, 1 ACTIVATED, 2 TERMINATED, 4 DESACTIVATED.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/Base/System/Instance;")]
	public class Sequence : Instance
	{
		/********************************************************************************
		** Sequence
		** Sequence
		********************************************************************************/
		public Sequence( string iSequenceName )
		{
			_SequenceName = new StringBuffer();
			SourceVector = new Vector();
			InstanceSourceVector = new Vector();
			CommandVector = new Vector();
			InstanceCommandVector = new Vector();
			AttachedSequenceRegion = null;
			AttachedReleaseSequence = null;
			AttachedReleaseHost = null;
			_SequenceState = 0;
			_SequenceStateDate = new StringBuffer( "NoDate" );
			_CyclicityFlag = 0;
			_SequenceName.append( iSequenceName );
			// Built last, as it receives this sequence. No virtual member is called here: the
			// definitions override some of them and are not set up yet.
			_InstanceImplementation = new SequenceInstanceImplementation( this );
		}

		public StringBuffer						_SequenceName;
		public Vector							SourceVector;
		public Vector							InstanceSourceVector;
		public Vector							CommandVector;
		public Vector							InstanceCommandVector;
		public SequenceRegion					AttachedSequenceRegion;
		public ReleaseSequence					AttachedReleaseSequence;
		public ReleaseHost						AttachedReleaseHost;
		public SequenceInstanceImplementation	_InstanceImplementation;
		[JavaFlags(4)]
		public int								_SequenceState;
		[JavaFlags(4)]
		public StringBuffer						_SequenceStateDate;
		[JavaFlags(4)]
		public int								_CyclicityFlag;

		/********************************************************************************
		** RequestDestruction
		** RequestDestruction
		********************************************************************************/
		public virtual void RequestDestruction()
		{
			// The commands belong to the sequence and go with it; each one leaves the vector.
			while ( CommandVector.size() != 0 )
				( ( Command ) CommandVector.elementAt( 0 ) ).RequestDestruction();
			while ( InstanceCommandVector.size() != 0 )
				( ( Command ) InstanceCommandVector.elementAt( 0 ) ).UnsetInstanceSequence();
			// No sequence of the release keeps this one as a source.
			if ( AttachedReleaseSequence != null )
			{
				for ( int i = 0; i <= AttachedReleaseSequence.SequenceVector.size() - 1; i++ )
				{
					( ( Sequence ) AttachedReleaseSequence.SequenceVector.elementAt( i ) ).SourceVector.removeElement( this );
					( ( Sequence ) AttachedReleaseSequence.SequenceVector.elementAt( i ) ).InstanceSourceVector.removeElement( this );
				}
			}
			SourceVector.removeAllElements();
			InstanceSourceVector.removeAllElements();
			UnsetReleaseHost();
			if ( AttachedSequenceRegion != null )
			{
				AttachedSequenceRegion.SubSequenceVector.removeElement( this );
				AttachedSequenceRegion = null;
			}
			UnsetReleaseSequence();
			_InstanceImplementation.RequestDestruction();
		}

		// Instance handling

		public virtual void SetParameter( string iHostName, string iHostType, string iOptional )
		{
			_InstanceImplementation.SetParameter( iHostName, iHostType, iOptional );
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

		public virtual string GetInstanceName()
		{
			return _InstanceImplementation.GetInstanceName();
		}

		public virtual string GetInstanceParameter()
		{
			return _InstanceImplementation.GetInstanceParameter();
		}

		public virtual void SetDefinition( Definition iDefinition )
		{
			_InstanceImplementation.SetDefinition( iDefinition );
		}

		public virtual void UnsetDefinition()
		{
			_InstanceImplementation.UnsetDefinition();
		}

		public virtual void ConnectDefinition( Definition iDefinition )
		{
			_InstanceImplementation.ConnectDefinition( iDefinition );
		}

		public virtual void DisconnectDefinition( Definition iDefinition )
		{
			_InstanceImplementation.DisconnectDefinition( iDefinition );
		}

		public virtual int GetInstanceVisibility()
		{
			return _InstanceImplementation.GetInstanceVisibility();
		}

		public virtual string GetSequenceName()
		{
			return _SequenceName.ToString();
		}

		// Links: commands, release sequence, release host, sources

		public virtual void AddCommand( Command iCommand )
		{
			iCommand.ConnectSequence( this );
			ConnectCommand( iCommand );
		}

		public virtual void ConnectCommand( Command iCommand )
		{
			CommandVector.addElement( iCommand );
		}

		public virtual void DisconnectCommand( Command iCommand )
		{
			CommandVector.removeElement( iCommand );
		}

		public virtual void ConnectInstanceCommand( Command iCommand )
		{
			InstanceCommandVector.addElement( iCommand );
		}

		public virtual void DisconnectInstanceCommand( Command iCommand )
		{
			InstanceCommandVector.removeElement( iCommand );
		}

		public virtual void SetReleaseSequence( ReleaseSequence iReleaseSequence )
		{
			ConnectReleaseSequence( iReleaseSequence );
			iReleaseSequence.ConnectSequence( this );
		}

		public virtual void UnsetReleaseSequence()
		{
			if ( AttachedReleaseSequence != null )
			{
				AttachedReleaseSequence.DisconnectSequence( this );
				DisconnectReleaseSequence( AttachedReleaseSequence );
			}
		}

		public virtual void ConnectReleaseSequence( ReleaseSequence iReleaseSequence )
		{
			UnsetReleaseSequence();
			AttachedReleaseSequence = iReleaseSequence;
		}

		public virtual void DisconnectReleaseSequence( ReleaseSequence iReleaseSequence )
		{
			if ( iReleaseSequence.Equals( AttachedReleaseSequence ) )
				AttachedReleaseSequence = null;
		}

		public virtual void UnsetReleaseHost()
		{
			if ( AttachedReleaseHost != null )
			{
				AttachedReleaseHost.DisconnectSequence( this );
				DisconnectReleaseHost( AttachedReleaseHost );
			}
		}

		public virtual void ConnectReleaseHost( ReleaseHost iReleaseHost )
		{
			UnsetReleaseHost();
			AttachedReleaseHost = iReleaseHost;
		}

		public virtual void DisconnectReleaseHost( ReleaseHost iReleaseHost )
		{
			if ( iReleaseHost.Equals( AttachedReleaseHost ) )
				AttachedReleaseHost = null;
		}

		public virtual void AddSourceSequence( Sequence iSourceSequence )
		{
			if ( !SourceVector.contains( iSourceSequence ) )
				SourceVector.addElement( iSourceSequence );
		}

		public virtual void AddInstanceSourceSequence( Sequence iSourceSequence )
		{
			if ( !InstanceSourceVector.contains( iSourceSequence ) )
				InstanceSourceVector.addElement( iSourceSequence );
		}

		// Instance model

		public virtual void ResetInstanceModel()
		{
			InstanceSourceVector.removeAllElements();
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).ResetInstanceModel();
		}

		/********************************************************************************
		** ComputeInstanceModel
		** ComputeInstanceModel
		********************************************************************************/
		public virtual void ComputeInstanceModel()
		{
			// A plain sequence or an instance keeps its own visible sources; a definition adds the
			// per-host ones to its instances.
			if ( GetInstanceVisibility() == 0 )
			{
				for ( int i = 0; i <= SourceVector.size() - 1; i++ )
				{
					if ( ( ( Instance ) SourceVector.elementAt( i ) ).GetInstanceVisibility() == 0 )
						AddInstanceSourceSequence( ( Sequence ) SourceVector.elementAt( i ) );
				}
			}
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).ComputeInstanceModel();
		}

		/********************************************************************************
		** ComputeCommandSourceTarget
		** ComputeCommandSourceTarget
		********************************************************************************/
		public virtual void ComputeCommandSourceTarget( Command iCommand )
		{
			int i = CommandVector.indexOf( iCommand );
			// A command waits for the one before it; the first one waits for the last commands of
			// the sources of this sequence and of the regions around it.
			if ( i > 0 )
				iCommand.AddSourceCommand( ( Command ) CommandVector.elementAt( i - 1 ) );
			else if ( i == 0 )
			{
				Vector tempListOfCommand = new Vector();
				for ( Sequence s = this; s != null; s = s.AttachedSequenceRegion )
				{
					for ( int j = 0; j <= s.SourceVector.size() - 1; j++ )
						( ( Sequence ) s.SourceVector.elementAt( j ) ).GetLastCommand( tempListOfCommand );
				}
				for ( int j = 0; j <= tempListOfCommand.size() - 1; j++ )
					iCommand.AddSourceCommand( ( Command ) tempListOfCommand.elementAt( j ) );
			}
		}

		/// <summary>
		/// Adds the command that ends this sequence, if it has one.
		/// </summary>
		public virtual void GetLastCommand( Vector ioListOfCommand )
		{
			if ( CommandVector.size() != 0 && !ioListOfCommand.contains( CommandVector.elementAt( CommandVector.size() - 1 ) ) )
				ioListOfCommand.addElement( CommandVector.elementAt( CommandVector.size() - 1 ) );
		}

		/********************************************************************************
		** CheckSourceCyclicity
		** CheckSourceCyclicity
		********************************************************************************/
		public virtual int CheckSourceCyclicity( Sequence iTargetSequence, int iMode, Vector ioListOfSequence, Vector ioListOfSequenceToReset )
		{
			// Mode 1: this region holds the target, which cannot wait for its own region.
			if ( iMode == 1 )
			{
				ioListOfSequence.addElement( this );
				ioListOfSequence.addElement( iTargetSequence );
				return 1;
			}
			if ( ( object ) this == ( object ) iTargetSequence )
			{
				ioListOfSequence.addElement( this );
				return 1;
			}
			if ( _CyclicityFlag != 0 )
				return 0;
			_CyclicityFlag = 1;
			ioListOfSequenceToReset.addElement( this );
			// This sequence waits for its sources and for those of the regions around it; a region
			// also waits for its sub-sequences. On a cycle the path is returned from this one on.
			Vector tempListOfSequence = new Vector();
			for ( Sequence s = this; s != null; s = s.AttachedSequenceRegion )
			{
				for ( int i = 0; i <= s.SourceVector.size() - 1; i++ )
					tempListOfSequence.addElement( s.SourceVector.elementAt( i ) );
			}
			if ( this is SequenceRegion )
			{
				for ( int i = 0; i <= ( ( SequenceRegion ) this ).SubSequenceVector.size() - 1; i++ )
					tempListOfSequence.addElement( ( ( SequenceRegion ) this ).SubSequenceVector.elementAt( i ) );
			}
			for ( int i = 0; i <= tempListOfSequence.size() - 1; i++ )
			{
				if ( ( ( Sequence ) tempListOfSequence.elementAt( i ) ).CheckSourceCyclicity( iTargetSequence, 2, ioListOfSequence, ioListOfSequenceToReset ) != 0 )
				{
					ioListOfSequence.insertElementAt( this, 0 );
					return 1;
				}
			}
			return 0;
		}

		public virtual void ResetCyclicityFlag()
		{
			_CyclicityFlag = 0;
		}

		// States

		public virtual int GetSequenceState()
		{
			return _SequenceState;
		}

		/********************************************************************************
		** CheckSequenceState
		** CheckSequenceState
		********************************************************************************/
		public virtual void CheckSequenceState( string iCurrentDate )
		{
			int[] tempStateCount = new int[5];
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
			{
				int tempState = ( ( Command ) CommandVector.elementAt( i ) ).GetCommandState();
				if ( tempState >= 0 && tempState <= 4 )
					tempStateCount[tempState]++;
			}
			ComputeSequenceState( tempStateCount, iCurrentDate );
		}

		/// <summary>
		/// From the count of each state among the parts: all DESACTIVATED gives 4, all done
		/// (TERMINATED or DESACTIVATED) 2, none started 0, otherwise 1. An empty sequence is done.
		/// The date is kept when the state changes.
		/// </summary>
		[JavaFlags(4)]
		public virtual void ComputeSequenceState( int[] iStateCount, string iCurrentDate )
		{
			int tempState;
			if ( iStateCount[4] != 0 && iStateCount[0] + iStateCount[1] + iStateCount[2] == 0 )
				tempState = 4;
			else if ( iStateCount[0] + iStateCount[1] == 0 )
				tempState = 2;
			else if ( iStateCount[1] + iStateCount[2] == 0 )
				tempState = 0;
			else
				tempState = 1;
			if ( tempState != _SequenceState )
			{
				_SequenceState = tempState;
				_SequenceStateDate.setLength( 0 );
				_SequenceStateDate.append( iCurrentDate );
			}
		}

		/********************************************************************************
		** ModifySequenceState
		** ModifySequenceState
		********************************************************************************/
		public virtual void ModifySequenceState()
		{
			// A sequence not done is DESACTIVATED when it holds a blocking command that ended, when
			// one of its sources (or of its regions) is blocked, or when a blocking-abort command
			// of the release ended.
			if ( _SequenceState == 0 || _SequenceState == 1 )
			{
				int tempBlocked = IsSequenceBlocked();
				for ( Sequence s = this; s != null && tempBlocked == 0; s = s.AttachedSequenceRegion )
				{
					for ( int i = 0; i <= s.SourceVector.size() - 1; i++ )
						tempBlocked += ( ( Sequence ) s.SourceVector.elementAt( i ) ).IsSequenceBlocked();
				}
				if ( AttachedReleaseSequence != null )
				{
					for ( int i = 0; i <= AttachedReleaseSequence.CommandVector.size() - 1; i++ )
					{
						Command tempCommand = ( Command ) AttachedReleaseSequence.CommandVector.elementAt( i );
						if ( tempCommand.GetCommandState() == 2 && tempCommand.GetCommandReturnCodeType().Equals( "BlockingAbort" ) && tempCommand.IsCommandBlockingOrBlockingAbort() == 1 )
							tempBlocked++;
					}
				}
				if ( tempBlocked != 0 )
					_SequenceState = 4;
			}
		}

		/// <summary>
		/// 1 when the sequence is DESACTIVATED or holds a TERMINATED command whose return code
		/// blocks; a region is also blocked by its sub-sequences.
		/// </summary>
		public virtual int IsSequenceBlocked()
		{
			if ( _SequenceState == 4 )
				return 1;
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
			{
				if ( ( ( Command ) CommandVector.elementAt( i ) ).GetCommandState() == 2 && ( ( Command ) CommandVector.elementAt( i ) ).IsCommandBlockingOrBlockingAbort() == 1 )
					return 1;
			}
			return 0;
		}

		// Export status

		/********************************************************************************
		** CheckSequenceExportStatusWhenNoExport
		** CheckSequenceExportStatusWhenNoExport
		********************************************************************************/
		public virtual int CheckSequenceExportStatusWhenNoExport( Vector ioListOfString )
		{
			// With no export under way, only what runs (ACTIVATED) may stay exported on a host.
			int tempStatus = 0;
			if ( AttachedReleaseHost != null && _SequenceState != 1 )
			{
				ioListOfString.addElement( "Warning Sequence (" + GetSequenceName() + ") exported on host [" + AttachedReleaseHost.GetReleaseHostKey() + "] is not ACTIVATED" );
				tempStatus = -1;
			}
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
			{
				Command tempCommand = ( Command ) CommandVector.elementAt( i );
				if ( tempCommand.AttachedReleaseHost != null && tempCommand.GetCommandState() != 1 )
				{
					ioListOfString.addElement( "Warning Command (" + tempCommand.GetCommandName() + ") exported on host [" + tempCommand.AttachedReleaseHost.GetReleaseHostKey() + "] is not ACTIVATED" );
					tempStatus = -1;
				}
			}
			return tempStatus;
		}

		/// <summary>
		/// Takes back from their host the commands and the sequence that the check above reports.
		/// </summary>
		public virtual void ResetExportStatus()
		{
			StringBuffer tempDate = new StringBuffer();
			BaseString.GetDate( tempDate, 1 );
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
			{
				if ( ( ( Command ) CommandVector.elementAt( i ) ).AttachedReleaseHost != null && ( ( Command ) CommandVector.elementAt( i ) ).GetCommandState() != 1 )
					( ( Command ) CommandVector.elementAt( i ) ).UnExportCommand( tempDate.ToString() );
			}
			if ( AttachedReleaseHost != null && _SequenceState != 1 )
				UnsetReleaseHost();
		}

		// Writers

		/// <summary>
		/// Runtime text: "Seq:name", "Seq:name:Source:a:b" when there are sources, then the
		/// commands.
		/// </summary>
		public virtual void WriteSequenceToListOfString( Vector ioListOfString )
		{
			StringBuffer tempString = new StringBuffer( "Seq:" );
			tempString.append( _SequenceName );
			ioListOfString.addElement( tempString.ToString() );
			if ( SourceVector.size() != 0 )
			{
				tempString.append( ":Source" );
				for ( int i = 0; i <= SourceVector.size() - 1; i++ )
					tempString.append( ":" ).append( ( ( Sequence ) SourceVector.elementAt( i ) ).GetSequenceName() );
				ioListOfString.addElement( tempString.ToString() );
			}
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).WriteCommandToListOfString( ioListOfString );
		}

		/// <summary>
		/// Same layout as WriteSequenceToListOfString, with the computed sources and instance data;
		/// nothing for a hidden instance.
		/// </summary>
		public virtual void WriteInstanceModelToListOfString( Vector ioListOfString )
		{
			if ( GetInstanceVisibility() == 0 )
			{
				StringBuffer tempString = new StringBuffer( "Seq:" );
				tempString.append( _SequenceName );
				ioListOfString.addElement( tempString.ToString() );
				if ( InstanceSourceVector.size() != 0 )
				{
					tempString.append( ":Source" );
					for ( int i = 0; i <= InstanceSourceVector.size() - 1; i++ )
						tempString.append( ":" ).append( ( ( Sequence ) InstanceSourceVector.elementAt( i ) ).GetSequenceName() );
					ioListOfString.addElement( tempString.ToString() );
				}
				for ( int i = 0; i <= CommandVector.size() - 1; i++ )
					( ( Command ) CommandVector.elementAt( i ) ).WriteInstanceModelToListOfString( ioListOfString );
			}
		}

		/********************************************************************************
		** WriteDefinitionToListOfString
		** WriteDefinitionToListOfString
		********************************************************************************/
		public virtual void WriteDefinitionToListOfString( Vector ioListOfString, int iLevel )
		{
			// Same layout as the class block: "Seq:name[:Source:...]", then the commands one level
			// deeper between braces.
			StringBuffer	sTabs = new StringBuffer();
			for ( int i = 1; i <= iLevel; i++ )
				sTabs.append( "   " );
			StringBuffer	sDefinition = new StringBuffer( sTabs.ToString() );
			sDefinition.append( "Seq:" ).append( _SequenceName );
			AppendDefinitionSource( sDefinition );
			ioListOfString.addElement( sDefinition.ToString() );
			ioListOfString.addElement( sTabs.ToString() + "   {" );
			for ( int j = 0; j <= CommandVector.size() - 1; j++ )
				( ( Command ) CommandVector.elementAt( j ) ).WriteDefinitionToListOfString( ioListOfString, iLevel + 1 );
			ioListOfString.addElement( sTabs.ToString() + "   }" );
		}

		/// <summary>
		/// Appends ":Source" and each source by its instance parameter, or by its name.
		/// </summary>
		[JavaFlags(4)]
		public virtual void AppendDefinitionSource( StringBuffer ioDefinition )
		{
			if ( SourceVector.size() != 0 )
			{
				ioDefinition.append( ":Source" );
				for ( int j = 0; j <= SourceVector.size() - 1; j++ )
				{
					string	sParameterString = ( ( Instance ) SourceVector.elementAt( j ) ).GetInstanceParameter();
					ioDefinition.append( ":" ).append( sParameterString != null ? sParameterString : ( ( Instance ) SourceVector.elementAt( j ) ).GetInstanceName() );
				}
			}
		}

		public virtual void WriteInstanceDefinitionToListOfString( Vector ioListOfString )
		{
		}

		public virtual void WriteVisibilityDefinitionToListOfString( Vector ioListOfString )
		{
		}

		/// <summary>
		/// One line "Sequence (name,STATE)" indented three spaces per level, then the commands.
		/// </summary>
		public virtual void WriteSmartSequenceToListOfString( Vector ioListOfString, int iLevel )
		{
			StringBuffer tempString = new StringBuffer();
			for ( int i = 1; i <= iLevel; i++ )
				tempString.append( "   " );
			tempString.append( ( this is SequenceRegion ) ? "SequenceRegion (" : "Sequence (" ).append( _SequenceName ).append( "," ).append( GetStateName( _SequenceState ) ).append( ")" );
			ioListOfString.addElement( tempString.ToString() );
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).WriteSmartCommandToListOfString( ioListOfString, iLevel + 1 );
		}

		/// <summary>
		/// The state names the commands use; an unknown state has none.
		/// </summary>
		public static string GetStateName( int iState )
		{
			if ( iState == 2 )
				return "TERMINATED";
			else if ( iState == 1 )
				return "ACTIVATED";
			else if ( iState == 0 )
				return "NONE";
			else if ( iState == 4 )
				return "DESACTIVATED";
			return "";
		}

		/********************************************************************************
		** WriteXmlSequenceToListOfString
		** WriteXmlSequenceToListOfString
		********************************************************************************/
		public virtual void WriteXmlSequenceToListOfString( Vector ioListOfString )
		{
			string	sTag = ( this is SequenceRegion ) ? "SequenceRegion" : "Sequence";
			ioListOfString.addElement( "<" + sTag + ">" );
			ioListOfString.addElement( "<Name>" + GetSequenceName() + "</Name>" );
			ioListOfString.addElement( "<State>" );
			ioListOfString.addElement( "<Name>" + GetStateName( _SequenceState ) + "</Name>" );
			ioListOfString.addElement( "<Value>" + _SequenceState + "</Value>" );
			ioListOfString.addElement( "<Date>" + _SequenceStateDate.ToString() + "</Date>" );
			ioListOfString.addElement( "</State>" );
			for ( int i = 0; i <= SourceVector.size() - 1; i++ )
				ioListOfString.addElement( "<Source>" + ( ( Sequence ) SourceVector.elementAt( i ) ).GetSequenceName() + "</Source>" );
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).WriteXmlCommandToListOfString( ioListOfString );
			if ( this is SequenceRegion )
			{
				for ( int i = 0; i <= ( ( SequenceRegion ) this ).SubSequenceVector.size() - 1; i++ )
					( ( Sequence ) ( ( SequenceRegion ) this ).SubSequenceVector.elementAt( i ) ).WriteXmlSequenceToListOfString( ioListOfString );
			}
			ioListOfString.addElement( "</" + sTag + ">" );
		}

		/********************************************************************************
		** WriteXmlGanttSequenceToListOfString
		** WriteXmlGanttSequenceToListOfString
		********************************************************************************/
		public virtual void WriteXmlGanttSequenceToListOfString( Vector ioListOfString )
		{
			// A container per sequence, in the layout of the commands' gantt blocks.
			ioListOfString.addElement( "<container name=\"" + GetSequenceName() + "\" type=\"" + ( ( this is SequenceRegion ) ? "SequenceRegion" : "Sequence" ) + "\">" );
			if ( SourceVector.size() > 0 )
			{
				ioListOfString.addElement( "<sources>" );
				for ( int i = 0; i <= SourceVector.size() - 1; i++ )
					ioListOfString.addElement( "<source name=\"" + ( ( Sequence ) SourceVector.elementAt( i ) ).GetSequenceName() + "\"/>" );
				ioListOfString.addElement( "</sources>" );
			}
			else
				ioListOfString.addElement( "<sources/>" );
			ioListOfString.addElement( "<attributes>" );
			ioListOfString.addElement( "<attributeGroup name=\"State\">" );
			ioListOfString.addElement( "<attribute name=\"Value\" value=\"" + ( _SequenceState == 4 ? 3 : _SequenceState ) + "\" type=\"integer\"/>" );
			ioListOfString.addElement( "</attributeGroup>" );
			ioListOfString.addElement( "</attributes>" );
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).WriteXmlGanttCommandToListOfString( ioListOfString );
			if ( this is SequenceRegion )
			{
				for ( int i = 0; i <= ( ( SequenceRegion ) this ).SubSequenceVector.size() - 1; i++ )
					( ( Sequence ) ( ( SequenceRegion ) this ).SubSequenceVector.elementAt( i ) ).WriteXmlGanttSequenceToListOfString( ioListOfString );
			}
			ioListOfString.addElement( "</container>" );
		}

		// Copy

		/********************************************************************************
		** Duplicate
		** Duplicate
		********************************************************************************/
		public virtual Sequence Duplicate( ReleaseSequence ioReleaseSequence )
		{
			// Only a sequence made by no definition is copied, and only when the target release has
			// no sequence of that name; its commands are copied with it.
			Sequence	newSequence = null;
			if ( _InstanceImplementation.AttachedDefinition == null && ioReleaseSequence.FindSequence( _SequenceName.ToString() ) == null )
			{
				newSequence = new Sequence( _SequenceName.ToString() );
				ioReleaseSequence.AddSequence( newSequence );
				for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				{
					Command	newCommand = ( ( Command ) CommandVector.elementAt( i ) ).Duplicate( ioReleaseSequence );
					if ( newCommand == null )
					{
						newSequence.RequestDestruction();
						return null;
					}
					newSequence.AddCommand( newCommand );
				}
			}
			return newSequence;
		}

		/********************************************************************************
		** DuplicateSource
		** DuplicateSource
		********************************************************************************/
		public virtual void DuplicateSource( ReleaseSequence ioReleaseSequence )
		{
			Sequence	newSequence = ioReleaseSequence.FindSequence( _SequenceName.ToString() );
			if ( newSequence != null )
			{
				for ( int i = 0; i <= SourceVector.size() - 1; i++ )
				{
					Sequence	sourceSequence = ioReleaseSequence.FindSequence( ( ( Sequence ) SourceVector.elementAt( i ) ).GetSequenceName() );
					if ( sourceSequence != null )
						newSequence.AddSourceSequence( sourceSequence );
				}
			}
		}
	}
}
