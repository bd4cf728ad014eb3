/*
 * Client identity, app and SDK versions, a data string, and favorite category rates, updated one
 * category per call.
 */
namespace belneVik.Header.Interface
{
    public interface IClientInfo
    {
        string ClientGuid { get; }
        string Data { get; }
        Version AppVersion { get; }
        Version SdkVersion { get; }
        IDictionary<string, int> FavoriteCategories { get; }
        void SetData(string data);
        void UpdateFavoriteCategories(string category, int rate);
    }
}
