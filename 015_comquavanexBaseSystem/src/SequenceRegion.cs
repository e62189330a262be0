using com.ms.vjsharp.cor;
using java.lang;
using java.util;

namespace com.quavanex.Base.System
{
	/// <summary>
	/// A region: sub-sequences and sub-regions that run side by side, each after its own sources;
	/// the region is done when they all are. The base of SequenceRegionDefinition.
	/// </summary>
	public class SequenceRegion : Sequence
	{
		/********************************************************************************
		** SequenceRegion
		** SequenceRegion
		********************************************************************************/
		public SequenceRegion( string iSequenceName ) : base( iSequenceName )
		{
			SubSequenceVector = new Vector();
		}

		public Vector	SubSequenceVector;

		/********************************************************************************
		** RequestDestruction
		** RequestDestruction
		********************************************************************************/
		public override void RequestDestruction()
		{
			// Each sub-sequence leaves the vector as it goes.
			while ( SubSequenceVector.size() != 0 )
				( ( Sequence ) SubSequenceVector.elementAt( 0 ) ).RequestDestruction();
			// The sub-sequences are destroyed before the region itself.
			base.RequestDestruction();
		}

		public virtual void AddSubSequence( Sequence iSequence )
		{
			// The back link is set even when the sequence is already in the vector. A duplicate is
			// not added a second time.
			iSequence.AttachedSequenceRegion = this;
			if ( !SubSequenceVector.contains( iSequence ) )
				SubSequenceVector.addElement( iSequence );
		}

		/// <summary>
		/// 1 when the sequence to find is this region or lies anywhere below it, otherwise 0.
		/// </summary>
		public virtual int CheckSubSequenceCyclicity( Sequence iSequenceToFind )
		{
			// A region counts as containing itself.
			if ( ( object ) this == ( object ) iSequenceToFind )
				return 1;
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
			{
				if ( ( object ) SubSequenceVector.elementAt( i ) == ( object ) iSequenceToFind )
					return 1;
				// Only sub-regions are searched further down. Plain sequences are compared by
				// identity only.
				if ( SubSequenceVector.elementAt( i ) is SequenceRegion && ( ( SequenceRegion ) SubSequenceVector.elementAt( i ) ).CheckSubSequenceCyclicity( iSequenceToFind ) != 0 )
					return 1;
			}
			return 0;
		}

		public override void GetLastCommand( Vector ioListOfCommand )
		{
			// The region's own commands come first, then each sub-sequence in vector order.
			base.GetLastCommand( ioListOfCommand );
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				( ( Sequence ) SubSequenceVector.elementAt( i ) ).GetLastCommand( ioListOfCommand );
		}

		/********************************************************************************
		** CheckSequenceState
		** CheckSequenceState
		********************************************************************************/
		public override void CheckSequenceState( string iCurrentDate )
		{
			// The sub-sequences are checked first; the region counts their states with those of
			// its own commands.
			int[] tempStateCount = new int[5];
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
			{
				( ( Sequence ) SubSequenceVector.elementAt( i ) ).CheckSequenceState( iCurrentDate );
				int tempState = ( ( Sequence ) SubSequenceVector.elementAt( i ) ).GetSequenceState();
				// States outside 0 to 4 are not counted. The state value is the index into the
				// five counters.
				if ( tempState >= 0 && tempState <= 4 )
					tempStateCount[tempState]++;
			}
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
			{
				int tempState = ( ( Command ) CommandVector.elementAt( i ) ).GetCommandState();
				if ( tempState >= 0 && tempState <= 4 )
					tempStateCount[tempState]++;
			}
			ComputeSequenceState( tempStateCount, iCurrentDate );
		}

		public override int IsSequenceBlocked()
		{
			// The region is blocked when it is, or any sub-sequence is.
			if ( base.IsSequenceBlocked() != 0 )
				return 1;
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
			{
				if ( ( ( Sequence ) SubSequenceVector.elementAt( i ) ).IsSequenceBlocked() != 0 )
					return 1;
			}
			return 0;
		}

		public override int CheckSequenceExportStatusWhenNoExport( Vector ioListOfString )
		{
			// Every sub-sequence is checked, so that all messages are collected.
			int tempStatus = base.CheckSequenceExportStatusWhenNoExport( ioListOfString );
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
			{
				// -1 from any sub-sequence makes the region -1. Otherwise the base status is kept.
				if ( ( ( Sequence ) SubSequenceVector.elementAt( i ) ).CheckSequenceExportStatusWhenNoExport( ioListOfString ) == -1 )
					tempStatus = -1;
			}
			return tempStatus;
		}

		public override void ResetExportStatus()
		{
			// The sub-sequences are reset before the region itself.
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				( ( Sequence ) SubSequenceVector.elementAt( i ) ).ResetExportStatus();
			base.ResetExportStatus();
		}

		/// <summary>
		/// Runtime text: "SeqReg:name:Sub[:child...]", "SeqReg:name:Source:a:b" when there are
		/// sources, then its own commands. The sub-sequences are written by the release sequence.
		/// </summary>
		public override void WriteSequenceToListOfString( Vector ioListOfString )
		{
			StringBuffer tempString = new StringBuffer( "SeqReg:" );
			// E.g. region "R" with subs "A" and "B" gives "SeqReg:R:Sub:A:B". With no subs the
			// line is still "SeqReg:R:Sub".
			tempString.append( _SequenceName ).append( ":Sub" );
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				tempString.append( ":" ).append( ( ( Sequence ) SubSequenceVector.elementAt( i ) ).GetSequenceName() );
			ioListOfString.addElement( tempString.ToString() );
			// The Source line is written only when there are sources.
			if ( SourceVector.size() != 0 )
			{
				tempString.setLength( 0 );
				tempString.append( "SeqReg:" ).append( _SequenceName ).append( ":Source" );
				for ( int i = 0; i <= SourceVector.size() - 1; i++ )
					tempString.append( ":" ).append( ( ( Sequence ) SourceVector.elementAt( i ) ).GetSequenceName() );
				ioListOfString.addElement( tempString.ToString() );
			}
			for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				( ( Command ) CommandVector.elementAt( i ) ).WriteCommandToListOfString( ioListOfString );
		}

