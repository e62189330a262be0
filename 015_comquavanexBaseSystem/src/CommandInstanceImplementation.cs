/*
 * Gives a Command instance behavior, reporting the command's own name as the instance name that
 * definitions use as their lookup key.
 */
using System;

namespace com.quavanex.Base.System
{
	public class CommandInstanceImplementation : InstanceImplementation, Instance
	{
		public Command _Command;
		public CommandInstanceImplementation(Command iCommand) : base(iCommand)
		{
			_Command = null;

			_Command = iCommand;
		}
		// Instance handeling

		public virtual String GetInstanceName()
		{
			return _Command.GetCommandName();
		}
	}
}
