/*
 * Generates JavaScript text for a script host whose Context object exposes a session
 * (Context.SmSession). It also offers static helpers that map type codes, choose search operators,
 * split length-prefixed lists and build nicknames and identifiers for replica instances. Each
 * getScript* method places reusable function texts, held in static strings, ahead of a script
 * body, and that body returns its answer through Context.Result as a record list or as a "Count:",
 * "URL:" or "Error:" string. Object identifiers arrive as "classId#objectId", and each part passes
 * checkScriptNumber before it is spliced in as a bare number, while free text passes
 * escapeScriptString inside single-quoted literals. Header builders and value writers run as pairs
 * over the same attribute list, because the value pass fills columns by the names the header pass
 * created and reads the class cache that the header pass filled.
 */
namespace com.quavanex.pprjnavigatorjalvovan.pprgenericws_smart {

using com.ms.vjsharp.lang;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBregistry.services.document;

/// <summary>
/// Every member is static, so the class is never instantiated. Its only shared state is the trace
/// field; everything else is constants and prebuilt script strings.
/// </summary>
public sealed class SmartIplatformUtils {
    /// <summary>
    /// Trace channel used only by toPPRAttributesType, which logs a line here when it meets a type
    /// code it has no case for.
    /// </summary>
    private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPR/SmartIplatformUtils");

