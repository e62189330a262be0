/*
 * Works like the list change event but also carries an integer index. The record may be null, as
 * RecordList sends when the incoming notice has none. The stopped flag starts false, and once
 * stop() sets it nothing clears it.
 */
using System;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist.events {
  public class RecordListValueChangeEvent : java.util.EventObject {
    #region Field Members

    Object recordChanged;
    /// <summary>
    /// Kept exactly as given, without any range check.
    /// </summary>
    Int32 /*int*/ index;
    Boolean /*bool*/ stopped;

    #endregion

    #region Implementation

    public RecordListValueChangeEvent(Object source, Object recordChanged, Int32 /*int*/ index) : base(source) {
      stopped = false;
      this.recordChanged = recordChanged;
      this.index = index;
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
