using System;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist
{
	/// <summary>
	/// Provide factory methods for creating new records.
	/// </summary>
	public sealed class RecordsFactory {
    #region Field Members

    /// <summary>
    /// The singleton instance.
    /// </summary>
    static RecordsFactory recordsFactory;

    #endregion

    #region Constructors

    /// <summary>
    /// Private constructor, does nothing.
    /// </summary>
    RecordsFactory() {}

    #endregion

    #region Implementation

    /// <summary>
    /// Create a new record list without given columns and add one empty record.
    /// </summary>
    public IMutableRecord createMutableRecord() {
      // A null column set means the list is built with its default constructor.
      return createMutableRecord(null);
    }


    /// <summary>
    /// Create a new record list with the given columns and add one empty record.
    /// This method creates both the record list and the record; those can be
    /// achieved by invoke(ing) MutableRecordList.addRecord() as well.
    /// @see MutableRecordList#addRecord()
    /// </summary>
    public IMutableRecord createMutableRecord(IMutableColumns columns) {
      IMutableRecordList mutableRecordList;
      if (columns == null)
        mutableRecordList = new MutableRecordList();
      else
        mutableRecordList = new MutableRecordList(columns);

      // The returned record belongs to a new list that holds just this one record.
      return mutableRecordList.addRecord();
    }


    /// <summary>
    /// Return a singleton instance of RecordsFactory.
    /// </summary>
    public static RecordsFactory getInstance() {
      // Lazy creation with no locking. Two threads calling this at once may each build an
      // instance.
      if (recordsFactory == null)
        recordsFactory = new RecordsFactory();

      return recordsFactory;
    }
    #endregion

    #region VJ# GENERATED CODE
    [vjco::JavaFlags(0x408005), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public Object MemberwiseClone() {
      // Automatically generated.
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [vjco::JavaFlags(0x408001)]
    public override String ToString() {
      // Automatically generated.
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
    #endregion
  }
}