    public const int ST_DEFAULT_MAX_QUERY_RESULT = 5000;
    /// <summary>
    /// Names the language of the script text this class produces; every generated body uses
    /// JavaScript syntax (var, function, new Array, indexOf, substring).
    /// </summary>
    public const string ST_SCRIPT_LANGUAGE = "JAVASCRIPT";
    /// <summary>
    /// Path marker searched by getDocumentURL. The search runs against a lower-cased copy of the
    /// URL, so this marker has to stay lower case or it would never be found.
    /// </summary>
    public const string URL_JALVOVAN_DOWNLOAD = "/jalvovan/download/";
    /// <summary>
    /// Data type codes 0 to 19. toPPRAttributesType and getAttributeInfo switch on them.
    /// SDT_OBJECT_IDENTIFIER is also spliced as a literal number into the generated addCondition
    /// function and compared with myAtt.AttributeType, so these values must equal the session's own
    /// type numbering.
    /// </summary>
    public const int SDT_NO_TYPE = 0;
    public const int SDT_CHAR = 1;
    public const int SDT_SMALL_INT = 2;
    public const int SDT_INTEGER = 3;
    public const int SDT_DOUBLE = 4;
    public const int SDT_BLOB = 5;
    public const int SDT_MEMO = 6;
    public const int SDT_DATE = 7;
    public const int SDT_TIME = 8;
    public const int SDT_MONEY = 9;
    public const int SDT_OBJECT_IDENTIFIER = 10;
    public const int SDT_EFFECTIVE_DATE_FROM = 11;
    public const int SDT_EFFECTIVE_DATE_UNTIL = 12;
    public const int SDT_TIMESTAMP = 13;
    public const int SDT_BOOLEAN = 14;
    public const int SDT_REL_TIMESTAMP = 15;
    public const int SDT_OBJECT = 16;
    public const int SDT_POINTER = 17;
    public const int SDT_URL = 18;
    public const int SDT_HTML = 19;
    /// <summary>
    /// Class type codes 1 to 9, used only by getAttributeInfo to print the class type that an
    /// object identifier points to; the generated scripts compare against mySession.Constants ct*
    /// values instead.
    /// </summary>
    public const int CT_SUPER_CLASS = 1;
    public const int CT_SUB_CLASS = 2;
    public const int CT_INTERNAL_CLASS = 3;
    public const int CT_LINK_SUB_CLASS = 4;
    public const int CT_LOOKUP = 5;
    public const int CT_HIER_LINK = 6;
    public const int CT_ONE_LEVEL_LINK = 7;
    public const int CT_COMPLEX_LINK = 8;
    public const int CT_INTERNAL_LOOKUP = 9;
    /// <summary>
    /// Role letters for query roles inside generated scripts. F tags the queried or target class in
    /// query, filter and select calls, and L tags the link class when getScriptExpandObject queries
    /// relations.
    /// </summary>
    private const char ST_QUERY_ROLE_FIRST = 'F';
    private const char ST_QUERY_ROLE_SECOND = 'S';
    private const char ST_QUERY_ROLE_LINK = 'L';
    /// <summary>
    /// Attribute names spliced into scripts. CLASS_ID and OBJECT_ID, in that order, form the
    /// "classId#objectId" id that getObjectId builds and that the script builders split to call
    /// RetrieveObject(classId, objectId). They are also two of the three service attributes that
    /// every attribute loop keeps, the third being OPERATION_ID.
    /// </summary>
    public const string ST_ATTR_CLASS_ID = "CLASS_ID";
    public const string ST_ATTR_OBJ_ID = "OBJECT_ID";
    public const string ST_ATTR_NAME = "TDM_NAME";
    public const string ST_ATTR_DESCRIPTION = "TDM_DESCRIPTION";
    public const string ST_ATTR_ID = "TDM_ID";
    public const string ST_ATTR_FILENAME = "FILE_NAME";
    public const string ST_ATTR_OPER_ID = "OPERATION_ID";
    /// <summary>
    /// Attributes of the notes class. getScriptQueryObjects filters notes by DSC_CLASS_ID and
    /// DSC_OBJECT_ID, and displayAttribute hides all four when the type is the notes marker
    /// "##PPRSmartNotes##".
    /// </summary>
    public const string ST_ATTR_NOTES_OBJ_ID = "DSC_OBJECT_ID";
    public const string ST_ATTR_NOTES_CLASS_ID = "DSC_CLASS_ID";
    public const string ST_ATTR_NOTES_OBJ_NAME = "OBJ_DESIGNATION";
    public const string ST_ATTR_NOTES_NOTE = "DSC_NOTE";
    public const string ATTR_3DC_ENV = "_3dcEnv";
    /// <summary>
    /// Name of the first column that addAttributeHeadersLight adds; addAttributeValuesLight fills
    /// it with each object's class name.
    /// </summary>
    public const string ATTR_3DC_TYPE = "_3dcType";
    public const string ATTR_3DC_DISPLAY_ATTR = "_3dcDispAttr";
    /// <summary>
    /// Comma-separated operator lists returned as they stand by getOperators, and single defaults
    /// returned by getDefaultOperator. Like appears only in the character list, and lookups get
    /// only "=".
    /// </summary>
    private const string ST_DEFAULT_CHAR_OPERATOR = "Like";
    private const string ST_CHAR_OPERATORS = "=,<>,>,<,>=,<=,Like";
    private const string ST_DEFAULT_OPERATOR = "=";
    private const string ST_OPERATORS = "=,<>,>,<,>=,<=";
    private const string ST_LOOKUP_OPERATOR = "=";
    /// <summary>
    /// Query user modes read by getScriptQueryObjects. NONE and ATTR drop reference columns from
    /// the result (attribute level 0). ATTR and BOTH add subqueries for conditions on attributes
    /// that point to super, sub or internal classes. RES keeps reference columns and adds no
    /// subqueries.
    /// </summary>
    public const int QUERY_USER_MODE_NONE = 0;
    public const int QUERY_USER_MODE_ATTR = 1;
    public const int QUERY_USER_MODE_RES = 2;
    public const int QUERY_USER_MODE_BOTH = 3;
    /// <summary>
    /// Script helper that both header builders include ahead of themselves. It adds a value column
    /// sized by myMaxLength when that is positive and -1 otherwise, then an _EXT character column
    /// of 255, and an _STRCT integer column only when myStRefClassType is not -1. Every shown
    /// caller passes -1 for both, so a plain attribute X yields the columns X and X_EXT.
    /// </summary>
    private static readonly string FUNCTION_INTERNAL_ADD_ATTR_HEADERS_INFOS =
        "  function internalAddHeaderInfos(myName, myExternalName, myMaxLength, mySdtType, myStRefClassType, myRecordList) {\n" +
        "    if ((myMaxLength != null) && (myMaxLength > 0))\n" +
        "      myRecordList.AddHeader(myName, myMaxLength, mySdtType);\n" +
        "    else\n" +
        "      myRecordList.AddHeader(myName, -1, mySdtType);\n" +
        "    myRecordList.AddHeader(myName+'_EXT', 255, myRecordList.Constants.sdtChar);\n" +
        "    if (myStRefClassType != -1)\n" +
        "      myRecordList.AddHeader(myName+'_STRCT', -1, myRecordList.Constants.sdtInteger);\n" +
        "  }\n";
    /// <summary>
    /// Header builder for expand results, with no recursion into referenced classes. A _3dcType
    /// column gives each object its own class name, as the object's type. Service
    /// attributes are skipped except OBJECT_ID, CLASS_ID and OPERATION_ID. A reference adds
    /// integer, _EXT and _STRCT columns, and also _LUVAL/_LUVALEXT columns of 2555 characters when
    /// it points to a lookup class. A trailer attribute adds an integer column and an _EXT column.
    /// SmallInt is widened to Integer, and blobs and GEN_PICTURE_DATA get no column. The column set
    /// must match what addAttributeValuesLight writes, because values are addressed by column name.
    /// </summary>
    private static readonly string FUNCTION_ADD_ATTR_HEADERS_LIGHT = FUNCTION_INTERNAL_ADD_ATTR_HEADERS_INFOS +
        "  function addAttributeHeadersLight(myAtts, myRecordList, myRefClassArray, broadcastMasks) {\n" +
        "    myRecordList.AddHeader('"+ATTR_3DC_TYPE+"', 255, myRecordList.Constants.sdtChar);\n" +
        "    for (var i=0; i<myAtts.Count; i++) {\n" +
        "      var myAtt = myAtts.Item(i);\n" +
        "      if (myAtt.Service && ((myAtt.Name != '"+ST_ATTR_OBJ_ID+"') && (myAtt.Name != '"+ST_ATTR_CLASS_ID+"')\n" +
        "          && (myAtt.Name != '"+ST_ATTR_OPER_ID+"')) )\n" +
        "        continue;\n" +
        "      if (myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier) {\n" +
        "        var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" +
        "        if (myRefClass == Context.NullObject)\n" +
        "          continue;\n" +
        "        myRefClassArray[myAtt.ReferencedClassId] = myRefClass;\n" +
        "        myRecordList.AddHeader(myAtt.Name, -1, myRecordList.Constants.sdtInteger);\n" +
        "        myRecordList.AddHeader(myAtt.Name+'_EXT', 255, myRecordList.Constants.sdtChar);\n" +
        "        myRecordList.AddHeader(myAtt.Name+'_STRCT', -1, myRecordList.Constants.sdtInteger);\n" +
        "        if ((myRefClass.ClassType == mySession.Constants.ctLookUp) || (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" +
        "          myRecordList.AddHeader2(myAtt.Name+'_LUVAL', 2555, myRecordList.Constants.sdtChar);\n" +
        "          myRecordList.AddHeader2(myAtt.Name+'_LUVALEXT', 2555, myRecordList.Constants.sdtChar);\n" +
        "        }\n" +
        "      }\n" +
        "      else if (myAtt.Trailer != '') {\n" +
        "        myRecordList.AddHeader(myAtt.Name, -1, myRecordList.Constants.sdtInteger);\n" +
        "        myRecordList.AddHeader(myAtt.Name+'_EXT', 255, myRecordList.Constants.sdtChar);\n" +
        "      }\n" +
        "      else {\n" +
        "        var myRecordListConstants = myRecordList.Constants;\n" +
        "        var myColumName = null;\n" +
        "        var myColumName2 = myAtt.Name;\n" +
        "        var myMaxLength = -1;\n" +
        "        var mySdtType = myAtt.AttributeType;\n" +
        "        if (mySdtType == myRecordListConstants.sdtSmallInt)\n" +
        "          mySdtType = myRecordListConstants.sdtInteger;\n" +
        "        else if (mySdtType == myRecordListConstants.sdtBlob)\n" +
        "          continue;\n" +
        "        var myUiControlType = -1;\n" +
        "        if (myAtt.Service) {\n" +
        "          myUiControlType = myAtt.UiControlType;\n" +
        "          switch (myAtt.Name) {\n" +
        "            case 'GEN_PICTURE_DATA':\n" +
        "              continue;\n" +
        "            case 'GEN_TECHNO':\n" +
        "              broadcastMasks.push('SMART_TAB_SPECIFIC');  // on raffraichit tous les onglets spécifiques\n" +
        "              break;\n" +
        "            case 'GEN_TEMPLATE':\n" +
        "              broadcastMasks.push('SMART_TAB_GENERAL');  // on raffraichit l'ongle General\n" +
        "              break;\n" +
        "          }\n" +
        "        }\n" +
        "        internalAddHeaderInfos(myColumName2, myAtt.ExternalName, myMaxLength, mySdtType, -1, myRecordList);\n" +
        "      }\n" +
        "    }\n" +
        "  }\n";
    /// <summary>
    /// Full header builder used by the query and get-object scripts. At maxLevel 0
    /// object-identifier attributes get no columns at all, and trailer attributes still get an
    /// integer column and an _EXT column. At maxLevel 2 a reference gets integer, _EXT and _STRCT
    /// columns, plus _LUVAL and _LUVALEXT when its class is a lookup. At maxLevel 1 it also
    /// recurses at level 0 into the referenced class's attributes, adding their columns to the same
    /// list. Each referenced class it resolves is cached in myRefClassArray under its class id, and
    /// addAttributeValues reads that cache to fill _STRCT, so this function must run first.
    /// </summary>
    private static readonly string FUNCTION_ADD_ATTR_HEADERS = FUNCTION_INTERNAL_ADD_ATTR_HEADERS_INFOS +
        "  function addAttributeHeaders(myAtts, myRecordList, myRefClassArray, maxLevel, broadcastMasks) {\n" +
        "    for (var i=0; i<myAtts.Count; i++) {\n" +
        "      var myAtt = myAtts.Item(i);\n" +
        "      if (myAtt.Service && ((myAtt.Name != '"+ST_ATTR_OBJ_ID+"') && (myAtt.Name != '"+ST_ATTR_CLASS_ID+"')\n" +
        "          && (myAtt.Name != '"+ST_ATTR_OPER_ID+"')) )\n" +
        "        continue;\n" +
        "      if ((myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier) || (myAtt.Trailer != '') ) {\n" +
        "        if ((maxLevel == 0) && (myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier))\n" +
        "          continue;\n" +
        "        if (myAtt.Trailer == '') {\n" +
        "          var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" +
        "          if (myRefClass == Context.NullObject)\n" +
        "            continue;\n" +
        "          myRefClassArray[myAtt.ReferencedClassId] = myRefClass;\n" +
        "        }\n" +
        "        myRecordList.AddHeader(myAtt.Name, -1, myRecordList.Constants.sdtInteger);\n" +
        "        myRecordList.AddHeader(myAtt.Name+'_EXT', 255, myRecordList.Constants.sdtChar);\n" +
        "        if (myAtt.Trailer == '') {\n" +
        "          myRecordList.AddHeader(myAtt.Name+'_STRCT', -1, myRecordList.Constants.sdtInteger);\n" +
        "          if ((maxLevel == 0) || ((myRefClass.ClassType == mySession.Constants.ctLookUp) || (myRefClass.ClassType == mySession.Constants.ctInternalLookUp))) {\n" +
        "            myRecordList.AddHeader2(myAtt.Name+'_LUVAL', 2555, myRecordList.Constants.sdtChar);\n" +
        "            myRecordList.AddHeader2(myAtt.Name+'_LUVALEXT', 2555, myRecordList.Constants.sdtChar);\n" +
        "          }\n" +
        "          if (maxLevel == 1) {\n" +
        "            var myRefAtts = myRefClass.Attributes;\n" +
        "            addAttributeHeaders(myRefAtts, myRecordList, myRefClassArray, 0, broadcastMasks);\n" +
        "          }\n" +
        "        }\n" +
        "      }\n" +
        "      else {\n" +
        "        \n" +
        "        var myRecordListConstants = myRecordList.Constants;\n" +
        "        var myColumName = null;\n" +
        "        var myColumName2 = myAtt.Name;\n" +
        "        var myMaxLength = -1;\n" +
        "        var mySdtType = myAtt.AttributeType;\n" +
        "        if (mySdtType == myRecordListConstants.sdtSmallInt)\n" +
        "          mySdtType = myRecordListConstants.sdtInteger;\n" +
        "        else if (mySdtType == myRecordListConstants.sdtBlob)\n" +
        "          continue;\n" +
        "        var myUiControlType = -1;\n" +
        "        if (myAtt.Service) {\n" +
        "          myUiControlType = myAtt.UiControlType;\n" +
        "          switch (myAtt.Name) {\n" +
        "            case 'GEN_PICTURE_DATA':\n" +
        "              continue;\n" +
        "            case 'GEN_TECHNO':\n" +
        "              broadcastMasks.push('SMART_TAB_SPECIFIC');  // on raffraichit tous les onglets spécifiques\n" +
        "              break;\n" +
        "            case 'GEN_TEMPLATE':\n" +
        "              broadcastMasks.push('SMART_TAB_GENERAL');  // on raffraichit l'ongle General\n" +
        "              break;\n" +
        "          }\n" +
        "        }\n" +
        "        internalAddHeaderInfos(myColumName2, myAtt.ExternalName, myMaxLength, mySdtType, -1, myRecordList);\n" +
        "      }\n" +
        "    }\n" +
        "  }\n";
    /// <summary>
    /// Script helper shared by both value writers. It stores the value object under its own column
    /// when the object is neither null, NullObject nor blank text. It then reads ExternalValue
    /// inside try/catch, so a value without that property, or a missing value, leaves the _EXT
    /// column empty instead of stopping the script. _EXT is written only when the external text is
    /// not empty.
    /// </summary>
    private static readonly string FUNCTION_INTERNAL_ADD_ATTR_VALUES_INFOS =
        "  function internalAddValueInfos(myName, myValueObj, myRecordList, myRecord) {\n" +
        "    if ((myValueObj != null) && (myValueObj != Context.NullObject) && (myValueObj.ToString() != ''))\n" +
        "      myRecordList.Value(myName, myRecord) = myValueObj;\n" +
        "    var myExternalValue = null;\n" +
        "    try {\n" +
        "      myExternalValue = myValueObj.ExternalValue;\n" +
        "    }\n" +
        "    catch (err) {}\n" +
        "    if ((myExternalValue != null) && (myExternalValue != Context.NullObject) && (myExternalValue.Text != ''))\n" +
        "      myRecordList.Value(myName+'_EXT', myRecord) = myExternalValue.Text;\n" +
        "  }\n";
    /// <summary>
    /// Value writer paired with addAttributeHeadersLight; it adds one record per object and writes
    /// the class name into the _3dcType column. A reference with a target gets the target's native
    /// id, display name and cached class type; a lookup reference also gets the whole lookup list,
    /// even when no target is set. For the list, ids joined by ';' go into _LUVAL and display names
    /// joined by PPRDocumentServices.ID_SEPARATOR go into _LUVALEXT. A trailer attribute is
    /// resolved to a linked document through its trailer, and a plain attribute goes through
    /// internalAddValueInfos only when it has a non-blank value.
    /// </summary>
    private static readonly string FUNCTION_ADD_ATTR_VALUES_LIGHT = FUNCTION_INTERNAL_ADD_ATTR_VALUES_INFOS +
        "  function addAttributeValuesLight(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, broadcastMasks) {\n" +
        "    var myRecord = myRecordList.AddRecord();\n"+
        "    myRecordList.Value('"+ATTR_3DC_TYPE+"', myRecord) = myObject.SmClass.Name;\n" +
        "    for (var i=0; i<myAtts.Count; i++) {\n" +
        "      var myAtt = myAtts.Item(i);\n" +
        "      if (myAtt.Service && ((myAtt.Name != '"+ST_ATTR_OBJ_ID+"') && (myAtt.Name != '"+ST_ATTR_CLASS_ID+"')\n" +
        "          && (myAtt.Name != '"+ST_ATTR_OPER_ID+"')) )\n" +
        "        continue;\n" +
        "      if (myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier) {\n" +
        "        var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" +
        "        if (myRefClass == Context.NullObject)\n" +
        "          continue;\n" +
        "        var myRefObject = myObject.ReferencedObject(myAtt.Name);\n" +
        "        if ((myRefObject != null) && (myRefObject != Context.NullObject)) {\n" +
        "          myRecordList.Value(myAtt.Name, myRecord) = myObjectStore.ConvertObjectIdToNative(myRefObject.ObjectId);\n" +
        "          myRecordList.Value(myAtt.Name+'_EXT', myRecord) = myRefObject.DisplayName;\n" +
        "          myRecordList.Value(myAtt.Name+'_STRCT', myRecord) = myRefClassArray[myAtt.ReferencedClassId].ClassType;\n" +
        "        }\n" +
        "        if ((myRefClass.ClassType == mySession.Constants.ctLookUp) || (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" +
        "          var myLookUpList = myObjectStore.GetLookUpList(myAtt.ReferencedClassId);\n" +
        "          var myAuthValues = '';\n" +
        "          var myAuthValuesExt = '';\n" +
        "          for (var j=0; j<myLookUpList.Count; j++) {\n" +
        "            var myLookUpObj = myLookUpList.Item(j);\n" +
        "            if (j>0) {\n" +
        "              myAuthValues += ';';\n" +
        "              myAuthValuesExt += '"+PPRDocumentServices.ID_SEPARATOR+"';\n" +
        "            }\n" +
        "            myAuthValues += myObjectStore.ConvertObjectIdToNative(myLookUpObj.Id);\n" +
        "            myAuthValuesExt += myLookUpObj.DisplayName;\n" +
        "          }\n" +
        "          myRecordList.Value(myAtt.Name+'_LUVAL', myRecord) = myAuthValues;\n" +
        "          myRecordList.Value(myAtt.Name+'_LUVALEXT', myRecord) = myAuthValuesExt;\n" +
        "        }\n" +
        "      }\n" +
        "      else if (myAtt.Trailer != '') {\n" +
        "        var myObjName = myAtt.Name+'_OBJ';\n" +
        "        var myTrailer = myAtt.Trailer;\n" +
        "        var myTemplateInfo = myObject.ValueAsString(myAtt.Name);\n" +
        "        if (myAtt.AttributeType == mySession.Constants.sdt3DInfo) {\n" +
        "          if (myTemplateInfo.indexOf(';',0) == 0)\n" +
        "            myTemplateInfo = myTemplateInfo.substring(1);\n" +
        "          if (myTemplateInfo.indexOf('Model',0) == 0) {\n" +
        "            myTrailer = '_3DC';\n" +
        "            myObjName = 'Model';\n" +
        "          }\n" +
        "          else if (myTemplateInfo.indexOf('Family',0) == 0) {\n" +
        "            myTrailer = '_3DC';\n" +
        "            myObjName = 'Family';\n" +
        "          }\n" +
        "          else if (myTemplateInfo.indexOf('Drawing',0) == 0) {\n" +
        "            myTrailer = '_3DD';\n" +
        "            myObjName = 'Drawing';\n" +
        "          }\n" +
        "        }\n" +
        "        var myTechnoObj = myObject.Document(myTrailer);\n" +
        "        var myObjPos = myTemplateInfo.indexOf(myObjName,0);\n" +
        "        if ((myObjPos != -1) && (myTechnoObj != null) && (myTechnoObj != Context.NullObject) && (myTechnoObj.ObjectId != '')) {\n" +
        "          myRecordList.Value(myAtt.Name, myRecord) = myObjectStore.ConvertObjectIdToNative(myTechnoObj.ObjectId);\n" +
        "          myRecordList.Value(myAtt.Name+'_EXT', myRecord) = myTechnoObj.MainPhysicalFile.ValueAsString('FILE_NAME');\n" +
        "        }\n" +
        "      }\n" +
        "      else {\n" +
        "        var myAttName = myAtt.Name;\n" +
        "        var myValueObj = myObject.Data.ItemByName(myAttName);\n" +
        "        if ((myValueObj == null) || (myValueObj == Context.NullObject) || (myValueObj.ToString() == ''))\n" +
        "          continue;\n" +
        "        internalAddValueInfos(myAttName, myValueObj, myRecordList, myRecord);\n" +
        "      }\n" +
        "    }\n" +
        "  }\n";
    /// <summary>
    /// Value writer paired with addAttributeHeaders, taking the same maxLevel. It adds one record
    /// and handles reference attributes and trailer attributes, except OPERATION_ID, in one branch;
    /// OPERATION_ID always goes to the plain-value path. In that branch it first asks for a
    /// referenced object by attribute name and, when one comes back, writes its native id, display
    /// name and the class type cached by the header pass. Trailer attributes then resolve their
    /// linked document as in the light writer. Lookup references get the _LUVAL/_LUVALEXT lists,
    /// and at level 1 a non-lookup reference recurses at level 0 on the target object, and that
    /// nested call adds its own record.
    /// </summary>
    private static readonly string FUNCTION_ADD_ATTR_VALUES = FUNCTION_INTERNAL_ADD_ATTR_VALUES_INFOS +
        "  function addAttributeValues(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, maxLevel, broadcastMasks) {\n" +
        "    var myRecord = myRecordList.AddRecord();\n"+
        "    for (var i=0; i<myAtts.Count; i++) {\n" +
        "      var myAtt = myAtts.Item(i);\n" +
        "      if (myAtt.Service && ((myAtt.Name != '"+ST_ATTR_OBJ_ID+"') && (myAtt.Name != '"+ST_ATTR_CLASS_ID+"')\n" +
        "          && (myAtt.Name != '"+ST_ATTR_OPER_ID+"')) )\n" +
        "        continue;\n" +
        "      if ((myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier) || ((myAtt.Name != '"+ST_ATTR_OPER_ID+"') && (myAtt.Trailer != ''))) {\n" +
        "        if ((maxLevel == 0) && (myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier))\n" +
        "          continue;\n" +
        "        var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" +
        "        if ((myAtt.Trailer == '') && (myRefClass == Context.NullObject))\n" +
        "          continue;\n" +
        "        if ((myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier) || (myAtt.Name != '"+ST_ATTR_OPER_ID+"')) {\n" +
        "          var myRefObject = myObject.ReferencedObject(myAtt.Name);\n" +
        "          if ((myRefObject != null) && (myRefObject != Context.NullObject)) {\n" +
        "            myRecordList.Value(myAtt.Name, myRecord) = myObjectStore.ConvertObjectIdToNative(myRefObject.ObjectId);\n" +
        "            myRecordList.Value(myAtt.Name+'_EXT', myRecord) = myRefObject.DisplayName;\n" +
        "            myRecordList.Value(myAtt.Name+'_STRCT', myRecord) = myRefClassArray[myAtt.ReferencedClassId].ClassType;\n" +
        "          }\n" +
        "        }\n" +
        "        if ((myAtt.AttributeType != mySession.Constants.sdtObjectIdentifier) && (myAtt.Trailer != '')) {\n" +
        "          var myObjName = myAtt.Name+'_OBJ';\n" +
        "          var myTrailer = myAtt.Trailer;\n" +
        "          var myTemplateInfo = myObject.ValueAsString(myAtt.Name);\n" +
        "          if (myAtt.AttributeType == mySession.Constants.sdt3DInfo) {\n" +
        "            if (myTemplateInfo.indexOf(';',0) == 0)\n" +
        "              myTemplateInfo = myTemplateInfo.substring(1);\n" +
        "            if (myTemplateInfo.indexOf('Model',0) == 0) {\n" +
        "              myTrailer = '_3DC';\n" +
        "              myObjName = 'Model';\n" +
        "            }\n" +
        "            else if (myTemplateInfo.indexOf('Family',0) == 0) {\n" +
        "              myTrailer = '_3DC';\n" +
        "              myObjName = 'Family';\n" +
        "            }\n" +
        "            else if (myTemplateInfo.indexOf('Drawing',0) == 0) {\n" +
        "              myTrailer = '_3DD';\n" +
        "              myObjName = 'Drawing';\n" +
        "            }\n" +
        "          }\n" +
        "          var myTechnoObj = myObject.Document(myTrailer);\n" +
        "          var myObjPos = myTemplateInfo.indexOf(myObjName,0);\n" +
        "          if ((myObjPos != -1) && (myTechnoObj != null) && (myTechnoObj != Context.NullObject) && (myTechnoObj.ObjectId != '')) {\n" +
        "            myRecordList.Value(myAtt.Name, myRecord) = myObjectStore.ConvertObjectIdToNative(myTechnoObj.ObjectId);\n" +
        "            myRecordList.Value(myAtt.Name+'_EXT', myRecord) = myTechnoObj.MainPhysicalFile.ValueAsString('FILE_NAME');\n" +
        "          }\n" +
        "        }\n" +
        "        if (myAtt.AttributeType == mySession.Constants.sdtObjectIdentifier) {\n" +
        "          if ((myRefClass.ClassType == mySession.Constants.ctLookUp) || (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" +
        "            var myLookUpList = myObjectStore.GetLookUpList(myAtt.ReferencedClassId);\n" +
        "            var myAuthValues = '';\n" +
        "            var myAuthValuesExt = '';\n" +
        "            for (var j=0; j<myLookUpList.Count; j++) {\n" +
        "              var myLookUpObj = myLookUpList.Item(j);\n" +
        "              if (j>0) {\n" +
        "                myAuthValues += ';';\n" +
        "                myAuthValuesExt += '"+PPRDocumentServices.ID_SEPARATOR+"';\n" +
        "              }\n" +
        "              myAuthValues += myObjectStore.ConvertObjectIdToNative(myLookUpObj.Id);\n" +
        "              myAuthValuesExt += myLookUpObj.DisplayName;\n" +
        "            }\n" +
        "            myRecordList.Value(myAtt.Name+'_LUVAL', myRecord) = myAuthValues;\n" +
        "            myRecordList.Value(myAtt.Name+'_LUVALEXT', myRecord) = myAuthValuesExt;\n" +
        "          }\n" +
        "          else {\n" +
        "            if (maxLevel == 1) {\n" +
        "              var myRefObject = myObject.ReferencedObject(myAtt.Name);\n" +
        "              if ((myRefObject != null) && (myRefObject != Context.NullObject)) {\n" +
        "                var myAttParams = new Array('Dictionary');\n" +
        "                var myRefAtts = myRefObject.Attributes;\n" +
        "                addAttributeValues(myRefAtts, myRefObject, myRecordList, myObjectStore, myRefClassArray, 0, new Array(0));\n" +
        "              }\n" +
        "            }\n" +
        "          }\n" +
        "        }\n" +
        "      }\n" +
        "      else {\n" +
        "        var myAttName = myAtt.Name;\n" +
        "        var myValueObj = myObject.Data.ItemByName(myAttName);\n" +
        "        if ((myValueObj == null) || (myValueObj == Context.NullObject) || (myValueObj.ToString() == ''))\n" +
        "          continue;\n" +
        "        switch (myAttName) {\n" +
        "//          case 'GEN_THUMBNAIL':\n" +
        "//            break;\n" +
        "        }\n" +
        "        internalAddValueInfos(myAttName, myValueObj, myRecordList, myRecord);\n" +
        "      }\n" +
        "    }\n" +
        "  }\n";
    /// <summary>
    /// Script helper for quick search. It adds one Like condition per character attribute and one
    /// for OPERATION_ID, after dropping other service attributes. The first condition gets an empty
    /// joiner and later ones get 'or'. Example: attributes TDM_NAME and TDM_DESCRIPTION with text
    /// 'ab%' give ('', TDM_NAME, Like, 'ab%') then ('or', TDM_DESCRIPTION, Like, 'ab%'). A class
    /// with none of these attributes gets no condition at all.
    /// </summary>
    private static readonly string FUNCTION_ADD_QUICK_CONDITION =
        "  function addQuickCondition(myQueryDef, myClass, myQuickCondition) {\n" +
        "    var first = true;\n" +
        "    var myAtts = myClass.Attributes;\n" +
        "    for (var i=0; i<myAtts.Count; i++) {\n" +
        "      var myAtt = myAtts.Item(i);\n" +
        "      if (myAtt.Service && (myAtt.Name != '"+ST_ATTR_OBJ_ID+"') && (myAtt.Name != '"+ST_ATTR_CLASS_ID+"') && (myAtt.Name != '"+ST_ATTR_OPER_ID+"'))\n" +
        "        continue;\n" +
        "      if ((myAtt.AttributeType == mySession.Constants.sdtChar) || myAtt.Name == '"+ST_ATTR_OPER_ID+"') {\n" +
        "        if (! first) {\n" +
        "          myQueryDef.Where.Add('or', myAtt.Name, 'Like', myQuickCondition);\n" +
        "        }\n" +
        "        else {\n" +
        "          myQueryDef.Where.Add('', myAtt.Name, 'Like', myQuickCondition);\n" +
        "          first = false;\n" +
        "        }\n" +
        "      }\n" +
        "    }\n" +
        "  }\n";
    /// <summary>
    /// Script fragment that filters the F role to the last revision effective today, from 00:01 to
    /// 23:59, with the month shifted by one because getMonth counts from zero. It uses mySession
    /// and myQueryDef without declaring them, so it has to be appended after the body has declared
    /// both.
    /// </summary>
    private const string ADD_LAST_REVISION_FILTER =
        "  var now = new Date();\n" +
        "  var effectiveFrom = ''+ (now.getMonth() + 1) + '/' + now.getDate() + '/' + now.getYear() + ' 00:01';\n" +
        "  var effectiveUntil = ''+ (now.getMonth() + 1) + '/' + now.getDate() + '/' + now.getYear() + ' 23:59';\n" +
        "  myQueryDef.FilterRoles.Add(true, effectiveFrom, effectiveUntil, true, mySession.Constants.rfLast, 'F');\n";
    /// <summary>
    /// Same date window as the last-revision fragment but with rfLatestAvailable.
    /// getScriptExpandObject appends it inside its relation branch, after myQueryDef is created and
    /// before the query runs.
    /// </summary>
    private const string ADD_LATEST_AVAILABLE_REVISION_FILTER =
        "  var now = new Date();\n" +
        "  var effectiveFrom = ''+ (now.getMonth() + 1) + '/' + now.getDate() + '/' + now.getYear() + ' 00:01';\n" +
        "  var effectiveUntil = ''+ (now.getMonth() + 1) + '/' + now.getDate() + '/' + now.getYear() + ' 23:59';\n" +
        "  myQueryDef.FilterRoles.Add(true, effectiveFrom, effectiveUntil, true, mySession.Constants.rfLatestAvailable, 'F');\n";
    
