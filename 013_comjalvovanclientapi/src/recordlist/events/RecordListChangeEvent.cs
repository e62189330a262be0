/*
 * Carries the added or removed record together with its source and a stopped flag. The record may
 * be null: RecordList passes null through when the incoming event has no record.
 */
using System;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist.events {
  public class RecordListChangeEvent : java.util.EventObject {
    #region Field Members

    Object recordChanged;
    /// <summary>
    /// Starts false, and stop() is the only member that changes it; once set it stays set.
    /// </summary>
    Boolean /*bool*/ stopped;

    #endregion

    #region Implementation

    public RecordListChangeEvent(Object source, Object recordChanged) : base(source) {
      stopped = false;
      this.recordChanged = recordChanged;
    }

    public virtual void @stop() {
      stopped = true;
    }

    public virtual Boolean /*bool*/ isStopped() {
      return stopped;
    }

    public virtual Object getRecordChanged() {
      return recordChanged;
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
