/*
 * Hashes a file with SHA-256, reading it as a stream, and compares hex digests so that differently
 * cased hex still matches.
 */
using System.IO;
using System.Security.Cryptography;

namespace belneVik.Updater.Update;

public static class PayloadHasher
{
  /// <summary>
  /// The file's SHA-256 as lower-case hex.
  /// </summary>
  public static async Task<string> HashFileAsync(string path, CancellationToken cancellationToken)
  {
    await using var stream = File.OpenRead(path);
    var hash = await SHA256.HashDataAsync(stream, cancellationToken).ConfigureAwait(false);
    return Convert.ToHexStringLower(hash);
  }

  public static bool EqualsHex(string left, string right)
  {
    // Ordinal and ignoring case: "AB12" equals "ab12", but any other difference, length included,
    // fails.
    return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
  }
}
