/*
 * Tests PayloadUpdateRunner against in-memory release feeds and a payload folder on disk. The
 * runner fetches the manifest, compares each listed file's hash with what is on disk, then
 * downloads and writes what differs. Results carry a status, an error code formatted as an
 * E-number and a retry flag. The tests check success, no-op, hash mismatch, an unsafe manifest
 * path and an unreachable feed, and that a failure leaves the payload unchanged.
 */
using System.Security.Cryptography;
using System.Text;
using belneVik.Updater.Update;

namespace belneVik.Tests;

public class UpdaterTests
{
    /// <summary>
    /// A release held in memory; the manifest lists each file with its hash unless one is given.
    /// </summary>
    private sealed class MemoryFeed(Dictionary<string, string> files, Dictionary<string, string>? hashes = null) : IReleaseFeed
    {
        /// <summary>
        /// Lists every file with its real SHA-256, unless a hash is given for it, which is how the
        /// tests build mismatches.
        /// </summary>
        public Task<ReleaseManifest?> GetManifestAsync(CancellationToken cancellationToken) =>
            Task.FromResult<ReleaseManifest?>(new ReleaseManifest(files.Keys
                .Select(path => new ManifestEntry(path, hashes?.GetValueOrDefault(path) ?? Hash(files[path])))
                .ToList()));

        public Task<Stream> OpenFileAsync(string relativePath, CancellationToken cancellationToken) =>
            Task.FromResult<Stream>(new MemoryStream(Encoding.UTF8.GetBytes(files[relativePath])));
    }

    /// <summary>
    /// Lower-case hex SHA-256 of the UTF-8 bytes.
    /// </summary>
    private static string Hash(string content) => Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(content)));

    private static string Payload(params (string Path, string Content)[] files)
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        foreach (var (path, content) in files)
        {
            // Creating the parent folder first lets nested paths such as data/one.txt be written.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, path))!);
            File.WriteAllText(Path.Combine(root, path), content);
        }
        return root;
    }

    /// <summary>
    /// Against the payloads below, app.dll differs, data/one.txt is missing and same.txt already
    /// matches.
    /// </summary>
    private static readonly Dictionary<string, string> Release = new()
    {
        ["app.dll"] = "new app", ["data/one.txt"] = "one", ["same.txt"] = "same"
    };

    [Fact]
    public async Task Update_brings_missing_and_changed_files_in_line_with_the_release()
    {
        var root = Payload(("app.dll", "old app"), ("same.txt", "same"));
        var percents = new List<double>();

        var result = await new PayloadUpdateRunner(new MemoryFeed(Release), root)
            .RunAsync(new Progress(p => percents.Add(p.Percent)), CancellationToken.None);

        Assert.Equal(UpdateStatus.Updated, result.Status);
        Assert.Equal("E000", UpdateErrors.Format(result.ErrorCode));
        foreach (var (path, content) in Release)
            Assert.Equal(content, File.ReadAllText(Path.Combine(root, path)));
        Assert.Equal(100, percents[^1]);
        // Progress must never go down and must end at 100.
        Assert.Equal(percents.Order(), percents);
    }

    [Fact]
    public async Task Payload_equal_to_the_release_needs_no_update_whatever_the_hex_case()
    {
        var root = Payload(("same.txt", "same"));
        // An upper-case manifest hash still matches the file, so hash comparison ignores hex case.
        var feed = new MemoryFeed(new() { ["same.txt"] = "same" }, new() { ["same.txt"] = Hash("same").ToUpperInvariant() });

        var result = await new PayloadUpdateRunner(feed, root).RunAsync(null, CancellationToken.None);

        Assert.Equal(UpdateStatus.NoUpdateNeeded, result.Status);
    }

    [Fact]
    public async Task Download_not_matching_its_hash_fails_with_E303_and_leaves_the_payload_as_it_was()
    {
        var root = Payload(("app.dll", "old app"));
        // app.dll's content does not match its listed hash, while extra.txt is valid.
        var feed = new MemoryFeed(new() { ["app.dll"] = "tampered", ["extra.txt"] = "extra" }, new() { ["app.dll"] = Hash("new app") });

        var result = await new PayloadUpdateRunner(feed, root).RunAsync(null, CancellationToken.None);

        Assert.Equal(UpdateStatus.Failed, result.Status);
        Assert.Equal("E303", UpdateErrors.Format(result.ErrorCode));
        Assert.True(result.CanRetry);
        // Neither the old file was replaced nor the valid extra file written, so no part of a
        // failed update lands.
        Assert.Equal("old app", File.ReadAllText(Path.Combine(root, "app.dll")));
        Assert.False(File.Exists(Path.Combine(root, "extra.txt")));
    }

    [Fact]
    public async Task Manifest_path_outside_the_payload_root_is_an_invalid_manifest()
    {
        var root = Payload();
        // The relative path climbs out of the payload root.
        var path = "../outside.txt";

        var result = await new PayloadUpdateRunner(new MemoryFeed(new() { [path] = "x" }), root).RunAsync(null, CancellationToken.None);

        Assert.Equal(UpdateStatus.Failed, result.Status);
        Assert.Equal(UpdateErrorCode.ManifestInvalid, result.ErrorCode);
        // Nothing is written at the path the entry would resolve to outside the root.
        Assert.False(File.Exists(Path.GetFullPath(Path.Combine(root, path))));
    }

    private sealed class UnreachableFeed : IReleaseFeed
    {
        /// <summary>
        /// The fetch fails with a network error, so OpenFileAsync is never reached.
        /// </summary>
        public Task<ReleaseManifest?> GetManifestAsync(CancellationToken cancellationToken) =>
            Task.FromException<ReleaseManifest?>(new HttpRequestException("network down"));

        public Task<Stream> OpenFileAsync(string relativePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    }

    [Fact]
    public async Task Manifest_that_cannot_be_fetched_fails_with_E201()
    {
        var result = await new PayloadUpdateRunner(new UnreachableFeed(), Payload()).RunAsync(null, CancellationToken.None);

        Assert.Equal(UpdateStatus.Failed, result.Status);
        Assert.Equal("E201", UpdateErrors.Format(result.ErrorCode));
    }

    /// <summary>
    /// Reports on the runner's thread, so every report is seen before RunAsync returns.
    /// </summary>
    private sealed class Progress(Action<UpdateProgress> report) : IProgress<UpdateProgress>
    {
        public void Report(UpdateProgress value) => report(value);
    }
}
