/*
 * Holds the name of a file to attach, checked for null once at construction and afterwards only
 * read through getFileName. The class has no setter, so the name cannot change once the object
 * exists.
 */
using System;
using vjco = com.ms.vjsharp.cor;
using java.lang;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
    /// <summary>
    /// Summary description for AttachedFile.
    /// </summary>
    public class AttachedFile
    {
        #region Field Members

        string filename;

        #endregion // Field Members
        #region Implementation

        /// <summary>
        /// CTor
        /// </summary>
        [vjco::JavaThrownExceptions("1;java/lang/NullPointerException;")]
        public AttachedFile(string filename)
        {
            this.filename = null;

            // A null name fails at once with NullPointerException and no object is produced. An
            // empty string is not checked and is stored as given.
            if (filename == null)
                throw new NullPointerException("File Name is null");

            this.filename = filename;
        }

        public virtual System.String getFileName()
        {
            return filename;
        }

        #endregion // Implementation
        #region VJ# GENERATED CODE
        [vjco::JavaFlags(0x408005), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            // Automatically generated.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [vjco::JavaFlags(0x408001)]
        public override String ToString()
        {
            // Automatically generated.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        #endregion
    }
}
