/*
 * Shows the attributes of the "RootInfo" settings repository of the "TreeEnv" environment as a
 * four-column table: name, type, lock and value. update reads every attribute into four parallel
 * arrays indexed by row. The table model methods and the cell-selection handler read those arrays,
 * and the selection handler also copies the selected row into the edit fields and combo boxes.
 * Save, reset and delete go through the CATSetting manager and always reload the arrays
 * afterwards, so the table reflects the repository state.
 */
namespace com.quavanex.PPRNUIBaseTree;
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;
using Integer = java.lang.Integer;
using Float = java.lang.Float;
using Double = java.lang.Double;
using Short = java.lang.Short;
using Boolean = java.lang.Boolean;
using Long = java.lang.Long;

public partial class PPRTreeSettingRepositoryContent : CATTableModel, CATTableModelTypeEx
{ public CATTable _Content;
  public CATFrame _Frame;
  public CATTextField _Name;
  public CATLabel _Title;
  public CATTextField _Value;
  public CATTextField _Type;
  public CATComboBox _ComboType;
  public CATComboBox _ComboLock;



  public PPRTreeSettingRepositoryContent()
   {
      // A null manager makes onCreate build one; the save, reset and delete handlers only show a
      // message while it is null.
      _manager = null;
   }

  public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, Object iData)
    {
    }       

  /// <summary>
  /// Fixes the environment, user and repository names, creates the manager once, loads the rows,
  /// sets the title and finally binds the table to this model. The binding comes last, so the first
  /// table query already sees loaded arrays.
  /// </summary>
  public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)   
  { 
    String window_title = CATDocumentManager.getDocument(_Frame); 
      
    _envName       = "TreeEnv";
    _userName      = "Administrator";
    _repositoryName = "RootInfo";

    
   if(_manager == null)
   {
	try
    {
        CATEnvironment env = new CATEnvironment(_envName);
        _manager = new CATSetting(env, false);
    }
    catch(CATSystemException e)
    {
      // On failure the manager stays null, so update returns without touching the arrays and the
      // table stays empty.
      new CATMessageBox(_Frame, "Init failed");
    }
   }

    Console.WriteLine("_envName="+_envName+" / _userName="+_userName+" / _repositoryName="+_repositoryName); //$NON-NLS-2$ //$NON-NLS-3$

    update();

    _Title.setTitle(_envName + " / " + _userName + " / " + _repositoryName);
       
    _Content.setModel(this);
  }     



  public override String getCell(int iRow, int iColumn)
    { 
     // Column is checked before row, and neither index is checked against negatives.
     if((_names == null) || (_types == null) || (_locks == null))    return "";

     if(iColumn >= getColumnCount())                                 return "invalid column: "+iColumn; //$NON-NLS-1$
     if(iRow >= _names.Length)                                       return "invalid row: "+iRow; //$NON-NLS-1$

     if(_names == null)   return "";
    
     // The lock column is drawn as a check box (getType returns 2 for it), so it has no text.
     if(iColumn == 2)   // lock
         return "";

     // Type codes 1 to 8 map to names; any other code, e.g. 9, gives "unknown type".
     if(iColumn == 1)       // type
      {
          if(_types[iRow].intValue() == 1) return "string"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 2) return "integer"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 3) return "float"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 4) return "double"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 5) return "short"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 6) return "boolean"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 7) return "long"; //$NON-NLS-1$
          if(_types[iRow].intValue() == 8) return "xml"; //$NON-NLS-1$
          return "unknown type";
      }

     if(iColumn == 3)   
      return _values[iRow];

     if(iColumn == 0)
      return _names[iRow];

     return "invalid"; //$NON-NLS-1$
    }  

 public virtual bool getCheck(int iRow, int iColumn)
   {
    // Any nonzero lock code counts as locked.
    return (_locks[iRow].intValue() == 0) ? false : true;
   }

 public virtual void setCheck(int iRow, int iColumn, bool iVal)
  {
    // Stores the check state in memory only, as 0 or 1.
    _locks[iRow] = (!iVal)?new Integer(0):new Integer(1);
  }
    
 public virtual String getLink(int iRow, int iColumn)
  {
    return null;
  }
    

 public override int getColumnCount()
 {
   return 4;
 }

 public override String  getColumnTitle(int iColumn)
 {
    if(iColumn == 0)  return _Frame.getNLS("Column.Name",  "Name");
    if(iColumn == 3)  return _Frame.getNLS("Column.Value", "Value");
    if(iColumn == 2)  return _Frame.getNLS("Column.Lock",  "Lock");
    if(iColumn == 1)  return _Frame.getNLS("Column.Type",  "Type");
    return "unknown"; //$NON-NLS-1$
 }

