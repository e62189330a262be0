/*
 * Carries an integer index together with the event source, plus a stopped flag that starts false.
 * stop() sets the flag and no member resets it, so isStopped stays true for the rest of the
 * event's life.
 */
using System;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist.events {
  public class RecordChangeEvent : java.util.EventObject {
    #region Field Members

    /// <summary>
    /// Stored exactly as given; no range check is made.
    /// </summary>
    Int32 /*int*/ index;
    Boolean /*bool*/ stopped;

    #endregion

    #region Implementation

    public RecordChangeEvent(Object source, Int32 /*int*/ index) : base(source) {
      stopped = false;
      this.index = index;
    }

    public virtual void @stop() {
      stopped = true;
    }

    public virtual Boolean /*bool*/ isStopped() {
      return stopped;
    }

    public virtual Int32 /*int*/ getIndex() {
      return index;
    }

    #endregion

    #region VJ# GENERATED CODE
    [vjco::JavaFlags(4227077), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override Object MemberwiseClone() {
      // Automatically generated.
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }
    #endregion
  }
}
