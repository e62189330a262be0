/*
 * Keeps the instances of one definition in a hashtable keyed by instance name, for FindInstance,
 * and a vector, for ordered iteration, plus a local visibility flag clamped to 0 or 1. AddInstance
 * points the instance at the definition before listing it, and RemoveInstance unlists it before
 * unpointing it.
 */
using System;

namespace com.quavanex.Base.System
{
	public class DefinitionImplementation
	{
		public int _LocalVisibility;
		public Definition _Definition;
		public java.util.Hashtable InstanceHashTable;
		public java.util.Vector InstanceVector;
		public DefinitionImplementation(Definition iDefinition)
		{
			_LocalVisibility = 0;
			_Definition = null;
			InstanceHashTable = new java.util.Hashtable();
			InstanceVector = new java.util.Vector();

			_Definition = iDefinition;
		}

		/// <summary>
		/// The loop ends only because each instance's destruction takes it out of InstanceVector,
		/// as InstanceImplementation.UnsetDefinition does through DisconnectInstance.
		/// </summary>
		public virtual void  RequestDestruction()
		{
			// Delete all instance linked
			while (InstanceVector.size() != 0)
				((Instance) InstanceVector.elementAt(0)).RequestDestruction();
		}

		// Visibility handeling

		public virtual void  SetLocalVisibility(int iLocalVisibility)
		{
			// Any nonzero value becomes 1; e.g. 5 is stored as 1.
			_LocalVisibility = iLocalVisibility == 0 ? 0 : 1;
		}
		public virtual int GetLocalVisibility()
		{
			return _LocalVisibility;
		}

		// Instance handling

		public virtual void  AddInstance(Instance iInstance)
		{
			// Add the instance
			iInstance.ConnectDefinition(_Definition);
			ConnectInstance(iInstance);
		}
		public virtual void  RemoveInstance(Instance iInstance)
		{
			// Remove the instance
			DisconnectInstance(iInstance);
			iInstance.DisconnectDefinition(_Definition);
		}
		public virtual void  DisconnectInstance(Instance iInstance)
		{
			InstanceHashTable.remove(iInstance.GetInstanceName());
			InstanceVector.removeElement(iInstance);
		}
		public virtual void  ConnectInstance(Instance iInstance)
		{
			InstanceHashTable.put(iInstance.GetInstanceName(), iInstance);
			InstanceVector.addElement(iInstance);
		}
		public virtual Instance FindInstance(String iInstanceName)
		{
			return (Instance) InstanceHashTable.get(iInstanceName);
		}
	}
}
