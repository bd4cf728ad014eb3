namespace belneVik.Header.Struct
{
    /// <summary>
    /// One reported event: its source type, the URL and the UTC time as text.
    /// </summary>
    public class Events
    {
        public int Source;
        public string Url = string.Empty;
        public string UtcTime = string.Empty;
    }
}
