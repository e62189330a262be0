/*
 * Models a sequence definition: a Sequence that is also a Definition and hands naming, visibility
 * and instance bookkeeping to the SequenceDefinitionImplementation built in its constructor. It
 * writes its definition, instance and visibility text into a Vector of strings, and recurses into
 * each CommandDefinition held in CommandVector. ComputeInstanceModel links each Sequence instance
 * of this definition to source sequences resolved from SourceVector. It uses the root and the
 * directly attached SequenceRegionDefinition to decide which sources are local. Duplicate and
 * DuplicateSource copy the definition into a ReleaseSequence in two passes: first definitions and
 * commands, then source links by name. DuplicateSource only acts once a copy with this name exists
 * in the release.
 */
using java.lang;
using java.util;

namespace com.quavanex.Base.System
{
	/// <summary>
	/// The Definition half of the type is pure forwarding to _DefinitionImplementation; the
	/// Sequence half comes from the base class and supplies CommandVector, SourceVector and the
	/// attached region and release.
	/// </summary>
	public class SequenceDefinition : Sequence, Definition
	{
		/********************************************************************************
		** SequenceDefinition
		** SequenceDefinition
		********************************************************************************/
		public SequenceDefinition( string iSequenceName ) : base( iSequenceName )
		{
			_DefinitionImplementation = null;
			// The implementation receives this object as a back-reference, so every forwarding
			// method below works as soon as the constructor returns.
			_DefinitionImplementation = new SequenceDefinitionImplementation( this );
		}

		/// <summary>
		/// One implementation per definition, created in the constructor. It is public because
		/// ComputeInstanceModel of another SequenceDefinition reads its InstanceVector directly
		/// when linking sources.
		/// </summary>
		public SequenceDefinitionImplementation	_DefinitionImplementation;

		/********************************************************************************
		** RequestDestruction
		** RequestDestruction
		********************************************************************************/
		public override void RequestDestruction()
		{
			// Base destruction runs first, then the implementation's, so the definition's own
			// sequence state is torn down before its instances are handled.
			base.RequestDestruction();
			this._DefinitionImplementation.RequestDestruction();
		}

		/********************************************************************************
		** GetVisibility
		** GetVisibility
		********************************************************************************/
		public virtual int GetVisibility()
		{
			// Inherited visibility: a nonzero local value wins, while a local 0 takes the value of
			// an attached SequenceRegionDefinition. ComputeInstanceModel treats 0 as the only
			// value that lets links be made.
			return _DefinitionImplementation.GetVisibility();
		}

		/********************************************************************************
		** GetLocalVisibility
		** GetLocalVisibility
		********************************************************************************/
		public virtual int GetLocalVisibility()
		{
			// Returns the value stored on this definition only, without inheriting from the
			// attached region.
			return _DefinitionImplementation.GetLocalVisibility();
		}

		/********************************************************************************
		** SetLocalVisibility
		** SetLocalVisibility
		********************************************************************************/
		public virtual void SetLocalVisibility( int iLocalVisibility )
		{
			_DefinitionImplementation.SetLocalVisibility( iLocalVisibility );
		}

		/********************************************************************************
		** GetDefinitionName
		** GetDefinitionName
		********************************************************************************/
		public virtual string GetDefinitionName()
		{
			// The definition name is the sequence name, which is the prefix of every full instance
			// name built by CreateInstance.
			return _DefinitionImplementation.GetDefinitionName();
		}

		/********************************************************************************
		** AddInstance
		** AddInstance
		********************************************************************************/
		public virtual void AddInstance( Instance iSequence )
		{
			_DefinitionImplementation.AddInstance( iSequence );
		}

		/********************************************************************************
		** RemoveInstance
		** RemoveInstance
		********************************************************************************/
		public virtual void RemoveInstance( Instance iSequence )
		{
			_DefinitionImplementation.RemoveInstance( iSequence );
		}

		/********************************************************************************
		** DisconnectInstance
		** DisconnectInstance
		********************************************************************************/
		public virtual void DisconnectInstance( Instance iSequence )
		{
			_DefinitionImplementation.DisconnectInstance( iSequence );
		}

		/********************************************************************************
		** ConnectInstance
		** ConnectInstance
		********************************************************************************/
		public virtual void ConnectInstance( Instance iSequence )
		{
			_DefinitionImplementation.ConnectInstance( iSequence );
		}

