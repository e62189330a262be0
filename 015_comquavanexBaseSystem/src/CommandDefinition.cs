/*
 * Models a command template that owns a set of per-host Command instances: every instance call is
 * passed to a CommandDefinitionImplementation built in the constructor, and each setter override
 * first changes this definition through the base Command and then calls UpdateInstances to copy
 * the change out. The write methods turn the definition, its instances' differing settings and its
 * visibility into colon-separated text lines added to a caller's vector. Duplicate copies the
 * definition's settings and data into a new definition registered in a given ReleaseSequence,
 * without its instances.
 */
using System;

namespace com.quavanex.Base.System
{
	public class CommandDefinition : Command, Definition
	{
		/// <summary>
		/// Holds the instance table and local visibility; it is created in the constructor and used
		/// by every forwarding method below, so none of them can run before construction ends.
		/// </summary>
		public CommandDefinitionImplementation _DefinitionImplementation;
		/// <summary>
		/// The base Command gets the fixed host "NoHost", type "Notype" and zeros for the two
		/// numeric arguments; real hosts are given per instance through CreateInstance.
		/// </summary>
		public CommandDefinition(String iCommandName, String iCommandArgument, 
			  String iCommandReturnCodeType, String iCommandReturnCodeExpression) : 
			base(iCommandName, "NoHost", "Notype", iCommandArgument, 0, 
			  iCommandReturnCodeType, iCommandReturnCodeExpression, 0)
		{
			_DefinitionImplementation = null;

			// The implementation keeps a reference to this definition and reads its command name
			// and settings through it later.
			_DefinitionImplementation = new CommandDefinitionImplementation(this);
		}
		public override void  RequestDestruction()
		{
			// The base command is torn down first, then every instance attached to this definition
			// is asked to destroy itself.
			base.RequestDestruction();

			_DefinitionImplementation.RequestDestruction();
		}

		// Visibility handeling

		public virtual int GetVisibility()
		{
			// Returns the local visibility, or the attached SequenceDefinition's visibility when
			// the local one is 0.
			return _DefinitionImplementation.GetVisibility();
		}
		public virtual int GetLocalVisibility()
		{
			return _DefinitionImplementation.GetLocalVisibility();
		}
		public virtual void  SetLocalVisibility(int iLocalVisibility)
		{
			_DefinitionImplementation.SetLocalVisibility(iLocalVisibility);
		}

		// Class name handling
		public virtual String GetDefinitionName()
		{
			return _DefinitionImplementation.GetDefinitionName();
		}
		// Instance handling

		public virtual void  AddInstance(Instance iCommand)
		{
			_DefinitionImplementation.AddInstance(iCommand);
		}
		public virtual void  RemoveInstance(Instance iCommand)
		{
			_DefinitionImplementation.RemoveInstance(iCommand);
		}
		public virtual void  DisconnectInstance(Instance iCommand)
		{
			_DefinitionImplementation.DisconnectInstance(iCommand);
		}
		public virtual void  ConnectInstance(Instance iCommand)
		{
			_DefinitionImplementation.ConnectInstance(iCommand);
		}
		public virtual Instance FindInstance(String iInstanceName)
		{
			return _DefinitionImplementation.FindInstance(iInstanceName);
		}
		public virtual Instance CreateInstance(String iHostName, String iHostType, 
			  String iOptional)
		{
			// Returns null when an instance with the same composed name already exists.
			return _DefinitionImplementation.CreateInstance(iHostName, iHostType, iOptional);
		}
		public virtual void  RemoveInstance(String iHostName, String iHostType, String iOptional)
		{
			// Destroys the instance whose composed name matches these arguments, if there is one.
			_DefinitionImplementation.RemoveInstance(iHostName, iHostType, iOptional);
		}
		public virtual void  UpdateInstances()
		{
			_DefinitionImplementation.UpdateInstances();
		}
		public virtual void  UpdateInstance(Instance iInstance)
		{
			_DefinitionImplementation.UpdateInstance(iInstance);
		}

