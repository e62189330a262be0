/*
 * Holds shared default settings as constants: an XML table that maps query tags to the XML dialog
 * names that serve them, default sizes for query result display, a date pattern, MIME-type lists
 * for viewers and for the open command, and a number pattern. The number pattern is not a literal.
 * It is read once, when the type initialises, from the pattern of a default-constructed
 * java.text.DecimalFormat, so it follows whatever that default produces.
 */
using System;

namespace com.quavanex.PPRNBbase.settings
{
/**
 * 
 * Ensemble des noms et des valeurs par defaut de ressources.
 * <BR>
 * @version V5R6
 *
 */

public interface SettingsDef
{
    /**
     * Default values for XMLDlg Query specifications.
     */
     public const string querySettings  =
  		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<Queries>" +
		"<Query Tag=\"RemoteFile SimpleQuery\" XMLDlg=\"RemoteFileSimpleQuery\" />" +
		"<Query Tag=\"DeclarativeFile SimpleQuery\" XMLDlg=\"PPRDeclarativeFileSimpleQuery\" />" +
    	"<Query Tag=\"ENOVIAvpm SimpleQuery\" XMLDlg=\"VPMSimpleQuery\" />" +
    	"<Query Tag=\"ENOVIAvpm AdvancedQuery\" XMLDlg=\"VPMIntermediateQuery\" />" +
    	"<Query Tag=\"ENOVIA_LCA SimpleQuery\" XMLDlg=\"EnoviaSimpleQuery\" />" +
    	"<Query Tag=\"ENOVIA_LCA AdvancedQuery\" XMLDlg=\"EnoviaExtendedQuery\" />" +
    	"<Query Tag=\"Favorites SimpleQuery\" XMLDlg=\"WorkspaceSimpleQuery\" />" +
		"</Queries>";

    /**
     * Default values for ppr settings definition pattern.
     */
     
     public const int DEFAULT_QUERY_RESULT_ROWS = 20;
     
     /// <summary>
     /// Sits beside the 20-row default above. Nothing here ties either value to a particular
     /// widget.
     /// </summary>
     public const int DEFAULT_QUERY_RESULT_COLS = 5;
     
     public const int DEFAULT_QUERY_RESULT_CHAR = 40;

     /// <summary>
     /// In this pattern syntax MM is the month and mm would be minutes. HH gives a 24-hour clock,
     /// so output has a four-digit year and no AM/PM marker.
     /// </summary>
     public const string DEFAULT_DATE_FORMAT_PATTERN = "yyyy/MM/dd HH:mm:ss";
     
     /**
      * Default Viewer
      */
    [Obsolete]
    public const string default3DViewerSettings =
  		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<3DViewerMT>" +
		"<MimeType value=\"PRODUCTROOTCLASS\"/>" +
		"<MimeType value=\"PART_LIST\"/>" +
		"<MimeType value=\"CATPART\"/>" +
		"<MimeType value=\"CATPRODUCT\"/>" +
		"<MimeType value=\"MODEL\"/>" +
		"<MimeType value=\"CGR\"/>" +
		"<MimeType value=\"MF1\"/>" +
		"<MimeType value=\"ASM\"/>" +
		"<MimeType value=\"PKG\"/>" +
		"<MimeType value=\"DRW\"/>" +
		"<MimeType value=\"VDA\"/>" +
		"<MimeType value=\"PRT\"/>" +
		"<MimeType value=\"X_T\"/>" +
		"<MimeType value=\"X_B\"/>" +
		"<MimeType value=\"PAR\"/>" +
		"<MimeType value=\"SLDASM\"/>" +
		"<MimeType value=\"SLDPRT\"/>" +
		"<MimeType value=\"IPT\"/>" +
		"<MimeType value=\"SAT\"/>" +
		"<MimeType value=\"VRML\"/>" +
		"<MimeType value=\"OBJ\"/>" +
		"<MimeType value=\"BYU\"/>" +
		"<MimeType value=\"SLP\"/>" +
		"<MimeType value=\"STL\"/>" +
		"<MimeType value=\"GBF\"/>" +
		"<MimeType value=\"GAF\"/>" +
		"<MimeType value=\"IGS\"/>" +
		"<MimeType value=\"PDB\"/>" +
		"</3DViewerMT>";
		
    /// <summary>
    /// Same layout as the 3D list: one MimeType element per value under a single root. MODEL
    /// appears in both lists.
    /// </summary>
    [Obsolete]
    public const string default2DViewerSettings =
  		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<2DViewerMT>" +
		"<MimeType value=\"CATDRAWING\"/>" +
		"<MimeType value=\"CGM\"/>" +
		"<MimeType value=\"HPGL2\"/>" +
		"<MimeType value=\"BMP\"/>" +
		"<MimeType value=\"JPG\"/>" +
		"<MimeType value=\"TIFF\"/>" +
		"<MimeType value=\"MODEL\"/>" +
		"<MimeType value=\"DXF\"/>" +
		"<MimeType value=\"DWG\"/>" +
		"</2DViewerMT>";
		
    /// <summary>
    /// Unlike the two viewer lists, this one is not marked obsolete. It uses the same
    /// one-MimeType-element-per-value layout under an OpenCMDMT root.
    /// </summary>
    public const string defaultOpenCommand =
  		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<OpenCMDMT>" +
		"<MimeType value=\"PDF\"/>" +
		"<MimeType value=\"XLS\"/>" +
		"<MimeType value=\"DOC\"/>" +
		"<MimeType value=\"PPT\"/>" +
		"<MimeType value=\"HTML\"/>" +
		"<MimeType value=\"GIF\"/>" +
		"<MimeType value=\"TXT\"/>" +
		"</OpenCMDMT>";
		
    // The number formatting
    public static readonly string DEFAULT_NUMBER_FORMAT_PATTERN=new java.text.DecimalFormat().toPattern();
}
}
