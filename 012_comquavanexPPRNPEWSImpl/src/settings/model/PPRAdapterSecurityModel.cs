/*
 * Supplies a one-column table model listing the portals that the navigator server reports for one
 * adapter, keyed by row index as a decimal string. The constructor loads the list once through
 * init, so later table calls read a fixed array. getKeys produces keys that getCell parses back
 * into array indexes.
 */
using System;
using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

using com.quavanex.PPRNBbase.server;

namespace com.quavanex.PPRNPEWSImpl.settings.model {
	public class PPRAdapterSecurityModel : CATKeyTableModel {

		/**
		 * The CATTable that one displays this model.
		 */
		private CATTable _table;

		private String _adapterId;

		private String[] _portals = null;

		public PPRAdapterSecurityModel( CATTable table, String iAdapterId)
		{
			_table = table;
			_adapterId = iAdapterId;
			init();
		}

		private void init() {
			CATPPRNavServer navServer = getPPRNavServer(_table.getSession());
			if ( navServer != null && _adapterId != null) {
				Enumeration portals = navServer.getSupportedPortals(_table.getSession(),_adapterId);
				if ( portals != null ) {
					Vector v = new Vector();
					while ( portals.hasMoreElements() )
						v.addElement(portals.nextElement());

					// An empty but non-null portal list is shown as one row with the catalog's
					// all-portals text, or "ALL" if the catalog has no entry.
					if ( v.size() == 0 ) {
						CATMessageCatalog msgCat = _table.getSession().getMessageCatalog();
						String msg = msgCat.get("PPRAdapterSettings","AllPortals");
						if ( msg == null )
							msg = "ALL";
						v.addElement(msg);
					}

					_portals = new String[v.size()];
					v.copyInto(_portals);
				}
			}
			// No server, no adapter id or a null enumeration leaves an empty array, so getKeyCount
			// returns 0.
			if ( _portals == null )
				_portals = new String[0];
		}

		/**
		 * @return Returns the Navigator CATPPRNavServer.
		 */
		private static CATPPRNavServer getPPRNavServer(CATSession iSession) {
			return (iSession != null)?
				(CATPPRNavServer)CATServerManager.getServer(iSession.getEnv(),"CATPPRNavigator"):
				null;
		}

		public override String getCell(String iKey, int colIdx)
		{
			// Key "3" selects _portals[3]; colIdx is not used because getColumnCount is 1.
			int row = java.lang.Integer.parseInt(iKey);
			return _portals[row];
		}

		public override int getColumnCount()
		{
			return 1;
		}

		public override String getColumnTitle(int colIdx)
		{
			String msg = _table.getSession().getMessageCatalog().get("PPRAdapterSettings","PortalName");
			if ( msg == null )
				msg = "PortalName";
			return msg;
		}

		public override int getKeyCount()
		{
			return _portals.Length;
		}

		public override void getKeys(int iOffset, String[] oKeys)
		{
			// Keys are consecutive from iOffset: offset 5 and a 3-slot array give "5", "6", "7".
			for ( int i=0;i<oKeys.Length; i++ )
				oKeys[i] = java.lang.Integer.toString(i+iOffset);
		}

	}
}
