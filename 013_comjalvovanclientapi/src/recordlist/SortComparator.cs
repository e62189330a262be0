using System;
using vjco = com.ms.vjsharp.cor;
using com.jalvovan.client.api.recordlist;
using System.Collections;
using vjutl = com.ms.vjsharp.util;

namespace com.jalvovan.client.api.recordlist {
  /// <summary>
  /// Compares row positions, given as Integer, inside a snapshot of the list taken at construction.
  /// It compares them column by column using the sort indexes.
  /// </summary>
  [vjco::JavaInterfaces("1;java/util/Comparator;")]
  public class SortComparator : java.util.Comparator {

    public const sbyte ASCENDING = 1;
    public const sbyte DESCENDING = -1;

    #region Field Members

    private int[] indexes;
    private java.util.List records;
    private sbyte[] sortDirections;
    private IMutableColumns columns;

    #endregion

    #region Implementation

    public SortComparator(IMutableRecordList recordList, int[] indexes, sbyte[] sortDirections) {
      this.indexes = indexes;
      // The snapshot is copied once, so changes made to the list afterwards are not seen by
      // compare.
      this.records = new java.util.ArrayList(recordList.size());
      int i = 0;
      java.util.Iterator iter = recordList.getFilteredIterator(null, true);
      while (iter.hasNext()) {

        this.records.add(iter.next());
      }
      columns = recordList.getColumns();
      // When fewer directions than indexes are given, the last direction is repeated. Example:
      // indexes {0,2,5} and directions {-1} give {-1,-1,-1}. An empty array gives all ASCENDING.
      if (sortDirections.Length == indexes.Length) {
        this.sortDirections = sortDirections;
      } else {
        this.sortDirections = new sbyte[indexes.Length];
        sbyte lastSortDir = ASCENDING;
        int n = sortDirections.Length;
        for (i = 0; i < indexes.Length; i++) {
          if (i < n)
            lastSortDir = sortDirections[i];
          this.sortDirections[i] = lastSortDir;
        }
      }
    }

    public virtual int compare(Object o1, Object o2) {
      java.lang.Integer index1 = (java.lang.Integer)o1, index2 = (java.lang.Integer)o2;
      // The objects being compared are positions in the snapshot, not records. A position out of
      // range throws.
      IMutableRecord record1 = (IMutableRecord)records.get(index1.intValue()), record2 = (IMutableRecord)records.get(index2.intValue());
      IMutableColumnsManager columnsManager = (IMutableColumnsManager)this.columns;

      // compare each criteria separately
      Int32 cmp = 0;
      for (int i = 0; i < indexes.Length; i++) {
        // A null record1 sorts after any record that is not null. This does not depend on sort
        // direction and ends the comparison.
        if (record1 == null) {
          if (record2 == null)
            cmp = 0;    //they're really the same
          else
            cmp = 1;
          break;
        } else if (record2 == null) {
          cmp = -1;
          break;
        }

        // Column indexes are mapped to true positions, so the columns must implement
        // IMutableColumnsManager.
        Object val1 = record1.getValue(columnsManager.getTrueIndexOfColumn(indexes[i]));
        Object val2 = record2.getValue(columnsManager.getTrueIndexOfColumn(indexes[i]));
        // A null value sorts before any other. Values that are not comparable fall back to ordinal
        // string order. The other value must then be a String.
        if (val1 == null)
          cmp = val2 == null ? 0 : -1;
        else if (val2 == null)
          cmp = 1;
        else if (val1 is java.lang.Comparable || val1 is IComparable)
          cmp = vjutl::Utilities.callCompareTo(val1, val2);
        else
          cmp = String.CompareOrdinal(val1.ToString(), (String)val2);
        if (cmp != 0) {
          // The first column that differs decides the result, and its sign is flipped when that
          // column is DESCENDING.
          cmp *= sortDirections[i];
          break;
        }
      }
      return cmp;
    }

    #endregion

    /// <summary>
    /// Determines whether the specified Object is equal to the current Object.
    /// </summary>
    /// <param name="obj">The Object to compare with the current Object.</param>
    /// <returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>                
    public override bool Equals(Object obj) {    
      // Automatically generated.
      return base.Equals(obj);
    }

    #region VJ# GENERATED CODE
    [vjco::JavaFlags(0x408005), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual Object MemberwiseClone() {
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
