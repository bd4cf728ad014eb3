/*
 * Loads or creates a persistent client identifier, restores saved favorite-category weights and a
 * stored data string, and records the entry assembly's version and this assembly's version. All
 * loading runs once in the constructor, so the container provider must already resolve the logger
 * and JSON converter by then. If Resolve returns null for either, logging is skipped and the
 * categories stay empty. SetData writes through to persistence at once. UpdateFavoriteCategories
 * changes the in-memory weights and then passes the serialized dictionary to the store's Cache
 * call, not Save.
 */
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.SDK;
using belneVik.SDK.Extension;
using System.Reflection;

namespace Account;

internal class ClientInfoProvider : IClientInfo
{

    private const string ClientGuidKey = "ClientGuid";
    private const string DataKey = "Data";
    private const string FavoriteCategoriesKey = "FavoriteCategories";

    private readonly IContainerProvider _containerProvider;
    private readonly IDataPersistence _dataPersistence;


    private string _clientGuid = string.Empty;
    public string ClientGuid
    {
        get { return _clientGuid; }
        private set { _clientGuid = value; }
    }

    private string _data = string.Empty;
    public string Data
    {
        get { return _data; }
        private set { _data = value; }
    }

    /// <summary>
    /// Constant.VersionDefault is kept whenever the matching assembly version cannot be read in
    /// Initialize.
    /// </summary>
    private Version _appVersion = Version.Parse(Constant.VersionDefault);
    public Version AppVersion
    {
        get { return _appVersion; }
        private set { _appVersion = value; }
    }

    private Version _sdkVersion = Version.Parse(Constant.VersionDefault);
    public Version SdkVersion
    {
        get { return _sdkVersion; }
        private set { _sdkVersion = value; }
    }

    /// <summary>
    /// Starts empty and is replaced as a whole when a stored dictionary deserializes to a non-null
    /// value.
    /// </summary>
    private IDictionary<string, int> _favoriteCategories = new Dictionary<string, int>();
    public IDictionary<string, int> FavoriteCategories
    {
        get { return _favoriteCategories; }
        private set { _favoriteCategories = value; }
    }

    public ClientInfoProvider(IContainerProvider containerProvider, IDataPersistence dataPersistence)
    {
        _containerProvider = containerProvider;
        _dataPersistence = dataPersistence;

        Initialize();
    }

    private void Initialize()
    {

        var id = _dataPersistence.Load(ClientGuidKey);

        if (string.IsNullOrEmpty(id))
        {
            // Format "N" gives 32 hex digits with no hyphens; the new value is saved at once so
            // later runs reuse it.
            id = Guid.NewGuid().ToString("N");
            _dataPersistence.Save(ClientGuidKey, id);
        }

        ClientGuid = id;

        var logger = _containerProvider.Resolve<ISystemReportLog>();
        logger?.Log(LogLevelEnum.Info, "ClientGuid: " + ClientGuid);

        // Stored text is read only if a JSON converter resolves; otherwise the weights start empty
        // even when text was saved.
        var favoriteCategoriesJson = _dataPersistence.Load(FavoriteCategoriesKey);

        if (!string.IsNullOrEmpty(favoriteCategoriesJson))
        {
            var jsonConverter = _containerProvider.Resolve<IJsonConverter>();
            if (jsonConverter is not null)
            {
                var categories = jsonConverter.Deserialize<Dictionary<string, int>>(favoriteCategoriesJson);
                if (categories is not null)
                {
                    FavoriteCategories = categories;
                }
            }
        }

        ClientGuid = id;

        var data = _dataPersistence.Load(DataKey);
        if (data is not null && !string.IsNullOrEmpty(data))
        {
            Data = data;
        }

        // GetEntryAssembly can return null, for example when the entry point is not managed code,
        // so the default version then remains.
        var version = Assembly.GetEntryAssembly()?.GetName().Version;
        if (version is not null)
        {
            AppVersion = version;
        }

        // This reads the version of the assembly that contains this class, which can differ from
        // the application's version.
        var sdkVersion = Assembly.GetAssembly(typeof(ClientInfoProvider))?.GetName().Version;
        if (sdkVersion is not null)
        {
            SdkVersion = sdkVersion;
        }
    }

    public void SetData(string data)
    {
        Data = data;
        _dataPersistence.Save(DataKey, data);
    }

    /// <summary>
    /// Adds rate to the category's running weight. For example, with {"news": 3}, ("news", 2) gives
    /// 5 and ("sports", -1) adds "sports" at -1; negative weights are kept as they are.
    /// </summary>
    public void UpdateFavoriteCategories(string category, int rate)
    {
        if (FavoriteCategories.ContainsKey(category))
        {
            FavoriteCategories[category] = FavoriteCategories[category] + rate;
        }
        else
        {
            FavoriteCategories.Add(category, rate);
        }

        // With no converter, the in-memory change stands but nothing reaches the store.
        var jsonConverter = _containerProvider.Resolve<IJsonConverter>();

        if (jsonConverter is not null)
        {
            var favoriteCategoriesJson = jsonConverter.Serialize(FavoriteCategories);

            if (!string.IsNullOrEmpty(favoriteCategoriesJson))
            {
                _dataPersistence.Cache(FavoriteCategoriesKey, favoriteCategoriesJson);
            }
        }
    }
}
