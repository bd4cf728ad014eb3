using System.Runtime.InteropServices;

namespace belneVik.Plugins.Leaf.Kernel;

/// <summary>
/// Runs the native Leaf core on a background task; the core call blocks until the core shuts down.
/// </summary>
class Interop
{
    private const int RuntimeId = 0;

    private bool isWorking;

    private Task? work;

    private readonly object locker = new();
    public void Start(string configString)
    {
        lock (locker)
        {
            // A second Start while running is ignored, so only one core runs with this runtime id.
            if (isWorking)
            {
                return;
            }

            isWorking = true;
            work = Task.Run(() => { Work(configString); });
        }
    }

    private void Work(string configString)
    {
        isWorking = true;
        // Blocks until leaf_shutdown is called or the core exits; isWorking is cleared only after
        // that, or where the call throws.
        try
        {
            Extern.leaf_run_with_config_string(RuntimeId, configString);
        }
        finally
        {
            lock (locker)
            {
                isWorking = false;
            }
        }
    }

    public void Stop()
    {
        // Not locked: isWorking stays true until Work's native call returns, which is waited for
        // when the core was shut down.
        if (Extern.leaf_shutdown(RuntimeId))
            work?.Wait();
    }

    public bool IsStarted()
    {
        lock (locker)
        {
            return isWorking;
        }
    }

    private class Extern
    {
        private const string LibraryPath = "leaf.dll";

        //leaf_run_with_config_string(runtime_id: u16, config: *const c_char) -> i32;
        [DllImport(LibraryPath, EntryPoint = "leaf_run_with_config_string")]
        public static extern int leaf_run_with_config_string(int runTimeId, string configString);

        //pub extern "C" fn leaf_shutdown(rt_id: u16) -> bool
        [DllImport(LibraryPath, EntryPoint = "leaf_shutdown")]
        public static extern bool leaf_shutdown(int runTimeId);
    }
}
