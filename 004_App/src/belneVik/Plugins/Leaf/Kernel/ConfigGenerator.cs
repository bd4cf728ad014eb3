/*
 * Builds leaf configuration text in one of two ways, both pointing leaf's SOCKS listener at the
 * given inbound host and port. GenerateClientConfigAsync writes a whole config from servers: an
 * optional [Host] section, one proxy_N entry per server, a "Random" random group over all of them,
 * and "Random" as the only rule. ModifyLeafConfig rewrites user text instead: it forces the SOCKS
 * and fake-IP settings into [General] and adds an IP-CIDR rule per DNS server at the top of
 * [Rule], sending it through the first proxy group. ReadDnsAsync pulls the DNS servers back out of
 * such text.
 */
using System.Text;
using belneVik.Header.Struct;
using belneVik.Plugins.Leaf.Interface;

namespace belneVik.Plugins.Leaf.Kernel;

class ConfigGenerator : IConfigGenerator
{
    /// <summary>
    /// Index-suffixed names such as proxy_0 or host_1 link [Proxy], [Host] and [Proxy Group]
    /// entries; both prefixes must match across the generator methods.
    /// </summary>
    private const string ProxyHeader = "proxy_";
    private const string HostHeader = "host_";
    public Task<string> GenerateClientCustomConfigAsync(ServerSettingBase inbound, string customConfig)
    {
        return Task.Run(() =>
        {
            return ModifyLeafConfig(inbound, customConfig);
        });
       
    }

    /// <summary>
    /// Makes three passes: it scans for DNS servers and the first group name, rewrites [General],
    /// then splices rules into [Rule]. Splitting with RemoveEmptyEntries drops blank lines, and the
    /// result is joined with Environment.NewLine.
    /// </summary>
    private static string ModifyLeafConfig(ServerSettingBase? inbound, string configText)
    {
        var lines = configText.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        List<string> dnsLines = new List<string>();
        // Used when no [Proxy Group] entry is found before the scan stops, matching the group name
        // GenerateClientConfigAsync writes.
        string firstGroupName = "Random";
        bool isProxyGroupSection = false;

        // 解析dns站点
        foreach (var line in lines)
        {
            // Any line containing "dns-server" is read, in any section; it needs an '=' or
            // indexing [1] throws IndexOutOfRangeException.
            if (line.Contains("dns-server"))
            {
                foreach (var dnsServer in line.Split(new char[] { '=' })[1].Trim().Split(new char[] { ',' }))
                {
                    dnsLines.Add(dnsServer.Trim());
                }
            }
            else if (line.Trim() == "[Proxy Group]")
            {
                isProxyGroupSection = true;
                continue;
            }
            // The first uncommented "name = ..." line after the [Proxy Group] header gives the
            // group name, and the break ends the scan. Any dns-server lines after it are never
            // read.
            if (isProxyGroupSection&& line.Contains("=")&&!string.IsNullOrWhiteSpace(line)&&!line.TrimStart().StartsWith("#"))
            {
                firstGroupName = line.Split(new char[] { '=' })[0].Trim();
                break;
            }

        }
        // Falls back to the same pair that the generated [General] section declares.
        if (dnsLines.Count==0)
        {
            dnsLines.Add("8.8.8.8");
            dnsLines.Add("4.4.4.4");
        }
        List<string> dnsDomainTemps = new List<string>();
        foreach (var dns in dnsLines)
        {
            dnsDomainTemps.Add($"IP-CIDR, {dns}/32, {firstGroupName}");
        }

        var newLines = new List<string>();
        var generalSectionFound = false;
       
        // 处理配置行
        for (var i = 0; i < lines.Length; i++)
        {
            var line = lines[i];

            // The three forced settings go directly under the header. Matching copies elsewhere
            // are dropped by the else branch, so each key appears once.
            if (line.Trim() == "[General]")
            {
                generalSectionFound = true;
                newLines.Add(line);
                newLines.Add($"socks-interface = {inbound.Host}");
                newLines.Add($"socks-port = {inbound.Port}");
                newLines.Add("always-fake-ip = *");
            }
            else
            {
                // The match uses StartsWith on the trimmed line, so it removes these keys in any
                // section, along with any key that merely begins with them.
                if (!line.Trim().StartsWith("socks-interface") &&
                    !line.Trim().StartsWith("socks-port") &&
                    !line.Trim().StartsWith("always-fake-ip"))
                { 
                    newLines.Add(line);
                }
            }
        }

        // With no [General] header, a full default section goes at the top, including the default
        // dns-server and a trace log level.
        if (!generalSectionFound)
        {
            // 插入新的[General]节点
            var insertPosition = 0;
            newLines.Insert(insertPosition++, "[General]");
            newLines.Insert(insertPosition++, "loglevel = trace");
            newLines.Insert(insertPosition++, "dns-server = 8.8.8.8, 4.4.4.4");
            newLines.Insert(insertPosition++, $"socks-interface = {inbound.Host}");
            newLines.Insert(insertPosition++, $"socks-port = {inbound.Port}");
            newLines.Insert(insertPosition++, "always-fake-ip = *");
        }
        var ruleSectionFind = false;
        // The list is reused as the output buffer, since the DNS list itself is no longer needed
        // once dnsDomainTemps is built.
        dnsLines = new List<string>();
        foreach (var line in newLines)
        {
            // The DNS rules go right after the header, ahead of every existing rule, so they take
            // priority.
            if (line.Trim() == "[Rule]")
            {
                dnsLines.Add(line);
                dnsLines.AddRange(dnsDomainTemps);
                ruleSectionFind = true;
            }else if (line.Trim() == firstGroupName)
            {
                dnsLines.Add(firstGroupName);
            }
            else
            {
                dnsLines.Add(line);
            }
        }

        // When [Rule] is missing, the section is appended with the DNS rules and then the group
        // name as the catch-all rule.
        if (!ruleSectionFind)
        {
            dnsLines.Add("[Rule]");
            dnsLines.AddRange(dnsDomainTemps);
            // firstGroupName is empty only when a parsed group line has nothing before its '='.
            if (!string.IsNullOrEmpty(firstGroupName))
            {
                dnsLines.Add(firstGroupName);
            }
        }

        return string.Join(Environment.NewLine, dnsLines);
    }

