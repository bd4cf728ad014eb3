/*
 * Declares the three operations that turn settings or custom text into leaf configuration text,
 * and read its DNS servers.
 */
using belneVik.Header.Struct;

namespace belneVik.Plugins.Leaf.Interface;

interface IConfigGenerator
{
    Task<string> GenerateClientConfigAsync(ServerSettingBase inbound, params Server[] outboundCollection);
    Task<string> GenerateClientCustomConfigAsync(ServerSettingBase inbound, string customConfig);
    Task<string[]> ReadDnsAsync(string customConfig);
}
