/*
 * Contract for asynchronously sending server settings, paired either with outbound servers or one
 * string value.
 */
using System.Threading.Tasks;
using belneVik.Header.Struct;

namespace App.Proxy;

[ByteValue(1)]
internal interface IServerSettingsSender
{
    Task<string> SendSettings(ServerSettingBase settings, params Server[] outboundCollection);

    Task<string> SendSettings(ServerSettingBase settings, string value);
}
