/*
 * One report: the client id and the events sent with it.
 */
namespace belneVik.Header.Struct
{
    public class ReportParameter
    {
        public string ClientId = string.Empty;
        public List<Events> Events = [];
    }
}
