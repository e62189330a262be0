/*
 * Supplies the Definition behaviour for one SequenceRegionDefinition, reading its name, parent,
 * release sequence and sub sequences through the back reference set in the constructor. The
 * instance list, AddInstance, FindInstance and _LocalVisibility are inherited from
 * DefinitionImplementation. Instances are named "<region name>.<host>.<type>", with ".<optional>"
 * appended when the optional part is not null. CreateInstance, RemoveInstance and UpdateInstance
 * all compose or look up that one name per host triple. CreateInstance builds a SequenceRegion and
 * nests an instance from each definition child on the same host, and UpdateInstance repeats that
 * child step for an existing instance.
 */
namespace com.quavanex.Base.System {
    
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/Base/System/Definition;")]
    public class SequenceRegionDefinitionImplementation : DefinitionImplementation, Definition {
        /// <summary>
        /// Back reference to the owning region, read by every method here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public SequenceRegionDefinition _SequenceRegionDefinition;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public SequenceRegionDefinitionImplementation(SequenceRegionDefinition iSequenceRegionDefinition) : 
                base(iSequenceRegionDefinition) {
            this._SequenceRegionDefinition = null;
            this._SequenceRegionDefinition = iSequenceRegionDefinition;
        }
        
        /// <summary>
        /// The owner's sequence name, which is also the first part of every instance name built
        /// below.
        /// </summary>
        public virtual string GetDefinitionName() {
            return _SequenceRegionDefinition.GetSequenceName();
        }
        
        /// <summary>
        /// A local value of 0 means inherit: the owner's parent definition is asked, recursively,
        /// until a nonzero local value or a parent that is not a SequenceRegionDefinition. Example:
        /// local 0, parent 0, grandparent 3 gives 3; with no such ancestor the result is 0.
        /// </summary>
        public virtual int GetVisibility() {
            if (_LocalVisibility == 0 && _SequenceRegionDefinition.AttachedSequenceRegion != null && _SequenceRegionDefinition.AttachedSequenceRegion is SequenceRegionDefinition) {
                return ((SequenceRegionDefinition)_SequenceRegionDefinition.AttachedSequenceRegion).GetVisibility();
            }
            return _LocalVisibility;
        }
        
        /// <summary>
        /// Example: region R, host h1, type t gives "R.h1.t", and optional x gives "R.h1.t.x". A
        /// second call for the same triple returns null rather than the existing instance.
        /// </summary>
        public virtual Instance CreateInstance(string iHostName, string iHostType, string iOptional) {
            java.lang.StringBuffer newSeqRegInstanceName = new java.lang.StringBuffer(_SequenceRegionDefinition.GetSequenceName());
            newSeqRegInstanceName.append(".").append(iHostName).append(".").append(iHostType);
            if (iOptional != null) {
                newSeqRegInstanceName.append(".").append(iOptional);
            }
            if (FindInstance(newSeqRegInstanceName.ToString()) == null) {
                SequenceRegion newSeqReg = new SequenceRegion(newSeqRegInstanceName.ToString());
                AddInstance(newSeqReg);
                ((Instance)newSeqReg).SetParameter(iHostName, iHostType, iOptional);
                // The new region joins the owner's release sequence only when the owner has one.
                if (_SequenceRegionDefinition.AttachedReleaseSequence != null) {
                    newSeqReg.SetReleaseSequence(_SequenceRegionDefinition.AttachedReleaseSequence);
                }
                // Each definition child creates its own instance on the same host. A
                // SequenceDefinition child's result must be a Sequence and a region child's a
                // SequenceRegion; a null result, such as from a region child that already has that
                // name, is skipped.
                for (int i = 0; i <= _SequenceRegionDefinition.SubSequenceVector.size() - 1; i++) {
                    com.quavanex.Base.System.Instance subSeqInstance;
                    if (_SequenceRegionDefinition.SubSequenceVector.elementAt(i) is SequenceDefinition) {
                        subSeqInstance = ((SequenceDefinition)_SequenceRegionDefinition.SubSequenceVector.elementAt(i)).CreateInstance(iHostName, iHostType, iOptional);
                        if (subSeqInstance != null && subSeqInstance is Sequence) {
                            newSeqReg.AddSubSequence((Sequence)subSeqInstance);
                        }
                    } else {
                        if (_SequenceRegionDefinition.SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                            subSeqInstance = ((SequenceRegionDefinition)_SequenceRegionDefinition.SubSequenceVector.elementAt(i)).CreateInstance(iHostName, iHostType, iOptional);
                            if (subSeqInstance != null && subSeqInstance is SequenceRegion) {
                                newSeqReg.AddSubSequence((Sequence)subSeqInstance);
                            }
                        }
                    }
                }
                return newSeqReg;
            }
            return null;
        }
        
        /// <summary>
        /// Composes the same name as CreateInstance and destroys the matching instance; an unknown
        /// triple does nothing.
        /// </summary>
        public virtual void RemoveInstance(string iHostName, string iHostType, string iOptional) {
            java.lang.StringBuffer newSeqRegInstanceName = new java.lang.StringBuffer(_SequenceRegionDefinition.GetSequenceName());
            newSeqRegInstanceName.append(".").append(iHostName).append(".").append(iHostType);
            if (iOptional != null) {
                newSeqRegInstanceName.append(".").append(iOptional);
            }
            Instance instanceToRemove = null;
            if ((instanceToRemove = FindInstance(newSeqRegInstanceName.ToString())) != null) {
                instanceToRemove.RequestDestruction();
            }
        }
        
        public virtual void UpdateInstances() {
            for (int i = 0; i <= InstanceVector.size() - 1; i++) {
                UpdateInstance((com.quavanex.Base.System.Instance)InstanceVector.elementAt(i));
            }
        }
        
        /// <summary>
        /// Re-asks each definition child to create its instance from this instance's stored host
        /// parameters. A region child that already holds an instance for that host returns null, so
        /// only missing sub instances are added.
        /// </summary>
        public virtual void UpdateInstance(Instance iInstance) {
            if (iInstance != null) {
                // Only an instance whose name is found in this definition and that is a
                // SequenceRegion is updated; null and anything else are ignored.
                if (FindInstance(iInstance.GetInstanceName()) != null && iInstance is SequenceRegion) {
                    SequenceRegion updatedInst = (SequenceRegion)iInstance;
                    for (int i = 0; i <= _SequenceRegionDefinition.SubSequenceVector.size() - 1; i++) {
                        com.quavanex.Base.System.Instance subSeqInstance;
                        if (_SequenceRegionDefinition.SubSequenceVector.elementAt(i) is SequenceDefinition) {
                            subSeqInstance = ((SequenceDefinition)_SequenceRegionDefinition.SubSequenceVector.elementAt(i)).CreateInstance(((Instance)updatedInst).GetParameterHostName(), ((Instance)updatedInst).GetParameterHostType(), ((Instance)updatedInst).GetParameterOptional());
                            if (subSeqInstance != null && subSeqInstance is Sequence) {
                                updatedInst.AddSubSequence((Sequence)subSeqInstance);
                            }
                        } else {
                            if (_SequenceRegionDefinition.SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                                subSeqInstance = ((SequenceRegionDefinition)_SequenceRegionDefinition.SubSequenceVector.elementAt(i)).CreateInstance(((Instance)updatedInst).GetParameterHostName(), ((Instance)updatedInst).GetParameterHostType(), ((Instance)updatedInst).GetParameterOptional());
                                if (subSeqInstance != null && subSeqInstance is SequenceRegion) {
                                    updatedInst.AddSubSequence((Sequence)subSeqInstance);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

}