		// Set functions

		public override void  SetCommandArgument(String iCommandArgument)
		{
			// The base setter runs first so that UpdateInstances, which reads this definition's
			// getters, copies the new argument to every instance.
			base.SetCommandArgument(iCommandArgument);

			UpdateInstances();
		}
		public override void  SetCommandReturnCodeType(String iCommandReturnCodeType)
		{
			// Argument and return code values are copied to every instance, whatever their
			// synchronization flags.
			base.SetCommandReturnCodeType(iCommandReturnCodeType);

			UpdateInstances();
		}
		public override void  SetCommandReturnCodeExpression(String iCommandReturnCodeExpression)
		{
			base.SetCommandReturnCodeExpression(iCommandReturnCodeExpression);

			UpdateInstances();
		}
		public override void  SetCommandDesactivateTimeOut(long iDesactivateTimeOut)
		{
			// Instances take this value only if their desactivate timeout is synchronized; see
			// UpdateInstance.
			base.SetCommandDesactivateTimeOut(iDesactivateTimeOut);

			UpdateInstances();
		}
		public override void  SetCommandTimeOut(long iTimeOut, long iTimeOutForce)
		{
			// Instances take both timeouts only if their timeout is synchronized.
			base.SetCommandTimeOut(iTimeOut, iTimeOutForce);

			UpdateInstances();
		}
		public override void  SetCommandRetryNumberAndExpression(int iRetryNumber, String iRetryExpression)
		{
			// Instances take the retry count and expression only if their retry settings are
			// synchronized.
			base.SetCommandRetryNumberAndExpression(iRetryNumber, iRetryExpression);

			UpdateInstances();
		}

		// Writing/Reading functions

