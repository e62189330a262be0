using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
	using com.ms.vjsharp.cor;
	using BOuid = com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid;
	using BOException = com.quavanex.BOInterfaces.exception.BOException;
	using BOObject = com.quavanex.BOInterfaces.BODataInterfaces.BOObject;
	using BOAttributeDefinition = com.quavanex.BOInterfaces.BODataInterfaces.BOAttributeDefinition;
	using BOProcess = com.quavanex.corefoundation.BODataInterfaces.BOProcess;
	using BOResult = com.quavanex.corefoundation.BODataInterfaces.BOResult;
	using BOExecutable = com.quavanex.corefoundation.BODataInterfaces.BOExecutable;
	using BOExecutionException = com.quavanex.corefoundation.BODataInterfaces.BOExecutionException;
	using BOUserExeContext = com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext;
	using CATXMLNode = com.quavanex.catjsystem.CATXMLNode;
	using CATXmlDefaultNode = com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode;
	
	using ProcessManager = com.quavanex.corefoundation.ProcessManager;
	/// <summary> Default implementation of a Business Object Process.
	/// 
	/// </summary>
	/// <seealso cref="DefaultBOObject">
	/// </seealso>
	/// 
	[JavaInterfaces("1;com/quavanex/corefoundation/BODataInterfaces/BOProcess;")] public partial class DefaultBOProcess:DefaultBOObject, BOProcess
	{
		[JavaFlags(0)] public CATXMLNode _step;
		[JavaFlags(0)] public CATXMLNode _father;
		[JavaFlags(0)] public java.util.Stack stack_process;
		/// <summary>
		/// Name-to-value store shared by all steps of one process instance, filled from inputs and
		/// read by "inContext" mappings.
		/// </summary>
		[JavaFlags(4)] public java.util.Hashtable runtimeEnv; // Not static
		/// <summary>
		/// Step instances already executed, keyed by their uid string.
		/// </summary>
		[JavaFlags(4)] public java.util.Hashtable _instanceInProcess; // Not static
		/// <summary>
		/// Uid string of the last executable step run; null until the first one has executed.
		/// </summary>
		[JavaFlags(4)] public System.String previousStep; // Not static
		
		/// <summary> Constructor
		/// </summary>
		public DefaultBOProcess(BOuid b_uid, System.String b_name):base(b_uid, b_name)
		{
			_step = null;
			_father = null;
			stack_process = null;
			runtimeEnv = null;
			_instanceInProcess = null;
			previousStep = null;
		}

		public virtual void  putDataInEnv(System.String _name, System.Object value)
		{
			// The environment is created on first write; getValue returns null until then.
			if (runtimeEnv == null)
				runtimeEnv = new java.util.Hashtable();
			runtimeEnv.put(_name, value);
		}
		
		public virtual System.Object getValue(System.String _name)
		{
			if (runtimeEnv == null)
				return null;
			return runtimeEnv.get(_name);
		}
		
		/// <summary> Initialize object with DOM XML model. <B>Not for external use.</B>
		/// 
		/// </summary>
		/// <param name="xml_def">		DOM XML node
		/// 
		/// </param>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		[JavaFlags(4), JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public override void  setDescription(CATXMLNode xml_def)
		{
			// A description can be set only once; the same node is also the starting parent for
			// step lookup.
			if (_prototype != null)
				throw new BOException("Impossible to overwrite a prototype");
			_prototype = xml_def;
			_father = xml_def;
		}

		/// <summary> Gets the user execution context
		/// 
		/// </summary>
		/// <returns> the user executon context
		/// </returns>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOUserExeContext getUserExeContext()
		{
			if (_context == null)
				throw new BOException("User execute context is null");
			// Ok user can modify the instance
			return _context;
		}
		
		/// <summary> Set the executon context
		/// 
		/// </summary>
		/// <param name="ctx">Execution context
		/// </param>
		[JavaFlags(4)]
		public override void  setContext(BOUserExeContext ctx)
		{
			_context = ctx;
		}
		
		/// <summary> Create a new instance of BOObject thanks to its description.
		/// 
		/// </summary>
		/// <returns> DefaultBOObject new instance
		/// 
		/// </returns>
		/// <param name="ctx">	a user execution context reflecting processing state
		/// </param>
		/// <param name="uid">	uid for new instance (can be null)
		/// </param>
		/// <param name="name">	name for new instance
		/// 
		/// </param>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, System.String name)
		{
			DefaultBOProcess i_object = null;
			if (uid != null)
			{
				i_object = new DefaultBOProcess(uid, name);
			}
			else
			{
				i_object = new DefaultBOProcess(new com.quavanex.defaultkit.BOEngineImpl.type.DefaultBOuid(), name);
			}
			return initInstance(ctx, i_object);
		}
		
		/// <summary> Initializes an instance.
		/// 
		/// </summary>
		/// <param name="ctx">			Execution context
		/// </param>
		/// <param name="_instance">		Instance BOObject
		/// </param>
		/// <returns> BOObject The instance BOObject initialized with prototype data
		/// </returns>
		[JavaFlags(20)]
		public DefaultBOProcess initInstance(BOUserExeContext ctx, DefaultBOProcess _instance)
		{
			try
			{
				// Description of the instance
				_instance.setDescription(getDescription());
				
				// Part of the prototype: compulsory
				// Session of the instance
				if (ctx != null)
				{
					_instance.setContext(ctx);
					_instance.setFather(ctx, getFather(ctx));
					
					// The cast requires the context to be a DefaultBOUserExeContext.
					_instance.instanciate = ((DefaultBOUserExeContext) ctx).getNewInstanceNumber(getBOuid(), getFather(ctx));
				}
				else
				{
					//Comme pour les instances (ACTIONS) qui modifient leur _context!
					_instance.setContext(_context);
					_instance.setFather(_context, getFather(_context));
				}
				return _instance;
				
			}
			catch (BOException bo_ex)
			{
				// A failure is printed and null is returned instead of being thrown.
				bo_ex.printStackTrace();
			}
			return null;
		}
		
		/// <summary> Start the process and run it until end or something which is not a BOExecutable.
		/// 
		/// </summary>
		/// <param name="inputs">		Initial inputs passed to all invoked services
		/// 
		/// </param>
		/// <returns> BOResult Final service execution result, with possibly a BOForm task object are output objects
		/// 
		/// </returns>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		/// <seealso cref="com.quavanex.corefoundation.BODataInterfaces.BOResult">
		/// </seealso>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult start(java.util.Hashtable inputs)
		{
			// Starting again resets the stack, so any previously running sub-processes are
			// forgotten; this process is the bottom entry.
			stack_process = new java.util.Stack();
			stack_process.push(this);
			// set start
			setCurrentStep(_prototype.getFirstChild());
			return runForward(inputs);
		}
		
		/// <summary> Put in the context in _instanceInProcess table the output informations 
		/// of an xmlnode
		/// </summary>
		[JavaFlags(4)]
		public virtual void  putInContext(System.String _uid, java.util.Hashtable inputs)
		{
			if (_instanceInProcess == null)
				return ;
			if (inputs != null)
			{
				java.util.Enumeration enumKeys = inputs.keys();
				System.Console.Out.WriteLine(">>> Put in context _uid=" + _uid);
				// Inputs are written onto the step that ran before, and also copied into the
				// runtime environment so that "inContext" mappings can read them.
				DefaultBOObject object_era = (DefaultBOObject) _instanceInProcess.get(_uid);
				System.Console.Out.WriteLine(">>> find result=" + object_era);
				if (object_era == null)
				{
					System.Console.Out.WriteLine(">>>>>>>>>>>>>>>>**WARNING**<<<<<<<<<<<<<<<" + _uid + " not found in _instanceInProcess");
					return ;
				}
				com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid uid_in = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", "");
				while (enumKeys.hasMoreElements())
				{
					try
					{
						System.String key = ((System.String) enumKeys.nextElement());
						uid_in.setUID(key);
						object_era.setAttributeValue(_context, uid_in, inputs.get(key));
						putDataInEnv(key, inputs.get(key));
					}
					catch (BOException)
					{
					}
				}
			}
		}
		
		
		/// <summary> Put in the first task the inputs of the context.
		/// </summary>
		[JavaFlags(4)]
		public virtual void  initFirstStepWithInputs(BOObject b_object, java.util.Hashtable inputs)
		{
			if (inputs != null)
			{
				java.util.Enumeration enumKeys = inputs.keys();
				com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid uid_in = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", "");
				while (enumKeys.hasMoreElements())
				{
					try
					{
						System.String key = ((System.String) enumKeys.nextElement());
						uid_in.setUID(key);
						b_object.setAttributeValue(_context, uid_in, inputs.get(key));
						putDataInEnv(key, inputs.get(key));
					}
					catch (BOException)
					{
					}
				}
			}
		}
		
		/// <summary> Put in _step The outputs informations.
		/// </summary>
		[JavaFlags(4)]
		public virtual void  updateOutputAttributes(CATXMLNode definition, BOObject _output)
		{
			CATXMLNode[] _outputs = getElements(definition, "outelementmap");
			if (_outputs != null)
			{
				int length = _outputs.Length;
				com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid uid_out = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", "");
				for (int i = 0; i < length; i++)
				{
					uid_out.setUID(getAttributeValue(_outputs[i], "uidelem"));
					try
					{
						BOAttributeDefinition attributedef = _output.getAttributeDefinition(uid_out);
						if (attributedef != null)
							((DefaultBOAttributeDefinition) attributedef).setAlias(getAttributeValue(_outputs[i], "alias"));
					}
					catch (BOException bo_ex)
					{
						bo_ex.printStackTrace();
					}
				}
			}
		}
		
		
		/// <summary> Initialize an next instance BOObject with mapping.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool convertFromMapping(CATXMLNode definition, DefaultBOObject p_task)
		{
			try
			{
				CATXMLNode[] _inputs = getElements(definition, "inelementmap");
				System.Console.Out.WriteLine(">>> _inputs=" + _inputs);
				if (_inputs != null)
				{
					int length = _inputs.Length;
					System.Console.Out.WriteLine(">>> _inputs length=" + length);
					com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid uid_in = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", "");
					for (int i = 0; i < length; i++)
					{
						System.String _link = getAttributeValue(_inputs[i], "linkstep");
						//_link can be object uid (meaning reference to another object) or InContext, InOutContext or anything else (meaning values in input, inout or exceptions hashh tables)
						System.Console.Out.WriteLine(">>> _input _link=" + _link);
						// "inContext" mappings read from the runtime environment by the uidstep
						// name; attributes typed "BOurl" are rebuilt through DefaultBOurl and
						// stored as a string.
						if (_link != null && _link.Equals("inContext"))
						{
							uid_in.setUID(getAttributeValue(_inputs[i], "uidelem"));
							BOAttributeDefinition obj = p_task.getAttributeDefinition(uid_in);
							if (obj != null && obj.getDataType() != null && ((System.String) obj.getDataType()).Equals("BOurl"))
							{
								DefaultBOurl url = new DefaultBOurl((System.String) getValue(getAttributeValue(_inputs[i], "uidstep")));
								p_task.setAttributeValue(_context, new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", getAttributeValue(_inputs[i], "uidelem")), url.ToString());
							}
							else
								p_task.setAttributeValue(_context, new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", getAttributeValue(_inputs[i], "uidelem")), getValue(getAttributeValue(_inputs[i], "uidstep")));
						}
						else if (_instanceInProcess != null)
						{
							// Get the value of a previous BOObject thanks to _link
							if (_link != null)
							{
								// Any other non-null link is the uid string of an earlier step
								// instance. An empty uidstep maps the whole instance rather than
								// one of its attributes; a missing instance skips the mapping.
								DefaultBOObject b_object = (DefaultBOObject)_instanceInProcess.get(_link);
								System.Console.Out.WriteLine(">>> _instanceInProcess.get=" + b_object);
								if (b_object != null)
								{
									System.String uidstep = getAttributeValue(_inputs[i], "uidstep");
									System.Object b_value = null;
									if (uidstep.Length != 0)
									{
										uid_in.setUID(getAttributeValue(_inputs[i], "uidstep"));
										b_value = b_object.getAttributeValue(uid_in);
									}
									else
										b_value = b_object;
									System.Console.Out.WriteLine(">>> _input b_value=" + b_value);
									
									p_task.setAttributeValue(_context, new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", getAttributeValue(_inputs[i], "uidelem")), b_value);
								}
							}
							else
							{
								// With no link, the literal "value" attribute is used, and only
								// when it is present.
								System.String value_ = getAttributeValue(_inputs[i], "value");
								if (value_ != null)
									p_task.setAttributeValue(_context, new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", getAttributeValue(_inputs[i], "uidelem")), value_);
							}
						}
					}
				}
				
			}
			catch (BOException bo_ex)
			{
				bo_ex.printStackTrace();
				return false;
			}
			return true;
		}
		
		/// <summary> Go back to a previous step.
		/// 
		/// </summary>
		/// <param name="_uid">		uid of a previous step to go back
		/// </param>
		/// <param name="inputs">		Initial inputs passed to all invoked services
		/// 
		/// </param>
		/// <returns> BOResult Final service execution result, with possibly a BOForm task object are output objects
		/// 
		/// </returns>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		/// <seealso cref="com.quavanex.corefoundation.BODataInterfaces.BOResult">
		/// </seealso>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult gotoPreviousStep(BOuid _uid, java.util.Hashtable inputs)
		{
			// When a sub-process is on top of the stack, the request is delegated to it, so the
			// uid is looked up in the innermost running process and never in this one.
			if ((System.Object) stack_process.peek() != (System.Object) this)
			{
				System.Console.Out.WriteLine("^^^^^^^^^^^^^^^gotoPreviousStep stack_process.peek()!=this");
				return ((BOProcess) stack_process.peek()).gotoPreviousStep(_uid, inputs);
			}
			
			BOResult _result = null;
			// Only steps already executed by this process can be reached: they are registered in
			// _instanceInProcess by setValues under their uid string. An unknown uid gives a null
			// result and leaves the current step unchanged.
			BOObject i_object = (BOObject) _instanceInProcess.get(_uid.getAsString());
			System.Console.Out.WriteLine("^^^^^^^^^^^^^^^gotoPreviousStep _step (" + _uid.getAsString() + ")=" + i_object);
			com.quavanex.catjsystem.CATXMLNode current_step = null;
			if (i_object != null)
				current_step = getStepByUID(_uid.getAsString());
			if (i_object != null && current_step != null)
			{
				System.Console.Out.WriteLine("^^^^^^^^^^^^^^^gotoPreviousStep setCurrentStep=" + current_step);
				setCurrentStep(current_step);
				
				try
				{
					_result = executeTask(i_object, current_step, inputs);
				}
				catch (BOExecutionException ex)
				{
					// Execution failures are turned into a result with status -11 rather than
					// thrown; run() stops its loop on this same status.
					_result = new DefaultBOResult(- 1 - 10, - 1 - 10, ex.getMessage());
				}
				
			}
			else
				_result = null;
			
			return _result;
		}
		
		
		/// <summary> Cancel the last service execution. Not yet implemented.
		/// 
		/// </summary>
		/// <returns> BOResult Returns cancellation status
		/// 
		/// </returns>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		/// <seealso cref="com.quavanex.corefoundation.BODataInterfaces.BOResult">
		/// </seealso>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult back()
		{
			return null;
		}

		/// <summary> Back supported status.
		/// 
		/// </summary>
		/// <returns> False if the back operation is not supported.
		/// 
		/// </returns>
		public virtual bool isBackSupported()
		{
			return false;
		}

		/// <summary> Start the process and run it until end or a BOForm or something that is not a BOExecutable.
		/// 
		/// </summary>
		/// <param name="inputs">		Initial inputs passed to all invoked services
		/// 
		/// </param>
		/// <returns> BOResult Final service execution result, with possibly a BOForm task object and output objects
		/// 
		/// </returns>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		/// <seealso cref="com.quavanex.corefoundation.BODataInterfaces.BOResult">
		/// </seealso>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult run(java.util.Hashtable inputs)
		{
			// A process that was never started starts here (the engine only calls run).
			BOResult runResult = (stack_process == null) ? start(inputs) : runForward(inputs);
			// Keeps stepping forward until there is no result, the status is -11 (execution
			// failure) or 2 (finished), or a step returns a BOForm, which needs user input before
			// the process can go on.
			while (runResult != null && runResult.getStatus() != - 1 - 10 && runResult.getStatus() != 2 && !(runResult.getOutputs() is com.quavanex.BOInterfaces.BODataInterfaces.BOForm))
				runResult = runForward(inputs);
			return runResult;
		}

		/// <summary> Start the process and run it until end or a BOForm or something that is not a BOExecutable.
		/// 
		/// </summary>
		/// <param name="inputs">		Initial inputs passed to all invoked services
		/// 
		/// </param>
		/// <returns> BOResult Final service execution result, with possibly a BOForm task object and output objects
		/// 
		/// </returns>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		/// <seealso cref="com.quavanex.corefoundation.BODataInterfaces.BOResult">
		/// </seealso>
		/// <throws>  BOException </throws>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult runForward(java.util.Hashtable inputs)
		{
			BOResult _result = null;
			BOObject father = null;
			System.Console.Out.WriteLine("^^^^^^^^^^^^^^^DefaultBOProcess runForward (" + getBOName().getName() + ")");
			
			// A process with no parent uses itself as the father of the steps it creates.
			if (getFather(_context) == null)
				father = this;
			else
			{
				father = ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, getFather(_context));
				System.Console.Out.WriteLine("^^^^^^^^^^^^^^^DefaultBOProcess getFather=" + father);
			}
			if ((System.Object) stack_process.peek() != (System.Object) this)
			{
				System.Console.Out.WriteLine("^^^^^^^^^^^^^^^DefaultBOProcess stack_process.peek()!=this");
				_result = ((BOProcess) stack_process.peek()).runForward(inputs);
				// A status of 2 from the nested process means it has finished: it is popped and
				// this process continues with its own next step; any other status, or no result, is
				// handed straight back to the caller, so the sub-process keeps control on the next call.
				if (_result != null && _result.getStatus() == 2)
					stack_process.pop();
				else
					return _result;
			}
			// Processing preconditions
			if (_context == null)
				throw new BOException("Impossible to execute " + bo_name + ". It is a prototype");
			
			// Step precessing
			CATXMLNode _previousStep = getCurrentStep();
			
			System.Console.Out.WriteLine("^^^^^^^^^^^^^^^DefaultBOProcess _previousStep=" + _previousStep);
			CATXMLNode _next = getNextStep();
			System.Console.Out.WriteLine("111111111111111111 DefaultBOProcess _next=" + _next);
			_result = executeNextStep(_previousStep, _next, inputs, father);
			return _result;
		}
		
		
		[JavaFlags(4)]
		public virtual System.String[] decodeExpressionKey(System.String key)
		{
			System.Console.Out.WriteLine("decodeExpressionKey [" + key + "]");
			java.util.StringTokenizer s = new java.util.StringTokenizer(key, ".");
			
			int NUM_NMDLNNAME = 2;
			System.String[] NMDLNNames = new System.String[NUM_NMDLNNAME];
			java.util.Vector vtNames = new java.util.Vector(4);
			while (s.hasMoreTokens())
			{
				vtNames.addElement(s.nextToken().Trim());
			}
			// Expects at least four dot-separated tokens; the first is dropped, the second and
			// third are joined with '/', and the fourth is returned on its own. For "a.b.c.d" the
			// result is {"b/c", "d"}. Fewer tokens throw.
			NMDLNNames[0] = ((System.String) vtNames.elementAt(1)) + "/" + ((System.String) vtNames.elementAt(2));
			NMDLNNames[1] = (System.String) vtNames.elementAt(3);
			
			return NMDLNNames;
		}

		/// <summary> Set the inputs of an given BOOBject.
		/// 
		/// </summary>
		/// <param name="i_object">		BOObject on which we want to set inputs. Attributes are set permanently in the BOObject
		/// </param>
		/// <param name="inputs">		Hashtable of inputs
		/// 
		/// </param>
		/// <returns> boolean return false if an exception has been generated
		/// 
		/// </returns>
		[JavaFlags(4)]
		public virtual bool setValues(BOObject i_object, CATXMLNode _next, java.util.Hashtable inputs)
		{
			bool result = true;
			
			if (_instanceInProcess == null)
				_instanceInProcess = new java.util.Hashtable();
			// The instance is registered before the mappings are applied, so later steps and
			// gotoPreviousStep can find it by its uid string; a second execution with the same uid
			// replaces the earlier entry.
			_instanceInProcess.put(i_object.getBOuid().getAsString(), i_object);
			
			// Convert value from the mapping context to the environment
			if (previousStep != null)
				putInContext(previousStep, inputs);
			else
				initFirstStepWithInputs(i_object, inputs);
			
			// Convert value from the context to the _father table
			result = convertFromMapping(_next, (DefaultBOObject) i_object);
			
			return result;
		}
		
		/// <summary> Return the execution result of next current step.
		/// 
		/// </summary>
		/// <param name="i_object">		BOObject to execute
		/// 
		/// </param>
		/// <param name="inputs">			if not null, Hashtable of inputs filling up the i_object inputs.
		/// 
		/// </param>
		/// <returns> BOResult return false if an exception has been generated
		/// 
		/// </returns>
		[JavaFlags(4), JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
		public virtual BOResult executeTask(BOObject i_object, CATXMLNode _next, java.util.Hashtable inputs)
		{
			BOResult result = null;
			// If a mapping fails, setValues returns false and this method returns null.
			if (setValues(i_object, _next, inputs))
			{
				if (i_object is BOExecutable)
				{
					result = ((BOExecutable) i_object).execute(_context);
					
					System.Console.Out.WriteLine(">> previousStep=" + i_object.getBOuid().getAsString());
					// previousStep is updated only for executable steps, so a non-executable step
					// does not become the target of the next step's inputs.
					previousStep = i_object.getBOuid().getAsString();
					
					// Assumes execute never returns null; the outputs' attribute definitions
					// receive the aliases declared by outelementmap.
					if (result.getOutputs() != null)
						updateOutputAttributes(_next, result.getOutputs());
				}
				else
				{
					// A non-executable step is returned wrapped in a result without being
					// executed; previousStep is left as it was.
					result = new DefaultBOResult(i_object);
				}
			}
			return result;
		}
		
		
		/// <summary> Passes the next step: none left finishes the process (status 2); a nested
		/// BOProcess node is entered by the next getNextStep; a BOProcessIF runs the first step of
		/// its Sequence when its condition holds; a step with an ObjectUID instantiates that
		/// object (ObjectType, ObjectName) and runs it, a process as a sub-process on the stack.
		/// </summary>
		[JavaFlags(4), JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult executeNextStep(CATXMLNode _previousStep, CATXMLNode _next, java.util.Hashtable inputs, BOObject father)
		{
			if (_next == null)
				return new DefaultBOResult(2, 2, "Process " + getBOName().getName() + " finished");
			System.String tag = ((CATXmlDefaultNode) _next).getTag();
			if (tag.Equals("BOProcess"))
				return new DefaultBOResult(1, 1, "Process step " + getAttributeValue(_next, "name"));
			if (tag.Equals("BOProcessIF"))
				return executeBOProcessIF(_previousStep, _next, inputs, father);
			
			System.String uid = getAttributeValue(_next, "ObjectUID");
			System.String type = getAttributeValue(_next, "ObjectType");
			System.String name = getAttributeValue(_next, "ObjectName");
			com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid s_uid = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", uid);
			BOObject _ref = (uid == null) ? null : ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, s_uid, name, type, String.Equals(type, "BOProcess") ? null : father);
			if (_ref == null)
				return new DefaultBOResult(- 1 - 10, - 1 - 10, type + " " + uid + " not found");
			BOObject i_object = _ref.newInstance(_context, s_uid, name);
			if (i_object is BOProcess)
			{
				// A sub-process runs on top of the stack until it finishes.
				stack_process.push(i_object);
				BOResult _subResult = ((BOProcess) i_object).start(inputs);
				if (_subResult == null || _subResult.getStatus() != 2)
					return _subResult;
				stack_process.pop();
				return new DefaultBOResult(1, 1, _subResult.getXMLDescription());
			}
			try
			{
				return executeTask(i_object, _next, inputs);
			}
			catch (BOExecutionException ex)
			{
				BOObject _onException = analyseException(ex.getWrappedException(), i_object, father);
				if (_onException == null)
					return new DefaultBOResult(- 1 - 10, - 1 - 10, ex.getMessage() != null ? ex.getMessage() : ex.getWrappedException().getMessage());
				return executeTask(_onException, null, inputs);
			}
		}
		
		/// <summary> Evaluates the condition of a BOProcessIF step. Its variables are
		/// BO.var.input.x or BO.var.context.x (the inputs, then the process environment) or
		/// BO.&lt;uid&gt;.&lt;n&gt;.&lt;attr&gt; (an attribute of an instance run before), all as text.
		/// When it holds (1 or -1) the first step of its Sequence runs, otherwise the process goes
		/// on after the IF. A bad expression gives an error result.
		/// </summary>
		[JavaFlags(4), JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult executeBOProcessIF(CATXMLNode _previousStep, CATXMLNode _next, java.util.Hashtable inputs, BOObject father)
		{
			System.String _condition = getAttributeValue(_next, "value");
			try
			{
				com.quavanex.defaultkit.BOEngineImpl.util.Expression _expression = com.quavanex.defaultkit.BOEngineImpl.util.ParseExpression.expression(new java.io.StreamTokenizer(new java.io.StringReader(_condition)));
				java.util.Vector _variables = _expression.getVariableExpression(new java.util.Vector());
				java.util.Hashtable _values = new java.util.Hashtable();
				com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid b_uid = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", "");
				for (int v = 0; v < _variables.size(); v++)
				{
					System.String _name = (System.String) _variables.elementAt(v);
					System.String[] v_key = decodeExpressionKey(_name);
					System.Object _value = null;
					if (v_key[0].Equals("var/input") || v_key[0].Equals("var/context"))
					{
						if (inputs != null)
							_value = inputs.get(v_key[1]);
						if (_value == null)
							_value = getValue(v_key[1]);
					}
					else if (_instanceInProcess != null && _instanceInProcess.get(v_key[0]) != null)
					{
						b_uid.setUID(v_key[1]);
						_value = ((BOObject) _instanceInProcess.get(v_key[0])).getAttributeValue(b_uid);
					}
					_values.put(_name, (_value == null) ? "" : _value.ToString());
				}
				double _test = _expression.value(_values);
				if (_test == 1 || _test == - 1)
				{
					CATXMLNode _sequence = getChildNode(_next, "Sequence");
					if (_sequence != null)
						return executeNextStep(_previousStep, getChildNode(_sequence, "BOProcessStep"), inputs, father);
				}
				return runForward(inputs);
			}
			catch (com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError e)
			{
				return new DefaultBOResult(- 1 - 10, - 1 - 10, "Expression " + _condition + ": " + e.getMessage());
			}
			catch (com.quavanex.defaultkit.BOEngineImpl.util.SyntaxError e)
			{
				return new DefaultBOResult(- 1 - 10, - 1 - 10, "Expression " + _condition + ": " + e.getMessage());
			}
		}
		
		/// <summary> The step of the description that made the instance with this uid
		/// ("&lt;ObjectUID&gt;/&lt;number&gt;"), or null.
		/// </summary>
		[JavaFlags(4)]
		public virtual CATXMLNode getStepByUID(System.String _uid)
		{
			int index = _uid.LastIndexOf('/');
			return com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getStepByObjectUID(_prototype, (index != - 1) ? _uid.Substring(0, index) : _uid);
		}
		
		[JavaFlags(4)]
		public virtual BOObject analyseException(java.lang.Exception e, BOObject i_object, BOObject current_father)
		{
			BOObject object_exception = null;
			if (e != null)
			{
				// The exception's class name without its package is the key looked up in the
				// method's exception actions.
				int index = com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName().LastIndexOf('.');
				if (index != - 1)
				{
					System.String simpleName = com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName().Substring(index + 1);
					if (i_object is DefaultBOMethod)
					{
						CATXMLNode exceptionNode = ((DefaultBOMethod) i_object).getActionOnException(simpleName, "1");
						if (exceptionNode != null)
						{
							System.String _value = getAttributeValue(exceptionNode, "value");
							if (_value != null)
							{
								// Only the "Start" action creates an object; failures while
								// creating it are ignored and null is returned.
								if (_value.Equals("Start"))
								{
									System.String objectUid = getAttributeValue(exceptionNode, "ObjectUID");
									if (objectUid != null)
									{
										try
										{
											com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid uidA = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", objectUid);
											BOObject catiaReceiver = ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, uidA, getAttributeValue(exceptionNode, "ObjectName"), getAttributeValue(exceptionNode, "ObjectType"), current_father);
											object_exception = catiaReceiver.newInstance(_context, uidA, getAttributeValue(exceptionNode, "ObjectName"));
										}
										catch (BOException)
										{}
									}
								}
							}
						}
					}
				}
			}
			return object_exception;
		}
		
		[JavaFlags(4)]
		public virtual CATXMLNode getCurrentStep()
		{
			return _step;
		}
		
		[JavaFlags(4)]
		public virtual void  setCurrentStep(CATXMLNode _current)
		{
			_step = _current;
		}
		
		/// <summary> Return the next step and define it as the current step.
		/// 
		/// </summary>
		/// <returns> CATXMLNode BOStep
		/// 
		/// </returns>
		[JavaFlags(4), JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual CATXMLNode getNextStep()
		{
			if (_prototype == null)
				return null;
			CATXMLNode _current = getCurrentStep();
			System.Console.Out.WriteLine("^^^^^^^^^^^^^^^^^getNextStep start=" + _current);
			if (_current == null)
				throw new BOException("The process is not started");
			
			// Entering a nested BOProcess node makes it the new parent for sibling lookup, so
			// _father always names the node whose children are being walked.
			if (((CATXmlDefaultNode) _current).getTag().Equals("BOProcess"))
			{
				_father = _current;
				_current = _current.getFirstChild();
			}
			else
			{
				// The next step is the sibling that follows the current step in _father's child
				// list.
				java.util.Enumeration ch = ((CATXmlDefaultNode) _father).getChildren();
				while (ch.hasMoreElements())
				{
					CATXMLNode e = (CATXMLNode) ch.nextElement();
					if (e == _current)
					{
						// Assumes _current is a direct child of _father; after the last child
						// there is no next step. If _current is not found at all, _current is left
						// unchanged and the same step is returned again.
						_current = ch.hasMoreElements() ? (CATXMLNode) ch.nextElement() : null;
						break;
					}
				}
			}
			
			System.Console.Out.WriteLine("^^^^^^^^^^^^^^^^^getNextStep start.getNextSibling=" + _current);
			bool isExeFound = false;
			// This loop runs at most once: it only records whether a next step exists.
			while (!isExeFound)
			{
				
				if (_current == null)
					break;
				else
					isExeFound = true;
			}
			if (!isExeFound)
				_current = null;
			
			// Reading the next step also advances the process, so calling this twice skips a step.
			setCurrentStep(_current);
			return _current;
		}
		
		/// <summary> Check if the process is the last step.
		/// 
		/// </summary>
		/// <returns> boolean
		/// 
		/// </returns>
		public virtual bool isLastStep()
		{
			CATXMLNode _current = getCurrentStep();
			if (_current == null)
				return true;
			// Same walk as getNextStep but without storing the step; it still changes _father when
			// the current step is a BOProcess node.
			if (((CATXmlDefaultNode) _current).getTag().Equals("BOProcess"))
			{
				_father = _current;
				_current = _current.getFirstChild();
			}
			else
			{
				java.util.Enumeration ch = ((CATXmlDefaultNode) _father).getChildren();
				while (ch.hasMoreElements())
				{
					CATXMLNode e = (CATXMLNode) ch.nextElement();
					if (e == _current)
					{
						_current = ch.hasMoreElements() ? (CATXMLNode) ch.nextElement() : null;
						break;
					}
				}
			}
			bool isExeFound = false;
			while (!isExeFound)
			{
				if (_current == null)
					break;
				else
					isExeFound = true;
			}
			// True when there is no current step or no step after it.
			return !isExeFound;
		}
		
		
		
		/// <summary> Abort the process. All instances in _instanceInProcess are deleted.
		/// 
		/// </summary>
		/// <exception cref="BOException">
		/// Generic exception catched by ExceptionHandler and thrown to the container
		/// </exception>
		/// <seealso cref="com.quavanex.BOInterfaces.exception.BOException">
		/// </seealso>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual void  abort()
		{
			// Clears step instances and environment data but not the step stack or the current
			// step.
			if (_instanceInProcess != null)
				_instanceInProcess.clear();
			if (runtimeEnv != null)
				runtimeEnv.clear();
			if (_context != null)
				_context.abort();
		}

		/// <summary> Clone object.
		/// 
		/// </summary>
		/// <returns> Object
		/// 
		/// </returns>
		/// <exception cref="CloneNotSupportedException">If object is not cloneable
		/// 
		/// </exception>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Methode ToString pour debuggage.
		/// </summary>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
