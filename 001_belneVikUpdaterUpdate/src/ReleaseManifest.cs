/*
 * Holds the release's file list, each entry pairing a relative payload path with its expected
 * SHA-256 in hex.
 */
namespace belneVik.Updater.Update;

public sealed class ReleaseManifest
{
  public ReleaseManifest(IReadOnlyList<ManifestEntry> files)
  {
    Files = files;
  }

  public IReadOnlyList<ManifestEntry> Files { get; }
}

public sealed class ManifestEntry
{
  public ManifestEntry(string path, string sha256)
  {
    Path = path;
    Sha256 = sha256;
  }

  public string Path { get; }
  public string Sha256 { get; }
}
