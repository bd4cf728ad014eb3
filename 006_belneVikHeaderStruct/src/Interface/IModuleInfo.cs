namespace belneVik.Header.Interface
{
    /// <summary>
    /// A module's hooks, run by the module loader.
    /// </summary>
    public interface IModuleInfo
    {
        Task OnRegisterAsync(IContainerRegistry containerRegistry);
        Task OnInitializeAsync(IContainerProvider containerProvider);
        Task OnUninitializedAsync(IContainerProvider containerProvider);
    }
}
