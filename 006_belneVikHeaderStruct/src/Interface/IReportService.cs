using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    /// <summary>
    /// The host program's report service, which sends client events on.
    /// </summary>
    public interface IReportService
    {
        Task Report(ReportParameter parameter);
    }
}