		public override void  WriteInstanceModelToListOfString(java.util.Vector ioListOfString)
		{
		}
		/// <summary>
		/// Writes one declaration line plus optional TimeOut, Retry and DesactivateTimeOut lines
		/// and one line per data item, each indented by three spaces per level. For example, level
		/// 1, name Cp, return type Rc, empty expression and argument A give "   Class:Com:Cp:Rc:A".
		/// </summary>
		public override void  WriteDefinitionToListOfString(java.util.Vector ioListOfString, int iLevel)
		{
			// Command declaration
			java.lang.StringBuffer Tabulation = new java.lang.StringBuffer();

			for (int i = 1; i <= iLevel; i++)
				Tabulation.append("   ");

			java.lang.StringBuffer CommandDeclaration = new java.lang.StringBuffer(Tabulation.ToString());

			CommandDeclaration.append("Class:Com:").append(_CommandName).append(":").append(_CommandReturnCodeType);
			// The bracketed expression is left out when it is empty.
			if (!(_CommandReturnCodeExpression.length() == 0))
				CommandDeclaration.append("[").append(_CommandReturnCodeExpression).append("]");
			CommandDeclaration.append(":").append(_CommandArgument);
			ioListOfString.addElement(CommandDeclaration.ToString());

			// Timeout declaration

			if (_CommandTimeOut > 0 || _CommandTimeOutForce > 0)
			{
				// The buffer is cleared and reused; the tabulation is appended again because
				// setLength(0) removed it. A line is written when either timeout is positive.
				CommandDeclaration.setLength(0);

				CommandDeclaration.append(Tabulation.ToString()).append("Class:Com:").append(_CommandName).append(":TimeOut:");
				CommandDeclaration.append(_CommandTimeOut).append(":").append(_CommandTimeOutForce);
				ioListOfString.addElement(CommandDeclaration.ToString());
			}

			// Retry declaration

			if (!(_CommandRetryExpression.length() == 0) && _CommandRetryNumber > 0)
			{
				// Written only when the retry expression is not empty and the retry count is
				// positive, e.g. "Class:Com:Cp:Retry:[x]:3".
				CommandDeclaration.setLength(0);

				CommandDeclaration.append(Tabulation.ToString()).append("Class:Com:").append(_CommandName).append(":Retry:");
				CommandDeclaration.append("[").append(_CommandRetryExpression).append("]").append(":").append(_CommandRetryNumber);
				ioListOfString.addElement(CommandDeclaration.ToString());
			}

			// Desactivate timeout declaration

			if (_CommandDesactivateTimeOut > 0)
			{
				// Written only for a positive desactivate timeout.
				CommandDeclaration.setLength(0);

				CommandDeclaration.append(Tabulation.ToString()).append("Class:Com:").append(_CommandName);
				CommandDeclaration.append(":DesactivateTimeOut:").append(_CommandDesactivateTimeOut);
				ioListOfString.addElement(CommandDeclaration.ToString());
			}

			// Data declaration
			for (int i = 0; i <= this.CommandDataVector.size() - 1; i++)
			{
				CommandDeclaration.setLength(0);

				CommandDeclaration.append(Tabulation.ToString()).append("Class:Com:").append(_CommandName);
				// Data with a nonzero type is written as StaticData and normal data as Data;
				// GetData gives the name=value text.
				if (((Data) this.CommandDataVector.elementAt(i)).GetType() != 0)
					CommandDeclaration.append(":StaticData:");
				else
					CommandDeclaration.append(":Data:");
				CommandDeclaration.append(((Data) this.CommandDataVector.elementAt(i)).GetData());

				ioListOfString.addElement(CommandDeclaration.ToString());
			}
		}
		/// <summary>
		/// For every Command instance attached to a definition, writes lines that record where it
		/// departs from this definition: each setting whose synchronization flag is off and whose
		/// value differs, then all of its data items. Each line starts with "Com:" and the instance
		/// parameter.
		/// </summary>
		public override void  WriteInstanceDefinitionToListOfString(java.util.Vector ioListOfString)
		{
			// Output buffer
			java.lang.StringBuffer SynchronisationString = new java.lang.StringBuffer();

			// Seek all Command instance linked to this definition

			for (int i = 0; i <= _DefinitionImplementation.InstanceVector.size() - 1; i++)
			{
				// Entries that are not Command objects are skipped.
				if (_DefinitionImplementation.InstanceVector.elementAt(i) is Command)
				{
					Command CurrentCommand = (Command) _DefinitionImplementation.InstanceVector.elementAt(i);
					String InstanceParameter = ((Instance) CurrentCommand).GetInstanceParameter();

					// A null parameter means the instance has no attached definition, so nothing
					// is written for it.
					if (InstanceParameter != null)
					{
						// Timeout synchronization

						if (!CurrentCommand.IsTimeOutSynchronized())
							if (CurrentCommand._CommandTimeOut != this._CommandTimeOut || CurrentCommand._CommandTimeOutForce != this._CommandTimeOutForce)
							{
								SynchronisationString.setLength(0);
								SynchronisationString.append("Com:").append(InstanceParameter);
								SynchronisationString.append(":TimeOut:");
								SynchronisationString.append(CurrentCommand._CommandTimeOut).append(":").append(CurrentCommand._CommandTimeOutForce);
								ioListOfString.addElement(SynchronisationString.ToString());
							}


						// Retry synchronization

						if (!CurrentCommand.IsRetryNumberAndExpressionSynchronized())
							if (!CurrentCommand._CommandRetryExpression.ToString().Equals(this._CommandRetryExpression.ToString()) || CurrentCommand._CommandRetryNumber != this._CommandRetryNumber)
							{
								SynchronisationString.setLength(0);
								SynchronisationString.append("Com:").append(InstanceParameter).append(":Retry:").append("[");
								// An empty retry expression is written as "!=0", so the brackets
								// are never empty.
								if (CurrentCommand._CommandRetryExpression.length() != 0)
									SynchronisationString.append(CurrentCommand._CommandRetryExpression);
								else
									SynchronisationString.append("!=0");
								SynchronisationString.append("]").append(":").append(CurrentCommand._CommandRetryNumber);
								ioListOfString.addElement(SynchronisationString.ToString());
							}


						// Desactivate TimeOut synchronization

						if (!CurrentCommand.IsDesactivateTimeOutSynchronized())
							if (CurrentCommand._CommandDesactivateTimeOut != this._CommandDesactivateTimeOut)
							{
								SynchronisationString.setLength(0);
								SynchronisationString.append("Com:").append(InstanceParameter).append(":DesactivateTimeOut:").append(CurrentCommand._CommandDesactivateTimeOut);
								ioListOfString.addElement(SynchronisationString.ToString());
							}


						// Data synchronization

						int index;

						// Data lines are written for every data item of the instance, whether or
						// not it matches the definition.
						for (index = 0; index <= CurrentCommand.CommandDataVector.size() - 1; index++)
						{
							SynchronisationString.setLength(0);
							SynchronisationString.append("Com:").append(InstanceParameter);
							if (((Data) CurrentCommand.CommandDataVector.elementAt(index)).GetType() != 0)
								SynchronisationString.append(":StaticData:");
							else
								SynchronisationString.append(":Data:");
							SynchronisationString.append(((Data) CurrentCommand.CommandDataVector.elementAt(index)).GetData());
							ioListOfString.addElement(SynchronisationString.ToString());
						}
					}
				}
			}
		}
		/// <summary>
		/// Uses the local visibility, not the inherited one, so a definition that only inherits
		/// visibility from its sequence writes no line; a nonzero value writes "!Class:Com:"
		/// followed by the name.
		/// </summary>
		public override void  WriteVisibilityDefinitionToListOfString(java.util.Vector ioListOfString)
		{
			// Output buffer
			java.lang.StringBuffer SynchronisationString = new java.lang.StringBuffer();

			// Local visibility if not NORMAL (else nothing)

			if (GetLocalVisibility() != 0)
			{
				SynchronisationString.setLength(0);
				SynchronisationString.append("!Class:Com:").append(_CommandName);
				ioListOfString.addElement(SynchronisationString.ToString());
			}
		}
		public override void  ComputeInstanceModel()
		{
		}