public virtual String getImage(int iRow, int Column)
 {
    return "Folder.gif"; //$NON-NLS-1$
 }

 /// <summary>
 /// Zero rows until update has loaded at least a names array.
 /// </summary>
 public override int getRowCount()
 {
     if(_names == null) return 0;
     return _names.Length;
 }

 public virtual int getType(int iRow, int iColumn)
 {
   if(iColumn == 2) return 2;
   return 0;
 }

 public virtual void onCellSelect(CATDialog iDialog, CATNotification iNotification, Object iData)
   {
    CATTable table = (CATTable)iDialog;

    CATCellSelection selected = table.getSelection(); 

    // A click on the lock column toggles the lock in memory first, so the combo box and onSet
    // below see the new value.
    if(selected._column == 2)
    {
        if(_locks[selected._row].intValue() == 0)  
            _locks[selected._row] = new Integer(1);
        else 
            _locks[selected._row] = new Integer(0);
    }


    _Name.setText(_names[selected._row]);             
    _Value.setText(_values[selected._row]);



    String strtype = null;

    if(_types[selected._row].intValue() == 1) strtype = "string"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 2)    strtype = "integer"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 3)   strtype = "float"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 4)  strtype = "double"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 5)   strtype = "short"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 6)    strtype = "boolean"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 7)    strtype = "long"; //$NON-NLS-1$
    else if(_types[selected._row].intValue() == 8)     strtype = "xml"; //$NON-NLS-1$
    else  strtype = "unknown type"; //$NON-NLS-1$

    _ComboType.setSelection(strtype);

    // Lock combo gets "true" for any nonzero lock code, matching getCheck.
    if(_locks[selected._row].intValue() != 0)   _ComboLock.setSelection("true");  //$NON-NLS-1$
    else _ComboLock.setSelection("false");   //$NON-NLS-1$


    if(selected._column == 2) onSet(null, null, null);

    _Content.getModel().refreshContent();
   }  


    public virtual void onClose(CATDialog iDialog, CATNotification iNotification, Object iData)   
    {
      // Closing removes the top document from the frame's document manager.
      CATDocumentManager.getDocumentManager(_Frame).unstack();
    }    


    public virtual void onRefresh(CATDialog iDialog, CATNotification iNotification, Object iData)   
    { 
      update();
    }
    

    public virtual void onSave(CATDialog iDialog, CATNotification iNotification, Object iData)
    { 
     try
        {
        if(_manager == null) new CATMessageBox(_Frame, "Save Failed");
        else _manager.saveRepo(_repositoryName);
        }
       catch(CATSettingException e)
       {
          new CATMessageBox(_Frame, "Save Failed");
       }
       update();
    }     


    public virtual void onReset(CATDialog iDialog, CATNotification iNotification, Object iData)
    { 
     try
     {
        if(_manager == null) new CATMessageBox(_Frame, "Reset Failed");
        else _manager.resetRepo(_repositoryName);
     }
     catch(CATSettingException e)
     {
      new CATMessageBox(_Frame, "Reset Failed");
     }
     update();
    }   



    public virtual void onDelete(CATDialog iDialog, CATNotification iNotification, Object iData)   
    {
      try
      {
       // Deletes the attribute whose name is in the name field, not necessarily the selected row;
       // the fields are cleared afterwards even if the delete failed.
       if(_manager == null) new CATMessageBox(_Frame, "Delete Failed");
       else _manager.delete(_repositoryName, _Name.getText(), 1);
      }
      catch(CATSettingException e)
      {
       new CATMessageBox(_Frame, "Delete Failed");
      }
       _Name.setText("");
       _Value.setText("");

      update();
    }




  /// <summary>
  /// Rebuilds all four arrays from the repository's attribute list and refreshes the table. With no
  /// manager it returns and keeps the old arrays. With a null attribute list it clears names and
  /// values, so the table shows no rows. On a settings or IO error it shows a message and returns
  /// without refreshing.
  /// </summary>
  private void update()
  {

   try  {
        if(_manager == null) return;

        CATSetting.CATAttribute[] attr = _manager.getAttributes(_repositoryName);

       if(attr == null)
       {
        _values = null;
        _names = null;
        refreshContent();
        return;
       }

       int total = attr.Length;
    
       _values = new String[total];
       _names = new String[total];
       _types = new Integer[total];
       _locks = new Integer[total];

       int ival; Integer ivalp; float fval; Float fvalp; double dval; Double dvalp; short sval, sval2; Short svalp; bool bval; Boolean bvalp; long lval; Long lvalp;

       for(int i=0; i<total; i++)
       {
          _names[i]   =  attr[i]._name;
          _types[i]   =  new Integer(attr[i]._type);
          _locks[i]   =  new Integer(attr[i]._lock);

          // affichage en fonction du type
          if(_types[i].intValue() == 1)
           _values[i] = _manager.getString(_repositoryName, attr[i]._name, "unknown");
 
          else if(_types[i].intValue() == 2)
          {
            ival = _manager.getInt(_repositoryName, attr[i]._name, 0);
            ivalp = new Integer(ival);
            _values[i] = ivalp.ToString();
          }

          else if(_types[i].intValue() == 3)
          {
            fval = _manager.getFloat(_repositoryName, attr[i]._name, 0.0f);
            fvalp = new Float(fval);
            _values[i] = fvalp.ToString();
          }

          else if(_types[i].intValue() == 4)
          {
            dval = _manager.getDouble(_repositoryName, attr[i]._name, 0.0);
            dvalp = new Double(dval);
            _values[i] = dvalp.ToString();
          }

          else if(_types[i].intValue() == 5)
          {
            // The short default has to be passed as a short variable.
            sval2 = 1;
            sval = _manager.getShort(_repositoryName, attr[i]._name, sval2);
            svalp = new Short(sval);
            _values[i] = svalp.ToString();
          }

          else if(_types[i].intValue() == 6)
          {
                bval = _manager.getBoolean(_repositoryName, attr[i]._name, true);
                bvalp = new Boolean(bval);
                _values[i] = bvalp.ToString();
          }

          else if(_types[i].intValue() == 7)
          {
                lval = _manager.getLong(_repositoryName, attr[i]._name, 0);
                lvalp = new Long(lval);
                _values[i] = lvalp.ToString();
          }

          else if(_types[i].intValue() == 8)
          {
            ival = 0;
            // The XML default is an empty byte array. The returned bytes are copied into a stream
            // so they can be turned into a string with the stream's default encoding.
            sbyte[] default_xml_buffer = new sbyte[ival];

            sbyte[] xml_buffer = _manager.getXML(_repositoryName, attr[i]._name, default_xml_buffer);
            java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream(1024);
            os.write(xml_buffer, 0, xml_buffer.Length);
            _values[i] = os.ToString();
            os.close();
          }

          else    // cas inconnu pour l'instant
                _values[i] = " unknown value";
       }


    }
    catch(CATSettingException e)
    {
       new CATMessageBox(_Frame, "Init failed");
       return;
    }
    catch(java.io.IOException e)
    {
       new CATMessageBox(_Frame, "IO exception");
       return;
    }

    refreshContent();
    return;

  }


  private static CATTrace trace;
  private CATSetting _manager;
    private String _envName;
    private String _userName;
    private String _repositoryName;
  private String[] _names;
  private String[] _values;
  /// <summary>
  /// Type code per row, 1 to 8 as mapped in getCell.
  /// </summary>
  private Integer[] _types;
  /// <summary>
  /// Lock code per row: 0 unlocked, anything else locked.
  /// </summary>
  private Integer[] _locks;
}
