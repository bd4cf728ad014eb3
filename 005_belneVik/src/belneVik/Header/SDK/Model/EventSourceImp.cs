/*
 * Turns application events into report submissions sent through the report service. The service is
 * resolved once at construction, and every event is dropped if it was not resolved. AddSource acts
 * only on WebNavigate with a string parameter; all other cases are ignored.
 */
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK.Extension;

namespace belneVik.Header.SDK.Model;

public class EventSourceImp(IContainerProvider containerProvider, IClientInfo clientInfo) : IEventSource
{

    private readonly IClientInfo _clientInfo = clientInfo;
    private readonly IReportService? _reportService = containerProvider.Resolve<IReportService>();

    /// <summary>
    /// 加入資料來源
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="param"></param>
    /// <param name="eventSourceType"></param>
    public void AddSource(EventTypeEnum eventType, object? param = null, EventSourceTypeEnum eventSourceType = EventSourceTypeEnum.AppOpen)
    {

        switch (eventType)
        {
            case EventTypeEnum.WebNavigate:
                if (param is string url) AddWebNavigateSource(url, eventSourceType);
                break;

            default:
                break;
        }
    }

    private void AddWebNavigateSource(string url, EventSourceTypeEnum eventSourceType)
    {
        if (_reportService is null) return;

        // Fire-and-forget on the thread pool, so the caller never sees failures. The UTC timestamp
        // is taken when the task runs, not when AddSource was called.
        _ = Task.Run(() 
            => _reportService.Report(new ReportParameter()
            {
                ClientId = _clientInfo.ClientGuid,
                Events =
                [
                    new Events()
                    {
                        // The enum is sent as its integer value.
                        Source = (int)eventSourceType,
                        Url = url,
                        UtcTime = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.ffffff")
                    }
                ]
            }));
    }
}
