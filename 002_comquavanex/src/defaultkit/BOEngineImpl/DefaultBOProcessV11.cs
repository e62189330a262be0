using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
	using BOException = com.quavanex.BOInterfaces.exception.BOException;
	using BOEvaluateExpressionError = com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError;
	using BOObject = com.quavanex.BOInterfaces.BODataInterfaces.BOObject;
	using BOForm = com.quavanex.BOInterfaces.BODataInterfaces.BOForm;
	using BOBasketElement = com.quavanex.BOInterfaces.BODataInterfaces.BOBasketElement;
	using BOuid = com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid;
	using BOarrayBasketElement = com.quavanex.BOInterfaces.BODataInterfaces.type.BOarrayBasketElement;
	using BOUserExeContext = com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext;
	using BOUserExeAccessContext = com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeAccessContext;
	using BOExecutable = com.quavanex.corefoundation.BODataInterfaces.BOExecutable;
	using BOExecutionException = com.quavanex.corefoundation.BODataInterfaces.BOExecutionException;
	using BOMethod = com.quavanex.corefoundation.BODataInterfaces.BOMethod;
	using BOProcess = com.quavanex.corefoundation.BODataInterfaces.BOProcess;
	using BOResult = com.quavanex.corefoundation.BODataInterfaces.BOResult;
	using ProcessManager = com.quavanex.corefoundation.ProcessManager;
	using ProcessRegister = com.quavanex.corefoundation.ProcessRegister;
	using CATXMLNode = com.quavanex.catjsystem.CATXMLNode;
	using CATXmlDefaultNode = com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode;
	using XMLManipulator = com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator;
	using Expression = com.quavanex.defaultkit.BOEngineImpl.util.Expression;
	using ParseExpression = com.quavanex.defaultkit.BOEngineImpl.util.ParseExpression;
	using SyntaxError = com.quavanex.defaultkit.BOEngineImpl.util.SyntaxError;
	using StringBOuid = com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid;
	using DefaultBOuid = com.quavanex.defaultkit.BOEngineImpl.type.DefaultBOuid;
 

    /// <summary> Default implementation of the BOProcess interface.
    /// The content of a step is generaly a link to another
    /// BOProcess (each will start a 'sub-process').
    /// It may also be place to backup some contextual variables
    /// before starting the other BOProcess, then set to new 
    /// variable to enlight the functional context.
    /// Otherwise the step may reference a method created with
    /// the Dictionary Editor such as a Display, a creation ... 
    /// Etc ...
    /// </summary>
    public partial class DefaultBOProcessV11:DefaultBOObject, BOProcess
    {
        public CATXMLNode _step;
        public CATXMLNode _father;

        /// <summary>Stack of Process </summary>
        public java.util.Stack stack_process;

		// Describe Inputs of the Business Process
		public CATXMLNode[] process_attributes;
		// Describe Outputs of the Business Process
		public CATXMLNode[] oProcess_attributes;
		
		// Backup before set an argument to keep the input values
		public java.util.Hashtable runtimeEnv;
		
		private BOuid[] formList;
		
		/// <summary>List  on instance created by the process step
		/// (key= uid of the  BOObject, Value = instance of the BOObject)
		/// </summary>
		public java.util.Hashtable _instanceInProcess;
		
		/// <summary>previous instance of this process </summary>
		public BOProcess previousProcessInstance;
		
		/// <summary>previous instance of this process held in execution  this instance can be Form or SelectionTable </summary>
		private BOObject _previousInstance;
		
		/// <summary>To know if the Process has to be initialized before running on the first step </summary>
		private bool initializeProcess;
		
		/// <summary>Tracing execution mode</summary>
		private bool BPTrace;

		private java.util.Hashtable _outputsdatas;
		
		
		public DefaultBOProcessV11(BOuid b_uid, System.String b_name):base(b_uid, b_name)
		{
			_step = null;
			_father = null;
			stack_process = null;
			process_attributes = null;
			oProcess_attributes = null;
			runtimeEnv = null;
			formList = null;
			_instanceInProcess = null;
			previousProcessInstance = null;
			_previousInstance = null;
			initializeProcess = false;
			BPTrace = false;
            _outputsdatas = null;
			
			
			// Tracing is switched on by the system property BPTrace, compared without regard to
			// case with "true".
			System.String trace = java.lang.System.getProperty("BPTrace");
			if (trace != null && String.Compare(trace.ToLower(), "true") == 0)
				BPTrace = true;
		}
		
		

		/// <summary>Method to return outputValues of the process.
		///  Parameters computed by BPs
		/// </summary>
		/// <returns> The Hashtable of the output Values
		/// 
		/// 
		/// </returns>
		public virtual java.util.Hashtable getOutputValues()
		{
			return _outputsdatas;
		}
		
		/// <summary>Method to Save the outputs of the Process once the BP is finished </summary>
		private void  saveOutputValues()
		{
			DefaultBOProcessV11 _process = this;
			
			// Compute the outputValues 
			try
			{
				// Outputs are declared on the referenced descriptor, not on this instance. Values
				// are read from this instance's attributes, and null values are not stored.
				DefaultBOProcessV11 _refDesc = (DefaultBOProcessV11) ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, getFather(_context));
				_process.showTrace("#DefaultBOProcessV11# getOutputValues=" + _refDesc.oProcess_attributes);
				if (_refDesc.oProcess_attributes != null)
				{
					int len = _refDesc.oProcess_attributes.Length;
					_process.showTrace("#DefaultBOProcessV11# output length=" + len);
					_outputsdatas = new java.util.Hashtable(len);
					for (int i = 0; i < len; i++)
					{
						System.String p_uid = XMLManipulator.getAttributeValue(_refDesc.oProcess_attributes[i], "uid");
						System.Object o = getAttributeValue(new StringBOuid(null, p_uid));
						if (BPTrace)
							_process.showTrace("#DefaultBOProcessV11#\t\toutput[" + p_uid + "]=" + o);
						if (o != null)
							_outputsdatas.put(p_uid, o);
					}
				}
			}
			catch (BOException e)
			{
				e.printStackTrace();
			}
		}

		/// <summary>Get the user execution context </summary>
		/// <returns> the userexecution context
		/// 
		/// </returns>
		/// <exception cref=""> BOException
		/// 
		/// </exception>
		public virtual BOUserExeContext getUserExeContext()
		{
			if (_context == null)
				throw new BOException("User execute context is null");
			return _context;
		}
		
		/// <summary>Set the user execution context of the process.</summary>
		public override void setContext(BOUserExeContext ctx)
		{
			_context = ctx;
		}

		/// <summary>Create a new instance from a descriptor
		/// where the class is triggered in the content of the step.
		/// </summary>
		public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, System.String name)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			if (BPTrace)
				_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 newInstance] with uid=" + uid + " and name=" + name);
			DefaultBOProcessV11 i_object = null;
            if (uid != null)
				i_object = new DefaultBOProcessV11(uid, name);
			else
				i_object = new DefaultBOProcessV11(new DefaultBOuid(), name);

			BOObject val = _refDesc.initInstance(ctx, i_object);
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 newInstance done]");
			return val;
		}

		/// <summary>Call by the Process Broker </summary>
		/// <exception cref=""> BOException
		/// 
		/// </exception>
		public override void  setDescription(CATXMLNode xml_def)
		{
			DefaultBOProcessV11 _refDesc = this;
			base.setDescription(xml_def);
			_father = xml_def;
			CATXMLNode _inputsParameters = XMLManipulator.getChildNode(getDescription(), "Inputs");
			if (_inputsParameters != null)
				process_attributes = XMLManipulator.getElements(_inputsParameters, "argument");
			
			CATXMLNode _outputsParameters = XMLManipulator.getChildNode(getDescription(), "Outputs");
			_refDesc.showTrace("Process _outputsParameters=" + _outputsParameters + " on " + getBOName().getName() + " id=" + this);

			if (_outputsParameters != null)
			{
				oProcess_attributes = XMLManipulator.getElements(_outputsParameters, "argument");
				_refDesc.showTrace("Process oProcess_attributes=" + oProcess_attributes);
			}
		}
		
		/// <summary> Creates a new instance from a descriptor where the Process is
		/// triggered in the content of the step.
		/// <P>
		/// When coming back on a Process for a new Instance :
		/// - Set Parameters
		/// - Set OutputMap of the Method has just ran
		/// </summary>
		public DefaultBOProcessV11 initInstance(BOUserExeContext ctx, DefaultBOProcessV11 _instance)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 initInstance] on " + getBOuid().getAsString() + " with " + _instance.getBOuid().getAsString());
			
			try
			{
				if (ctx != null)
				{
					_instance.setContext(ctx);
					_instance.setFather(ctx, getFather(ctx));
					// The instance number comes from the context. Without a context the instance
					// is not numbered.
					_instance.instanciate = ((DefaultBOUserExeContext) ctx).getNewInstanceNumber(getBOuid(), getFather(ctx));
				}
				else
				{
					_instance.setContext(_context);
					_instance.setFather(_context, getFather(_context));
				}
				_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 initInstance done]");
				return _instance;
			}
			catch (BOException e)
			{
				e.printStackTrace();
			}
			return null;
		}
		
		/// <summary>the starting point of the Business Process </summary> 
		public virtual BOResult start(java.util.Hashtable inputs)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 start] stating process with uid=" + getBOuid().getAsString() + " and name=" + getBOName().getName());
			
			stack_process = new java.util.Stack();
			stack_process.push(this);
			
			DefaultBOProcessV11 ref_ = (DefaultBOProcessV11) ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, getFather(_context));
			
			if (ref_ != null)
			{
				// Inputs are required only when the descriptor declares arguments. A missing
				// argument fails only if it is marked mandatory="true"; otherwise it is skipped.
				if (ref_.process_attributes != null && ref_.process_attributes.Length > 0)
				{
					if (inputs == null)
                        throw new BOException("Missing parameters to start the process (" + bo_name + ")");
					
					int len = ref_.process_attributes.Length;
					
					for (int i = 0; i < len; i++)
					{
						
						CATXMLNode attribute = ref_.process_attributes[i];
						System.String p_name = XMLManipulator.getAttributeValue(attribute, "uid");
						System.Object p_value = inputs.get(p_name);
						System.String mandatory = XMLManipulator.getAttributeValue(attribute, "mandatory");
						if (p_value == null)
						{
							if (mandatory != null && String.Compare(mandatory, "true") == 0)
                                throw new BOException("Missing parameter (" + p_name + ") to start the process (" + bo_name + ")");
							continue;
						}
						setAttributeValue(_context, new StringBOuid(null, p_name), p_value);
					}
				}
				CATXMLNode _itemImplementation = XMLManipulator.getChildNode(ref_.getDescription(), "Implemented");
				if (_itemImplementation != null)
				{
					// initializeProcess is set before runForward, so later run() calls resume
					// instead of starting over.
					setCurrentStep(XMLManipulator.getChildNode(_itemImplementation, "BPScript"));
					initializeProcess = true;
					BOResult result = runForward(inputs);
					_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 start done]");
					return result;
				}
				else
					throw new BOException("Missing Implemented node");
			}
			else
                throw new BOException("Reference is null");
		}
		
		
		/// <summary> This method is to set the values of the Outputs Parameters
		/// related to the output Map defined at the end of the Process.
		/// The teminated process can give back some parameters to the father
		/// parameters to send back to the caller specific to this process.
		/// <P>
		/// If the execution send back a BOForm, this Form is in the BOobject
		/// in order to be displayed externally.
		/// </summary>
		public virtual void  updateOutputAttributes(CATXMLNode definition, BOObject _output)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			CATXMLNode[] outputMaps = XMLManipulator.getElements(definition, "outelementmap");
			
            if (outputMaps != null)
			{
                int nbOutMaps = outputMaps.Length;

                // One uid object is reused and reset on each iteration, because its value is only
                // read inside the same pass.
                StringBOuid b_uidIN = new StringBOuid("XML", "");
				for (int i = 0; i < nbOutMaps; i++)
				{                    
                    b_uidIN.setUID(XMLManipulator.getAttributeValue(outputMaps[i], "IdinComponent"));
                    
                    try
                    {

                        System.String attributeFrom = XMLManipulator.getAttributeValue(outputMaps[i], "IdinContext");
                        object valueOut = _output.getAttributeValue(b_uidIN);
                        // "ctx.InBasket" means the output goes to the basket: each element of an
                        // array is added, and a single element is added as is. Other outputs are
                        // written to the context variable named by IdinContext, and only when they
                        // are not null.
                        if (String.Compare("ctx.InBasket", attributeFrom) == 0)
                        {
                            _refDesc.showTrace("#DefaultBOProcessV11#     [updateOutputAttributes] put in Basket");
                            if (valueOut is BOarrayBasketElement)
                            {
                                if (BPTrace)
                                    _refDesc.showTrace("#DefaultBOProcessV11#     $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ BOarrayBasketElement");
                                BOarrayBasketElement valueIn = (BOarrayBasketElement) valueOut;
                                if (BPTrace)
                                    _refDesc.showTrace("#DefaultBOProcessV11#     $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ size BOarrayBasketElement=" + valueIn.size());
                                for (int j = 0; j < valueIn.size(); j++)
                                    _context.getBOBasket().putElement(valueIn.getBasketElement(j));
                            }
                            else if (valueOut is BOBasketElement)
                                _context.getBOBasket().putElement((BOBasketElement) valueOut);
                        }
                        // Put CONTEXT vars in context
                        else
                        {
                            if (BPTrace)
                                _refDesc.showTrace("#DefaultBOProcessV11#     [updateOutputAttributes] in context" + attributeFrom + " " + valueOut);
                            if (valueOut != null)
                                _context.putValue(attributeFrom, valueOut);
                        }
                    }
                    catch (BOException e)
                    {
                        e.printStackTrace();
                    }
                }
			}
		}
		
		/// <summary>Method when BP needs to go back on the previous step,
		/// it will go down to all sub-processes called and ask to
		/// go back on the step as initiate.
		/// </summary> 
		public virtual BOResult gotoPreviousStep(BOuid _uid, java.util.Hashtable inputs)
		{
			DefaultBOProcessV11 _refDesc = this;
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 gotoPreviousStep] on uid=" + getBOuid().getAsString());
			// Favorite the bottom to top
			
			if (stack_process.peek() != this)
			{
				_refDesc.showTrace("#DefaultBOProcessV11#     gotoPreviousStep stack_process.peek()!=this");
			    BOResult val = ((BOProcess) stack_process.peek()).gotoPreviousStep(_uid, inputs);
				_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 gotoPreviousStep done]");
				return val;
			}
			
			_refDesc.showTrace("#DefaultBOProcessV11#     this = " + getBOuid().getAsString());
			
			CATXMLNode _current = getCurrentStep();
			BOResult _result = null;
			
			// Instance on Step
			BOObject elt = (BOObject) _instanceInProcess.get(_uid.getAsString());
			_refDesc.showTrace("#DefaultBOProcessV11#     gotoPreviousStep _step (" + _uid.getAsString() + ")=" + elt);
			CATXMLNode best_current_step = null;
			
			if (elt != null)
				best_current_step = getStepByUID(_uid.getAsString());
			
			// Update _attributes member
			if (elt != null && best_current_step != null)
			{
				_refDesc.showTrace("#DefaultBOProcessV11#     gotoPreviousStep setCurrentStep=" + best_current_step);
				setCurrentStep(best_current_step);
				try
				{
					_result = executeTask(null, elt, best_current_step, inputs);
				}
				catch (BOExecutionException e)
				{
					_result = new DefaultBOResult(-11, -11, e.getMessage());
				}
			}
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 gotoPreviousStep done]");
			return _result;
		}
		
		/// <summary> Allow to move back in a bottom up approach (goto step seen before).
		/// </summary>
		public virtual BOResult back()
		{
			DefaultBOProcessV11 _refDesc = this;
			BOResult val = null;
			if (formList != null)
			{
				_refDesc.showTrace("#DefaultBOProcessV11#  formList.length=" + formList.Length);
				BOuid u = null;
				
                if (formList.Length == 1)
                    u = formList[0];
				else
					u = formList[formList.Length - 2];
				_refDesc.showTrace("#DefaultBOProcessV11#  formUID=" + u);
				if (u != null)
				{
					int keep = formList.Length >= 2 ? formList.Length - 2 : 0;
					BOuid[] nf = new BOuid[keep];
					System.Array.Copy(formList, 0, nf, 0, keep);
					formList = nf;
					_refDesc.showTrace("Back FormList size=" + formList.Length);
					val = gotoPreviousStep(u, null);
				}
			}
			return val;
		}
		
		/// <summary>Return true if we can back on the stack
		/// and based on the current status.
		/// </summary>
		public virtual bool isBackSupported()
		{
			DefaultBOProcessV11 _refDesc = this;
			_refDesc.showTrace("#DefaultBOProcessV11# formList=" + formList);
			// Back needs at least two recorded forms: one on screen and one earlier form to return
			// to.
			if (formList != null && formList.Length > 1)
				return true;
			return false;
		}
		
		/// <summary> Starting point of a process that is already initialized,
		/// it will proceed with the following steps,
		/// otherwise it will start the process.
		/// </summary>
		public virtual BOResult run(java.util.Hashtable inputs)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 run] on uid=" + getBOuid().getAsString() + " name=" + getBOName().getName());
			BOResult _result = null;
			if (!initializeProcess)
				_result = start(inputs);
			else
				_result = runForward(inputs);
			// Keep advancing until a step returns -11 (error) or 2 (finished), or returns a BOForm
			// that has to be shown to the user. A null result also stops the loop.
			while (_result != null && (_result.getStatus() != -11 && _result.getStatus() != 2 && !(_result.getOutputs() is BOForm)))
			{
				_result = runForward(inputs);
				if (_result != null)
					_refDesc.showTrace("#DefaultBOProcessV11# SGS    [STEP ProcessV11 _result.getStatus()]=" + _result.getStatus());
			}
			_refDesc.showTrace("#DefaultBOProcessV11# SGS    [STEP ProcessV11 run done]");
			return _result;
		}
		
		/// <summary> The principal method that manage the succession of steps ...
		/// <P>
		/// Return if :
		/// - Process is finished
		/// - Form to display a FORM
		/// - SelectionTable to select objects
		/// </summary>
		public virtual BOResult runForward(java.util.Hashtable inputs)
		{
			BOResult _result = null;
			
			BOObject _refDesc = null;
			if (getFather(_context) == null)
			{
				_refDesc = this;
			}
			else
				_refDesc = ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, getFather(_context));
			
			// gestion des sous processus
			if (stack_process.peek() != this)
			{
				_result = ((BOProcess) stack_process.peek()).run(inputs);
				if (_result != null && _result.getStatus() == 2)
				{
					BOProcess proc = (BOProcess) stack_process.peek();
					// dans le cas d'un processus de remonte d'erreurs
					java.lang.Boolean updateParent = new java.lang.Boolean((System.String) proc.getAttributeValue(new StringBOuid("XML", "_updatePreviousProcess")));
					// Pop before re-running the parent step, so that the stack top is this process
					// again and peek() == this holds for the next call.
					stack_process.pop();
					
					if (updateParent.booleanValue())
					{
						if (_previousInstance != null)
						{
							CATXMLNode _refreshStep = getPreviousStep();
							
							if (_refreshStep != null && _previousInstance != null)
							{
								setCurrentStep(_refreshStep);
								_result = executeTask(null, _previousInstance, _refreshStep, inputs);
								return _result;
							}
                            else throw new BOException("Impossible to refresh ther father proces step 2(" + _refreshStep + ")");
                        }
                        else throw new BOException("Impossible to refresh ther father proces step 1(" + _previousInstance + ")");
                    }
				}
				else
					return _result;
			}
			
			if (_context == null)
                throw new BOException("Impossible to execute " + bo_name + ". It is a prototype");
			
			// Gestion du cas ajout d'une instance dans le process courant via inspect, ...
            StringBOuid _add_uid = null;
			
			if (inputs != null)
				_add_uid = (StringBOuid) inputs.get("_addInProcess");
			
			if (_add_uid != null)
			{
				inputs.remove("_addInProcess");
				
				_result = startNewProcess(_add_uid, null, getCurrentStep(), null, inputs, null);
				return _result;
			}
			
			//get the current step in the current process
			CATXMLNode _currentStep = getCurrentStep();
			
			//get the step after the current step to rerun the method given
			CATXMLNode _nextStep = null;
			if (_currentStep != null)
				_nextStep = getNextStep();
			
			
			//franchissement de l'etape
			return executeNextStep(_currentStep, _nextStep, inputs, (BOObject) _refDesc);
		}
		
		/// <summary> Start the Business Process that is defined in the {@link p_uuid}
		/// and add in the current SubProcessManager stack of Process.
		/// </summary>
		public virtual BOResult startNewProcess(BOuid p_uuid, System.String elt_name, CATXMLNode _previousStep, CATXMLNode _next, java.util.Hashtable inputs, BOObject _link)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			_refDesc.showTrace("#DefaultBOProcessV11#     startNewProcess " + p_uuid.getAsString() + "  " + elt_name);
			
			updateContextFromPrevious(_previousStep, inputs);
			
            BOObject ref_ = (BOProcess) ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, p_uuid, elt_name, "BOProcess", _link);
			
			BOProcess i_proc = (BOProcess) ref_.newInstance(_context, p_uuid, elt_name);
			
			
			// The child is pushed and linked to this process only when its inputs were set without
			// error. Otherwise an error result is returned and the stack is left as it was.
			if (setValues(i_proc, _next, inputs))
			{
				stack_process.push(i_proc);
				
				if (i_proc is DefaultBOProcessV11)
					((DefaultBOProcessV11) i_proc).previousProcessInstance = this;
				
				// The child is registered under the same host as this process, if this process has
				// one.
				BOuid _hostUid = ProcessRegister.getProcessRegister().getRegisterHost(getBOuid());
				_refDesc.showTrace("#DefaultBOProcessV11#     host " + _hostUid);
				
				if (_hostUid != null)
				{
					ProcessRegister.getProcessRegister().registerProcess(i_proc, _hostUid);
				}

				// run() on this process dispatches to the newly pushed child through runForward.
				return run(inputs);
			}
            return new DefaultBOResult(-11, -11, "Initialization error on " + i_proc.getBOName());
        }
		
		
		/// <summary> Manage the context of the Process :</summary>
		public virtual BOResult executeContextManagement(CATXMLNode _next)
		{
			DefaultBOProcessV11 _refDesc = this;
			BOResult _result = null;
			
			_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement");
			
			// SetInContext takes precedence: SetOutContext is only processed when there are no
			// SetInContext entries.
			CATXMLNode[] contextToSet = XMLManipulator.getElements(_next, "SetInContext");
			
			_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement InContext=" + contextToSet + " on " + getBOuid());
            StringBOuid b_uid = new StringBOuid("XML", "");
			if (contextToSet != null && contextToSet.Length > 0)
			{
				_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement In Length=" + contextToSet.Length);
				try
				{
					for (int i = 0; i < contextToSet.Length; i++)
					{
                        String varIn = XMLManipulator.getAttributeValue(contextToSet[i], "IdinComponent");
						// Without IdinComponent the literal "value" attribute is copied into the
						// context. Otherwise only the part after the last '.' of IdinComponent is
						// used as the attribute uid; for "obj.name" that is "name".
						if (varIn == null)
						{
							String varIC = XMLManipulator.getAttributeValue(contextToSet[i], "value");
							if (varIC != null)
								_context.putValue(XMLManipulator.getAttributeValue(contextToSet[i], "IdinContext"), varIC);
						}
						else
						{
                            if (varIn != null)
                            {
                                int index = varIn.LastIndexOf('.');
                                if (index != - 1)
                                    b_uid.setUID(varIn.Substring(index + 1));
                                else
                                    b_uid.setUID(varIn);
                            }
                            else
                                b_uid.setUID(varIn);
							object val_uid = getAttributeValue(b_uid);
							if (BPTrace)
								_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement UID=" + XMLManipulator.getAttributeValue(contextToSet[i], "IdinContext") + " value=" + val_uid);
							
							
							if (val_uid != null)
								_context.putValue(XMLManipulator.getAttributeValue(contextToSet[i], "IdinContext"), val_uid);
						}
					}
					_result = new DefaultBOResult(1, 1, "Context initialized");
				}
				catch (BOException e)
				{
					_result = new DefaultBOResult(-11, e.getErrorCode(), e.getMessage());
				}
			}
			else
			{
				CATXMLNode[] contextToGet = XMLManipulator.getElements(_next, "SetOutContext");
				
				_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement OutContext=" + contextToGet);
				if (contextToGet != null && contextToGet.Length > 0)
				{
					try
					{
						for (int i = 0; i < contextToGet.Length; i++)
						{
							
							// va chercher dans le context la valeur a stocker
							System.String str = XMLManipulator.getAttributeValue(contextToGet[i], "IdinContext");
							
							System.Object val_context = null;
                            if (str == null)
								val_context = XMLManipulator.getAttributeValue(contextToGet[i], "value");
							else
								val_context = ((BOUserExeAccessContext) _context).getValue(str);
							
							
							// replace la valeur par defaut dans la objet concerne
							if (val_context != null)
							{
								System.String elt = XMLManipulator.getAttributeValue(contextToGet[i], "IdinComponent");
                                // IdinComponent must be present here. A null value throws before
                                // any value is stored.
                                int index = elt.LastIndexOf('.');
                                if (index != - 1)
                                    b_uid.setUID(elt.Substring(index + 1));
                                else
                                    b_uid.setUID(elt);
                               				
								if (BPTrace)
									_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement setAttributeValue=" + b_uid);
								
								setAttributeValue(_context, b_uid, val_context);
							}
						}
						_result = new DefaultBOResult(1, 1, "Context initialized");
					}
					catch (BOException e)
					{
						_result = new DefaultBOResult(-11, e.getErrorCode(), e.getMessage());
					}
				}
				else
					_result = new DefaultBOResult(1, 1, "Context initialized");
			}
			return _result;
		}
		
		/// <summary>Evaluate the expression after initialize the Vector
		/// with the actual variables values.
		/// </summary>
		public virtual BOResult executeBOProcessIF(CATXMLNode _previousStep, CATXMLNode _next, java.util.Hashtable inputs, BOObject current_father)
		{
			DefaultBOProcessV11 _refDesc = this;
			BOResult _result = null;
			System.String _expression = getAttributeValue(_next, "value");
			
			_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF BOProcessIF expression=" + _expression);
			
			
			try
			{
				// LA VARIABLE FONCTIONNE EN LECTURE SEULEMENT
				
				// recupere pour la premiere variable toutes les variables et les valeurs associees 
				java.io.StringReader su_expression = new java.io.StringReader(_expression);
				Expression _expanded_expresssion = ParseExpression.expression(new java.io.StreamTokenizer(su_expression));
				_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF expression after parse=" + _expanded_expresssion.ToString());

                java.util.Vector _expanded_expr_var = _expanded_expresssion.getVariableExpression(new java.util.Vector());
				int _size = _expanded_expr_var.size();
				_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF _variables size=" + _size);
				java.util.Hashtable expression_value = new java.util.Hashtable(_size);
				
                StringBOuid b_uid = new StringBOuid("XML", "");
				for (int v = 0; v < _size; v++)
				{
					
					if (BPTrace)
						_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF _variables(" + v + ")=" + _expanded_expr_var.elementAt(v));
					
                    // decoupage de la variable sous la forme [type (in, context ou postfix], uid]
					System.String[] v_key = decodeExpressionKey((System.String) _expanded_expr_var.elementAt(v));
					_refDesc.showTrace("#DefaultBOProcessV11#     ***** BOIf v_key[0]=" + v_key[0]);
					// cible pour le moment la valeur du BOObject de reference
					DefaultBOObject _i_object = null;
					
					if (System.String.Compare(v_key[0], "var/input") == 0 || System.String.Compare(v_key[0], "var/context") == 0)
					{
						
						// traitement des variables d'entree
                        //___________________________________
						try
						{
							if (BPTrace)
								_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^ input " + v_key[1]);
							System.Object ival = null;
							// Inputs take precedence over the context here, while setValues
							// prefers the context over the inputs.
							if (inputs != null)
								ival = inputs.get(v_key[1]);
							if (ival == null && _context != null)
                                ival = ((BOUserExeAccessContext) _context).getValue(v_key[1]);
							if (BPTrace)
								_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF " + v_key[0] + "." + v_key[1] + " value=" + ival + "");
							if (ival != null)
								expression_value.put((System.String) _expanded_expr_var.elementAt(v), (System.Object) ival.ToString());
							else
								expression_value.put((System.String) _expanded_expr_var.elementAt(v), "");
						}
						catch (Exception e)
						{
							Console.Error.WriteLine(e.ToString());
						}
					}
					else
					{
						// traitment des process precedents
                        //__________________________________
						
						if (_instanceInProcess != null)
							_i_object = (DefaultBOObject) _instanceInProcess.get(v_key[0]);
						if (_i_object != null)
						{
							try
							{
                                b_uid.setUID(v_key[1]);								
                                object val_uid = _i_object.getAttributeValue(b_uid);
								if (BPTrace)																
									_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF " + v_key[0] + " value=" + val_uid + "");
								if (val_uid != null)
									expression_value.put((System.String) _expanded_expr_var.elementAt(v), (System.Object) val_uid.ToString());
							}
							catch (BOException e)
							{
								e.printStackTrace();
							}
						}
					}
				}
				
				if (BPTrace)
					_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF exp_parse.value(expression_value)=" + _expanded_expresssion.value(expression_value));
                
				// A value of 1 or -1 counts as true and runs the nested Sequence. Any other value
				// falls through to the next sibling step, which acts as the else branch.
				if (_expanded_expresssion.value(expression_value) == 1 || _expanded_expresssion.value(expression_value) == - 1)
				{
					CATXMLNode _exec_sequence = getChildNode(_next, "Sequence");
					if (BPTrace)
						_refDesc.showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeBOProcessIF exec_sequence=" + _exec_sequence);
					if (_exec_sequence != null)
						_result = executeNextStep(_previousStep, getChildNode(_exec_sequence, "BOProcessStep"), inputs, current_father);
				}
				else
                    // simulation d'un else!
                    _result = runForward(inputs);
			}
			catch (BOEvaluateExpressionError e)
			{
				e.printStackTrace();
				_result = new DefaultBOResult(-11, -11, "Expression " + _expression + ": " + e.getMessage());
			}
			catch (SyntaxError e)
			{
				e.printStackTrace();
				_result = new DefaultBOResult(-11, -11, "Expression " + _expression + ": " + e.getMessage());
			}
			return _result;
		}
		
		/// <summary>Decode the key of the expression variable :
		/// -  where type (Input, context or uid of a local BOProcess)
		/// -  uid of the attribute
		/// </summary>
		public virtual System.String[] decodeExpressionKey(System.String key)
		{
			DefaultBOProcessV11 _refDesc = this;
			_refDesc.showTrace("#DefaultBOProcessV11#     decodeExpressionKey [" + key + "]");
			
            // split sur les '.'
			java.util.StringTokenizer token = new java.util.StringTokenizer(key, ".");
			
			System.String[] value = new System.String[2];
			
			java.util.Vector vector = new java.util.Vector();
			while (token.hasMoreTokens())
			{
				// The key is split on '.'. For "a.var.input.x.y" the result is ["var/input",
				// "x.y"]. Element 0 is skipped, elements 1 and 2 form the type, and the rest
				// rebuild the uid. A key with fewer than four parts makes elementAt throw.
				vector.addElement(token.nextToken().Trim());
			}
			
			value[0] = ((System.String) vector.elementAt(1)) + "/" + ((System.String) vector.elementAt(2));
			value[1] = (System.String) vector.elementAt(3);
			for (int i = 4; i < vector.size(); i++)
			{
				value[1] = value[1] + "." + ((System.String) vector.elementAt(i));
			}
			return value;
		}
		
		/// <summary>Update the Context variables from the passed Attributes value </summary>
		public virtual void  updateContextFromPrevious(CATXMLNode _previous, java.util.Hashtable inputs)
		{
			DefaultBOProcessV11 _refDesc = this;
			// The context is only updated after a form; for any other kind of previous instance
			// nothing is copied.
			if (_previousInstance is BOForm)
			{
				// pour gerer le routage des BPIF
                CATXMLNode[] outMap = XMLManipulator.getElements(_previous, "outelementmap");

                // For a BOProcessIF the output map is read from the first BOProcessStep of its
                // Sequence, because the form was produced there and not by the IF node.
                if (((CATXmlDefaultNode) _previous).getTag().Equals("BOProcessIF"))
                {
                    CATXMLNode _inc = getChildNode(_previous, "Sequence");

                    if (_inc != null)
                    {
                        CATXMLNode _bop = getChildNode(_inc, "BOProcessStep");
                        outMap = XMLManipulator.getElements(_bop, "outelementmap");
                    }
                }

				_refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> outMap=" + outMap);
				
				if (outMap != null)
					_refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> outMap size=" + outMap.Length);
				
				for (int i = 0; outMap != null && i < outMap.Length; i++)
				{
					System.String nameInComponent = XMLManipulator.getAttributeValue(outMap[i], "IdinComponent");
					if (BPTrace)
						_refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> IdInComponent=" + nameInComponent);
					
                    System.Object valueInContext = null;
					if (nameInComponent == null)
                        valueInContext = XMLManipulator.getAttributeValue(outMap[i], "value");
					else
						// RECUPERE LA VALUEUR DANS L UI 
						if (inputs != null)
                            valueInContext = inputs.get(nameInComponent);
					if (BPTrace)
						_refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> ValueInContext=" + valueInContext);
					
					
					if (valueInContext != null)
					{
                        _refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious---->  put in context " + XMLManipulator.getAttributeValue(outMap[i], "IdinContext") + "=" + valueInContext);
                        _context.putValue(XMLManipulator.getAttributeValue(outMap[i], "IdinContext"), valueInContext);
					}
					// securite si l attribut dans le BOObject
					else if (_previousInstance != null)
					{
                        try
                        {
                            // securite si l attribut dans le BOObject

                            if (BPTrace)
                                _refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious---->  getAttributeValue " + nameInComponent + " on " + _previousInstance);
                            valueInContext = _previousInstance.getAttributeValue(new StringBOuid("XML", nameInComponent));
                            if (BPTrace)
                                _refDesc.showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious---->  on " + _previousInstance + " value=" + valueInContext);
                            if (valueInContext != null)
                                _context.putValue(XMLManipulator.getAttributeValue(outMap[i], "IdinContext"), valueInContext);
                        }
                        catch (BOException e)
                        {
                            _refDesc.showTrace("Attribute [" + nameInComponent + "] not defined");
                        }						
                    }					
				}
			}
		}
		
		/// <summary> Fill the BOObject attribute with variables from a CATXMLNode
		/// that define where is the source of the attribute,
		/// key of the value to match in the hashtable, or
		/// the name of the variable in the Context,
		/// or directly a string value
		/// </summary>
		public virtual bool setValues(BOObject i_object, CATXMLNode xml_desc_step, java.util.Hashtable inputs)
		{
			DefaultBOProcessV11 _refDesc = this;
			int i;
			bool error = true;
			
			if (_instanceInProcess == null)
				_instanceInProcess = new java.util.Hashtable();
			
			// The instance is registered before its attributes are set, so it is recorded even if
			// setValues returns false.
			_instanceInProcess.put(i_object.getBOuid().getAsString(), i_object);
			CATXMLNode[] attributesMap = null;
			
			if (xml_desc_step != null)
				attributesMap = XMLManipulator.getElements(xml_desc_step, "inelementmap");
			
			try
			{
				if (attributesMap != null)
				{
					// Build just once StringBOuid.
					StringBOuid b_uid = new StringBOuid("XML", "");
                    for (i = 0; i < attributesMap.Length; i++)
					{
						// The sources are tried in this order: a literal "value" when there is no
						// IdinContext, then the basket for "ctx.InBasket", then the context, then
						// the inputs. A key found in none of them leaves the attribute untouched.
						b_uid.setUID(XMLManipulator.getAttributeValue(attributesMap[i], "IdinComponent"));
						String kName = XMLManipulator.getAttributeValue(attributesMap[i], "IdinContext");
						if (kName == null)
						{
							_refDesc.showTrace("#DefaultBOProcessV11#     [Process V11 setValues] " + b_uid + " value=" + XMLManipulator.getAttributeValue(attributesMap[i], "value"));
							i_object.setAttributeValue(_context, b_uid, XMLManipulator.getAttributeValue(attributesMap[i], "value"));
						}
						else if (String.Compare("ctx.InBasket", kName) == 0)
						{
							_refDesc.showTrace("#DefaultBOProcessV11#     [Process V11 setValues] " + kName + " value=BOBasket");
							i_object.setAttributeValue(_context, b_uid, _context.getBOBasket());
						}
						// Priority to CONTEXT value
						// a. If CONTEXT does not contain this KEY try get the value in the INPUTS
						// b. If the value is not available set it to null
						else if (((BOUserExeAccessContext) _context).getValue(kName) != null)
						{
							_refDesc.showTrace("#DefaultBOProcessV11#     [Process V11 setValues]  " + kName + " value=" + ((BOUserExeAccessContext) _context).getValue(kName));
							i_object.setAttributeValue(_context, b_uid, ((BOUserExeAccessContext) _context).getValue(kName));
						}
                        else if (inputs != null)
						{
							_refDesc.showTrace("#DefaultBOProcessV11#     [Process V11 setValues] from inputs " + kName + " value=" + inputs.get(kName));
							i_object.setAttributeValue(_context, b_uid, inputs.get(kName));
						}
						else
							_refDesc.showTrace("#DefaultBOProcessV11#     [Process V11 setValues] " + kName + " value=null");
					}
				}
			}
			catch (BOException e)
			{
				// The flag holds success: true by default and false only when setting an attribute
				// throws.
				error = false;
			}
			return error;
		}
		
		
		
		/// <summary>Method to get the step to execute and instanciate it :
		/// 1) find the step or the next step ...
		/// 2) if exist in the Process stack, call back
		/// 3) if new and exist, instanciate the associated Process
		/// 4) else reach end of process, then assign values and execute.
		/// <P>
		/// This method Execute passed step with relevant input parameters.
		/// i_object is used to run the method defined in the _ class_attributes of the CATXMLNode.
		/// </summary>
		public virtual BOResult executeTask(CATXMLNode _previous, BOObject i_object, CATXMLNode _next, java.util.Hashtable inputs)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			BOResult _result = null;
			_refDesc.showTrace("#DefaultBOProcessV11#     executeTask : " + i_object.getBOuid().getAsString() + "  " + i_object.getBOName().getName());
			if (setValues(i_object, _next, inputs))
			{
				if (i_object is BOExecutable)
				{
					_result = ((BOExecutable) i_object).execute(_context);
					
					// This is remembered for routing: runForward re-runs this instance when a
					// sub-process asks for its parent to be refreshed, and
					// updateContextFromPrevious reads form values from it.
					_previousInstance = i_object; // savegarde de la derniere instance d'un objet manipule pour les routages
					// Output maps only apply to methods that returned outputs.
					if (_result.getOutputs() != null && i_object is BOMethod)
						updateOutputAttributes(_next, _result.getOutputs());
				}
				else
				{
					// cas de l instance
					_result = new DefaultBOResult(i_object);
				}
			}
				
				
			// Cas particulier des formes
			// -------------------------
			// Garde OBBLIGATOIRE pour la gestion du back
			if (i_object is BOForm)
			{
				if (formList == null)
				{
					formList = new BOuid[1];
					formList[0] = i_object.getBOuid();
				}
				else
				{
                    // Grow by one and copy, so that the newest form uid is always the last
                    // element, as back() expects.
                    BOuid[] nT = new BOuid[formList.Length + 1];
					System.Array.Copy(formList, 0, nT, 0, formList.Length);
					formList = nT;
                    formList[formList.Length - 1] = i_object.getBOuid();
				}
				for (int i = 0; i < formList.Length; i++)
					_refDesc.showTrace("#DefaultBOProcessV11# in FormList[" + i + "]=" + formList[i]);
			}
			return _result;
		} // Fin method


		/// <summary> Passes the next step of the script:
		/// - none left: the outputs are saved and the process is finished (status 2);
		/// - BOProcessIF: the condition decides whether its Sequence runs;
		/// - BOProcessStep with an ObjectUID: the object (ObjectType BOMethod, BOForm or
		///   BOProcess, ObjectName) is instantiated and run, a process as a sub-process;
		/// - any other node: its SetInContext / SetOutContext entries are applied.
		/// The values a form sent back are first copied to the context. A method that fails
		/// gives an error result (status -11), unless its Exceptions start another object.
		/// </summary>
		public virtual BOResult executeNextStep(CATXMLNode _previousStep, CATXMLNode _next, java.util.Hashtable inputs, BOObject current_father)
		{
			DefaultBOProcessV11 _refDesc = this;
			_refDesc.showTrace("#DefaultBOProcessV11#     executeNextStep " + _next);
			
			if (_next == null)
			{
				saveOutputValues();
				return new DefaultBOResult(2, 2, "Process " + getBOName().getName() + " finished");
			}
			
			System.String tag = ((CATXmlDefaultNode) _next).getTag();
			System.String uid = getAttributeValue(_next, "ObjectUID");
			if (!tag.Equals("BOProcessStep") || uid == null)
			{
				updateContextFromPrevious(_previousStep, inputs);
				if (tag.Equals("BOProcessIF"))
					return executeBOProcessIF(_previousStep, _next, inputs, current_father);
				return executeContextManagement(_next);
			}
			
			System.String name = getAttributeValue(_next, "ObjectName");
			System.String type = getAttributeValue(_next, "ObjectType");
			StringBOuid s_uid = new StringBOuid("XML", uid);
			bool isProcess = String.Equals(type, "BOProcess");
			BOObject ref_ = ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, s_uid, name, type, isProcess ? null : current_father);
			if (ref_ == null)
				return new DefaultBOResult(-11, -11, type + " " + uid + " not found");
			if (isProcess)
				return startNewProcess(s_uid, name, _previousStep, _next, inputs, null);
			
			updateContextFromPrevious(_previousStep, inputs);
			BOObject i_object = ref_.newInstance(_context, s_uid, name);
			BOResult _result = null;
			try
			{
				_result = executeTask(_previousStep, i_object, _next, inputs);
			}
			catch (BOExecutionException e)
			{
				System.String message = e.getMessage() != null ? e.getMessage() : e.getWrappedException().getMessage();
				_refDesc.showTrace("#DefaultBOProcessV11#     executeNextStep exception " + message);
				BOObject _onException = analyseException(e.getWrappedException(), i_object, current_father);
				if (_onException == null)
					return new DefaultBOResult(-11, -11, message);
				if (_onException is BOProcess)
				{
					// the process started on the exception runs on top of this one
					stack_process.push(_onException);
					if (_onException is DefaultBOProcessV11)
						((DefaultBOProcessV11) _onException).previousProcessInstance = this;
					return run(inputs);
				}
				_result = executeTask(_previousStep, _onException, null, inputs);
			}
			if (_result == null)
				_result = new DefaultBOResult(-11, -11, "Initialization error on " + uid);
			return _result;
		}
		
		/// <summary> The step of the script that made the instance with this uid
		/// ("&lt;ObjectUID&gt;/&lt;number&gt;"), or null.
		/// </summary>
		public virtual CATXMLNode getStepByUID(System.String _uid)
		{
			int index = _uid.LastIndexOf('/');
			return XMLManipulator.getStepByObjectUID(_father, (index != - 1) ? _uid.Substring(0, index) : _uid);
		}
		
		/// <summary> Switch to exception mode if the BO Method does not return OK </summary>
		public virtual BOObject analyseException(java.lang.Exception e, BOObject i_object, BOObject current_father)
		{
			BOObject _next = null;
			if (e != null)
			{
                // The exception's simple class name, the text after the last '.', selects the
                // action. Only an action of type "Start" with an ObjectUID creates the next
                // object; otherwise null is returned.
                int index = e.GetType().ToString().LastIndexOf('.');
				if (index != - 1)
				{
					System.String class_name = e.GetType().ToString().Substring(index + 1);
					if (i_object is DefaultBOMethodV11)
					{
						CATXMLNode actionMap = ((DefaultBOMethodV11) i_object).getActionOnException(class_name, "1");
						
						if (actionMap != null)
						{
							System.String type = getAttributeValue(actionMap, "value");
							if (type != null && String.Compare(type, "Start") == 0)
							{
								System.String new_process = getAttributeValue(actionMap, "ObjectUID");
								if (new_process != null)
								{
									try
									{
										StringBOuid id = new StringBOuid("XML", new_process);
										
										BOObject ref_ = ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, id, getAttributeValue(actionMap, "ObjectName"), getAttributeValue(actionMap, "ObjectType"), current_father);
										
										_next = ref_.newInstance(_context, id, getAttributeValue(actionMap, "ObjectName"));
										
									}
									catch (BOException e2)
									{
									}
								}
							}
						}
					}
				}
			}
			return _next;
		}
		
		/// <summary>Accessor the local process step</summary>
		public virtual CATXMLNode getCurrentStep()
		{
			return _step;
		}
		
		/// <summary>Modifier of the local process step</summary>
		public virtual void  setCurrentStep(CATXMLNode _current)
		{
			_step = _current;
		}
		
		/// <summary>Accessor of the previous local process step if exist</summary>
		public virtual CATXMLNode getPreviousStep()
		{
			CATXMLNode _previousStep = getCurrentStep();
			if (((CATXmlDefaultNode) _previousStep).getTag().Equals("BPScript"))
			{
				return _previousStep;
			}
			
			return _previousStep;
		}
		
		/// <summary>Force to parse the previous ProcessStep after the current
		/// one without check if Step(i-1) is a real previous one of the Step(i).
		/// </summary>
		public virtual CATXMLNode getNextStep()
		{
			DefaultBOProcessV11 _refDesc = this;
			CATXMLNode _previousStep = getCurrentStep();
			
			_refDesc.showTrace("#DefaultBOProcessV11#     getNextStep start=" + _previousStep);
			
			if (_previousStep == null)
				throw new BOException("The process is not started");
			
			// Entering the script: the BPScript node becomes the parent whose children are the
			// steps, and its first child is the first step. After that, steps are found by
			// scanning _father for the current node and taking its next sibling. Null means the
			// end of the script.
			if (((CATXmlDefaultNode) _previousStep).getTag().Equals("BPScript"))
			{
				_father = _previousStep;
				_previousStep = _previousStep.getFirstChild();
			}
			else
			{
				java.util.Enumeration it = ((CATXmlDefaultNode) _father).getChildren();
				// c'est la derniere etape a l'envers si rien ne suit
				CATXMLNode _following = null;
				while (it.hasMoreElements())
				{
					CATXMLNode _item = (CATXMLNode) it.nextElement();
					if (_item == _previousStep)
					{
						if (it.hasMoreElements())
							_following = (CATXMLNode) it.nextElement();
						break;
					}
				}
				_previousStep = _following;
			}
			
			setCurrentStep(_previousStep);
			
			return _previousStep;
		}
		
		/// <summary>Return if the current step is the last 
		/// </summary>
		public virtual bool isLastStep()
		{
			CATXMLNode _previousStep = getCurrentStep();
			
			if (_previousStep == null)
				return true; // deja fini 
			
			// This checks for "BOProcess" while getNextStep checks for "BPScript", so a BPScript
			// current step is looked up among the children of _father.
			if (((CATXmlDefaultNode) _previousStep).getTag().Equals("BOProcess"))
			{
				_previousStep = _previousStep.getFirstChild();
			}
			else
			{
				java.util.Enumeration it = ((CATXmlDefaultNode) _father).getChildren();
				// c'est la derniere etape a l'envers si rien ne suit
				CATXMLNode _following = null;
				while (it.hasMoreElements())
				{
					CATXMLNode _item = (CATXMLNode) it.nextElement();
					if (_item == _previousStep)
					{
						if (it.hasMoreElements())
							_following = (CATXMLNode) it.nextElement();
						break;
					}
				}
				_previousStep = _following;
			}
			
			bool b = false;
			// The loop body runs at most once, which leaves b true exactly when a following step
			// exists. The method therefore returns true when no step follows.
			for ( ; !b && _previousStep != null; b = true)
			{
			}
			return !b;
		}
		
		
		
		/// <summary>Abort the execution removing all contents of the context.</summary>
		public virtual void  abort()
		{
			DefaultBOProcessV11 _refDesc = this;
			
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 abort]");
			// Clears the instances, runtime values, context and process stack, and forgets forms
			// and the input and output descriptions. After this, back() and isBackSupported()
			// report nothing to go back to.
			_refDesc.garbageDatas();
			_refDesc.showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 abort done]");
		}
		
		/// <summary>Reset garbage vaiables</summary>
		private void  garbageDatas()
		{
			DefaultBOProcessV11 _refDesc = this;
			
			_refDesc.showTrace("Garbage Datas");
			
			if (_instanceInProcess != null)
			{
				_refDesc.showTrace("Garbage _instanceInProcess before " + _instanceInProcess.size());
				_instanceInProcess.clear();
				_refDesc.showTrace("Garbage _instanceInProcess after " + _instanceInProcess.size());
			}
			
			if (runtimeEnv != null)
				runtimeEnv.clear();
			
			if (_context != null)
				_context.abort();
			
			if (stack_process != null)
				stack_process.removeAllElements();
			
			formList = null;
			_previousInstance = null;
			process_attributes = null;
			oProcess_attributes = null;
		}
		
		//Debugging method !
		private void  showTrace(System.String traceMessage)
		{
			DefaultBOProcessV11 _refDesc = this;
			
			if (BPTrace)
			{
				System.Console.WriteLine("[Start] #DefaultBOProcessV11# ID=" + _refDesc.getBOuid() + " NAME=" + _refDesc.getBOName());
				System.Console.WriteLine(traceMessage);
				System.Console.WriteLine("[END] #DefaultBOProcessV11#");
			}
		}
		
		/// <summary>Overload of the clone method to proprely duplicate
		/// the current instance object : Cloneable
		/// </summary>	
		public new System.Object MemberwiseClone()
		{
			if (!(this is java.lang.Cloneable))
				throw new java.lang.CloneNotSupportedException();
			return base.MemberwiseClone();
		}
	}
}
