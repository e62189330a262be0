/*
 * Holds an instance's host name, host type and optional parameter, and its link to one definition.
 * The link goes both ways: SetDefinition records the definition here and registers the instance
 * there, and UnsetDefinition undoes both. ConnectDefinition drops any earlier definition first, so
 * through these calls an instance is listed under at most one definition.
 */
using System;

namespace com.quavanex.Base.System
{
	public class InstanceImplementation
	{
		public java.lang.StringBuffer _InstanceParameterHostName;
		public java.lang.StringBuffer _InstanceParameterHostType;
		public java.lang.StringBuffer _InstanceParameterOptional;
		public Instance _Instance;
		public Definition AttachedDefinition;
		public InstanceImplementation(Instance iInstance)
		{
			_InstanceParameterHostName = new java.lang.StringBuffer();
			_InstanceParameterHostType = new java.lang.StringBuffer();
			_InstanceParameterOptional = null;
			_Instance = null;
			AttachedDefinition = null;

			AttachedDefinition = null;
			_Instance = iInstance;
		}

		// Instance handeling
		public virtual void  RequestDestruction()
		{
			UnsetDefinition();
		}

		// Visibility handeling

		public virtual int GetInstanceVisibility()
		{
			// Returns 0 when no definition is attached, else the definition's visibility.
			return AttachedDefinition == null ? 0 : AttachedDefinition.GetVisibility();
		}

		public virtual void  SetParameter(String iHostName, String iHostType, String iOptional)
		{
			_InstanceParameterHostName.setLength(0);
			_InstanceParameterHostName.append(iHostName);
			_InstanceParameterHostType.setLength(0);
			_InstanceParameterHostType.append(iHostType);
			// Any earlier optional part is cleared, so a null iOptional leaves none.
			_InstanceParameterOptional = null;
			if (iOptional != null)
				_InstanceParameterOptional = new java.lang.StringBuffer(iOptional);
		}
		public virtual String GetParameterHostName()
		{
			return _InstanceParameterHostName.ToString();
		}
		public virtual String GetParameterHostType()
		{
			return _InstanceParameterHostType.ToString();
		}
		public virtual String GetParameterOptional()
		{
			return _InstanceParameterOptional == null ? null : _InstanceParameterOptional.ToString();
		}
		public virtual String GetInstanceParameter()
		{
			// Definition Cp, host srv1, type unix and no optional part give "(Cp,srv1,unix)"; with
			// optional x the result is "(Cp,srv1,unix,x)". Returns null when no definition is
			// attached.
			if (AttachedDefinition != null)
				return "(" + AttachedDefinition.GetDefinitionName() + "," + _InstanceParameterHostName.ToString() + "," + (_InstanceParameterOptional == null ? _InstanceParameterHostType.ToString() : _InstanceParameterHostType.ToString() + "," + _InstanceParameterOptional.ToString()) + ")";

			return null;
		}

		public virtual void  SetDefinition(Definition iDefinition)
		{
			// Connect instance to its definition
			ConnectDefinition(iDefinition);

			// Connect definition to the instance
			iDefinition.ConnectInstance(_Instance);
		}
		public virtual void  UnsetDefinition()
		{
			if (AttachedDefinition != null)
			{
				// Disconnect definition from the instance
				AttachedDefinition.DisconnectInstance(_Instance);

				// Disconnect instance from its definition
				DisconnectDefinition(AttachedDefinition);
			}
		}
		public virtual void  ConnectDefinition(Definition iDefinition)
		{
			// Unset current definition
			UnsetDefinition();

			// Connect the new definition
			AttachedDefinition = iDefinition;
		}
		public virtual void  DisconnectDefinition(Definition iDefinition)
		{
			// Clears the link only when it points at the given definition; any other definition
			// leaves it unchanged.
			if (iDefinition.Equals(AttachedDefinition))
				AttachedDefinition = null;
		}
	}
}
