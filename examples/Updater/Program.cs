// The updater's caller: brings a payload folder in line with a local release folder whose
// SHA256SUMS file holds the lines that `sha256sum` prints for each released file.
// Usage: Updater <release folder> <payload folder>
using belneVik.Updater.Update;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: Updater <release folder> <payload folder>");
    return 2;
}

var runner = new PayloadUpdateRunner(new FolderReleaseFeed(args[0]), args[1]);
var lastLine = string.Empty;
var result = await runner.RunAsync(new SyncProgress(p =>
{
    // One line a status and ten points.
    var line = $"{p.Status} {(int)p.Percent / 10 * 10}%";
    if (line != lastLine) Console.WriteLine(lastLine = line);
}), CancellationToken.None);

Console.WriteLine($"{result.Status} {UpdateErrors.Format(result.ErrorCode)}");
return result.Status == UpdateStatus.Failed ? 1 : 0;

/// <summary>
/// A release folder: SHA256SUMS lists "hash  relative/path" a line; no such file means no release.
/// </summary>
sealed class FolderReleaseFeed(string folder) : IReleaseFeed
{
    public async Task<ReleaseManifest?> GetManifestAsync(CancellationToken cancellationToken)
    {
        var manifestPath = Path.Combine(folder, "SHA256SUMS");
        if (!File.Exists(manifestPath)) return null;

        var entries = new List<ManifestEntry>();
        foreach (var line in await File.ReadAllLinesAsync(manifestPath, cancellationToken))
        {
            if (string.IsNullOrWhiteSpace(line)) continue;
            var hash = line[..64];
            // sha256sum writes two spaces, or a space and '*' in binary mode, before the path.
            entries.Add(new ManifestEntry(line[66..], hash));
        }
        return new ReleaseManifest(entries);
    }

    public Task<Stream> OpenFileAsync(string relativePath, CancellationToken cancellationToken)
    {
        return Task.FromResult<Stream>(File.OpenRead(Path.Combine(folder, relativePath)));
    }
}

/// <summary>
/// Reports on the caller's thread, so the lines come out in order.
/// </summary>
sealed class SyncProgress(Action<UpdateProgress> report) : IProgress<UpdateProgress>
{
    public void Report(UpdateProgress value) => report(value);
}