    /// <summary>
    /// Splits a list whose entries are written as length, '#', text. Trace of "3#abc2#de": the
    /// first '#' is at 1, so the length is 3 and "abc" is read from 2 to 5; scanning resumes at 5,
    /// the next '#' is at 6, so the length is 2 and "de" is read. No further '#' ends the loop,
    /// giving [abc, de]. Null input gives null, and input without '#' gives an empty vector. A
    /// prefix that is not a number makes Convert.ToInt32 throw. This is the format that the
    /// attribute-definition script writes into StAuthValuesExt.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static java.util.Vector getStringList(string iInfo) {
        // Stays null for null input; getNickname tests for null to skip the display-attribute
        // path.
        java.util.Vector stList = null;
        if (iInfo != null) {
            stList = new java.util.Vector();
            int delPos = 0;
            int pos;
            do {
                pos = StringImpl.indexOf(iInfo, "#", delPos);
                if (pos != -1) {
                    // The count is the text between the end of the previous entry and this '#'.
                    int length = System.Convert.ToInt32(iInfo.Substring(delPos, pos-delPos));
                    pos++;
                    stList.add(StringImpl.substring(iInfo, pos, pos+length));
                    // Scanning resumes right after the counted text, so a '#' inside an entry's
                    // text is never taken for a separator.
                    delPos = pos + length;
                }
            } while (pos != -1);
        }
        return stList;
    }
    
