using System.IO;

namespace belneVik.Updater.Update;

public static class PayloadPath
{
  /// <summary>
  /// The full path of a manifest path under the root. A path that leaves the root, by ".." or by
  /// being rooted itself, throws InvalidOperationException, which the runner reports as
  /// ManifestInvalid.
  /// </summary>
  public static string ResolveUnderRoot(string root, string relativePath)
  {
    var fullRoot = Path.TrimEndingDirectorySeparator(Path.GetFullPath(root)) + Path.DirectorySeparatorChar;
    var fullPath = Path.GetFullPath(Path.Combine(fullRoot, relativePath));
    if (!fullPath.StartsWith(fullRoot, StringComparison.Ordinal))
      throw new InvalidOperationException($"Manifest path outside the payload root: {relativePath}");

    return fullPath;
  }
}
