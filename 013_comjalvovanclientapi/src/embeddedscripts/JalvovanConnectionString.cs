/*
 * Builds a semicolon-separated connection string for the JalvoVan protocol from values stored one
 * by one through setters. ToString is the only member that reads the stored values back, apart
 * from getUserName. Setters may be called in any order and any number of times, and the last value
 * wins.
 */
using System;
using vjco = com.ms.vjsharp.cor;
using java.lang;

namespace com.jalvovan.client.api.embeddedscripts {
  public class JalvoVanConnectionString {
    #region Field Members

    private String userName;
    private String userPassword;
    private String dbName;
    private String replicaID;
    private String dbID;

    #endregion

    #region Implementation

    /// <summary>
    /// User name and password start as empty strings, so ToString always writes their keys even
    /// when they were never set. The three database fields start null and are left out until set.
    /// </summary>
    public JalvoVanConnectionString() {
      this.userName = "";
      this.userPassword = "";
      dbName = null;
      replicaID = null;
      dbID = null;
    }

    public virtual void setUserName(String userName) {
      this.userName = userName;
    }

    public virtual void setUserPassword(String userPassword) {
      this.userPassword = userPassword;
    }

    public virtual void setDatabaseName(String databaseName) {
      dbName = databaseName;
    }

    public virtual void setReplicaID(String replicaID) {
      this.replicaID = replicaID;
    }

    public virtual void setDatabaseID(String databaseID) {
      dbID = databaseID;
    }

    public virtual String getUserName() {
      return userName;
    }

    public override String ToString() {
      // Example: user "u", password "p", and database name "d" give
      // "Protocol=JalvoVan;Username=u;UserPassword=p;DatabaseName=d".
      StringBuffer sb = new StringBuffer("Protocol=JalvoVan");
      sb.append(new StringBuffer().append(";Username=").append(userName).ToString());
      sb.append(new StringBuffer().append(";UserPassword=").append(userPassword).ToString());
      // The optional keys always appear in the fixed order DatabaseName, DatabaseID, ReplicaID,
      // whichever setter ran first. Setting one of them back to null drops its key again.
      if (dbName != null)
        sb.append(new StringBuffer().append(";DatabaseName=").append(dbName).ToString());
      if (dbID != null)
        sb.append(new StringBuffer().append(";DatabaseID=").append(dbID).ToString());
      if (replicaID != null)
        sb.append(new StringBuffer().append(";ReplicaID=").append(replicaID).ToString());
      return sb.ToString();
    }

    #endregion

    #region VJ# GENERATED CODE
    [vjco::JavaFlags(4227077), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual Object MemberwiseClone() {
      // Automatically generated.
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }
    #endregion
  }
}
