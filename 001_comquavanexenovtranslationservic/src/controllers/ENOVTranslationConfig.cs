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
		/// <summary>
		/// On open: reads TranslationService/TSStorePath of the panel's settings into storePath and the field.
		/// </summary>
		public virtual void  onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_settings = optionPanel.getSetting();
			_name = "TranslationService";
			_settingName = "TSStorePath";
			storePath = _settings.getString(_name, _settingName, "");
			TSStorePath.setText(storePath);
		}
		/// <summary>
		/// OK and Apply: a path that checkPath refuses is shown with the catalog's text; another is set (the
		/// settings window then saves it).
		/// </summary>
		public virtual void  onOK(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			System.String path = TSStorePath.getText();
			try
			{
				checkPath(path);
				_settings.setString(_name, _settingName, path);
				storePath = path;
			}
			catch (java.io.IOException e)
			{
				new CATMessageBox(optionPanel, e.getMessage());
			}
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

		public ENOVTranslationConfig(CATDialog iParent, System.String iName) : base(iParent, iName, "ENOVTranslationConfig")
		{
			this._name = "";
		}
	}
}
