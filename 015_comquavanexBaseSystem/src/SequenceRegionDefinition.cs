/*
 * A sequence region that also serves as a definition. Each Definition call is forwarded to a
 * SequenceRegionDefinitionImplementation created in the constructor, whose InstanceVector is read
 * here as the list of built instances. The writer methods add text lines to a java.util.Vector and
 * recurse only into children that are SequenceDefinition or SequenceRegionDefinition.
 * ComputeInstanceModel links each built region to source sequences, either by composing the
 * matching instance name on the same host or by linking every instance of a source. Duplicate
 * copies the definition tree into a ReleaseSequence, and DuplicateSource then rewires sources by
 * name lookup, so it only acts once the structure copy exists.
 */
namespace com.quavanex.Base.System {
    
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/Base/System/Definition;")]
    public class SequenceRegionDefinition : SequenceRegion, Definition {
        /// <summary>
        /// Delegate that carries the Definition behaviour. The code below also reads its
        /// InstanceVector directly. It is given this object, so it can reach the region's name,
        /// parent, release sequence and sub sequences.
        /// </summary>
        public SequenceRegionDefinitionImplementation _DefinitionImplementation;
        
        public SequenceRegionDefinition(string iSequenceName) : 
                base(iSequenceName) {
            this._DefinitionImplementation = null;
            // Any forwarding method reached before this line would find the delegate null.
            this._DefinitionImplementation = new SequenceRegionDefinitionImplementation(this);
        }
        
        /// <summary>
        /// Overrides the region's destruction so the delegate is destroyed as well, after the base
        /// part.
        /// </summary>
        public override void RequestDestruction() {
            base.RequestDestruction();
            this._DefinitionImplementation.RequestDestruction();
        }
        
        /// <summary>
        /// Effective visibility: the delegate returns the local value, except that a local 0 under
        /// a parent SequenceRegionDefinition takes the parent's effective value. For example, local
        /// 0 under a parent with local 2 gives 2.
        /// </summary>
        public virtual int GetVisibility() {
            return _DefinitionImplementation.GetVisibility();
        }
        
        /// <summary>
        /// Used by the visibility writer and by Duplicate, which copies it onto the new definition.
        /// </summary>
        public virtual int GetLocalVisibility() {
            return _DefinitionImplementation.GetLocalVisibility();
        }
        
        public virtual void SetLocalVisibility(int iLocalVisibility) {
            _DefinitionImplementation.SetLocalVisibility(iLocalVisibility);
        }
        
        /// <summary>
        /// The delegate returns this region's sequence name, which is also the first part of every
        /// instance name it builds.
        /// </summary>
        public virtual string GetDefinitionName() {
            return _DefinitionImplementation.GetDefinitionName();
        }
        
        /// <summary>
        /// The instance-list methods from here to FindInstance are plain forwards to the delegate.
        /// </summary>
        public virtual void AddInstance(Instance iSequenceRegion) {
            _DefinitionImplementation.AddInstance(iSequenceRegion);
        }
        
        public virtual void RemoveInstance(Instance iSequenceRegion) {
            _DefinitionImplementation.RemoveInstance(iSequenceRegion);
        }
        
        public virtual void DisconnectInstance(Instance iSequenceRegion) {
            _DefinitionImplementation.DisconnectInstance(iSequenceRegion);
        }
        
        public virtual void ConnectInstance(Instance iSequenceRegion) {
            _DefinitionImplementation.ConnectInstance(iSequenceRegion);
        }
        
        /// <summary>
        /// Looks up an instance by full name. For example, "R.h1.t" is the instance of region R on
        /// host h1 of type t with no optional part, as composed by CreateInstance.
        /// </summary>
        public virtual Instance FindInstance(string iInstanceName) {
            return _DefinitionImplementation.FindInstance(iInstanceName);
        }
        
        /// <summary>
        /// Returns null when an instance with the composed name already exists. Otherwise it builds
        /// a region with sub instances from each definition child.
        /// </summary>
        public virtual Instance CreateInstance(string iHostName, string iHostType, string iOptional) {
            return _DefinitionImplementation.CreateInstance(iHostName, iHostType, iOptional);
        }
        
        /// <summary>
        /// Destroys the instance whose name is composed from the same three parts; nothing happens
        /// if no such instance exists.
        /// </summary>
        public virtual void RemoveInstance(string iHostName, string iHostType, string iOptional) {
            _DefinitionImplementation.RemoveInstance(iHostName, iHostType, iOptional);
        }
        
