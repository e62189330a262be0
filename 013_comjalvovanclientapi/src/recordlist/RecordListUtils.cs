/*
 * Helpers over record lists, mostly for column groups. A group is the part of a column name before
 * its first dot, and groups are counted and numbered in the order they first appear. The mutable
 * overloads reach the same private logic through getColumns().getColumns(), and both private
 * helpers rescan every column on each call.
 */
using System;
using java.lang;
using vjco = com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist {
  public class RecordListUtils {
    /// <summary>
    /// Both overloads wrap the list in a group view for the given name; nothing here checks that
    /// the group exists.
    /// </summary>
    public static IRecordList getRecordListByGroup(IRecordList recordList, String group) {
      return new GroupRecordList(recordList, group);
    }

    public static IMutableRecordList getRecordListByGroup(IMutableRecordList recordList, String group) {
      return new GroupMutableRecordList(recordList, group);
    }


    public static bool saveToFile(IRecordList recordList, System.String fileName) {
      throw new java.lang.UnsupportedOperationException("Method saveToFile() not yet implemented.");
    }

    public static int getGroupCount(IMutableRecordList recordList) {
      return getGroupCount(recordList.getColumns().getColumns());
    }

    public static int getGroupCount(IRecordList recordList) {
      return getGroupCount(recordList.getColumns());
    }

    public static System.String getGroupName(IMutableRecordList recordList, int groupIndex) {
      return getGroupName(recordList.getColumns().getColumns(), groupIndex);
    }

    public static System.String getGroupName(IRecordList recordList, int groupIndex) {
      return getGroupName(recordList.getColumns(), groupIndex);
    }

    /// <summary>
    /// Example: columns "a.x", "b.y", "a.z" and "w" give 2, because "a" is counted once and "w" has
    /// no dot.
    /// </summary>
    private static int getGroupCount(IColumns columns) {
      int count = columns.size();
      String name, groupName;
      java.util.HashSet groupNames = new java.util.HashSet(count);
      int index, tempIndex;
      for (index = 0; index < count; index++) {
        name = columns.get(index).getName();
        tempIndex = name.IndexOf('.');
        if (tempIndex > -1) {
          groupName = name.Substring(0, tempIndex);
          if (!groupNames.contains(groupName))
            groupNames.add(groupName);
        }
      }
      return groupNames.size();
    }

    /// <summary>
    /// Returns the index-th new group name met during the scan. With the columns above, index 0
    /// gives "a", 1 gives "b", and 2 or any negative index gives null after the full scan.
    /// </summary>
    private static String getGroupName(IColumns columns, int index) {
      int count = columns.size();
      String name, groupName;
      java.util.HashSet groupNames = new java.util.HashSet(count);
      int iterator_index, tempIndex;
      int curGroupIndex = 0;
      for (iterator_index = 0; iterator_index < count; iterator_index++) {
        name = columns.get(iterator_index).getName();
        tempIndex = name.IndexOf('.');
        if (tempIndex > -1) {
          groupName = name.Substring(0, tempIndex);
          if (!groupNames.contains(groupName)) {
            groupNames.add(groupName);
            // curGroupIndex counts only first sightings, so further columns of a known group do
            // not move it.
            if (curGroupIndex == index)
              return groupName;
            else
              curGroupIndex++;
          }
        }
      }
      return null;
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
