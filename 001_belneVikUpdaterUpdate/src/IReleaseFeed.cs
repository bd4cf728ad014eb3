/*
 * Abstracts where a release comes from: a manifest, or null, which the runner treats as nothing to
 * update, and a readable stream per relative file path.
 */
using System.IO;

namespace belneVik.Updater.Update;

public interface IReleaseFeed
{
  Task<ReleaseManifest?> GetManifestAsync(CancellationToken cancellationToken);
  Task<Stream> OpenFileAsync(string relativePath, CancellationToken cancellationToken);
}
