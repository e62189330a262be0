/*
 * Pairs a parsed java.net.URL with a caption string. The address is parsed when it is set, so a
 * malformed address throws MalformedURLException from setUrl or from the two-argument constructor.
 * A null address leaves no URL stored.
 */
using System;
namespace com.jalvovan.client.api
{
    public class URL
    {

        private java.net.URL url;
        private String caption;

        public URL()
        {
            this.url = null;
            this.caption = "";
        }


        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/net/MalformedURLException;")]
        public URL(String url, String caption)
        {
            this.url = null;
            this.caption = "";

            // Parsing runs before the caption is assigned, so a malformed address throws before
            // the caption is set.
            setUrl(url);
            setCaption(caption);
        }

        
        public virtual void setCaption(String caption)
        {
            this.caption = caption;
        }

        
        public virtual String getCaption()
        {
            return caption;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/net/MalformedURLException;")]
        public virtual void setUrl(String url)
        {
            if ((System.Object) url == null)
                this.url = null;
            else
                this.url = new java.net.URL(url);
        }

        
        public virtual java.net.URL getUrl()
        {
            return url;
        }

        
        public override System.String ToString()
        {
            // Needs a stored URL; with none, the null field is dereferenced.
            return url.ToString();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            System.Object o = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow copy: the clone shares the same URL object and caption string as the
            // original.
            return base.MemberwiseClone();
        }
    }
}
