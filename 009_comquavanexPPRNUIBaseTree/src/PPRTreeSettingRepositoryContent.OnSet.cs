namespace com.quavanex.PPRNUIBaseTree;
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;
using Integer = java.lang.Integer;
using Float = java.lang.Float;
using Double = java.lang.Double;
using Long = java.lang.Long;
using Boolean = java.lang.Boolean;

public partial class PPRTreeSettingRepositoryContent
{
  /// <summary>
  /// Writes the edited entry (_Name, _Value) with the type chosen in _ComboType and the lock chosen
  /// in _ComboLock, then reloads the table. Called with null arguments from onCellSelect.
  /// </summary>
  public virtual void onSet(CATDialog iDialog, CATNotification iNotification, Object iData)
  {
    // Without a manager, nothing is written and the table is not reloaded.
    if(_manager == null) return;

    String name  = _Name.getText();
    String value = _Value.getText();
    String type  = _ComboType.getSelection();
    try
    {
      // Any type not listed here, null included, is stored as a string.
      if("integer".Equals(type))       _manager.setInt(_repositoryName, name, Integer.parseInt(value));
      else if("float".Equals(type))    _manager.setFloat(_repositoryName, name, Float.parseFloat(value));
      else if("double".Equals(type))   _manager.setDouble(_repositoryName, name, Double.parseDouble(value));
      else if("short".Equals(type))    _manager.setShort(_repositoryName, name, (short)Integer.parseInt(value));
      else if("boolean".Equals(type))  _manager.setBoolean(_repositoryName, name, Boolean.parseBoolean(value));
      else if("long".Equals(type))     _manager.setLong(_repositoryName, name, Long.parseLong(value));
      else if("xml".Equals(type))      _manager.setXML(_repositoryName, name, com.ms.vjsharp.lang.StringImpl.getBytes(value));
      else                             _manager.setString(_repositoryName, name, value);

      // The lock is written only after the value is. A parse failure skips it.
      _manager.setLock(_repositoryName, name, "true".Equals(_ComboLock.getSelection()) ? 1 : 0);
    }
    catch(java.lang.NumberFormatException e)
    {
      // Only number-format errors are caught. Any other exception propagates and skips update().
      new CATMessageBox(_Frame, "Set Failed");
    }
    // The table reloads after a success or a caught parse failure.
    update();
  }
}
