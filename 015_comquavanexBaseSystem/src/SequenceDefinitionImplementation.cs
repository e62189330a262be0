/*
 * Supplies the definition-side behaviour of a SequenceDefinition through a back-reference to it:
 * its name, inherited visibility, and the creation, removal and update of its Sequence instances.
 * Instances are stored and found through the DefinitionImplementation base, keyed by the full name
 * "<definition>.<host>.<type>", with ".<optional>" appended when that part is non-null. Creating
 * or updating an instance asks each CommandDefinition of the owning sequence for a command
 * instance with the same host parameters.
 */
using com.ms.vjsharp.cor;
using java.lang;
using java.util;

namespace com.quavanex.Base.System
{
	public class SequenceDefinitionImplementation : DefinitionImplementation, Definition
	{
		/********************************************************************************
		** SequenceDefinitionImplementation
		** SequenceDefinitionImplementation
		********************************************************************************/
		[JavaFlags(0)]
		public SequenceDefinitionImplementation(SequenceDefinition iSequenceDefinition) : base(iSequenceDefinition)
		{
			_SequenceDefinition = null;
			// Back-reference to the owning definition; every method here reads its name, attached
			// region or command list through it.
			_SequenceDefinition = iSequenceDefinition;
		}

		[JavaFlags(4)]
		public SequenceDefinition		_SequenceDefinition;

		/********************************************************************************
		** GetDefinitionName
		** GetDefinitionName
		********************************************************************************/
		public virtual string GetDefinitionName()
		{
			// The definition name equals the owning sequence's name.
			return _SequenceDefinition.GetSequenceName();
		}

		/********************************************************************************
		** GetVisibility
		** GetVisibility
		********************************************************************************/
		public virtual int GetVisibility()
		{
			// A local visibility of 0 inherits from an attached SequenceRegionDefinition. With
			// local 0 and region visibility 2 the result is 2; with local 1 the result is 1
			// whatever the region holds.
			if ( _LocalVisibility == 0 && _SequenceDefinition.AttachedSequenceRegion != null && _SequenceDefinition.AttachedSequenceRegion is SequenceRegionDefinition )
				return ( ( ( SequenceRegionDefinition ) ( object ) this._SequenceDefinition.AttachedSequenceRegion ).GetVisibility() );
			else
				return this._LocalVisibility;
		}

		/********************************************************************************
		** CreateInstance
		** CreateInstance
		********************************************************************************/
		public virtual Instance CreateInstance( string iHostName, string iHostType, string iOptional )
		{
			// Create instance name. The new instance has the same name the definition has.
			StringBuffer		SequenceFullName = new StringBuffer( _SequenceDefinition.GetSequenceName() );
			// Full name example: definition "Seq1", host "hostA", type "typeB" and optional "opt"
			// give "Seq1.hostA.typeB.opt"; a null optional leaves off the last part.
			SequenceFullName.append( "." ).append( iHostName ).append( "." ).append( iHostType );
			if ( iOptional != null )
				SequenceFullName.append( "." ).append( iOptional );
			// Look for the same
			if ( FindInstance( SequenceFullName.ToString() ) == null )
			{
				// Create Sequence and add it in the table
				Sequence	SequenceInstance = new Sequence( SequenceFullName.ToString() );
				// The instance is registered first, then given its host parameters, release and
				// commands.
				AddInstance( SequenceInstance );
				( ( Instance ) SequenceInstance ).SetParameter( iHostName, iHostType, iOptional );
				// Release is given.
				if ( this._SequenceDefinition.AttachedReleaseSequence != null )
					SequenceInstance.SetReleaseSequence( this._SequenceDefinition.AttachedReleaseSequence );
				// Create command instance
				for ( int i = 0; i <= this._SequenceDefinition.CommandVector.size() - 1; i++ )
				{
					// Commands whose CreateInstance returns null or something that is not a
					// Command are skipped; the sequence instance is still returned.
					if ( this._SequenceDefinition.CommandVector.elementAt( i ) is CommandDefinition )
					{
						Instance	commandInstance = ( ( CommandDefinition ) ( object ) this._SequenceDefinition.CommandVector.elementAt( i ) ).CreateInstance( iHostName, iHostType, iOptional );
						if ( commandInstance != null && commandInstance is Command )
							SequenceInstance.AddCommand( ( Command ) commandInstance );
					}
				}
				return SequenceInstance;
			}
			// Null signals that an instance with this full name already existed.
			return null;
		}

		/********************************************************************************
		** RemoveInstance
		** RemoveInstance
		********************************************************************************/
		public virtual void RemoveInstance( string iHostName, string iHostType, string iOptional )
		{
			StringBuffer	sSequenceFullName = new StringBuffer( _SequenceDefinition.GetSequenceName() );
			// Uses the same naming rule as CreateInstance, so only an instance created with
			// identical host parameters is removed.
			sSequenceFullName.append( "." ).append( iHostName ).append( "." ).append( iHostType );
			if ( iOptional != null )
				sSequenceFullName.append( "." ).append( iOptional );
			Instance	sInstance = null;
			if ( ( sInstance = FindInstance( sSequenceFullName.ToString() ) ) != null )
				sInstance.RequestDestruction();
		}

		/********************************************************************************
		** UpdateInstances
		** UpdateInstances
		********************************************************************************/
		public virtual void UpdateInstances()
		{
			// Each registered instance is updated in turn.
			for ( int i = 0; i <= this.InstanceVector.size() - 1; i++ )
			{
				UpdateInstance( ( Instance ) ( object ) this.InstanceVector.elementAt( i ) );
			}
		}

		/********************************************************************************
		** UpdateInstance
		** UpdateInstance
		********************************************************************************/
		public virtual void UpdateInstance( Instance iInstance )
		{
			// Only instances registered under their own name here, and that are Sequences, are
			// updated. Every non-null Command returned for their stored host parameters is added
			// to them.
			if ( iInstance != null && FindInstance( iInstance.GetInstanceName() ) != null && iInstance is Sequence )
			{
				Sequence	sSequenceInstance = ( Sequence ) iInstance;
				// Create command instance
				for ( int i = 0; i <= this._SequenceDefinition.CommandVector.size() - 1; i++ )
				{
					if ( this._SequenceDefinition.CommandVector.elementAt( i ) is CommandDefinition )
					{
						Instance	commandInstance = ( ( CommandDefinition ) ( object ) this._SequenceDefinition.CommandVector.elementAt( i ) ).CreateInstance( ( ( Instance ) sSequenceInstance ).GetParameterHostName(), ( ( Instance ) sSequenceInstance ).GetParameterHostType(), ( ( Instance ) sSequenceInstance ).GetParameterOptional() );
						if ( commandInstance != null && commandInstance is Command )
							sSequenceInstance.AddCommand( ( Command ) commandInstance );
					}
				}
			}
		}
	}
}
