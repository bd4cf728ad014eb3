/*
 * Reads the API key from persistence under "ApiKey" on every call, so later stored changes are
 * picked up.
 */
using belneVik.Header.Interface;

namespace belneVik.SDK.Model;

public class ApiKeyProvider(IDataPersistence dataPersistence) : IApiKeyProvider
{


    private readonly IDataPersistence _dataPersistence = dataPersistence;


    public string GetApiKey()
    {
        return _dataPersistence.Load("ApiKey");
    }
}