        /// <summary>
        /// Runs the delegate's UpdateInstance on each existing instance, asking every definition
        /// child to create its instance on that host again.
        /// </summary>
        public virtual void UpdateInstances() {
            _DefinitionImplementation.UpdateInstances();
        }
        
        public virtual void UpdateInstance(Instance iInstance) {
            _DefinitionImplementation.UpdateInstance(iInstance);
        }
        
        public override void WriteInstanceModelToListOfString(java.util.Vector ioListOfString) {
        }
        
        /// <summary>
        /// Emits the definition tree as a header "Class:SeqReg:&lt;name&gt;", optionally followed
        /// by ":Source" and one ":"-separated entry per source. Then come a brace line, the
        /// children one level deeper, and a closing brace. Example at level 1 for region R with one
        /// source whose parameter is P: "   Class:SeqReg:R:Source:P", "      {", the children, "
        /// }".
        /// </summary>
        public override void WriteDefinitionToListOfString(java.util.Vector ioListOfString, int iLevel) {
            java.lang.StringBuffer indent = new java.lang.StringBuffer();
            java.lang.StringBuffer currentLine;
            // Three spaces per level; a level of 0 or less gives no indent.
            for (int i = 1; i <= iLevel; i++) {
                indent.append("   ");
            }
            currentLine = new java.lang.StringBuffer(indent.ToString());
            currentLine.append("Class:SeqReg:").append(this._SequenceName);
            if (SourceVector.size() != 0) {
                currentLine.append(":Source");
                for (int i = 0; i <= SourceVector.size() - 1; i++) {
                    // A source is shown by its instance parameter, or by its instance name when
                    // the parameter is null. Every source must be castable to Instance here.
                    string parameterHostType = ((Instance)SourceVector.elementAt(i)).GetInstanceParameter();
                    if (parameterHostType != null) {
                        currentLine.append(":").append(parameterHostType);
                    } else {
                        string instance = ((Sequence)SourceVector.elementAt(i)).GetInstanceName();
                        currentLine.append(":").append(instance);
                    }
                }
            }
            ioListOfString.addElement(currentLine.ToString());
            ioListOfString.addElement(new java.lang.StringBuffer().append(indent.ToString()).append("   {").ToString());
            // Only children that are SequenceDefinition or SequenceRegionDefinition are written,
            // in SubSequenceVector order; other sub sequences are skipped.
            for (int i = 0; i <= SubSequenceVector.size() - 1; i++) {
                if (SubSequenceVector.elementAt(i) is SequenceDefinition) {
                    ((SequenceDefinition)SubSequenceVector.elementAt(i)).WriteDefinitionToListOfString(ioListOfString, iLevel + 1);
                } else {
                    if (SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                        ((SequenceRegionDefinition)SubSequenceVector.elementAt(i)).WriteDefinitionToListOfString(ioListOfString, iLevel + 1);
                    }
                }
            }
            ioListOfString.addElement(new java.lang.StringBuffer().append(indent.ToString()).append("   }").ToString());
        }
        
