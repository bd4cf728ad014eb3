/*
 * Supplies an API key string on request.
 */
namespace belneVik.Header.Interface
{
    public interface IApiKeyProvider
    {
        string GetApiKey();
    }
}