    /// <summary>
    /// Maps a data type code to the numbering used by this class's callers. isUser changes only the
    /// no-type, character and object-identifier codes, turning 0 into 11. Unknown codes are traced
    /// and give 0. getDefaultOperator later gives Like to both 0 and 11, so a user reference
    /// searches like text.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static int toPPRAttributesType(int sdtType, bool isUser) {
        int attType = 0;
        switch (sdtType) {
        case SDT_NO_TYPE:
        case SDT_CHAR:
            // No-type shares the character case, so both honour isUser the same way.
            attType = isUser ? 11 : 0;
            break;
        case SDT_SMALL_INT:
            attType = 1;
            break;
        case SDT_INTEGER:
            attType = 1;
            break;
        case SDT_DOUBLE:
            attType = 4;
            break;
        case SDT_BLOB:
            attType = 0;
            break;
        case SDT_MEMO:
            attType = 0;
            break;
        case SDT_DATE:
            attType = 10;
            break;
        case SDT_TIME:
            attType = 10;
            break;
        case SDT_MONEY:
            attType = 0;
            break;
        case SDT_OBJECT_IDENTIFIER:
            attType = isUser ? 11 : 0;
            break;
        case SDT_EFFECTIVE_DATE_FROM:
            attType = 10;
            break;
        case SDT_EFFECTIVE_DATE_UNTIL:
            attType = 10;
            break;
        case SDT_TIMESTAMP:
            attType = 10;
            break;
        case SDT_BOOLEAN:
            attType = 3;
            break;
        case SDT_REL_TIMESTAMP:
            attType = 0;
            break;
        case SDT_OBJECT:
            attType = 0;
            break;
        case SDT_POINTER:
            attType = 0;
            break;
        case SDT_URL:
            attType = 0;
            break;
        case SDT_HTML:
            attType = 0;
            break;
        default:
            // No assignment here, so an unknown code returns the initial 0.
            _trace.traceText("##### toPPRAttributesType(" +sdtType+ ") Unknown type !");
            break;
        }
        return attType;
    }
    
    /// <summary>
    /// Builds a one-line description for tracing. The type number is followed directly by its name,
    /// with no space. Example: ("Part", "REF", "Ref", 10, 5) gives " [Part.REF] Ref 10ObjectId
    /// RefClass5LookUp". The class type argument is printed only for object identifiers; for every
    /// other type it is ignored.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getAttributeInfo(string iType, string attributeName, string attributeAlias, int sdtType, int stRefClassType) {
        System.Text.StringBuilder buffer = new System.Text.StringBuilder(" [" +iType+ "." +attributeName+ "]");
        buffer.Append(" " +attributeAlias);
        buffer.Append(" " +sdtType);
        switch (sdtType) {
        case SDT_NO_TYPE:
            buffer.Append("NoType");
            break;
        case SDT_CHAR:
            buffer.Append("Char");
            break;
        case SDT_SMALL_INT:
            buffer.Append("SmallInt");
            break;
        case SDT_INTEGER:
            buffer.Append("Int");
            break;
        case SDT_DOUBLE:
            buffer.Append("Double");
            break;
        case SDT_BLOB:
            buffer.Append("Blob");
            break;
        case SDT_MEMO:
            buffer.Append("Memo");
            break;
        case SDT_DATE:
            buffer.Append("Date");
            break;
        case SDT_TIME:
            buffer.Append("Time");
            break;
        case SDT_MONEY:
            buffer.Append("Money");
            break;
        case SDT_OBJECT_IDENTIFIER:
            buffer.Append("ObjectId");
            // Number and class-type name are joined without a space, as with the data type above.
            buffer.Append(" RefClass" +stRefClassType);
            switch (stRefClassType) {
            case CT_SUPER_CLASS:
                buffer.Append("SuperClass");
                break;
            case CT_SUB_CLASS:
                buffer.Append("SubClass");
                break;
            case CT_INTERNAL_CLASS:
                buffer.Append("InternalClass");
                break;
            case CT_LINK_SUB_CLASS:
                buffer.Append("LinkSubClass");
                break;
            case CT_LOOKUP:
                buffer.Append("LookUp");
                break;
            case CT_HIER_LINK:
                buffer.Append("HierLink");
                break;
            case CT_ONE_LEVEL_LINK:
                buffer.Append("OneLevelLink");
                break;
            case CT_COMPLEX_LINK:
                buffer.Append("ComplexLink");
                break;
            case CT_INTERNAL_LOOKUP:
                buffer.Append("InternalLookUp");
                break;
            default:
                buffer.Append("Unknown");
                break;
            }
            break;
        case SDT_EFFECTIVE_DATE_FROM:
            buffer.Append("EffectiveDateFrom");
            break;
        case SDT_EFFECTIVE_DATE_UNTIL:
            buffer.Append("EffectiveDateUntil");
            break;
        case SDT_TIMESTAMP:
            buffer.Append("Timestamp");
            break;
        case SDT_BOOLEAN:
            buffer.Append("Boolean");
            break;
        case SDT_REL_TIMESTAMP:
            buffer.Append("RelTimestamp");
            break;
        case SDT_OBJECT:
            buffer.Append("Object");
            break;
        case SDT_POINTER:
            buffer.Append("Pointer");
            break;
        case SDT_URL:
            buffer.Append("Url");
            break;
        case SDT_HTML:
            buffer.Append("Html");
            break;
        default:
            buffer.Append("Unknown");
            break;
        }
        return buffer.ToString();
    }
    
    /// <summary>
    /// Decides whether an attribute is shown. Null or empty names and CLASS_ID or OBJECT_ID are
    /// hidden for every type. The four notes attributes are hidden only when the type name equals
    /// "##PPRSmartNotes##" exactly. All comparisons are case-sensitive, so "object_id" stays
    /// visible.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static bool displayAttribute(string iTypeName, string attributeName, int attributeType) {
        bool display = true;
        if ((attributeName == null) || StringImpl.length(attributeName) == 0) {
            display = false;
        }
        else if (StringImpl.equals(ST_ATTR_CLASS_ID, attributeName) || StringImpl.equals(ST_ATTR_OBJ_ID, attributeName)) {
            display = false;
        }
        else if (StringImpl.equals("##PPRSmartNotes##", iTypeName)) {
            if (StringImpl.equals(SmartIplatformUtils.ST_ATTR_NOTES_CLASS_ID, attributeName) ||
                    StringImpl.equals(SmartIplatformUtils.ST_ATTR_NOTES_OBJ_ID, attributeName) ||
                    StringImpl.equals(SmartIplatformUtils.ST_ATTR_NOTES_OBJ_NAME, attributeName) ||
                    StringImpl.equals(SmartIplatformUtils.ST_ATTR_NOTES_NOTE, attributeName))
                display = false;
        }
        return display;
    }

    /// <summary>
    /// Picks a label for a replica instance; -1 for any column index means that column is absent.
    /// First choice is the instance's display-attribute list, decoded by getStringList, whose
    /// trimmed non-empty values are joined by single spaces. Failing that it falls back to name,
    /// then description, then id. Example: the list "8#TDM_NAME6#TDM_ID" with values " Bolt " and
    /// "B-12" gives "Bolt B-12". Convert.ToString turns a null value into "", so the fallback
    /// continues past it, and the result can be null or empty when every source is blank.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getNickname(com.quavanex.catjsystem.catjsyreplica.Instance instance, int iColumnName, int iColumnDescription, int iColumnId, int iColumnDisplayAtt) {
        string nickname = null;
        if (iColumnDisplayAtt != -1) {
            // A value that is not a string becomes null through the as cast, which makes
            // getStringList return null and sends control to the fallbacks.
            string displayAttList = instance.getValue(iColumnDisplayAtt) as string;
            java.util.Vector displayAttributes = SmartIplatformUtils.getStringList(displayAttList);
            if (displayAttributes != null) {
                System.Text.StringBuilder nicknameBuffer = new System.Text.StringBuilder("");
                java.util.Enumeration e = displayAttributes.elements();
                while (e.hasMoreElements()) {
                    string displayAtt = System.Convert.ToString(e.nextElement());
                    // Display attributes the instance's class does not have give -1 and are
                    // skipped.
                    int iAttributeColumn = PPRReplicaServices.getAttributeIndex(instance.getClassDef().getAttributes(), displayAtt);
                    if (iAttributeColumn != -1) {
                        object value = instance.getValue(iAttributeColumn);
                        if (value != null) {
                            string stringValue = value.ToString().Trim();
                            if (StringImpl.length(stringValue) > 0) {
                                if (nicknameBuffer.Length > 0)
                                    nicknameBuffer.Append(" ");
                                nicknameBuffer.Append(stringValue);
                            }
                        }
                    }
                }
                if (nicknameBuffer.Length > 0)
                    nickname = nicknameBuffer.ToString();
            }
        }
        if ((nickname == null) || StringImpl.length(nickname) == 0) {
            if (iColumnName != -1)
                nickname = System.Convert.ToString(instance.getValue(iColumnName));
            if ((nickname == null) || StringImpl.length(nickname) == 0) {
                if (iColumnDescription != -1)
                    nickname = System.Convert.ToString(instance.getValue(iColumnDescription));
                if ((nickname == null) || StringImpl.length(nickname) == 0)
                    if (iColumnId != -1)
                        nickname = System.Convert.ToString(instance.getValue(iColumnId));
            }
        }
        return nickname;
    }

    /// <summary>
    /// Thin wrapper, so callers of this class get extensions from the same place as the document
    /// services.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getExtension(string fileName) {
        return PPRDocumentServices.getDocumentExtension(fileName);
    }
    
    /// <summary>
    /// Default search operator. Lookups get "=", type codes 0 and 11 get Like, and every other code
    /// gets "=". Example: toPPRAttributesType(SDT_CHAR, true) gives 11, whose default here is Like.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getDefaultOperator(int attributeType, bool isLookUp) {
        string defaultOperator = ST_DEFAULT_OPERATOR;
        if (isLookUp) {
            defaultOperator = ST_LOOKUP_OPERATOR;
        }
        else if ((attributeType == 0) || (attributeType == 11)) {
            defaultOperator = ST_DEFAULT_CHAR_OPERATOR;
        }
        return defaultOperator;
    }
    
    /// <summary>
    /// Operator list offered for a type. Lookups get only "=", only code 0 gets the list that ends
    /// with Like, and every other code, 11 included, gets the six comparison operators.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getOperators(int attributeType, bool isLookUp) {
        string operators = ST_OPERATORS;
        if (isLookUp) {
            operators = ST_LOOKUP_OPERATOR;
        }
        else if (attributeType == 0) {
            operators = ST_CHAR_OPERATORS;
        }
        return operators;
    }
    
    /// <summary>
    /// Finds the download path without regard to case but copies it with its original case. For
    /// example, "X/JalvoVan/download/a.doc" gives iServerURL + "/JalvoVan/download/a.doc". The
    /// result is null when the path is absent.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getDocumentURL(string iServerURL, string iDocumentURL) {
        string iUrl = null;
        int pos = StringImpl.indexOf(StringImpl.toLowerCase(iDocumentURL), SmartIplatformUtils.URL_JALVOVAN_DOWNLOAD);
        if (pos != -1)
            iUrl = iServerURL + StringImpl.substring(iDocumentURL, pos);
        return iUrl;
    }
    
    /// <summary>
    /// Builds a script that describes a class's attributes as records with Name, Alias, SdtType,
    /// IsUser, StRefClassType and, for lookups, StAuthValues and StAuthValuesExt. The default
    /// display attributes come first, then the class's other attributes, each listed once. Mask
    /// FOCAL_DATA keeps only the display attributes. Mask SMART_TAB_GENERAL drops the display loop
    /// while the second loop still skips display attributes, so only the non-display ones remain.
    /// The notes marker resolves its class by the standard notes table name instead of by class
    /// name.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getScriptGetAttributesDefinition(string myClassName, string iMask, int iQueryUserMode) {
        System.Text.StringBuilder rxBuffer = new System.Text.StringBuilder(
            "  function addAttribute(myAtt, myRecordList, myDisplayAtts, myUsersClassName) {\n" +
            "    if (myDisplayAtts != Context.NullObject) {\n" +
            "      for (var i=0; i<myDisplayAtts.Count; i++) {\n" +
            "        if (myAtt.Name == myDisplayAtts.Item(i).Name)\n" +
            "          return;\n" +
            "      }\n" +
            "    }\n");
        rxBuffer.Append(
            "    if (myAtt.Service && ((myAtt.Name != '"+ST_ATTR_OBJ_ID+"') && (myAtt.Name != '"+ST_ATTR_CLASS_ID+"') && (myAtt.Name != '"+ST_ATTR_OPER_ID+"')))\n" +
            "      return;\n");
        // OPERATION_ID is reported with the character type whatever its real type is. IsUser
        // starts false and is set true below only for references to the users class. A reference
        // whose class cannot be resolved keeps its record with StRefClassType -1, while a
        // reference to a service class has its just-added record deleted again.
        rxBuffer.Append(
            "    var myRecord = myRecordList.AddRecord();\n" +
            "    myRecordList.Value('Name', myRecord) = myAtt.Name;\n" +
            "    myRecordList.Value('Alias', myRecord) = myAtt.ExternalName;\n" +
            "    if (myAtt.Name == '"+ST_ATTR_OPER_ID+"')\n" +
            "      myRecordList.Value('SdtType', myRecord) = myRecordList.Constants.sdtChar;\n" +
            "    else\n" +
            "      myRecordList.Value('SdtType', myRecord) = myAtt.AttributeType;\n" +
            "    myRecordList.Value('IsUser', myRecord) = false;\n" +
            "    if (myAtt.AttributeType == myRecordList.Constants.sdtObjectIdentifier) {\n" +
            "      var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" +
            "      if (myRefClass == Context.NullObject) {\n" +
            "        myRecordList.Value('StRefClassType', myRecord) = -1;\n" +
            "      }\n" +
            "      else if (myRefClass.IsService) {\n" +
            "        myRecordList.DeleteRecord(myRecordList.RecordCount -1);\n" +  // on enlève le dernier enregistrement ajouté
            "      }\n" +
            "      else {\n");
        // Both sides are upper-cased, so the match with the users class ignores case.
        rxBuffer.Append(
            "        if (myRefClass.Name.toUpperCase() == myUsersClassName)\n" +
            "          myRecordList.Value('IsUser', myRecord) = true;\n");
        // For lookups, StAuthValues joins the raw lookup ids with ';', without the native
        // conversion the value writers apply. StAuthValuesExt concatenates entries of length, '#',
        // name with no separator. Example: names "Red" and "Blue" give "3#Red4#Blue", which
        // getStringList splits back into [Red, Blue].
        rxBuffer.Append(
            "        myRecordList.Value('StRefClassType', myRecord) = myRefClass.ClassType;\n" +
            "        if ((myRefClass.ClassType == mySession.Constants.ctLookUp) ||\n" +
            "            (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" +
            "          var myLookUpList = myObjectStore.GetLookUpList(myAtt.ReferencedClassId);\n" +
            "          var myAuthValues = '';\n" +
            "          var myAuthValuesExt = '';\n" +
            "          for (var j=0; j<myLookUpList.Count; j++) {\n" +
            "            var myLookUpObj = myLookUpList.Item(j);\n" +
            "            if (j>0)\n" +
            "              myAuthValues += ';';\n" +
            "            myAuthValues += myLookUpObj.Id;\n" +
            "            myAuthValuesExt += + myLookUpObj.DisplayName.length + '#'+ myLookUpObj.DisplayName;\n" +
            "          }\n" +
            "          myRecordList.Value('StAuthValues', myRecord) = myAuthValues;\n" +
            "          myRecordList.Value('StAuthValuesExt', myRecord) = myAuthValuesExt;\n" +
            "        }\n" +
            "      }\n" +
            "    }\n" +
            "    return myRecord;\n" +
            "  }\n");
        // Declared before any addAttribute call, because addAttribute reads them as globals.
        rxBuffer.Append(
            "  var mySession = Context.SmSession;\n" +
            "  var myObjectStore = mySession.ObjectStore;\n");
		if (StringImpl.equals("##PPRSmartNotes##", myClassName)) {
            rxBuffer.Append(
            "  var myNotesClassName = mySession.MetaInfo.StdInternalClassNames.Notes;\n" +
            "  var myClass = mySession.MetaInfo.SmClassByTableName(myNotesClassName);\n");
        }
		else {
            rxBuffer.Append(
            "  var myClass = mySession.MetaInfo.SmClassByName('" +escapeScriptString(myClassName)+ "');\n");
        }
        rxBuffer.Append(
            "  var myUsersClassName = mySession.MetaInfo.StdInternalClassNames.Users.toUpperCase();\n" +
            "  var myDisplayAtts = myClass.DefaultDisplayAttributes;\n" +
            "  var myAtts = myClass.Attributes;\n" +
            "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
            "  myRecordList.AddHeader('Name', 255, myRecordList.Constants.sdtChar);\n" +
            "  myRecordList.AddHeader('Alias', 255, myRecordList.Constants.sdtChar);\n" +
            "  myRecordList.AddHeader('SdtType', -1, myRecordList.Constants.sdtInteger);\n" +
            "  myRecordList.AddHeader('IsUser', -1, myRecordList.Constants.sdtBoolean);\n" +
            "  myRecordList.AddHeader('StRefClassType', -1, myRecordList.Constants.sdtInteger);\n" +
            "  myRecordList.AddHeader2('StAuthValues', 2555, myRecordList.Constants.sdtChar);\n" +
            "  myRecordList.AddHeader2('StAuthValuesExt', 2555, myRecordList.Constants.sdtChar);\n" +
            "  var myRecord;\n");
        // For the users class itself, the first display attribute is also flagged IsUser, since it
        // refers to a user by position and not through a reference.
        if (! StringImpl.equals("SMART_TAB_GENERAL", iMask)) {
            rxBuffer.Append(
            "  if (myDisplayAtts != Context.NullObject) {\n" +
            "    for (var i=0; i<myDisplayAtts.Count; i++) {\n" +
            "      myRecord = addAttribute(myDisplayAtts.Item(i), myRecordList, null, myUsersClassName);\n" +
            "      if ((i==0) && (myClass.Name.toUpperCase() == myUsersClassName))\n" +
            "        myRecordList.Value('IsUser', myRecord) = true;\n" +
            "    }\n" +
            "  }\n");
        }
        // This loop passes the display set so attributes already listed above are not repeated.
        if (! StringImpl.equals("FOCAL_DATA", iMask)) {
            rxBuffer.Append(
            "  for (var i=0; i<myAtts.Count; i++) {\n" +
            "    addAttribute(myAtts.Item(i), myRecordList, myDisplayAtts, myUsersClassName);\n" +
            "  }\n");
        }
        rxBuffer.Append(
            "  Context.Result = myRecordList;\n");
        return rxBuffer.ToString();
    }
    /// <summary>
    /// Builds a script listing the non-service leaf classes under a named class, as ClassName and
    /// ClassExtName rows. The parent row comes first only when more than one such leaf exists.
    /// Example: three leaves, one of them a service class, give the parent row plus two leaf rows,
    /// while a single leaf gives just its own row.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getScriptGetClassesShortDefinition(string myClassName) {
        return
            "  var mySession = Context.SmSession;\n" +
            "  var myParentClass = mySession.MetaInfo.SmClassByName('" +escapeScriptString(myClassName)+ "');\n" +
            "  var myLeafClasses = myParentClass.LeafClasses;\n" +
            "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
            "  myRecordList.AddHeader('ClassName', 255, myRecordList.Constants.sdtChar);\n" +
            "  myRecordList.AddHeader('ClassExtName', 255, myRecordList.Constants.sdtChar);\n" +
            "  var numClasses = 0;\n" +
            "  for (var i=0; i<myLeafClasses.Count; i++) {\n" +
            "    if (! myLeafClasses.Item(i).IsService)\n" +
            "      numClasses++;\n" +
            "  }\n" +
            "  if (numClasses > 1) {\n" +
            "    var myRecord = myRecordList.AddRecord();\n" +
            "    myRecordList.Value('ClassName', myRecord) = myParentClass.Name;\n" +
            "    myRecordList.Value('ClassExtName', myRecord) = myParentClass.ExternalName;\n" +
            "  }\n" +
            "  for (var i=0; i<myLeafClasses.Count; i++) {\n" +
            "    var myClass = myLeafClasses.Item(i);\n" +
            "    if (! myClass.IsService) {\n" +
            "      var myRecord = myRecordList.AddRecord();\n" +
            "      myRecordList.Value('ClassName', myRecord) = myClass.Name;\n" +
            "      myRecordList.Value('ClassExtName', myRecord) = myClass.ExternalName;\n" +
            "    }\n" +
            "  }\n" +
            "  Context.Result = myRecordList;\n";
    }
    
    /// <summary>
    /// Builds a script listing every non-service super class as a ClassName and ClassExtName row,
    /// in the order the session returns them.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getScriptGetPackagesDefinition() {
        return
        "  var mySession = Context.SmSession;\n" +
        "  var mySuperClasses = mySession.MetaInfo.GetSmClassesOfType(mySession.Constants.ctSuperClass);\n" +
        "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
        "  myRecordList.AddHeader('ClassName', 255, myRecordList.Constants.sdtChar);\n" +
        "  myRecordList.AddHeader('ClassExtName', 255, myRecordList.Constants.sdtChar);\n" +
        "  for (var i =0; i<mySuperClasses.Count; i++) {\n" +
        "    var myClass = mySuperClasses.Item(i);\n" +
        "    if (! myClass.IsService) {\n" +
        "      var myRecord = myRecordList.AddRecord();\n" +
        "      myRecordList.Value('ClassName', myRecord) = myClass.Name;\n" +
        "      myRecordList.Value('ClassExtName', myRecord) = myClass.ExternalName;\n" +
        "    }\n" +
        "  }\n" +
        "  Context.Result = myRecordList;\n";
    }

    /// <summary>
    /// Turns user wildcards into query wildcards, for example "ab*c?" into "ab%c_". All other
    /// characters pass through unchanged.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string convertSearchCharacters(string iString) {
        string convert = iString;
        convert = StringImpl.replace(convert, '*', '%');
        convert = StringImpl.replace(convert, '?', '_');
        return convert;
    }

    [com.ms.vjsharp.cor.JavaFlags(26)]
    private static string escapeScriptString(string iString) {
        if (iString == null)
            return iString;
        System.Text.StringBuilder buffer = new System.Text.StringBuilder(iString.Length);
        foreach (char c in iString) {
            switch (c) {
            case '\\': buffer.Append("\\\\"); break;
            case '\'': buffer.Append("\\'"); break;
            case '"': buffer.Append("\\\""); break;
            case '\n': buffer.Append("\\n"); break;
            case '\r': buffer.Append("\\r"); break;
            case '\u2028': buffer.Append("\\u2028"); break;
            case '\u2029': buffer.Append("\\u2029"); break;
            default:
                if (c < ' ')
                    buffer.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    buffer.Append(c);
                break;
            }
        }
        return buffer.ToString();
    }

    /// <summary>
    /// Checks text that will be spliced into a script as a bare number. After trimming it must be
    /// an optional '-' followed by one or more ASCII digits. Example: " 42 " gives "42", "-7"
    /// passes, and "", "-", "+3" or "4a" throw java.lang.Exception with the original token in the
    /// message. The trimmed token is returned so no stray spaces reach the script.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    [com.ms.vjsharp.cor.JavaFlags(26)]
    private static string checkScriptNumber(string iToken) {
        string token = (iToken != null) ? iToken.Trim() : null;
        if ((token == null) || (token.Length == 0))
            throw new java.lang.Exception("Unsupported Identifier: " + iToken);
        int start = (token[0] == '-') ? 1 : 0;
        if (start == token.Length)
            throw new java.lang.Exception("Unsupported Identifier: " + iToken);
        for (int i=start; i<token.Length; i++) {
            if ((token[i] < '0') || (token[i] > '9'))
                throw new java.lang.Exception("Unsupported Identifier: " + iToken);
        }
        return token;
    }

    /// <summary>
    /// Returns the PortalUID parsed from the operand of the first condition whose attribute name is
    /// exactly "Object", or null when the criteria are null or hold no such condition.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(26)]
    private static com.quavanex.PPRNBbase.uid.PortalUID getNotesObject(com.quavanex.PPRNBbase.query.PPRCriteria iCriteria) {
        com.quavanex.PPRNBbase.uid.PortalUID portalUid = null;
        if (iCriteria != null) {
            int numConditions = iCriteria.getNumConditions();
            com.quavanex.PPRNBbase.query.PPRCriteriaCondition myCondition = null;
            for (int i=0; i<numConditions; i++) {
                myCondition = iCriteria.getConditionAt(i);
                if (StringImpl.equals(myCondition.getAttributeName(), "Object")) {
                    portalUid = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(myCondition.getOperand());
                    break;
                }
            }
        }
        return portalUid;
    }

    /// <summary>
    /// Builds a query script over one class. In count mode it selects only OBJECT_ID and returns
    /// "Count:" plus the record count. Otherwise it selects every non-service attribute plus the
    /// three kept ids, builds headers once and writes one record per object from myStartRange to
    /// myEndRange inclusive. Function texts are inserted at the front of the buffer while the body
    /// grows at the end. The getAtt and addCondition block is inserted after the quick-condition
    /// helper, so it ends up ahead of it.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getScriptQueryObjects(com.quavanex.PPRNBbase.query.PPRCriteria criteria, int maxQueryResults, bool iLastRevisionMode, int iQueryUserMode, int iStartRange, int iEndRange, bool forCount) {
        System.Text.StringBuilder rxBuffer = new System.Text.StringBuilder("");
        // Level 2 gives reference columns without recursion; level 0, chosen for NONE and ATTR,
        // leaves references out of the result entirely.
        int maxAttributeLevel = 2; // pour les attributs de type IR
        if (! forCount) {
            rxBuffer.Append(FUNCTION_ADD_ATTR_HEADERS);
            rxBuffer.Append(FUNCTION_ADD_ATTR_VALUES);
            if ((iQueryUserMode == SmartIplatformUtils.QUERY_USER_MODE_NONE)||( iQueryUserMode == SmartIplatformUtils.QUERY_USER_MODE_ATTR)) {
                maxAttributeLevel = 0;
            }
        }
        rxBuffer.Append(
            "  var mySession = Context.SmSession;\n");
        if (! forCount) {
            rxBuffer.Append(
            "  var myStartRange = " +iStartRange+ ";\n" +
            "  var myEndRange = " +iEndRange+ ";\n");
        }
        rxBuffer.Append(
            "  var myObjectStore = mySession.ObjectStore;\n" +
            "  var myNewQuery = myObjectStore.NewQuery();\n" +
            "  var myQueryDef = myNewQuery.QueryDefinition;\n");
        // Rows below the start of the range are still fetched and then skipped, so the limit only
        // has to reach the end. Example: maxQueryResults 5000 and iEndRange 49 give 50; an end of
        // -1 keeps 5000.
        int max = (iEndRange != -1) ? System.Math.Min(maxQueryResults, iEndRange+1) : maxQueryResults;
        string type = criteria.getTypeName();
        // The notes marker is resolved through the standard notes table name, as in the
        // attribute-definition script.
        if (StringImpl.equals("##PPRSmartNotes##", type)) {
            rxBuffer.Append(
                "  var myNotesClassName = mySession.MetaInfo.StdInternalClassNames.Notes;\n" +
                "  var myClass = mySession.MetaInfo.SmClassByTableName(myNotesClassName);\n");
        }
        else
            rxBuffer.Append(
            "  var myClass = mySession.MetaInfo.SmClassByName('" +escapeScriptString(type)+ "');\n");
        rxBuffer.Append(
            "  myQueryDef.Roles.Add(myClass.ClassId, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n");
        rxBuffer.Append(
            "  var myAtts = myClass.Attributes;\n");

        // Count mode needs no attribute data, so only the id is selected and no helpers or ranges
        // are emitted.
        if (forCount) {
            rxBuffer.Append(
            "  myQueryDef.Select.Add('" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "', '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "', false);\n");
		}
		else {
            rxBuffer.Append(
            "  for (var i=0; i<myAtts.Count; i++) {\n");
            rxBuffer.Append(
            "    var myAtt = myAtts.Item(i);\n");
            rxBuffer.Append(
            "    if (myAtt.Service && (myAtt.Name != '" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "') && (myAtt.Name != '" +SmartIplatformUtils.ST_ATTR_CLASS_ID+ "') && (myAtt.Name != '" +SmartIplatformUtils.ST_ATTR_OPER_ID+ "'))\n");
            rxBuffer.Append(
            "      continue;\n");
            rxBuffer.Append(
            "    myQueryDef.Select.Add(myAtt.Name, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "', false);\n");
            rxBuffer.Append(
            "  }\n");
        }
        int numConditions = 0;
        int type2 = criteria.getSearchType();
        // Search type 1 is a quick search that matches the converted, escaped text against every
        // character attribute through addQuickCondition. Any other type uses the criteria's
        // individual conditions.
        switch (type2) {
        case 1:
            rxBuffer.Insert(0, SmartIplatformUtils.FUNCTION_ADD_QUICK_CONDITION);
            rxBuffer.Append(
            "  addQuickCondition(myQueryDef, myClass, '" +escapeScriptString(SmartIplatformUtils.convertSearchCharacters(criteria.getSearchString()))+ "');\n");
            break;
        default: {
            numConditions = criteria.getNumConditions();
            if (StringImpl.equals("##PPRSmartNotes##", type)) {
                // For notes, the "Object" condition carries the noted object's "classId#objectId"
                // id, which becomes DSC_CLASS_ID = classId and DSC_OBJECT_ID = objectId joined by
                // 'and'. Other conditions are ignored for notes.
                com.quavanex.PPRNBbase.uid.PortalUID notesObject = SmartIplatformUtils.getNotesObject(criteria);
                java.util.StringTokenizer myTokenizer = new java.util.StringTokenizer(notesObject.getID(), "#");
                if (myTokenizer.countTokens() < 2)
                    throw new java.lang.Exception("QueryObjects - Notes Unsupported Identifier: "+notesObject.getID());
                rxBuffer.Append(
                "  myQueryDef.Where.Add('', '" +SmartIplatformUtils.ST_ATTR_NOTES_CLASS_ID+ "', '=', " +checkScriptNumber(myTokenizer.nextToken())+ ", false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n");
                rxBuffer.Append(
                "  myQueryDef.Where.Add('and', '" +SmartIplatformUtils.ST_ATTR_NOTES_OBJ_ID+ "', '=', " +checkScriptNumber(myTokenizer.nextToken())+ ", false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n");
            }
            else if (numConditions > 0) {
                // Conditions become three parallel script arrays of escaped literals. Example:
                // (TDM_NAME, Like, "br*") gives myCdtnAtts[0]='TDM_NAME', myCdtnOps[0]='Like' and
                // myCdtnVals[0]='br%'.
                rxBuffer.Append(
                "  var myCdtnAtts = new Array(" +numConditions+ ");\n");
                rxBuffer.Append(
                "  var myCdtnOps = new Array(" +numConditions+ ");\n");
                rxBuffer.Append(
                "  var myCdtnVals = new Array(" +numConditions+ ");\n");
                for (int i=0; i<numConditions; i++) {
                    com.quavanex.PPRNBbase.query.PPRCriteriaCondition myCondition = criteria.getConditionAt(i);
                    rxBuffer.Append(
                    "  myCdtnAtts[" +i+ "] = '" +escapeScriptString(myCondition.getAttributeName())+ "';\n");
                    rxBuffer.Append(
                    "  myCdtnOps[" +i+ "] = '" +escapeScriptString(myCondition.getOperator())+ "';\n");
                    rxBuffer.Append(
                    "  myCdtnVals[" +i+ "] = '" +escapeScriptString(SmartIplatformUtils.convertSearchCharacters(myCondition.getOperand()))+ "';\n");
                }
                // Needed here because the generated addRefClassQuickCondition calls
                // addQuickCondition on the referenced class.
                rxBuffer.Insert(0, SmartIplatformUtils.FUNCTION_ADD_QUICK_CONDITION);
                // Generated getAtt finds an attribute by exact name and returns NullObject when it
                // is missing, which makes addCondition drop conditions on attributes the class
                // lacks.
                System.Text.StringBuilder addCondition = new System.Text.StringBuilder(
                "  function getAtt(myAtts, myAttName) {\n" +
                "    for (var i=0; i<myAtts.Count; i++) {\n" +
                "      if (myAtts.Item(i).Name == myAttName)\n" +
                "        return myAtts.Item(i);\n" +
                "    }\n" +
                "    return Context.NullObject;\n" +
                "  }\n");
                if ((iQueryUserMode == SmartIplatformUtils.QUERY_USER_MODE_BOTH)||(iQueryUserMode == SmartIplatformUtils.QUERY_USER_MODE_ATTR)) {
                    // Generated addRefClassQuickCondition matches a reference by searching the
                    // referenced class. A value of '%' becomes OBJECT_ID > -1. Otherwise a
                    // subquery with the same case sensitivity and maxQueryResults as its limit
                    // finds matching ids, and each becomes attribute = id, joined by 'or'. Under
                    // 'and' with no hits it adds OBJECT_ID = -1; under 'or' with no hits it adds
                    // nothing. Example: 'and' at position 1 with hits 10 and 11 gives ('and (',
                    // att, '=', 10), ('or', att, '=', 11), (') and', OBJECT_ID, '>', -1), where
                    // the last condition closes the group.
                    addCondition.Append(
                    "  function addRefClassQuickCondition(myObjectStore, myQueryDef, myCdtnAtt, myRefClass, myCdtnVal, multiOp, numCondition) {\n" +
                    "    if (myCdtnVal == '%') {\n" +
                    "      var separator = (numCondition == 0) ? '' : multiOp;\n" +
                    "      myQueryDef.Where.Add(separator, '" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "', '>', -1, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                    "    }\n" +
                    "    else {\n" +
                    "      var myNewQuickQuery = myObjectStore.NewQuery();\n" +
                    "      var myQuickQueryDef = myNewQuickQuery.QueryDefinition;\n" +
                    "      myQuickQueryDef.Roles.Add(myRefClass.ClassId, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                    "      myQuickQueryDef.Select.Add('" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "', '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "', false);\n" + 
                    "      addQuickCondition(myQuickQueryDef, myRefClass, myCdtnVal);\n" +
                    "      myQuickQueryDef.CaseSensitive = " +(criteria.isCaseSensitive() ? "true" : "false")+ ";\n" +
                    "      myQuickQueryDef.RecordLimit = " +maxQueryResults+ ";\n" +
                    "      myNewQuickQuery.Run();\n" +
                    "      var myRecordCount = myNewQuickQuery.QueryResult.RecordCount;\n" +
                    "      if (myRecordCount == 0) {\n" +
                    "        if (multiOp == 'and') {\n" +
                    "          var separator = (numCondition == 0) ? '' : multiOp;\n" +
                    "          myQueryDef.Where.Add(separator, '" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "', '=', -1, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                    "        }\n" +
                    "      }\n" +
                    "      else {\n" +
                    "        var myQuickObjects = myObjectStore.ObjectsFromData(myNewQuickQuery.QueryResult, true);\n" +
                    "        for (var i=0; i<myRecordCount; i++) {\n" +
                    "          var myQuickObject = myQuickObjects.Item(i);\n" +
                    "          var separator = '';\n" +
                    "          if (i == 0) {\n" +
                    "            separator += (numCondition == 0) ? '' : multiOp;\n" +
                    "            if ((myRecordCount > 1) && (multiOp == 'and'))\n" +
                    "              separator += ' (';\n" +
                    "          }\n" +
                    "          else\n" +
                    "            separator += 'or';\n" +
                    "          myQueryDef.Where.Add(separator, myCdtnAtt, '=', myQuickObject.ObjectId, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                    "        }\n" +
                    "      }\n" +
                    "      if ((myRecordCount > 1) && (multiOp == 'and'))\n" +
                    "        myQueryDef.Where.Add(') and', '" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "', '>', -1, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                    "    }\n" +
                    "  }\n");
                }
                // Generated addCondition sends OBJECT_ID and non-reference attributes straight
                // through with the caller's operator. A reference to a non-service lookup class
                // also goes through directly. A reference to a super, sub or internal class goes
                // through the subquery in ATTR and BOTH modes, ignoring the caller's operator. Any
                // other reference is dropped. The numCondition argument is the loop index, and 0
                // gets an empty joiner.
                addCondition.Append(
                "  function addCondition(myObjectStore, myQueryDef, myAtts, myCdtnAtt, myCdtnOp, myCdtnVal, multiOp, numCondition) {\n" +
                "    var myAtt = getAtt(myAtts, myCdtnAtt);\n" +
                "    if (myAtt != Context.NullObject) {\n" +
                "      if (myAtt.Name == '" +SmartIplatformUtils.ST_ATTR_OBJ_ID+ "') {\n" +
                "        var separator = (numCondition == 0) ? '' : multiOp;\n" +
                "        myQueryDef.Where.Add(separator, myCdtnAtt, myCdtnOp, myCdtnVal, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                "      }\n" +
                "      else if (myAtt.AttributeType == " +SmartIplatformUtils.SDT_OBJECT_IDENTIFIER+ ") {\n" +
                "        var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" +
                "        if ((myRefClass != Context.NullObject) && (! myRefClass.IsService)) {\n" +
                "          if ((myRefClass.ClassType == mySession.Constants.ctLookUp) ||\n" +
                "              (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" +
                "            var separator = (numCondition == 0) ? '' : multiOp;\n" +
                "            myQueryDef.Where.Add(separator, myCdtnAtt, myCdtnOp, myCdtnVal, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                "          }\n");
                if ((iQueryUserMode == SmartIplatformUtils.QUERY_USER_MODE_BOTH)||(iQueryUserMode == SmartIplatformUtils.QUERY_USER_MODE_ATTR)) {
                    addCondition.Append(
                    "          else if ((myRefClass.ClassType == mySession.Constants.ctSuperClass) ||\n" +
                    "                   (myRefClass.ClassType == mySession.Constants.ctSubClass) ||\n" +
                    "                   (myRefClass.ClassType == mySession.Constants.ctInternalClass)) {\n" +
                    "            addRefClassQuickCondition(myObjectStore, myQueryDef, myCdtnAtt, myRefClass, myCdtnVal, multiOp, numCondition);\n" +
                    "          }\n");
                }
                addCondition.Append(
                "        }\n" +
                "      }\n" +
                "      else {\n" +
                "        var separator = (numCondition == 0) ? '' : multiOp;\n" +
                "        myQueryDef.Where.Add(separator, myCdtnAtt, myCdtnOp, myCdtnVal, false, '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n" +
                "      }\n" +
                "    }\n" +
                "  }\n");
                rxBuffer.Insert(0, addCondition);
                // Lower-cased because the generated functions compare multiOp with 'and'; for
                // example "AND" becomes "and".
                string multiOp = StringImpl.toLowerCase(criteria.getMultiOperator());
                rxBuffer.Append(
                "  for (var i=0; i<myCdtnAtts.length; i++) {\n");
                rxBuffer.Append(
                "    addCondition(myObjectStore, myQueryDef, myAtts, myCdtnAtts[i], myCdtnOps[i], myCdtnVals[i], '" + escapeScriptString(multiOp) + "', i);\n");
                rxBuffer.Append(
                "  }\n");
            }
            break;
        }
        }
        if (! forCount) {
            // Only the first sort is applied, as one OrderBy entry on the F role.
            com.quavanex.PPRNBbase.query.PPRCriteriaSort criteriaSort = (criteria.getNumSorts() != 0) ? criteria.getSortAt(0) : null;
            if (criteriaSort != null) {
                string order = !criteriaSort.getAscending() ? "mySession.Constants.obtDescending" : "mySession.Constants.obtAscending";
                rxBuffer.Append(
                "  myQueryDef.OrderBy.Add('" +escapeScriptString(criteriaSort.getAttributeName())+ "', 1, " +order+ ", '" +SmartIplatformUtils.ST_QUERY_ROLE_FIRST+ "');\n");
            }
        }
        // Appended after the conditions and before Run, so the revision filter applies to this
        // query.
        if (iLastRevisionMode)
            rxBuffer.Append(SmartIplatformUtils.ADD_LAST_REVISION_FILTER);
        // RecordLimit takes the range-aware max computed above, not maxQueryResults itself.
        rxBuffer.Append(
        "  myQueryDef.CaseSensitive = " +(criteria.isCaseSensitive() ? "true" : "false")+ ";\n" +
        "  myQueryDef.RecordLimit = " +max+ ";\n" +
        "  myNewQuery.Run();\n");
        
        if (forCount) {
            rxBuffer.Append(
            "  Context.Result = 'Count:'+myNewQuery.QueryResult.RecordCount;\n");
        }
        else {
            // An end of -1, or one past the last object, is clamped to the last index. Example: 30
            // objects and myEndRange 49 give 29, so the loop covers start to 29. ItemByRole('')
            // takes each composite row's object before its values are written.
            rxBuffer.Append(
		    "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
		    "  var myObjects = myObjectStore.CompositeObjectsFromData(myNewQuery.QueryResult, true);\n" +
		    "  if ((myEndRange == -1) || (myEndRange >= myObjects.Count))\n" +
		    "    myEndRange = myObjects.Count -1;\n" +
            "  var myRefClassArray = new Array(0);\n" +
            "  addAttributeHeaders(myAtts, myRecordList, myRefClassArray, " +maxAttributeLevel+ ", true);\n");
            rxBuffer.Append(
            "  for (var i=myStartRange; i<=myEndRange; i++) {\n" +
            "    var myObject = myObjects.Item(i).ItemByRole('');\n");
            rxBuffer.Append(
            "    addAttributeValues(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, " +maxAttributeLevel+ ", true);\n");
            rxBuffer.Append(
            "  }\n");
            rxBuffer.Append(
            "  Context.Result = myRecordList;\n");
        }
		rxBuffer.Append(
        "  \n");
        return rxBuffer.ToString();
    }
    
    /// <summary>
    /// Builds the portal id string for a replica instance, with "classId#objectId" as the id part
    /// so the getScript* methods can split it again. A non-null nickname is added even when empty,
    /// while the extension is added only when it has text.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getObjectId(string iAdapter, string iEnvironment, string iType, com.quavanex.catjsystem.catjsyreplica.Instance instance, string nickname, string extension) {
        string id = PPRReplicaServices.getInstanceValue(instance, ST_ATTR_CLASS_ID).ToString()+ "#" +PPRReplicaServices.getInstanceValue(instance, ST_ATTR_OBJ_ID).ToString();
        com.quavanex.PPRNBbase.uid.PortalUID portalUid = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iAdapter, iEnvironment, id, iType);
        if (nickname != null)
            portalUid.addParameter("Nickname", nickname);
        if ((extension != null) && StringImpl.length(extension) > 0)
            portalUid.addParameter("Extension", extension);
        return portalUid.ToString();
    }
    
    /// <summary>
    /// Builds a script that loads one object and returns its attributes as a single record. The id
    /// must split on '#' into at least two numeric parts. Mask "_TREEMASK" sets level 0, so
    /// references are left out; any other mask sets level 2. A missing object returns 'Error:Object
    /// not found!'.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    public static string getScriptGetObject(com.quavanex.PPRNBbase.uid.PortalUID portalUid, string iMask) {
        java.util.StringTokenizer myTokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
        if (myTokenizer.countTokens() < 2)
            throw new java.lang.Exception("GetObject Unsupported Identifier: " + portalUid.getID());
        int maxAttributeLevel = 2;
        bool broadcastTreeMask = false;
        if (StringImpl.equals("_TREEMASK", iMask)) {
            maxAttributeLevel = 0;
            broadcastTreeMask = true;
        }
        return
        SmartIplatformUtils.FUNCTION_ADD_ATTR_HEADERS +
        SmartIplatformUtils.FUNCTION_ADD_ATTR_VALUES +
        "  var mySession = Context.SmSession;\n" +
        "  var myObjectStore = mySession.ObjectStore;\n" +
        "  var myObject = myObjectStore.RetrieveObject(" + checkScriptNumber(myTokenizer.nextToken())+ ", " +checkScriptNumber(myTokenizer.nextToken())+ ");\n" +
        "  if (myObject == Context.NullObject)\n" +
        "    Context.Result='Error:Object not found!';\n" +
        "  else {\n" +
        "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
        "    var myAtts = myObject.Attributes;\n" +
        "    var myRefClassArray = new Array(0);\n" +
        "    addAttributeHeaders(myAtts, myRecordList, myRefClassArray, " +maxAttributeLevel+ ", " +(broadcastTreeMask ? "true" : "false")+ ");\n" +
        "    addAttributeValues(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, " +maxAttributeLevel+ ", " +(broadcastTreeMask ? "true" : "false")+ ");\n" +
        "    Context.Result = myRecordList;\n" +
        "  }\n" +
        "  \n";
    }
    
    /// <summary>
    /// Builds a script that copies the object's vault file, named by its FILE_NAME value, into a
    /// fresh download location. It then returns 'URL:' plus the location's URL and the encoded file
    /// name. The copy runs before the URL is formed, so the link points to a file that already
    /// exists.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(25)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    public static string getScriptGetDocumentURL(com.quavanex.PPRNBbase.uid.PortalUID portalUid) {
        java.util.StringTokenizer myTokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
        if (myTokenizer.countTokens() < 2)
            throw new java.lang.Exception("GetDocumentURL Unsupported Identifier: " + portalUid.getID());
        return
        "  var mySession = Context.SmSession;\n" +
        "  var myObjectStore = mySession.ObjectStore;\n" +
        "  var myObject = myObjectStore.RetrieveObject(" + checkScriptNumber(myTokenizer.nextToken())+ ", " +checkScriptNumber(myTokenizer.nextToken())+ ");\n" +
        "  if (myObject == Context.NullObject)\n" +
        "    Context.Result='Error:Object not found!';\n" +
        "  else {\n" +
        "    var mySmDownloadManager = mySession.GetService('SmartINetUtils.SmDownloadManager');\n" +
        "    var mySmDownloadInfo = mySmDownloadManager.CreateLocation(0);\n" +
        "    var myFileName = myObject.Data.ValueAsString('"+ST_ATTR_FILENAME+"');\n" +
        "    myObject.CopyFileFromVault(myFileName, mySmDownloadInfo.FullPath);\n" +
        "    Context.Result = 'URL:' + mySmDownloadInfo.URL + mySmDownloadManager.EncodeURL(myFileName);\n" +
        "  }\n" +
        "  \n";
    }
    
    /// <summary>
    /// Builds a script listing objects related to one object. The relation name needs at least
    /// three '#' tokens, of which the first two are read. A first token of "def" gives children,
    /// "parent" gives parents and "rev" gives all revisions. Anything else is taken as a numeric
    /// link class id, queried as role L, with the second token as the related class for role F.
    /// Headers come once from the collection's common class, then one record per item.
    /// iLastRevisionMode affects only the link mode.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getScriptExpandObject(com.quavanex.PPRNBbase.uid.PortalUID portalUid, string iRelationName, bool iLastRevisionMode) {
        java.util.StringTokenizer myTokenizer1 = new java.util.StringTokenizer(iRelationName, "#");
        if (myTokenizer1.countTokens() < 3)
            throw new java.lang.Exception("ExpandObject Unsupported Relation Name: " + iRelationName);
        string ctxClassId = myTokenizer1.nextToken();
        string ctxLink = myTokenizer1.nextToken();
        
        java.util.StringTokenizer myTokenizer2 = new java.util.StringTokenizer(portalUid.getID(), "#");
        if (myTokenizer2.countTokens() < 2)
            throw new java.lang.Exception("ExpandObject Unsupported Identifier: " + portalUid.getID());
        // The buffer ends right after the not-found branch, so every mode below must append text
        // that starts with else and attaches to it.
        System.Text.StringBuilder rxBuffer = new System.Text.StringBuilder(
            SmartIplatformUtils.FUNCTION_ADD_ATTR_HEADERS_LIGHT +
            SmartIplatformUtils.FUNCTION_ADD_ATTR_VALUES_LIGHT +
            "  var mySession = Context.SmSession;\n" +
            "  var myObjectStore = mySession.ObjectStore;\n" +
            "  var myObject = myObjectStore.RetrieveObject(" + checkScriptNumber(myTokenizer2.nextToken())+ ", " +checkScriptNumber(myTokenizer2.nextToken())+ ");\n" +
            "  if (myObject == Context.NullObject)\n" +
            "    Context.Result='Error:Object not found!';\n");
        // Children and parents come back without all their data, so each one is fetched again by
        // class and object id before its values are written.
        if (StringImpl.equals("def", ctxClassId)) {
            rxBuffer.Append(
            "  else {\n" +
            "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
            "    var myQueryDef = Context.NullObject;\n" +
            "    var myChildren = myObject.RetrieveChildren(myQueryDef);\n" +
            "    if ((myChildren != Context.NullObject) && (myChildren.Count > 0)) {\n" +
            "      var myCommonClass = mySession.MetaInfo.SmClass(myChildren.ClassId);\n" +
            "      var myCommonAtts = myCommonClass.Attributes;\n" +
            "      var myRefClassArray = new Array(0);\n" +
            "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" +
            "      for (var i=0; i<myChildren.Count; i++) {\n" +
            "        var myChild = myChildren.Item(i);\n" +
            "        var myFullObject = myObjectStore.RetrieveObject(myChild.ClassId, myChild.ObjectId);\n" +
            "        addAttributeValuesLight(myCommonAtts, myFullObject, myRecordList, myObjectStore, myRefClassArray, true);\n" +
            "      }\n" +
            "    }\n" +
            "    Context.Result = myRecordList;\n" +
            "  }\n");
        }
        else if (StringImpl.equals("parent", ctxClassId)) {
            rxBuffer.Append(
            "  else {\n" +
            "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
            "    var myQueryDef = Context.NullObject;\n" +
            "    var myParents = myObject.RetrieveParents(myQueryDef);\n" +
            "    if ((myParents != Context.NullObject) && (myParents.Count > 0)) {\n" +
            "      var myCommonClass = mySession.MetaInfo.SmClass(myParents.ClassId);\n" +
            "      var myCommonAtts = myCommonClass.Attributes;\n" +
            "      var myRefClassArray = new Array(0);\n" +
            "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" +
            "      for (var i=0; i<myParents.Count; i++) {\n" +
            "        var myParent = myParents.Item(i);\n" +
            "        var myFullObject = myObjectStore.RetrieveObject(myParent.ClassId, myParent.ObjectId);\n" +
            "        addAttributeValuesLight(myCommonAtts, myFullObject, myRecordList, myObjectStore, myRefClassArray, true);\n" +
            "      }\n" +
            "    }\n" +
            "    Context.Result = myRecordList;\n" +
            "  }\n");
        } 
        else if (StringImpl.equals("rev", ctxClassId)) {
            // Revisions are written directly, without being fetched again.
            rxBuffer.Append(
            "  else {\n" +
            "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
            "    var myRevisions = myObject.RetrieveAllRevisions(myObject.SmClass.Attributes);\n" +
            "    if ((myRevisions != Context.NullObject) && (myRevisions.Count > 0)) {\n" +
            "      var myCommonClass = mySession.MetaInfo.SmClass(myRevisions.ClassId);\n" +
            "      var myCommonAtts = myCommonClass.Attributes;\n" +
            "      var myRefClassArray = new Array(0);\n" +
            "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" +
            "      for (var i=0; i<myRevisions.Count; i++) {\n" +
            "        var myRevision = myRevisions.Item(i);\n" +
            "        addAttributeValuesLight(myCommonAtts, myRevision, myRecordList, myObjectStore, myRefClassArray, true);\n" +
            "      }\n" +
            "    }\n" +
            "    Context.Result = myRecordList;\n" +
            "  }\n");
        }
        else {
            rxBuffer.Append(
             "  else {\n" +
            "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
            "    var myQueryDef = mySession.ObjectStore.NewQueryDefinition();\n" +
            "    myQueryDef.Roles.Add("+checkScriptNumber(ctxClassId)+", '" +ST_QUERY_ROLE_LINK+ "');\n" +
            "    myQueryDef.Roles.Add("+checkScriptNumber(ctxLink)+", '" +ST_QUERY_ROLE_FIRST+ "');\n" +
            "    myQueryDef.Select.Add('" +ST_ATTR_OBJ_ID+ "', '" +ST_QUERY_ROLE_FIRST+ "', false);\n" +
            "    myQueryDef.Select.Add('" +ST_ATTR_CLASS_ID+ "', '" +ST_QUERY_ROLE_FIRST+ "', false);\n");
            // Placed after myQueryDef exists and before RetrieveRelations runs it.
            if (iLastRevisionMode)
                rxBuffer.Append(SmartIplatformUtils.ADD_LATEST_AVAILABLE_REVISION_FILTER);
            rxBuffer.Append(
            "    var myChildren = myObject.RetrieveRelations(myQueryDef);\n" +
            "    if ((myChildren != Context.NullObject) && (myChildren.Count > 0)) {\n" +
            "      var myCommonClass = mySession.MetaInfo.SmClass(myChildren.ClassId);\n" +
            "      var myCommonAtts = myCommonClass.Attributes;\n" +
            "      var myRefClassArray = new Array(0);\n" +
            "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" +
            "      for (var i=0; i<myChildren.Count; i++) {\n" +
            "        var myChild = myChildren.Item(i);\n");
            // Each related object is swapped for its latest available revision before the full
            // object is fetched, so the record shows that revision.
            if (iLastRevisionMode)
                rxBuffer.Append(
                "        myChild = myChild.RetrieveLastRevisionObject(mySession.Constants.rfLatestAvailable);\n");
            rxBuffer.Append(
            "        var myFullObject = myObjectStore.RetrieveObject(myChild.ClassId, myChild.ObjectId);\n" +
            "        addAttributeValuesLight(myCommonAtts, myFullObject, myRecordList, myObjectStore, myRefClassArray, true);\n" +
            "      }\n" +
            "    }\n" +
            "    Context.Result = myRecordList;\n" +
            "  }\n");
        }
        return rxBuffer.ToString();
    }
    
    /// <summary>
    /// Builds a script listing the relation types of an object's class as LinkClassId, ClassExtId
    /// and ClassExtName rows. A revision-managed class first gets a row of 0, 0 and '_3dcRevision'.
    /// Each general link then adds a row for the first class related through it, unless that class
    /// is a service class. A link with no related classes adds nothing.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    [com.ms.vjsharp.cor.JavaFlags(25)]
    public static string getScriptGetRelationTypes(com.quavanex.PPRNBbase.uid.PortalUID portalUid) {
        java.util.StringTokenizer myTokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
        if (myTokenizer.countTokens() < 2)
            throw new java.lang.Exception("GetRelationTypes Unsupported Identifier: "+portalUid.getID());
        return
        "   var mySession = Context.SmSession;\n" +
        "    var myObjectStore = mySession.ObjectStore;\n" +
        "    var myObject = myObjectStore.RetrieveObject(" + checkScriptNumber(myTokenizer.nextToken())+ ", " +checkScriptNumber(myTokenizer.nextToken())+ ");\n" +
        "    if (myObject == Context.NullObject)\n" +
        "      Context.Result='Error:Object not found!';\n" +
        "    else {\n" +
		"      var myClass = myObject.SmClass;\n" +
        "      var mySuperClassId = myClass.SuperClassId;\n" +
        "      var myGeneralLinks = myClass.GeneralLinks.Classes;\n" +
        "      var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" +
        "      myRecordList.AddHeader('LinkClassId', -1, myRecordList.Constants.sdtInteger);\n" +
        "      myRecordList.AddHeader('ClassExtId', -1, myRecordList.Constants.sdtInteger);\n" +
        "      myRecordList.AddHeader('ClassExtName', 255, myRecordList.Constants.sdtChar);\n" +
        "      if (myClass.RevisionManaged) {\n" +
        "        var myRecord = myRecordList.AddRecord();\n" +
        "        myRecordList.Value('LinkClassId', myRecord) = 0;\n" +
        "        myRecordList.Value('ClassExtId', myRecord) = 0;\n" +
        "        myRecordList.Value('ClassExtName', myRecord) = '_3dcRevision';\n" +
        "      }\n" +
		"      for (var i=0; i<myGeneralLinks.Count; i++) {\n" +
		"        var myGeneralLink = myGeneralLinks.Item(i);\n" +
		"        var myRelatedClasses = myClass.GeneralLinks.GetRelatedClasses(myGeneralLink.ClassId);\n" +
        "        if ((myRelatedClasses != Context.NullObject) && (myRelatedClasses.Count > 0)) {\n" +
        "          var myRelatedClass = myRelatedClasses.Item(0);\n" +
        "          var isOk = (! myRelatedClass.IsService);\n" +
        "          if (isOk) {\n" +
        "            var myRecord = myRecordList.AddRecord();\n" +
        "            myRecordList.Value('LinkClassId', myRecord) = myGeneralLink.ClassId;\n" +
        "            myRecordList.Value('ClassExtId', myRecord) = myRelatedClass.ClassId;\n" +
        "            myRecordList.Value('ClassExtName', myRecord) = myRelatedClass.ExternalName;\n" +
        "          }\n" +
		"        }\n" +
        "      }\n" +
        "      Context.Result = myRecordList;\n" +
		"    }\n";
	}
}

}