        /// <summary>
        /// Emits lines for each built region instance whose parameter is not null, then writes the
        /// definition children after all of this definition's instances. Instances with a null
        /// parameter emit nothing.
        /// </summary>
        public override void WriteInstanceDefinitionToListOfString(java.util.Vector ioListOfString) {
            if (_DefinitionImplementation.InstanceVector.size() != 0) {
                java.lang.StringBuffer currentLine;
                currentLine = new java.lang.StringBuffer();
                for (int i = 0; i <= _DefinitionImplementation.InstanceVector.size() - 1; i++) {
                    // Entries that are not SequenceRegion are ignored; the cast to Instance below
                    // assumes each region entry implements it.
                    if (_DefinitionImplementation.InstanceVector.elementAt(i) is SequenceRegion) {
                        SequenceRegion sr = (SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i);
                        // The buffer is reused across instances, so it is cleared each time.
                        currentLine.setLength(0);
                        currentLine.append("SeqReg:");
                        string instanceParameter = ((Instance)sr).GetInstanceParameter();
                        if (instanceParameter != null) {
                            currentLine.append(instanceParameter);
                            // The bare line is emitted only when this definition is not nested
                            // under another Definition. Example with parameter P and source S: a
                            // top-level definition gives "SeqReg:P" and "SeqReg:P:Source:S". A
                            // nested one gives only the second line, and a nested instance without
                            // sources gives nothing.
                            if (AttachedSequenceRegion == null || !(AttachedSequenceRegion is Definition)) {
                                ioListOfString.addElement(currentLine.ToString());
                            }
                            if (sr.SourceVector.size() != 0) {
                                currentLine.append(":Source");
                                for (int j = 0; j <= sr.SourceVector.size() - 1; j++) {
                                    string parameterHostType = ((Instance)sr.SourceVector.elementAt(j)).GetInstanceParameter();
                                    if (parameterHostType != null) {
                                        currentLine.append(":").append(parameterHostType);
                                    } else {
                                        string instance = ((Instance)sr.SourceVector.elementAt(j)).GetInstanceName();
                                        currentLine.append(":").append(instance);
                                    }
                                }
                                ioListOfString.addElement(currentLine.ToString());
                            }
                        }
                    }
                }
            }
            // Children are visited even when this definition has no instances.
            for (int i = 0; i <= SubSequenceVector.size() - 1; i++) {
                if (SubSequenceVector.elementAt(i) is SequenceDefinition) {
                    ((SequenceDefinition)SubSequenceVector.elementAt(i)).WriteInstanceDefinitionToListOfString(ioListOfString);
                } else {
                    if (SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                        ((SequenceRegionDefinition)SubSequenceVector.elementAt(i)).WriteInstanceDefinitionToListOfString(ioListOfString);
                    }
                }
            }
        }
        
