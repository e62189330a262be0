using System;

namespace com.quavanex.enovtranslationservices.controllers
{
	using com.quavanex.catjdialog;
	using com.quavanex.catjsystem;
	
	/// <summary>
	/// This class is the model for the dialog which allows a user to change some
	/// configuration setting for the translation server
	/// </summary>
	
	public class ENOVTranslationConfig:CATUserDialog
	{
		/// <summary>
		/// Cancel puts the text field back to the stored path.
		/// </summary>
		public virtual void  onCancel(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			TSStorePath.setText(storePath);
		}
		public CATOptionPanel optionPanel;
		public CATTextField TSStorePath;
		public CATLabel rootURILabel;
		
		private System.String _name;
		private System.String _settingName;
		private CATSetting _settings;

		private System.String storePath;
		
		/// <summary>
		/// Throws, with a message from the catalog, when the path does not exist, is not a
		/// directory or cannot be written.
		/// </summary>
		private void  checkPath(System.String path)
		  {
		    CATMessageCatalog catalog = CATSession.getCurrentSession().getMessageCatalog();
		    java.io.File file = new java.io.File(path);
			if (!file.exists())
				throw new java.io.FileNotFoundException(path + catalog.get("TranslationConfig", "Error.NotFound"));
			if (!file.isDirectory())
				throw new java.io.InvalidObjectException(path + catalog.get("TranslationConfig", "Error.NotDir"));
			file = new java.io.File(path);
		    if (!file.canWrite())
		      throw new java.io.IOException(path + catalog.get("TranslationConfig", "Error.NotWritable"));
		  }

		public ENOVTranslationConfig()
		{
			this._name = "";
		}
	}
}
