// Stand-in for the process engine's ValidateFormItf: a form of a process step asked before the step moves on.
namespace com.quavanex.PPRNPEWS.process.form.interfaces
{
    public interface ValidateFormItf
    {
        bool onNextButton();
        bool onPreviousButton();
        bool onCancelButton();
    }
}
