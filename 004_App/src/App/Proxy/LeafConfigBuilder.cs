/*
 * Builds the configuration text for the leaf proxy engine from server settings and returns it as
 * an already completed task. One overload rewrites existing text line by line, adding host and
 * port lines to a flagged block. The other composes a full config from scratch: fixed header lines
 * with host and port, an optional block of per-server IP rules, one outbound line per server, a
 * rule line naming every outbound, and fixed closing lines. The loop index ties each server's IP
 * tag, outbound tag and rule entry together, so the three always line up.
 */
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using System;
using System.Text;
using System.Threading.Tasks;
using Localization;

namespace App.Proxy;

internal class LeafConfigBuilder : IServerSettingsSender
{
	const string ProxyPrefix = "proxy_";
	const string HostPrefix = "host_";

	public Task<string> SendSettings(ServerSettingBase serverSet, string text)
	{
		// Splits on two separators and keeps empty entries, so blank lines come back out
		// unchanged.
		var lines
		  = text.Split(new[] { StringTable.GetString8(), StringTable.GetString9() }, StringSplitOptions.None);

		var s
		  = new StringBuilder();
		var isRoot
		  = false;

		foreach
		 (var line
		  in lines)
		{
			// A trimmed line matching this marker, ignoring case, opens the block that the host
			// and port lines are added to.
			if (line.Trim().Equals(StringTable.GetString10(), StringComparison.OrdinalIgnoreCase))
			{
				isRoot = true;
			}
			else if (isRoot
					 && line.Trim().StartsWith(StringTable.GetString11()))
			{
				// Host and port are written just before the first following line that starts with
				// the marker, so they close the flagged block. The flag is then cleared, so they
				// are added once per marker. If no such line follows, nothing is added.
				isRoot = false;
				s.AppendLine($"{StringTable.GetString12()}{serverSet.Host}");
				s.AppendLine($"{StringTable.GetString13()}{serverSet.Port}");
			}

			// Every input line is kept, in its original order.
			s.AppendLine(line);
		}

		return Task.FromResult(s.ToString());
	}

	public Task<string> SendSettings(
	 ServerSettingBase    serverSet,
	 params Server[] outboundCollection)
	{
		var s
		  = new StringBuilder();
		s.AppendLine(StringTable.GetString10());
		s.AppendLine(StringTable.GetString14());
		s.AppendLine(StringTable.GetString15());
		s.AppendLine($"{StringTable.GetString12()}{serverSet.Host}");
		s.AppendLine($"{StringTable.GetString13()}{serverSet.Port}");
		s.AppendLine();
		s.AppendLine(StringTable.GetString16());
		s.AppendLine(StringTable.GetString17());
		s.AppendLine();

		var extra
		  = new StringBuilder();
		var outbounds
		  = new StringBuilder();

		for (var i
			  = 0;
			  i < outboundCollection.Length;
			  i++)
		{
			var ips
			  = string.Empty;
			// The IP tag is set only when the server lists IPs. Otherwise it stays empty, and the
			// outbound falls back to the server's host.
			var ipv46
			  = GetIpRule(i,
						  outboundCollection
						  [i], ref ips);

			if (!string.IsNullOrEmpty(ipv46))
			{
				extra.Append(ipv46);
				extra.AppendLine();
			}

			outbounds.Append(GetOutboundString(i
												  , outboundCollection
												  [i], ips));
			outbounds.AppendLine();
		}

		// The IP rule section and its header appear only when at least one server had IPs.
		if (extra.Length > 0)
		{
			s.AppendLine(StringTable.GetString18());
			s.Append(extra);
			s.AppendLine();
		}

		s.AppendLine(StringTable.GetString19());
		s.Append(outbounds);
		s.AppendLine();
		s.AppendLine(StringTable.GetString20());
		// Lists every outbound tag, from index 0 up to the server count minus one.
		s.Append(SrlRuleField(outboundCollection.Length));
		s.AppendLine();
		s.AppendLine();
		s.AppendLine(StringTable.GetString21());
		s.AppendLine(StringTable.GetString22());

		return Task.FromResult(s.ToString());
	}

	/// <summary>
	/// For index 2 with two IPs, this returns the tag plus "2", the separator, the first IP, the
	/// list separator, then the second IP. A null or empty list returns an empty string and leaves
	/// the tag unchanged.
	/// </summary>
	private string GetIpRule(int index, Server outbound, ref string ipTag)
	{
		if (outbound.ips != null && outbound.ips.Count > 0)
		{
			ipTag = $"{StringTable.GetString23()}{index}";

			var
			 sb
			  = new StringBuilder(ipTag
			                       + StringTable.GetString24());

			for (var i
				  = 0;
				  i < outbound.ips.Count;
				  i++)
			{
				sb.Append(outbound.ips
					               [i]);

				// The separator goes only between items, never after the last one.
				if (i + 1 < outbound.ips.Count)
				{
					sb.Append(StringTable.GetString25());
				}
			}

			return sb.ToString();
		}

		return string.Empty;
	}

	private StringBuilder SrlRuleField(int count)
	{
		var sb
		  = new StringBuilder();
		sb.Append(StringTable.GetString26());

		for (var i
			  = 0;
			  i < count;
			  i++)
		{
			sb.Append(StringTable.GetString25());
			sb.Append($"{StringTable.GetString27()}{i}");
		}

		return sb;
	}

	/// <summary>
	/// The protocol is lowercased before matching. A protocol that matches no case yields only the
	/// tag prefix.
	/// </summary>
	private StringBuilder GetOutboundString(int index, Server outbound, string ipTag)
	{
		var sb
		  = new StringBuilder($"{StringTable.GetString27()}{index}{StringTable.GetString24()}");

		string host
		  = string.IsNullOrEmpty(ipTag)
			 ? outbound.host
			 : ipTag;

		switch (outbound.protocol
		                .ToLower())
		{
			// Both of these protocols use the same field layout: host, port, method and password.
			case
			 var ss
			  when StringTable.GetString4() == ss:
			case
			 var s
			  when StringTable.GetString5() == s:
				sb.Append(
				 $"{StringTable.GetString28()}{host}{StringTable.GetString25()}{outbound.port}{StringTable.GetString29()}{outbound.encrypt_method}{StringTable.GetString30()}{outbound.password}");

				break;
			case
			 var aa
			  when StringTable.GetString3() == aa:
				sb.Append(
				 $"{StringTable.GetString31()}{host}{StringTable.GetString25()}{outbound.port}{StringTable.GetString30()}{outbound.password}{StringTable.GetString32()}{outbound.sni}");

				if (outbound.ws)
				{
					sb.Append(
					          $"{StringTable.GetString33()}{outbound.ws_path}");
				}

				// This host field is always written and falls back to the SNI when no WebSocket
				// host is set, even if WebSocket is off.
				string wsHost
				  = string.IsNullOrEmpty(outbound.ws_host)
				  ? outbound.sni
				  : outbound.ws_host;
				sb.Append($"{StringTable.GetString34()}{wsHost}");

				break;
		}

		return sb;
	}
}
