/*
 * Builds the container registry with UseDefault applied. The overload that takes apiKey also
 * registers a StaticApiKeyProvider instance, so that key is returned instead of whatever the
 * defaults supply.
 */
using Account;
using belneVik.Header.Interface;
using belneVik.SDK.Extension;

namespace belneVik.SDK;

public static class Entry
{
    /// <summary>
    /// 建立IOC容器
    /// </summary>
    /// <param name="apiKey"></param>
    /// <returns></returns>
    public static IContainerRegistry CreateContainerRegistry(string apiKey)
    {

        //建立Container
        return new ContainerRegistry()
            .UseDefault()
            .RegisterInstance<IApiKeyProvider>(new StaticApiKeyProvider(apiKey));

    }


    /// <summary>
    /// 建立IOC容器
    /// </summary>
    /// <returns></returns>
    public static IContainerRegistry CreateContainerRegistry()
    {

        //建立Container
        return new ContainerRegistry()
            .UseDefault();

    }

    /// <summary>
    /// Returns exactly the string given at construction, without any validation.
    /// </summary>
    private class StaticApiKeyProvider : IApiKeyProvider
    {
        private readonly string _apiKey;

        public StaticApiKeyProvider(string apiKey)
        {
            this._apiKey = apiKey;
        }

        public string GetApiKey()
        {
            return this._apiKey;
        }
    }
}