		/********************************************************************************
		** FindInstance
		** FindInstance
		********************************************************************************/
		public virtual Instance FindInstance( string iInstanceName )
		{
			// Instances are looked up by full name, such as "Seq1.hostA.typeB" or
			// "Seq1.hostA.typeB.opt" when an optional part was given.
			return _DefinitionImplementation.FindInstance( iInstanceName );
		}

		/********************************************************************************
		** CreateInstance
		** CreateInstance
		********************************************************************************/
		public virtual Instance CreateInstance( string iHostName, string iHostType, string iOptional )
		{
			// Returns null when an instance with the same full name already exists; otherwise it
			// returns a new Sequence that carries one command instance per CommandDefinition.
			return _DefinitionImplementation.CreateInstance( iHostName, iHostType, iOptional );
		}

		/********************************************************************************
		** RemoveInstance
		** RemoveInstance
		********************************************************************************/
		public virtual void RemoveInstance( string iHostName, string iHostType, string iOptional )
		{
			// Builds the same full name as CreateInstance and destroys the matching instance; it
			// does nothing when no instance matches.
			_DefinitionImplementation.RemoveInstance( iHostName, iHostType, iOptional );
		}

		/********************************************************************************
		** UpdateInstances
		** UpdateInstances
		********************************************************************************/
		public virtual void UpdateInstances()
		{
			// Runs UpdateInstance on every registered instance, adding command instances built
			// from each instance's stored host parameters.
			_DefinitionImplementation.UpdateInstances();
		}

		/********************************************************************************
		** UpdateInstance
		** UpdateInstance
		********************************************************************************/
		public virtual void UpdateInstance( Instance iInstance )
		{
			_DefinitionImplementation.UpdateInstance( iInstance );
		}

		/********************************************************************************
		** WriteInstanceModelToListOfString
		** WriteInstanceModelToListOfString
		********************************************************************************/
		public override void WriteInstanceModelToListOfString( Vector ioListOfString )
		{
		}

		/********************************************************************************
		** WriteDefinitionToListOfString
		** WriteDefinitionToListOfString
		********************************************************************************/
		public override void WriteDefinitionToListOfString( Vector ioListOfString, int iLevel )
		{
			// Indentation is three spaces per level: level 0 gives no prefix, and level 2 gives
			// six spaces.
			StringBuffer	sTabs = new StringBuffer();
			int				i;
			for ( i = 1; i <= iLevel; i++ )
			{
				sTabs.append( "   " );// tabulation characters to be added
			}

			StringBuffer	sDefinition = new StringBuffer( sTabs.ToString() );
			// Header line: "Class:Seq:" followed by the sequence name.
			sDefinition.append( "Class:Seq:" ).append( ( object ) this._SequenceName );
			// Sources are appended only when present. Each one contributes its instance parameter,
			// or its instance name when the parameter is null. For example, sources with null
			// parameters named B and C at level 1 give "   Class:Seq:A:Source:B:C".
			if ( this.SourceVector.size() != 0 )
			{
				sDefinition.append( ":Source" );
				for ( int j = 0; j <= this.SourceVector.size() - 1; j++ )
				{
					string	sParameterString = ( ( Instance ) ( object ) this.SourceVector.elementAt( j ) ).GetInstanceParameter();
					if ( sParameterString != null )
					{
						sDefinition.append( ":" ).append( sParameterString );
					}
					else
					{
						// This cast requires every source to be a Sequence as well as an Instance;
						// any other element throws InvalidCastException.
						sDefinition.append( ":" ).append( ( ( Sequence ) ( object ) this.SourceVector.elementAt( j ) ).GetInstanceName() );
					}
				}
			}

			// The header line comes first, then an opening brace indented one step deeper.
			// Commands are written between the braces at iLevel + 1, and entries that are not
			// CommandDefinition are skipped.
			ioListOfString.addElement( sDefinition.ToString() );
			ioListOfString.addElement( sTabs.ToString() + "   {" );

			// for each datum in vector
			for ( int j = 0; j <= this.CommandVector.size() - 1; j++ )
			{
				if ( this.CommandVector.elementAt( j ) is CommandDefinition )
				{
					( ( CommandDefinition ) ( object ) this.CommandVector.elementAt( j ) ).WriteDefinitionToListOfString( ioListOfString, iLevel + 1 );
				}
			}
			// The closing brace uses the same indent as the opening brace, so nested levels stay
			// aligned.
			ioListOfString.addElement( sTabs.ToString() + "   }" );
		}

