/*
 * Carries the changed column together with the event source, plus a stopped flag that starts false
 * and is set by stop(). No member clears the flag, so once stopped the event stays stopped.
 */
using System;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist.events {
  public class ColumnsChangeEvent : java.util.EventObject {
    #region Field Members

    /// <summary>
    /// Typed as Object, so a receiver casts it to whatever column type the sender passed.
    /// </summary>
    Object columnChanged;
    Boolean /*bool*/ stopped;

    #endregion

    #region Implementation

    public ColumnsChangeEvent(Object source, Object columnChanged) : base(source) {
      stopped = false;
      this.columnChanged = columnChanged;
    }

    public virtual void @stop() {
      stopped = true;
    }

    public virtual Boolean /*bool*/ isStopped() {
      return stopped;
    }

    public virtual Object getColumnChanged() {
      return columnChanged;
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