		// Data handling

		public override Command Duplicate(ReleaseSequence ioReleaseSequence)
		{
			CommandDefinition DuplicatedCommandDefinition = null;

			// Returns null without changes when the release sequence already holds a command with
			// this name.
			if (ioReleaseSequence.FindCommand(_CommandName.ToString()) == null)
			{
				DuplicatedCommandDefinition = new CommandDefinition(_CommandName.ToString(), _CommandArgument.ToString(), _CommandReturnCodeType.ToString(), _CommandReturnCodeExpression.ToString());
				DuplicatedCommandDefinition.SetLocalVisibility(GetLocalVisibility());
				// These setters also call UpdateInstances, which finds no instances on a new
				// definition.
				DuplicatedCommandDefinition.SetCommandTimeOut(_CommandTimeOut, _CommandTimeOutForce);
				DuplicatedCommandDefinition.SetCommandDesactivateTimeOut(_CommandDesactivateTimeOut);
				DuplicatedCommandDefinition.SetCommandRetryNumberAndExpression(_CommandRetryNumber, _CommandRetryExpression.ToString());
				// Put Data

				for (int i = 0; i <= this.CommandDataVector.size() - 1; i++)
				{
					// Static data stays static and normal data stays normal in the copy.
					if (((Data) this.CommandDataVector.elementAt(i)).GetType() != 0)
						DuplicatedCommandDefinition.PutCommandStaticDataString(((Data) this.CommandDataVector.elementAt(i)).GetData());
					else
						DuplicatedCommandDefinition.PutCommandDataString(((Data) this.CommandDataVector.elementAt(i)).GetData());
				}

				// Connect the Command to the ReleaseSequence
				ioReleaseSequence.AddCommand(DuplicatedCommandDefinition);
			}

			return DuplicatedCommandDefinition;
		}
	}
}
