// Stand-in for the process runner's RunPPRProcessControler: runs a query's steps, the widget dialogs its description
// holds (a criteria form, then the result table). The parameters (setParamList, or setParameters' encoded
// "name=value&..." text: AdapterID, PersistentID, SelectExpression, RootContext) go to the first step through its
// setters of those names; Next asks the step (ValidateFormItf.onNextButton), gives its AdapterID and SelectExpression to
// the next step and activates it; Previous goes back; Close asks the portal to close the process.
using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNPEWS.process.form.interfaces;

namespace com.quavanex.PPRProcess
{
    public class RunPPRProcessControler : PPRWidgetDialog
    {
        public CATButton _previous, _next, _close;
        private java.util.Hashtable _paramList;
        private string _parameters;
        private bool _started;
        private int _step = -1;

        public RunPPRProcessControler() { }
        /// <summary>A process built from the description of its own name.</summary>
        public RunPPRProcessControler(CATDialog parent, string name) : base(parent, name, name) { }

        public virtual void setParamList(java.util.Hashtable iParams) { _paramList = iParams; }
        public virtual java.util.Hashtable getParamList() { return _paramList; }
        public virtual void setParameters(string iParameters) { _parameters = iParameters; }
        public virtual string getParameters() { return _parameters; }
        public virtual bool isStarted() { return _started; }
        public virtual int getCurrentStep() { return _step; }

        /// <summary>The steps: the widget dialogs among the children, in order.</summary>
        public virtual java.util.Vector getSteps()
        {
            java.util.Vector steps = new java.util.Vector();
            for (java.util.Enumeration e = getChildren(); e.hasMoreElements(); )
            {
                object child = e.nextElement();
                if (child is PPRWidgetDialog) steps.addElement(child);
            }
            return steps;
        }

        /// <summary>Starts the process once: the parameters go to the first step, which is shown and activated.</summary>
        public virtual void start(CATDialog iDialog)
        {
            if (_started) return;
            _started = true;
            java.util.Vector steps = getSteps();
            if (steps.size() == 0) return;
            java.util.Hashtable parameters = new java.util.Hashtable();
            if (_paramList != null) for (java.util.Enumeration e = _paramList.keys(); e.hasMoreElements(); ) { object k = e.nextElement(); parameters.put(k, _paramList.get(k)); }
            java.util.Hashtable encoded = com.quavanex.PPRNBbase.utils.ParametersServices.extractParameters(_parameters);
            if (encoded != null) for (java.util.Enumeration e = encoded.keys(); e.hasMoreElements(); ) { object k = e.nextElement(); parameters.put(k, encoded.get(k)); }
            for (java.util.Enumeration e = parameters.keys(); e.hasMoreElements(); )
            {
                string name = (string)e.nextElement();
                give(steps.elementAt(0), name, parameters.get(name));
            }
            show(0, true);
        }

        /// <summary>Shown in the portal: starts the process when nobody did.</summary>
        public override void activate() { start(this); }

        /// <summary>Next: when the step agrees, its AdapterID and SelectExpression go to the next step, which is activated.</summary>
        public virtual void onNext(CATDialog iSource, CATNotification iNotification, object iData)
        {
            java.util.Vector steps = getSteps();
            if (_step < 0 || _step + 1 >= steps.size()) return;
            object step = steps.elementAt(_step);
            if (step is ValidateFormItf && !((ValidateFormItf)step).onNextButton()) return;
            foreach (string name in new[] { "AdapterID", "SelectExpression" })
            {
                global::System.Reflection.MethodInfo getter = step.GetType().GetMethod("get" + name, global::System.Type.EmptyTypes);
                object value = getter == null ? null : getter.Invoke(step, null);
                if (value != null) give(steps.elementAt(_step + 1), name, value);
            }
            show(_step + 1, true);
        }

        /// <summary>Previous: when the step agrees, the step before is shown again.</summary>
        public virtual void onPrevious(CATDialog iSource, CATNotification iNotification, object iData)
        {
            java.util.Vector steps = getSteps();
            if (_step <= 0) return;
            object step = steps.elementAt(_step);
            if (step is ValidateFormItf && !((ValidateFormItf)step).onPreviousButton()) return;
            show(_step - 1, false);
        }

        /// <summary>Close: asks the portal to close the process (its tab).</summary>
        public virtual void onClose(CATDialog iSource, CATNotification iNotification, object iData) { processCloseNotification(getSession()); }

        /// <summary>Calls the step's public setter set&lt;name&gt; taking that value, when it has one.</summary>
        private static void give(object step, string name, object value)
        {
            global::System.Reflection.MethodInfo setter = step.GetType().GetMethod("set" + name, new[] { value.GetType() });
            if (setter != null) setter.Invoke(step, new[] { value });
        }

        /// <summary>Shows that step only, activating it (going forward) or activating it again (going back).</summary>
        private void show(int index, bool forward)
        {
            java.util.Vector steps = getSteps();
            _step = index;
            for (int i = 0; i < steps.size(); i++) ((PPRWidgetDialog)steps.elementAt(i)).setVisibility(i == index);
            if (_previous != null) _previous.setVisibility(index > 0);
            if (_next != null) _next.setVisibility(index + 1 < steps.size());
            PPRWidgetDialog step = (PPRWidgetDialog)steps.elementAt(index);
            if (forward) step.activate(); else step.activateAgain();
        }
    }
}
