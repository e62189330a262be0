namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * @version V5R17
 * Interface implemented by users if they want to have reports edited
 * from their adapter, the interface is implemented by the PPRReportAction,
 * and by the PPRTopRelationSearchTreeWalker.
 *
 */
public interface ReportInterface{

    /// <summary>
    /// Values returned by GetReportDataType. The XML data is read according to this value, so it
    /// must be exactly one of these strings.
    /// </summary>
    public const string TREE = "tree";
    public const string ARRAY = "array";
    public const string BINARY = "binary";

    /*
     *
     * This method gets the widget command name (there is a file that links
     * the command name with the concrete class
     */
    string getWidgetName();

    /*
     * This method indicates the type of data the report contains
     * this way when the parserXML comes back the concrete implementation of
     * the widget for that data type is called for display
     */
    string GetReportDataType();

    /*
     * This method sends back the whole XML representation of the query result
     * or Expand result in an xml fashion adhering to the smartform grammar
     * and the array or tree type xml dtd's
     */
    string GetReportXMLData();
}
}
