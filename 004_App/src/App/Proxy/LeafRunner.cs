using belneVik.Header.Interface;
using belneVik.Header.Struct;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace App.Proxy;

internal class LeafRunner
{
    #region 静态(Static)

    private static class LeafNative
    {
        private const string DllName = "leaf.dll";
        [DllImport(DllName, EntryPoint = "leaf_run_with_config_string")]
        public static extern int LeafRunWithConfigString(int rtId, string config);

        [DllImport(DllName, EntryPoint = "leaf_shutdown")]
        public static extern bool LeafShutdown(int rtId);
    }

    #endregion

    #region 扩展(Extended)

    #region 公开(Public)

    /// <summary>
    /// The check and the flag set share one lock, so two concurrent calls cannot both start the
    /// engine.
    /// </summary>
    public void Start(string config)
    {
        // 如果任务已经在运行，则直接返回
        lock (_syncRoot)
        {
            if (_isRunning)
            {
                return;
            }

            _isRunning = true; // 设置标志为 true
            _runTask = Task.Run(() => Run(config));
        }
    }

    #endregion

    #region 私有(Private)

    private void Run(string config)
    {
        // This call blocks until the engine exits; only then is the flag cleared, so IsRunning
        // stays true for the whole run. The flag is cleared as well where the call throws.
        try
        {
            LeafNative.LeafRunWithConfigString(RuntimeId, config);
        }
        finally
        {
            lock (_syncRoot)
            {
                _isRunning = false; // 执行完成后重置标志
            }
        }
    }

    #endregion

    #endregion

    #region 控制(Control)

    #region 公开(Public)

    /// <summary>
    /// Stop does not touch the flag; it turns false once the background run returns, which Stop
    /// waits for when the engine was shut down.
    /// </summary>
    public void Stop()
    {
        if (LeafNative.LeafShutdown(RuntimeId))
            _runTask?.Wait();
    }

    #endregion

    #endregion

    #region 状态(State)

    #region 公共(Public)

    public bool IsRunning()
    {
        lock (_syncRoot)
        {
            return _isRunning;
        }
    }

    #endregion

    #endregion

    #region 声明(Declaration)

    /// <summary>
    /// Both native calls pass this id, so start and shutdown always target the same runtime.
    /// </summary>
    private const int RuntimeId = 0;
    private readonly object _syncRoot = new object();
    private bool _isRunning;
    private Task? _runTask;

    #endregion
}
