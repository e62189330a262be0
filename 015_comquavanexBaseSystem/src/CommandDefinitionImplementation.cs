/*
 * Holds the per-host instances of a CommandDefinition and keeps them in step with it.
 * CreateInstance composes a name from the command name, host, type and optional part, builds a
 * Command with the definition's argument and return code settings, registers it and copies the
 * synchronized settings. UpdateInstance pushes the definition's current values to one registered
 * instance, and UpdateInstances to all of them. Visibility falls back to the attached sequence
 * definition when the local one is 0.
 */
using System;

namespace com.quavanex.Base.System
{
	public class CommandDefinitionImplementation : DefinitionImplementation, Definition
	{
		public CommandDefinition _CommandDefinition;
		public CommandDefinitionImplementation(CommandDefinition iCommandDefinition) : base(iCommandDefinition)
		{
			_CommandDefinition = null;

			_CommandDefinition = iCommandDefinition;
		}

		// Class name handling
		public virtual String GetDefinitionName()
		{
			return _CommandDefinition.GetCommandName();
		}

		// Visibility handeling

		public virtual int GetVisibility()
		{
			// A local value of 1 wins; with 0, a definition attached to a SequenceDefinition takes
			// that sequence's visibility, and any other case yields 0.
			if (_LocalVisibility == 0 && 
				  _CommandDefinition.AttachedSequence != null && _CommandDefinition.AttachedSequence is SequenceDefinition)
				return ((SequenceDefinition) _CommandDefinition.AttachedSequence).GetVisibility();

			return _LocalVisibility;
		}
		// Instance handling

		public virtual Instance CreateInstance(String iHostName, String iHostType, 
			  String iOptional)
		{
			// The name is command.host.type, plus .optional when given; e.g. Cp, srv1, unix and
			// null give "Cp.srv1.unix".
			java.lang.StringBuffer CommandInstanceName = new java.lang.StringBuffer(_CommandDefinition.GetCommandName());
			CommandInstanceName.append(".").append(iHostName).append(".").append(iHostType);
			if (iOptional != null)
				CommandInstanceName.append(".").append(iOptional);

			if (FindInstance(CommandInstanceName.ToString()) == null)
			{
				// The host stored in the new Command is lower-cased, except the literal NoHost,
				// while the instance name and SetParameter keep the given case.
				String InstanceParameterHostName = iHostName;

				// Pay attention, no lower case for NoHost because it can be used for variable Host
				if (!InstanceParameterHostName.Equals("NoHost"))
					InstanceParameterHostName = InstanceParameterHostName.ToLower();

				Command Instance_Command = new Command(CommandInstanceName.ToString(), InstanceParameterHostName, iHostType, _CommandDefinition.GetCommandArgument(), 0, _CommandDefinition.GetCommandReturnCodeType(), _CommandDefinition.GetCommandReturnCodeExpression(), 0);
				AddInstance(Instance_Command);
				((Instance) Instance_Command).SetParameter(iHostName, iHostType, iOptional);
				// The instance joins the definition's release sequence only when there is one.
				if (_CommandDefinition.AttachedReleaseSequence != null)
					Instance_Command.SetReleaseSequence(_CommandDefinition.AttachedReleaseSequence);

				// The synchronize calls come before UpdateInstance, which copies timeout, retry
				// and desactivate timeout only where the instance reports them synchronized.
				Instance_Command.SynchronizeTimeOut();
				Instance_Command.SynchronizeRetryNumberAndExpression();
				Instance_Command.SynchronizeDesactivateTimeOut();

				UpdateInstance(Instance_Command);
				return Instance_Command;
			}

			return null;
		}
		public virtual void  RemoveInstance(String iHostName, String iHostType, String iOptional)
		{
			// Builds the same name as CreateInstance, so the arguments must match those used
			// there, including case; nothing happens when no instance has that name.
			java.lang.StringBuffer CommandInstanceName = new java.lang.StringBuffer(_CommandDefinition.GetCommandName());
			CommandInstanceName.append(".").append(iHostName).append(".").append(iHostType);
			if (iOptional != null)
				CommandInstanceName.append(".").append(iOptional);

			Instance Instance_Command;

			if ((Instance_Command = FindInstance(CommandInstanceName.ToString())) != null)
				Instance_Command.RequestDestruction();
		}
		public virtual void  UpdateInstances()
		{
			// For each instance
			for (int index = 0; index <= InstanceVector.size() - 1; index++)
			{
				UpdateInstance((Instance) InstanceVector.elementAt(index));
			}
		}
		public virtual void  UpdateInstance(Instance iInstance)
		{
			if (iInstance != null)
			{
				// Only instances registered under their name in this definition that are also
				// Command objects are updated; null and other instances are ignored.
				if (FindInstance(iInstance.GetInstanceName()) != null && iInstance is Command)
				{
					Command iCommand = (Command) iInstance;

					// Updated the data
					iCommand.SetCommandArgument(_CommandDefinition.GetCommandArgument());
					iCommand.SetCommandReturnCodeType(_CommandDefinition.GetCommandReturnCodeType());
					iCommand.SetCommandReturnCodeExpression(_CommandDefinition.GetCommandReturnCodeExpression());

					// Update TimeOut if synchronized
					if (iCommand.IsTimeOutSynchronized())
						iCommand.SetCommandTimeOut(_CommandDefinition.GetCommandTimeOut(), _CommandDefinition.GetCommandTimeOutForce());

					// Update Retry Number & Expression if synchronized
					if (iCommand.IsRetryNumberAndExpressionSynchronized())
						iCommand.SetCommandRetryNumberAndExpression(_CommandDefinition.GetCommandRetryNumber(), _CommandDefinition.GetCommandRetryExpression());

					// Update Desactivate TimeOut if synchronized
					if (iCommand.IsDesactivateTimeOutSynchronized())
						iCommand.SetCommandDesactivateTimeOut(_CommandDefinition.GetCommandDesactivateTimeOut());
				}
			}
		}
	}
}
