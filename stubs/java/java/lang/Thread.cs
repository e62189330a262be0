// Stand-in for java.lang.Thread: runs a Runnable on its own .NET thread. As in Java, an exception that run() lets
// escape ends that thread only (it is printed to System.err); the threads are background ones, so they never keep
// the process alive on their own.
namespace java.lang
{
    public class Thread : Runnable
    {
        private readonly Runnable _target;
        private global::System.Threading.Thread _thread;

        public Thread() { }
        public Thread(Runnable target) { _target = target; }

        public virtual void run()
        {
            if (_target != null) _target.run();
        }

        public virtual void start()
        {
            _thread = new global::System.Threading.Thread(Body) { IsBackground = true };
            _thread.Start();
        }

        private void Body()
        {
            try { run(); }
            catch (global::System.Exception e)
            {
                System.err.println("Exception in thread \"" + _thread.ManagedThreadId + "\" " + Throwable.JavaString(e));
            }
        }

        public static void sleep(long millis)
        {
            try { global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis)); }
            catch (global::System.Threading.ThreadInterruptedException e) { throw new InterruptedException(e.Message); }
        }
    }
}
