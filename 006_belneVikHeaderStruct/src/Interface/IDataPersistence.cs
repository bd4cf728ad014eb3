namespace belneVik.Header.Interface
{
    /// <summary>
    /// Values kept under a key. Cache holds a value until ExecuteCache saves it.
    /// </summary>
    public interface IDataPersistence
    {
        string Load(string key);
        void Save(string key, string value);
        void Cache(string key, string value);
        void DeleteCache(string key);
        void ExecuteCache();
    }
}