    /// <summary>
    /// Runs synchronously and returns a completed task. Servers and hosts are numbered by array
    /// position, so proxy_2 is outboundCollection[2]; an empty array gives "Random = random" with
    /// no members.
    /// </summary>
    public Task<string> GenerateClientConfigAsync(ServerSettingBase inbound, params Server[] outboundCollection)
    {
        var configBuilder = new StringBuilder();

        // General 部分
        configBuilder.AppendLine("[General]");
        configBuilder.AppendLine("loglevel = trace");
        configBuilder.AppendLine("dns-server = 8.8.8.8, 4.4.4.4");
        configBuilder.AppendLine($"socks-interface = {inbound.Host}");
        configBuilder.AppendLine($"socks-port = {inbound.Port}");
        configBuilder.AppendLine("always-fake-ip = *");

        configBuilder.AppendLine();
        configBuilder.AppendLine("[Env]");
        configBuilder.AppendLine("HTTP_USER_AGENT = belneVik");

        configBuilder.AppendLine();

        // Host spilt-ips
        var hosts = new StringBuilder();
        var proxys = new StringBuilder();
        for (var i = 0; i < outboundCollection.Length; i++)
        {
            var hostName = string.Empty;
            // hostName stays empty unless the server has ips, in which case it becomes host_i and
            // replaces the server's host in the proxy line.
            var ipsHost = GetIpsHostString(i, outboundCollection[i], ref hostName);
            if (!string.IsNullOrEmpty(ipsHost))
            {
                hosts.Append(ipsHost);
                hosts.AppendLine();
            }

            proxys.Append(GetProxyString(i, outboundCollection[i], hostName));
            proxys.AppendLine();
        }
        // Host
        if (hosts.Length > 0)
        {
            // The [Host] section is written only when at least one server has ips.
            configBuilder.AppendLine("[Host]");
            configBuilder.Append(hosts);
            configBuilder.AppendLine();
        }

        // Proxy 部分
        configBuilder.AppendLine("[Proxy]");
        configBuilder.Append(proxys);
        configBuilder.AppendLine();
        // The group name must match the "Random" rule below; ModifyLeafConfig also uses it as its
        // default group name.
        var proxyGroups = GetProxyGroup("Random", outboundCollection.Length);
        // Proxy Group 部分
        configBuilder.AppendLine("[Proxy Group]");
        configBuilder.Append(proxyGroups);
        configBuilder.AppendLine();
        configBuilder.AppendLine();

        // Rule 部分
        configBuilder.AppendLine("[Rule]");
        configBuilder.AppendLine("Random");

        return Task.FromResult(configBuilder.ToString());
    }