		/********************************************************************************
		** WriteInstanceDefinitionToListOfString
		** WriteInstanceDefinitionToListOfString
		********************************************************************************/
		public override void WriteInstanceDefinitionToListOfString( Vector ioListOfString )
		{
			// With no instances, only the command recursion at the end runs.
			if ( this._DefinitionImplementation.InstanceVector.size() != 0 )
			{
				// One buffer is reused for all instances and cleared at the start of each one.
				StringBuffer sInstance = new StringBuffer();
				// for each instance in vector
				for ( int i = 0; i <= this._DefinitionImplementation.InstanceVector.size() - 1; i++ )
				{
					if ( this._DefinitionImplementation.InstanceVector.elementAt( i ) is Sequence )
					{
						Sequence	sSequence = ( Sequence ) ( object ) this._DefinitionImplementation.InstanceVector.elementAt( i );
						sInstance.setLength( 0 );
						sInstance.append( "Seq:" );
						// Instances whose parameter is null produce no lines at all.
						string	sParameterString = ( ( Instance ) sSequence ).GetInstanceParameter();
						if ( sParameterString != null )
						{
							sInstance.append( sParameterString );
							if ( ( this.AttachedSequenceRegion == null ) || ( ( object ) this.AttachedSequenceRegion is Definition ) == false )
							{
								ioListOfString.addElement( sInstance.ToString() );
							}
							// When the instance has sources, the same buffer is extended with
							// ":Source:..." and written as a second line. An unattached instance
							// with source X therefore gives "Seq:P" and then "Seq:P:Source:X".
							if ( sSequence.SourceVector.size() != 0 )
							{
								sInstance.append( ":Source" );
								for ( int j = 0; j <= sSequence.SourceVector.size() - 1; j++ )
								{
									sParameterString = ( ( Instance ) ( object ) sSequence.SourceVector.elementAt( j ) ).GetInstanceParameter();
									if ( sParameterString != null )
									{
										sInstance.append( ":" ).append( sParameterString );
									}
									else
									{
										// Unlike the definition writer, a source with a null
										// parameter is named here through
										// Instance.GetInstanceName.
										sInstance.append( ":" ).append( ( ( Instance ) ( object ) sSequence.SourceVector.elementAt( j ) ).GetInstanceName() );
									}
								}
								ioListOfString.addElement( sInstance.ToString() );
							}
						}
					}
				}
			}

			// for each datum in vector
			for ( int j = 0; j <= this.CommandVector.size() - 1; j++ )
			{
				// Command instance lines follow all sequence instance lines and come from each
				// CommandDefinition in order.
				if ( this.CommandVector.elementAt( j ) is CommandDefinition )
				{
					( ( CommandDefinition ) ( object ) this.CommandVector.elementAt( j ) ).WriteInstanceDefinitionToListOfString( ioListOfString );
				}
			}
		}

		/********************************************************************************
		** WriteVisibilityDefinitionToListOfString
		** WriteVisibilityDefinitionToListOfString
		********************************************************************************/
		public override void WriteVisibilityDefinitionToListOfString( Vector ioListOfString )
		{
			StringBuffer			sVisibilityDefinition = new StringBuffer();
			// Only the local value is checked. A hidden sequence writes the single line
			// "!Class:Seq:<name>" and its commands are not visited; otherwise only the commands
			// write their visibility lines.
			if ( this.GetLocalVisibility() != 0 )
			{
				sVisibilityDefinition.setLength( 0 );
				sVisibilityDefinition.append( "!Class:Seq:" ).append( ( object ) this._SequenceName );
				ioListOfString.addElement( sVisibilityDefinition.ToString() );
			}
			else
			{
				// for each datum in vector
				for ( int j = 0; j <= this.CommandVector.size() - 1; j++ )
				{
					if ( this.CommandVector.elementAt( j ) is CommandDefinition )
					{
						( ( CommandDefinition ) ( object ) this.CommandVector.elementAt( j ) ).WriteVisibilityDefinitionToListOfString( ioListOfString );
					}
				}
			}
		}

