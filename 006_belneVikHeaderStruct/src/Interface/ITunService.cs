using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    /// <summary>
    /// The host program's tunnel, started towards a proxy's local SOCKS endpoint.
    /// </summary>
    public interface ITunService
    {
        Task<bool> StartAsync(ServerSettingBase serverSetting);
        Task StopAsync();
    }
}
