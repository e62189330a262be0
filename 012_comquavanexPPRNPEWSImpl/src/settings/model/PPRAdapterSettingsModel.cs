/*
 * Holds the adapter settings store and the group of enabled adapters loaded from it, and answers
 * which adapters exist, whether they are enabled and whether one may be used. Adapter lists come
 * from the navigator server, looked up per session. Enable and disable changes are written back to
 * the store at once without commit, while saveInSettings lets the caller choose whether to commit.
 * Licensing is checked before each remote adapter check.
 */
using System;
using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsylm;

using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.server;

using com.quavanex.PPRNBregistry.configuration;
using com.quavanex.PPRNBregistry.services.adapter;

namespace com.quavanex.PPRNPEWSImpl.settings.model {
	public class PPRAdapterSettingsModel {

		private CATSetting _settings;
		private PPRSettingAdapterGroup _enabledAdapters;
	
		public PPRAdapterSettingsModel(CATSession session) : this(session,null) {
		}

	    public PPRAdapterSettingsModel(CATSession session, CATSetting settings) {
			// Without a store, a new CATSetting is built from the session's environment.
			if ( settings == null) {
		  		settings = new CATSetting(session.getEnv(),true);
			}
			_settings = settings;
			try {
				_enabledAdapters = PPRSettingAdapterGroup.loadAdapterGroup(settings);
			} catch (CATPPRAccessError e) {
				// If loading fails with an access error, an empty group is used so later calls
				// still have a group to work on.
				_enabledAdapters = PPRSettingAdapterGroup.createEmptyGroup();
			}
	    }
	
		/**
		 * @return the Adapter Settings
		 */
		public virtual CATSetting getSettings() {
			return _settings;
		}

		/**
		 * @return the list of adapters
		 */
		public virtual PPRNLSStringArrayIF getAdapterList(CATSession iSession) {
			// Builds parallel vectors, the ids from getAdapters and each id's NLS name at the same
			// index, so PPRNLSStringArray pairs them by position.
			Vector ids = getAdapters(iSession);
			Vector names = new Vector();
			for ( int i=0;i<ids.size();i++ )
				names.addElement(PPRAdapterServices.getAdapterNLSName(iSession,(String)ids.elementAt(i)));

			return new PPRNLSStringArray(ids,names);
		}

		/**
		 * Query PAC server for list of supported adapters
		 */
		private Vector getAdapters(CATSession iSession) {
			Vector names = new Vector();
			if ( iSession != null ) {
				CATPPRNavServer navServer = getPPRNavServer(iSession);
				if ( navServer != null ) {
					String[] adapters = navServer.getRawAdapters(iSession);
		  			if ( adapters != null ) {
						// An adapter is kept unless it is an inner adapter with no settings
						// layout; inner adapters that have a layout are still listed.
						for ( int i=0; i<adapters.Length; i++ )
							if ( !CATPPRNavServer.isInnerAdapter(adapters[i]) || navServer.getSettingsLayout(iSession,adapters[i]) != null )
								names.addElement(adapters[i]);
					}
				}
			}
			return names;
		}

		/**
		 * @return Returns the Navigator CATPPRNavServer.
		 */
		private static CATPPRNavServer getPPRNavServer(CATSession iSession) {
			return (iSession != null)?
				(CATPPRNavServer)CATServerManager.getServer(iSession.getEnv(),"CATPPRNavigator"):
				null;
		}
	
		/**
		 * @return true if operation is authorized.
		 */
		private bool checkLicensing(CATSession iSession) {
			// Authorization is granted if any one of three products is authorized in the session's
			// license context; a null license manager is logged to standard error and denies.
			bool res = false;
			CATLM lm = CATLicenseServer.getLM(iSession);
			if ( lm == null ) {
				Console.Error.WriteLine("checkLicensing LicenseManager is null");
				return res;
			}
			CATLMContext context = CATLicenseServer.getContext(iSession);
			 
			res = (
				lm.isProductAuthorized(context,"W3N.prd") ||
				lm.isProductAuthorized(context,"LCN.prd") ||
				lm.isProductAuthorized(context,"InternalDS.prd")
			);
			// reset is called after the query, whatever its result.
			CATLicenseServer.reset(iSession);
			return res;
		}

		/**
		 * @return true if the operation is authorized and the adapter
		 * could be checked (remote adapter).
		 */
		public virtual bool checkAdapter( CATSession iSession, PPRSettingAdapter iAdapter ) {
			bool res = checkLicensing(iSession);
			if ( res ) {
				CATPPRNavServer navServer = getPPRNavServer(iSession);
				// With licensing granted but no navigator server or no adapter, the result stays
				// true; otherwise the server's check by adapter name decides.
				if ( navServer != null && iAdapter != null )
					res = navServer.checkAdapter(iSession,iAdapter.getName());
			}
			return res;
		}

		/**
		 * @return true if adapter is configured
		 */
		public virtual bool isAdapterConfigured( String adapterId ) {
			if ( _enabledAdapters == null )
				return false;
			return _enabledAdapters.isAdapterInGroup(adapterId);
		}

		/**
		 * Set the state of an adapter
		 */
		public virtual void setAdapterCfgStatus( String adapterId, bool status ) {
			if ( _enabledAdapters == null )
				return;
			// The change is saved at once without commit; an access error while saving is ignored,
			// so the stored status can differ from the one in memory.
			_enabledAdapters.setAdapterStatus(adapterId,status);
			try {
				_enabledAdapters.saveAdapterGroup(_settings,false);
			} catch (CATPPRAccessError e) {
			}
		}

		/**
		 * @return configured adapters
		 */
		public virtual PPRSettingAdapterGroup getConfiguredAdapters() {
			return _enabledAdapters;
		}

		/**
		 * Must be called when save settings
		 */
		public virtual void saveInSettings(bool doCommit) {
			try {
				// Access errors are ignored here too, so callers get no sign of a failed save.
				_enabledAdapters.saveAdapterGroup(_settings,doCommit);
			} catch (CATPPRAccessError e) {
			}
		}
  	}
}