    /// <summary>
    /// Sets hostName only when ips are present. For index 1 and ips [a, b] it returns "host_1 = a,
    /// b" and sets hostName to "host_1"; otherwise it returns an empty string.
    /// </summary>
    private string GetIpsHostString(int index,Server server,ref string hostName)
    {
        if (server.ips != null && server.ips.Count > 0)
        {
            hostName = $"{HostHeader}{index}";
            var ipsHost = new StringBuilder($"{hostName} = ");
            for (var i = 0; i < server.ips.Count; i++)
            {
                ipsHost.Append(server.ips[i]);
                if (i + 1 < server.ips.Count)
                {
                    ipsHost.Append(", ");
                }
            }
            return ipsHost.ToString();
        }

        return string.Empty;
    }

    /// <summary>
    /// For length 2 this gives "Random = random, proxy_0, proxy_1".
    /// </summary>
    private StringBuilder GetProxyGroup(string proxyGroupName, int length)
    {
        var proxyGroups = new StringBuilder();

        proxyGroups.Append($"{proxyGroupName} = random");
        for (var i = 0; i < length; i++)
        {
            proxyGroups.Append(", ");
            proxyGroups.Append($"{ProxyHeader}{i}");
        }

        return proxyGroups;
    }

    /// <summary>
    /// Produces one [Proxy] line; ipsHost, when set, is the host_N alias that stands in for the
    /// server address.
    /// </summary>
    private StringBuilder GetProxyString(int index,Server server,string ipsHost)
    {
        var proxy = new StringBuilder($"{ProxyHeader}{index} = ");
        string address = string.IsNullOrEmpty(ipsHost) ? server.host : ipsHost;
        // Matching is case-insensitive via ToLower. Any other protocol leaves only "proxy_N = "
        // with no settings.
        switch (server.protocol.ToLower())
        {
            case "ss":
            case "outline":
                proxy.Append(
                    $"ss, {address}, {server.port}, encrypt-method={server.encrypt_method}, password={server.password}");
                break;
            case "trojan":
                proxy.Append($"trojan, {address}, {server.port}, password={server.password}, sni={server.sni}");
                if (server.ws)
                {
                    proxy.Append($", ws=true, ws-path={server.ws_path}");
                }

                // ws-host is written for every trojan entry, even without ws, and takes the sni
                // value when ws_host is empty.
                var wsHost = string.IsNullOrEmpty(server.ws_host) ? server.sni : server.ws_host;
                proxy.Append($", ws-host={wsHost}");
                break;
        }

        return proxy;
    }


    /// <summary>
    /// Reads only the first dns-server line, unlike ModifyLeafConfig, which collects every such
    /// line before its scan stops. It falls back to the same default pair when none is found.
    /// </summary>
    public Task<string[]> ReadDnsAsync(string customConfig)
    {
        return Task.Run(() =>
        {
            var lines = customConfig.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> dnsLines = new List<string>();
            // 解析dns站点
            foreach (var line in lines)
            {
                if (line.Contains("dns-server"))
                {
                    foreach (var dnsServer in line.Split(new char[] { '=' })[1].Trim().Split(new char[] { ',' }))
                    {
                        dnsLines.Add(dnsServer.Trim());
                    }
                    break;
                }
            }
            if (dnsLines.Count==0)
            {
                dnsLines.Add("8.8.8.8");
                dnsLines.Add("4.4.4.4");
            }
            return dnsLines.ToArray();
        });
             
    }
}
