// Stand-in for the framework's CATDate: a date and time (milliseconds since 1970, UTC).
namespace com.quavanex.catjsystem
{
    public class CATDate
    {
        private readonly long _time;

        public CATDate(long time) { _time = time; }

        public virtual long getTime() { return _time; }
    }
}
