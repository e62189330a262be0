/*
 * Holds a dialog set from outside and, when onCreate is called, activates it through PPRActivateIF
 * if it implements that interface.
 */
using System;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.configuration;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
	/**
	 * Starter used to launch adapter.
	 */
	public class PPRLaunchStarter
	{
		public CATUserDialog _startAdapter;
	
		public PPRLaunchStarter()
		{
			_startAdapter = null;
		}
	
		public virtual void onCreate( CATDialog iSource, CATNotification iNotification, Object iData ) {
			// A null _startAdapter fails the type test, so onCreate does nothing until the field
			// is assigned.
			if (_startAdapter is PPRActivateIF)
				((PPRActivateIF)_startAdapter).activate();
		}
	
	}
}
