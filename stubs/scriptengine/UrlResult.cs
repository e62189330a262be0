// Part of the embedded-scripts engine stand-in: a URL with a caption (Context.CreateUrl), sent as sof:url.
namespace scriptengine
{
    public sealed class UrlResult
    {
        public string Href { get; }
        public string Caption { get; }
        public UrlResult(string href, string caption) { Href = href; Caption = caption; }
    }
}