		/********************************************************************************
		** GetRootSequenceRegionDefinition
		** GetRootSequenceRegionDefinition
		********************************************************************************/
		public virtual SequenceRegionDefinition GetRootSequenceRegionDefinition()
		{
			// Walks up the AttachedSequenceRegion chain while each link is a
			// SequenceRegionDefinition and keeps the last one. For this → R1 (definition) → R2
			// (definition) → R3 (not a definition), it returns R2. It returns null when the
			// directly attached region is null or is not a definition.
			SequenceRegionDefinition	sRootSequenceRegionDefinition = null;
			for ( object o = this.AttachedSequenceRegion; ( o != null ) && ( o is SequenceRegionDefinition ); o = ( ( SequenceRegion ) o ).AttachedSequenceRegion )
				sRootSequenceRegionDefinition = ( SequenceRegionDefinition ) o;
			return sRootSequenceRegionDefinition;
		}

		/********************************************************************************
		** ComputeInstanceModel
		** ComputeInstanceModel
		********************************************************************************/
		public override void ComputeInstanceModel()
		{
			// Find the root SequenceRegionDefinition and the attached SequenceRegionDefinition,
			//  that is: compute the local scope.
			if ( GetVisibility() == 0 && SourceVector.size() != 0 )
			{
				// Nothing is computed for a definition whose inherited visibility is nonzero or
				// that has no sources.
				SequenceRegionDefinition	sRootSequenceRegionDefinition = GetRootSequenceRegionDefinition();
				// The scoped branch needs both a root and a directly attached region definition;
				// without either, the broad linking in the else branch is used.
				SequenceRegionDefinition	sAttachedSequenceRegionDefinition = ( AttachedSequenceRegion != null && AttachedSequenceRegion is SequenceRegionDefinition ) ? ( SequenceRegionDefinition ) AttachedSequenceRegion : null;
				// Get the local instance of Sequence and eventually get the local one if not found.
				if ( sRootSequenceRegionDefinition != null && sAttachedSequenceRegionDefinition != null )
				{
					// Each own instance that is both a Sequence and an Instance is matched against
					// every source in turn.
					for ( int i = 0; i <= this._DefinitionImplementation.InstanceVector.size() - 1; i++ )
					{
						if ( ( this._DefinitionImplementation.InstanceVector.elementAt( i ) is Sequence ) && ( this._DefinitionImplementation.InstanceVector.elementAt( i ) is Instance ) )
						{
							// for each source in the local scope
							for ( int j = 0; j <= SourceVector.size() - 1; j++ )
							{
								// Source definitions under the same root are treated as local. A
								// protected one is skipped outright and does not fall through to
								// the broad branches below, because this branch of the else-if
								// chain has already been taken.
								if ( SourceVector.elementAt( j ) is SequenceDefinition && ( ( SequenceDefinition ) SourceVector.elementAt( j ) ).GetRootSequenceRegionDefinition() == sRootSequenceRegionDefinition )
								{
									// get an SequenceDefinition in the local scope
									// leave protected level SequenceDefinition.
									if ( ( ( SequenceDefinition ) SourceVector.elementAt( j ) ).GetVisibility() == 0 )
									{
										// The lookup key repeats the CreateInstance naming with
										// the source's name, so only the source instance for the
										// same host is linked. For source "S", host "h1", type "t"
										// and no optional part, the key is "S.h1.t".
										StringBuffer	sLocalSequenceFullName = new StringBuffer( ( ( SequenceDefinition ) SourceVector.elementAt( j ) ).GetDefinitionName() );
										sLocalSequenceFullName.append( "." );
										sLocalSequenceFullName.append( ( ( Instance ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterHostName() );
										sLocalSequenceFullName.append( "." );
										sLocalSequenceFullName.append( ( ( Instance ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterHostType() );
										if ( ( ( Instance ) this._DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterOptional() != null )
										{
											sLocalSequenceFullName.append( "." );
											sLocalSequenceFullName.append( ( ( Instance ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterOptional() );
										}
										Instance sLocalSequence = null;
										Instance sLocalSequenceInstance = ( ( SequenceDefinition ) SourceVector.elementAt( j ) ).FindInstance( sLocalSequenceFullName.ToString() );
										sLocalSequence = sLocalSequenceInstance;
										// When the source has no instance for that host, or the
										// match is not a Sequence, no link is added and the loop
										// goes on.
										if ( sLocalSequenceInstance != null && sLocalSequence is Sequence )
										{
											// now we can update the Sequence.
											( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) sLocalSequence );
										}
									}
								}
								else if ( SourceVector.elementAt( j ) is SequenceRegionDefinition && ( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) ).GetRootSequenceRegionDefinition() == sRootSequenceRegionDefinition || sAttachedSequenceRegionDefinition == SourceVector.elementAt( j ) ) )
								{
									// leave protected level SequenceRegionDefinition.
									if ( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) ).GetVisibility() == 0 )
									{
										// A region source is local when it shares the root or is
										// the directly attached region itself; the key is built
										// the same way, and the match must be both a
										// SequenceRegion and a Sequence.
										StringBuffer	sLocalSequenceFullName = new StringBuffer( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) ).GetDefinitionName() );
										sLocalSequenceFullName.append( "." );
										sLocalSequenceFullName.append( ( ( Instance ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterHostName() );
										sLocalSequenceFullName.append( "." );
										sLocalSequenceFullName.append( ( ( Instance ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterHostType() );
										if ( ( ( Instance ) this._DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterOptional() != null )
										{
											sLocalSequenceFullName.append( "." );
											sLocalSequenceFullName.append( ( ( Instance ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).GetParameterOptional() );
										}
										Instance	sLocalSequenceRegion = null;
										Instance	sLocalSequenceRegionInstance = ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) ).FindInstance( sLocalSequenceFullName.ToString() );
										sLocalSequenceRegion = sLocalSequenceRegionInstance;
										if ( sLocalSequenceRegionInstance != null && sLocalSequenceRegion is SequenceRegion && sLocalSequenceRegion is Sequence )
										{
											// now we can update the Sequence.
											( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) sLocalSequenceRegionInstance );
										}
									}
								}
								else if ( SourceVector.elementAt( j ) is SequenceDefinition )
								{
									// the Sequence is a source to an SequenceDefinition (may happen for a Sequence in a remote region).
									// leave protected level SequenceDefinition.
									if ( ( ( SequenceDefinition ) SourceVector.elementAt( j ) ).GetVisibility() == 0 )
									{
										// A visible source definition outside the local scope
										// links this instance to every Sequence instance it has,
										// not just the one for the same host.
										for ( int k = 0; k <= ( ( SequenceDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.size() - 1; k++ )
										{
											if ( ( ( SequenceDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) is Sequence )
											{
												// now we can update the Sequence.
												( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) ( ( SequenceDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) );
											}
										}
									}
								}
								else if ( SourceVector.elementAt( j ) is SequenceRegionDefinition )
								{
									// the Sequence is a source to an SequenceRegionDefinition (may happen for a Sequence in a remote sequence region).
									// leave protected level SequenceRegionDefinition.
									if ( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) ).GetVisibility() == 0 )
									{
										// Same broad linking for a visible region definition
										// outside the local scope.
										for ( int k = 0; k <= ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.size() - 1; k++ )
										{
											if ( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) is Sequence )
											{
												// now we can update the Sequence.
												( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) );
											}
										}
									}
								}
								else if ( SourceVector.elementAt( j ) is Instance && SourceVector.elementAt( j ) is Sequence )
								{
									// the Sequence is a source to an Sequence (may happen for a protected Sequence).
									if ( ( ( Instance ) SourceVector.elementAt( j ) ).GetInstanceVisibility() == 0 )
									{
										( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) SourceVector.elementAt( j ) );
									}
								}
							}
						}
					}
				}
				else
				{
					// for each local Sequence
					for ( int i = 0; i <= this._DefinitionImplementation.InstanceVector.size() - 1; i++ )
					{
						// Without local scope, no host matching is done: each own Sequence
						// instance is linked to all instances of each visible source definition or
						// region, or directly to a visible Sequence source.
						if ( this._DefinitionImplementation.InstanceVector.elementAt( i ) is Sequence )
						{
							// for each source in the local scope
							for ( int j = 0; j <= SourceVector.size() - 1; j++ )
							{
								// the Sequence is a source to an SequenceDefinition (may happen for a Sequence in a remote region).
								if ( SourceVector.elementAt( j ) is SequenceDefinition )
								{
									// leave protected level SequenceDefinition.
									if ( ( ( SequenceDefinition ) SourceVector.elementAt( j ) ).GetVisibility() == 0 )
									{
										// All Sequence instances of the visible source definition
										// are added as sources of the current instance.
										for ( int k = 0; k <= ( ( SequenceDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.size() - 1; k++ )
										{
											if ( ( ( SequenceDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) is Sequence )
											{
												// now we can update the Sequence.
												( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) ( ( SequenceDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) );
											}
										}
									}
								}
								else if ( SourceVector.elementAt( j ) is SequenceRegionDefinition )
								{
									// the Sequence is a source to an SequenceRegionDefinition (may happen for a Sequence in a remote sequence region).
									// leave protected level SequenceRegionDefinition.
									if ( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) ).GetVisibility() == 0 )
									{
										// Same for each Sequence instance of a visible source
										// region definition.
										for ( int k = 0; k <= ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.size() - 1; k++ )
										{
											if ( ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) is Sequence )
											{
												// now we can update the Sequence.
												( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) ( ( SequenceRegionDefinition ) SourceVector.elementAt( j ) )._DefinitionImplementation.InstanceVector.elementAt( k ) );
											}
										}
									}
								}
								else if ( SourceVector.elementAt( j ) is Instance && SourceVector.elementAt( j ) is Sequence )
								{
									// the Sequence is a source to an Sequence (may happen for a protected Sequence).
									if ( ( ( Instance ) SourceVector.elementAt( j ) ).GetInstanceVisibility() == 0 )
									{
										( ( Sequence ) _DefinitionImplementation.InstanceVector.elementAt( i ) ).AddInstanceSourceSequence( ( Sequence ) SourceVector.elementAt( j ) );
									}
								}
							}
						}
					}
				}
			}
		}

