/*
 * Supplies the instance-side behaviour of a Sequence by keeping that Sequence and reporting its
 * name as the instance name. For instances built by
 * SequenceDefinitionImplementation.CreateInstance, that name is the full dotted name
 * "<definition>.<host>.<type>[.<optional>]".
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.Base.System
{
	public class SequenceInstanceImplementation : InstanceImplementation, Instance
	{
		/********************************************************************************
		** SequenceInstanceImplementation
		** SequenceInstanceImplementation
		********************************************************************************/
		[JavaFlags(0)]
		public SequenceInstanceImplementation(Sequence iSequence) : base(iSequence)
		{
			_Sequence = null;
			// Back-reference to the Sequence this implementation serves.
			_Sequence = iSequence;
		}

		[JavaFlags(4)]
		public Sequence			_Sequence;

		/********************************************************************************
		** GetInstanceName
		** GetInstanceName
		********************************************************************************/
		public virtual string GetInstanceName()
		{
			// The instance name is the sequence's own name, so FindInstance lookups match on the
			// name the Sequence was constructed with.
			return _Sequence.GetSequenceName();
		}

	}
}