        /// <summary>
        /// A nonzero local visibility emits "!Class:SeqReg:&lt;name&gt;" and stops, so none of this
        /// definition's children are listed. With local visibility 0, nothing is written for this
        /// definition and the children are checked instead. The test uses the local value, not the
        /// inherited value from GetVisibility.
        /// </summary>
        public override void WriteVisibilityDefinitionToListOfString(java.util.Vector ioListOfString) {
            java.lang.StringBuffer currentLine;
            currentLine = new java.lang.StringBuffer();
            if (GetLocalVisibility() != 0) {
                currentLine.setLength(0);
                currentLine.append("!Class:SeqReg:").append(this._SequenceName);
                ioListOfString.addElement(currentLine.ToString());
            } else {
                for (int i = 0; i <= SubSequenceVector.size() - 1; i++) {
                    if (SubSequenceVector.elementAt(i) is SequenceDefinition) {
                        ((SequenceDefinition)SubSequenceVector.elementAt(i)).WriteVisibilityDefinitionToListOfString(ioListOfString);
                    } else {
                        if (SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                            ((SequenceRegionDefinition)SubSequenceVector.elementAt(i)).WriteVisibilityDefinitionToListOfString(ioListOfString);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Walks up AttachedSequenceRegion while each ancestor is a SequenceRegionDefinition and
        /// returns the last one reached, never this object itself. Example: C under B under A, with
        /// A's parent null, gives A for both C and B, and null for A. A parent that is not a
        /// SequenceRegionDefinition stops the walk.
        /// </summary>
        public virtual SequenceRegionDefinition GetRootSequenceRegionDefinition() {
            SequenceRegionDefinition res = null;
            for (SequenceRegion c = AttachedSequenceRegion; c != null && c is SequenceRegionDefinition; c=c.AttachedSequenceRegion) {
                res = (SequenceRegionDefinition)c;
            }
            return res;
        }
        
        /// <summary>
        /// Links each built region instance to source sequences, but only when effective visibility
        /// is 0 and there are sources. Nested and topmost definitions resolve sources differently.
        /// In both cases a source whose visibility is not 0 contributes nothing.
        /// </summary>
        public override void ComputeInstanceModel() {
            if (GetVisibility() == 0) {
                if (SourceVector.size() != 0) {
                    SequenceRegionDefinition seqRegDefRoot = GetRootSequenceRegionDefinition();
                    // Both values are non-null exactly when the parent is a
                    // SequenceRegionDefinition. So the first branch handles nested definitions and
                    // the else branch a definition with no definition parent.
                    SequenceRegionDefinition seqRegDefFather = !(AttachedSequenceRegion!=null && AttachedSequenceRegion is SequenceRegionDefinition) ? null : (SequenceRegionDefinition)AttachedSequenceRegion;

                    if (seqRegDefRoot != null && seqRegDefFather != null) {
                        // Nested case, per built instance and per source. A source definition
                        // under the same root is matched by name on the same host, and so is a
                        // source region definition that is the parent. Other definition sources
                        // contribute all their instances, and a plain instance source is linked
                        // directly if visible.
                        for (int i = 0; i <= _DefinitionImplementation.InstanceVector.size() - 1; i++) {
                            if (_DefinitionImplementation.InstanceVector.elementAt(i) is SequenceRegion && _DefinitionImplementation.InstanceVector.elementAt(i) is Instance) {
                                for (int j = 0; j <= SourceVector.size() - 1; j++) {
                                    if (SourceVector.elementAt(j) is SequenceDefinition && ((SequenceDefinition)SourceVector.elementAt(j)).GetRootSequenceRegionDefinition() == seqRegDefRoot) {
                                        if (((SequenceDefinition)SourceVector.elementAt(j)).GetVisibility() == 0) {
                                            // Follows the naming CreateInstance uses: source
                                            // definition name, host name, host type, then the
                                            // optional part if not null. Example: source S, host
                                            // h1, type t, optional null gives "S.h1.t", picking
                                            // the source's instance on the same host.
                                            java.lang.StringBuffer newSourceInstanceParameter = new java.lang.StringBuffer(((SequenceDefinition)SourceVector.elementAt(j)).GetDefinitionName());
                                            newSourceInstanceParameter.append(".");
                                            newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostName());
                                            newSourceInstanceParameter.append(".");
                                            newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostType());
                                            if (((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional() != null) {
                                                newSourceInstanceParameter.append(".");
                                                newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional());
                                            }
                                            Instance sourceInstance = null;
                                            // If the source has no instance of that name, this
                                            // pair gets no link; there is no fallback to linking
                                            // all instances.
                                            if ((sourceInstance = ((SequenceDefinition)SourceVector.elementAt(j)).FindInstance(newSourceInstanceParameter.ToString())) != null && sourceInstance is Sequence) {
                                                ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)sourceInstance);
                                            }
                                        }
                                    } else {
                                        if (SourceVector.elementAt(j) is SequenceRegionDefinition) {
                                            // A source region definition under the same root, or
                                            // the parent itself, is matched by host. If it is not
                                            // visible, nothing is linked.
                                            if (((SequenceRegionDefinition)SourceVector.elementAt(j)).GetRootSequenceRegionDefinition() == seqRegDefRoot || seqRegDefFather == SourceVector.elementAt(j)) {
                                                if (((SequenceRegionDefinition)SourceVector.elementAt(j)).GetVisibility() == 0) {
                                                    java.lang.StringBuffer newSourceInstanceParameter = new java.lang.StringBuffer(((SequenceRegionDefinition)SourceVector.elementAt(j)).GetDefinitionName());
                                                    newSourceInstanceParameter.append(".");
                                                    newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostName());
                                                    newSourceInstanceParameter.append(".");
                                                    newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostType());
                                                    if (((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional() != null) {
                                                        newSourceInstanceParameter.append(".");
                                                        newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional());
                                                    }
                                                    Instance sourceInstance = null;
                                                    if ((sourceInstance = ((SequenceRegionDefinition)SourceVector.elementAt(j)).FindInstance(newSourceInstanceParameter.ToString())) != null && sourceInstance is SequenceRegion && sourceInstance is Sequence) {
                                                        ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)sourceInstance);
                                                    }
                                                }
                                                // Skips the fallback below, so a same-root or parent
                                                // region source is never linked through all its
                                                // instances.
                                                continue;
                                            }
                                        }
                                        
                                        // Reached only for sources outside the same root,
                                        // including region sources that are not the parent. A
                                        // visible definition contributes every Sequence in its
                                        // instance list, regardless of host.
                                        if (SourceVector.elementAt(j) is SequenceDefinition) {
                                            if (((SequenceDefinition)SourceVector.elementAt(j)).GetVisibility() == 0) {
                                                // Reads the source's delegate list directly. For
                                                // example, a source with instances on hosts h1 and
                                                // h2 links both to each built instance.
                                                for (int k = 0; k <= ((SequenceDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.size() - 1; k++) {
                                                    if (((SequenceDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k) is Sequence) {
                                                        ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)((SequenceDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k));
                                                    }
                                                }
                                            }
                                        } else {
                                            if (SourceVector.elementAt(j) is SequenceRegionDefinition) {
                                                if (((SequenceRegionDefinition)SourceVector.elementAt(j)).GetVisibility() == 0) {
                                                    for (int k = 0; k <= ((SequenceRegionDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.size() - 1; k++) {
                                                        if (((SequenceRegionDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k) is Sequence) {
                                                            ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)((SequenceRegionDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k));
                                                        }
                                                    }
                                                }
                                            } else if (SourceVector.elementAt(j) is Sequence && SourceVector.elementAt(j) is Instance) {
                                                // A source that is itself an instance is linked only
                                                // when its instance visibility is 0.
                                                if (((Instance)SourceVector.elementAt(j)).GetInstanceVisibility() == 0) {
                                                    ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)SourceVector.elementAt(j));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        // Topmost case: a source is matched by host only when its root is this
                        // definition, that is, it sits inside this tree. Visible sources from
                        // elsewhere contribute all their Sequence instances.
                        for (int i = 0; i <= _DefinitionImplementation.InstanceVector.size() - 1; i++) {
                            if (_DefinitionImplementation.InstanceVector.elementAt(i) is SequenceRegion && _DefinitionImplementation.InstanceVector.elementAt(i) is Instance) {
                                for (int j = 0; j <= SourceVector.size() - 1; j++) {
                                    if (SourceVector.elementAt(j) is SequenceDefinition) {
                                        if (((SequenceDefinition)SourceVector.elementAt(j)).GetVisibility() == 0) {
                                            // Source inside this definition's tree: link only its
                                            // instance on the same host, found by composed name.
                                            if (((SequenceDefinition)SourceVector.elementAt(j)).GetRootSequenceRegionDefinition() == this) {
                                                java.lang.StringBuffer newSourceInstanceParameter = new java.lang.StringBuffer(((SequenceDefinition)SourceVector.elementAt(j)).GetDefinitionName());
                                                newSourceInstanceParameter.append(".");
                                                newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostName());
                                                newSourceInstanceParameter.append(".");
                                                newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostType());
                                                if (((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional() != null) {
                                                    newSourceInstanceParameter.append(".");
                                                    newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional());
                                                }
                                                Instance sourceInstance = null;
                                                if ((sourceInstance = ((SequenceDefinition)SourceVector.elementAt(j)).FindInstance(newSourceInstanceParameter.ToString())) != null && sourceInstance is Sequence) {
                                                    ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)sourceInstance);
                                                }
                                            } else {
                                                // Source outside this tree: every Sequence entry of
                                                // its instance list is linked to the current built
                                                // instance.
                                                for (int k = 0; k <= ((SequenceDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.size() - 1; k++) {
                                                    if (((SequenceDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k) is Sequence) {
                                                        ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)((SequenceDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k));
                                                    }
                                                }
                                            }
                                        }
                                    } else {
                                        if (SourceVector.elementAt(j) is SequenceRegionDefinition) {
                                            if (((SequenceRegionDefinition)SourceVector.elementAt(j)).GetVisibility() == 0) {
                                                // Same split for region sources: inside this tree by
                                                // composed name, outside by linking all their
                                                // Sequence instances.
                                                if (((SequenceRegionDefinition)SourceVector.elementAt(j)).GetRootSequenceRegionDefinition() == this) {
                                                    java.lang.StringBuffer newSourceInstanceParameter = new java.lang.StringBuffer(((SequenceRegionDefinition)SourceVector.elementAt(j)).GetDefinitionName());
                                                    newSourceInstanceParameter.append(".");
                                                    newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostName());
                                                    newSourceInstanceParameter.append(".");
                                                    newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterHostType());
                                                    if (((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional() != null) {
                                                        newSourceInstanceParameter.append(".");
                                                        newSourceInstanceParameter.append(((Instance)_DefinitionImplementation.InstanceVector.elementAt(i)).GetParameterOptional());
                                                    }
                                                    Instance sourceInstance = null;
                                                    // A region source must return an instance that is
                                                    // both SequenceRegion and Sequence to be linked.
                                                    if ((sourceInstance = ((SequenceRegionDefinition)SourceVector.elementAt(j)).FindInstance(newSourceInstanceParameter.ToString())) != null && sourceInstance is SequenceRegion && sourceInstance is Sequence) {
                                                        ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)sourceInstance);
                                                    }
                                                } else {
                                                    for (int k = 0; k <= ((SequenceRegionDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.size() - 1; k++) {
                                                        if (((SequenceRegionDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k) is Sequence) {
                                                            ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)((SequenceRegionDefinition)SourceVector.elementAt(j))._DefinitionImplementation.InstanceVector.elementAt(k));
                                                        }
                                                    }
                                                }
                                            }
                                        } else if (SourceVector.elementAt(j) is Sequence && SourceVector.elementAt(j) is Instance) {
                                            // A plain instance source is linked directly when its
                                            // instance visibility is 0, as in the nested case.
                                            if (((Instance)SourceVector.elementAt(j)).GetInstanceVisibility() == 0) {
                                                ((SequenceRegion)_DefinitionImplementation.InstanceVector.elementAt(i)).AddInstanceSourceSequence((Sequence)SourceVector.elementAt(j));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies this definition's name, local visibility and definition children into the release
        /// sequence; sources and built instances are not copied. Returns null when a sequence of
        /// this name is already there.
        /// </summary>
        public override Sequence Duplicate(ReleaseSequence ioReleaseSequence) {
            SequenceRegionDefinition duplicatedSeqReg = null;
            // The name check applies to every descendant too: a child whose name is already
            // present returns null, which aborts its parent and, in turn, every ancestor.
            if (ioReleaseSequence.FindSequence(_SequenceName.ToString()) == null) {
                duplicatedSeqReg = new SequenceRegionDefinition(_SequenceName.ToString());
                duplicatedSeqReg.SetLocalVisibility(GetLocalVisibility());
                // Registered before the children are copied, so a descendant with the same name as
                // this definition finds it and aborts the copy.
                ioReleaseSequence.AddSequence(duplicatedSeqReg);
                for (int i = 0; i <= SubSequenceVector.size() - 1; i++) {
                    Sequence subSeq = null;
                    if (SubSequenceVector.elementAt(i) is SequenceDefinition) {
                        subSeq = ((SequenceDefinition)SubSequenceVector.elementAt(i)).Duplicate(ioReleaseSequence);
                    } else {
                        if (SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                            subSeq = ((SequenceRegionDefinition)SubSequenceVector.elementAt(i)).Duplicate(ioReleaseSequence);
                        } else {
                            // Children that are not definitions are left out of the copy.
                            continue;
                        }
                    }
                    if (subSeq != null) {
                        duplicatedSeqReg.AddSubSequence(subSeq);
                    } else {
                        // A child that is not a definition is skipped; a definition child that
                        // yields a null copy aborts the whole duplication.
                        duplicatedSeqReg.RequestDestruction();
                        return null;
                    }
                }
            }
            return duplicatedSeqReg;
        }
        
        /// <summary>
        /// Second pass after Duplicate: finds this definition's copy by name, gives it the release
        /// sequence's sequences named like its sources, then recurses into definition children. If
        /// no copy exists, nothing happens, including for the children.
        /// </summary>
        public override void DuplicateSource(ReleaseSequence ioReleaseSequence) {
            Sequence aDuplicatedSeqReg = ioReleaseSequence.FindSequence(_SequenceName.ToString());
            if (aDuplicatedSeqReg != null) {
                if (SourceVector.size() != 0) {
                    for (int i = 0; i <= SourceVector.size() - 1; i++) {
                        // Each source must be a Sequence. Sources with no same-named sequence in
                        // the release sequence are dropped. Example: with sources A and B and only
                        // A present, the copy gets one source, the sequence named A.
                        Sequence sourceSequence = ioReleaseSequence.FindSequence(((Sequence)SourceVector.elementAt(i)).GetSequenceName());
                        if (sourceSequence != null) {
                            aDuplicatedSeqReg.AddSourceSequence(sourceSequence);
                        }
                    }
                }
                for (int i = 0; i <= SubSequenceVector.size() - 1; i++) {
                    if (SubSequenceVector.elementAt(i) is SequenceDefinition) {
                        ((SequenceDefinition)SubSequenceVector.elementAt(i)).DuplicateSource(ioReleaseSequence);
                    } else {
                        if (SubSequenceVector.elementAt(i) is SequenceRegionDefinition) {
                            ((SequenceRegionDefinition)SubSequenceVector.elementAt(i)).DuplicateSource(ioReleaseSequence);
                        }
                    }
                }
            }
        }
    }
}