		/********************************************************************************
		** Duplicate
		** Duplicate
		********************************************************************************/
		public override Sequence Duplicate( ReleaseSequence ioReleaseSequence )
		{
			// Returns null when the release already holds a sequence with this name, so repeated
			// duplication into one release creates no second copy.
			SequenceDefinition		newSequenceDefinition = null;
			if ( ioReleaseSequence.FindSequence( this._SequenceName.ToString() ) == null )
			{
				newSequenceDefinition = new SequenceDefinition( this._SequenceName.ToString() );
				// Only the local visibility is copied; the inherited part is worked out again from
				// whatever region the copy is attached to.
				newSequenceDefinition.SetLocalVisibility( GetLocalVisibility() );
				// The copy is added to the release before its commands are duplicated against the
				// same release.
				ioReleaseSequence.AddSequence( newSequenceDefinition );
				for ( int i = 0; i <= this.CommandVector.size() - 1; i++ )
				{
					if ( this.CommandVector.elementAt( i ) is CommandDefinition )
					{
						// Each CommandDefinition is duplicated into the same release; entries that
						// are not CommandDefinition are not copied.
						Command	commandDefinition = ( ( CommandDefinition ) ( object ) this.CommandVector.elementAt( i ) ).Duplicate( ioReleaseSequence );
						if ( commandDefinition != null )
							newSequenceDefinition.AddCommand( commandDefinition );
						else
						{
							// A single failed command duplication makes the whole copy fail: the
							// partly built definition is destroyed and null is returned.
							newSequenceDefinition.RequestDestruction();
							return null;
						}
					}
				}
			}
			// Sources are not copied here; DuplicateSource links them in a later pass by name.
			return newSequenceDefinition;
		}

		/********************************************************************************
		** DuplicateSource
		** DuplicateSource
		********************************************************************************/
		public override void DuplicateSource( ReleaseSequence ioReleaseSequence )
		{
			// The copy is found by name in the release. Without a prior Duplicate, nothing is
			// found and no links are added.
			Sequence	SequenceDefinition = ioReleaseSequence.FindSequence( this._SequenceName.ToString() );
			if ( SequenceDefinition != null && this.SourceVector.size() != 0 )
			{
				for ( int i = 0; i <= this.SourceVector.size() - 1; i++ )
				{
					// Each source is matched by sequence name within the release; sources with no
					// copy there are silently left out.
					Sequence	sourceSequenceDefinition = ioReleaseSequence.FindSequence( ( ( Sequence ) ( object ) this.SourceVector.elementAt( i ) ).GetSequenceName() );
					if ( sourceSequenceDefinition != null )
						SequenceDefinition.AddSourceSequence( sourceSequenceDefinition );
				}
			}
		}
	}
}
