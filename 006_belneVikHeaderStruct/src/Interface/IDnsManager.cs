namespace belneVik.Header.Interface
{
    /// <summary>
    /// The host program's system DNS settings.
    /// </summary>
    public interface IDnsManager
    {
        Task<bool> IsManualDnsConfiguredAsync();
        Task<string[]> GetCurrentDnsAsync();
        Task SetDnsAsync(string[] dns);
        Task ReleaseDnsCacheAsync();
        Task ResetDnsToAutomaticAsync();
    }
}