		public override void WriteInstanceModelToListOfString( Vector ioListOfString )
		{
			// When visibility is not 0, nothing is written, not even the commands.
			if ( GetInstanceVisibility() == 0 )
			{
				StringBuffer tempString = new StringBuffer( "SeqReg:" );
				tempString.append( _SequenceName ).append( ":Sub" );
				for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				{
					// Sub-sequences whose visibility is not 0 are left out of the Sub list.
					if ( ( ( Sequence ) SubSequenceVector.elementAt( i ) ).GetInstanceVisibility() == 0 )
						tempString.append( ":" ).append( ( ( Sequence ) SubSequenceVector.elementAt( i ) ).GetSequenceName() );
				}
				ioListOfString.addElement( tempString.ToString() );
				if ( InstanceSourceVector.size() != 0 )
				{
					tempString.setLength( 0 );
					tempString.append( "SeqReg:" ).append( _SequenceName ).append( ":Source" );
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
		public override void WriteDefinitionToListOfString( Vector ioListOfString, int iLevel )
		{
			// "SeqReg:name[:Source:...]", then the sub-sequences one level deeper between braces;
			// the instances a class child made are written by the release sequence.
			StringBuffer	sTabs = new StringBuffer();
			// Three spaces per level, e.g. level 2 gives six spaces.
			for ( int i = 1; i <= iLevel; i++ )
				sTabs.append( "   " );
			StringBuffer	sDefinition = new StringBuffer( sTabs.ToString() );
			sDefinition.append( "SeqReg:" ).append( _SequenceName );
			AppendDefinitionSource( sDefinition );
			ioListOfString.addElement( sDefinition.ToString() );
			ioListOfString.addElement( sTabs.ToString() + "   {" );
			for ( int j = 0; j <= SubSequenceVector.size() - 1; j++ )
			{
				// Sub-sequences with an attached definition are skipped here.
				if ( ( ( Sequence ) SubSequenceVector.elementAt( j ) )._InstanceImplementation.AttachedDefinition == null )
					( ( Sequence ) SubSequenceVector.elementAt( j ) ).WriteDefinitionToListOfString( ioListOfString, iLevel + 1 );
			}
			for ( int j = 0; j <= CommandVector.size() - 1; j++ )
				( ( Command ) CommandVector.elementAt( j ) ).WriteDefinitionToListOfString( ioListOfString, iLevel + 1 );
			ioListOfString.addElement( sTabs.ToString() + "   }" );
		}

		public override void WriteSmartSequenceToListOfString( Vector ioListOfString, int iLevel )
		{
			base.WriteSmartSequenceToListOfString( ioListOfString, iLevel );
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				( ( Sequence ) SubSequenceVector.elementAt( i ) ).WriteSmartSequenceToListOfString( ioListOfString, iLevel + 1 );
		}

		/********************************************************************************
		** Duplicate
		** Duplicate
		********************************************************************************/
		public override Sequence Duplicate( ReleaseSequence ioReleaseSequence )
		{
			// The region is copied with its sub-sequences; when one cannot be copied the partial
			// copy is dropped and null returned.
			SequenceRegion	newSequenceRegion = null;
			// Returns null without copying when this has an attached definition or the release
			// already has a sequence of this name.
			if ( _InstanceImplementation.AttachedDefinition == null && ioReleaseSequence.FindSequence( _SequenceName.ToString() ) == null )
			{
				newSequenceRegion = new SequenceRegion( _SequenceName.ToString() );
				// The copy is added to the release before its sub-sequences and commands are
				// copied.
				ioReleaseSequence.AddSequence( newSequenceRegion );
				for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				{
					Sequence	subSequence = ( ( Sequence ) SubSequenceVector.elementAt( i ) ).Duplicate( ioReleaseSequence );
					if ( subSequence == null )
					{
						// The partial copy goes through RequestDestruction, together with any
						// sub-sequences already added to it.
						newSequenceRegion.RequestDestruction();
						return null;
					}
					newSequenceRegion.AddSubSequence( subSequence );
				}
				for ( int i = 0; i <= CommandVector.size() - 1; i++ )
				{
					Command	newCommand = ( ( Command ) CommandVector.elementAt( i ) ).Duplicate( ioReleaseSequence );
					if ( newCommand == null )
					{
						newSequenceRegion.RequestDestruction();
						return null;
					}
					newSequenceRegion.AddCommand( newCommand );
				}
			}
			return newSequenceRegion;
		}

		public override void DuplicateSource( ReleaseSequence ioReleaseSequence )
		{
			// The base sources first, then each sub-sequence's sources in vector order.
			base.DuplicateSource( ioReleaseSequence );
			for ( int i = 0; i <= SubSequenceVector.size() - 1; i++ )
				( ( Sequence ) SubSequenceVector.elementAt( i ) ).DuplicateSource( ioReleaseSequence );
		}
	}
}
