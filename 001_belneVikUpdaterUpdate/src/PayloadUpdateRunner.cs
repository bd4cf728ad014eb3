/*
 * Brings a local payload directory in line with a release manifest. It fetches the manifest from
 * the feed, hashes each listed local file to find missing or differing ones, downloads those into
 * a fresh temporary stage directory and checks every hash, and only then copies them over the
 * payload. Each phase turns its exceptions into an UpdateResult through the matching UpdateErrors
 * classifier, while cancellation of the caller's token is rethrown. Progress runs from 0 to 100
 * across the phases, and the stage directory is deleted on every exit after its path is chosen.
 */
using System.IO;

namespace belneVik.Updater.Update;

public sealed class PayloadUpdateRunner
{
  /// <summary>
  /// Fixed pacing for the progress ranges 0–30 (checking) and 30–90 (downloading), spent before the
  /// real work of each phase.
  /// </summary>
  private static readonly TimeSpan CheckResourceDelay = TimeSpan.FromSeconds(1);
  private static readonly TimeSpan DemoStageDelay = TimeSpan.FromSeconds(3);

  private readonly IReleaseFeed feed;
  private readonly string payloadRoot;

  public PayloadUpdateRunner(IReleaseFeed feed, string payloadRoot)
  {
    this.feed = feed;
    // Normalised once so every later resolution under the payload uses the same absolute root.
    this.payloadRoot = Path.GetFullPath(payloadRoot);
  }

  public async Task<UpdateResult> RunAsync(
    IProgress<UpdateProgress>? progress,
    CancellationToken cancellationToken)
  {
    progress?.Report(new UpdateProgress("Checking files", 0));

    ReleaseManifest? manifest;
    try
    {
      manifest = await feed.GetManifestAsync(cancellationToken).ConfigureAwait(false);
    }
    catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
    {
      throw;
    }
    catch
    {
      return new UpdateResult(UpdateStatus.Failed, UpdateErrorCode.ManifestUnavailable, false);
    }

    if (manifest is null)
    {
      progress?.Report(new UpdateProgress("Finished", 100));
      return new UpdateResult(UpdateStatus.NoUpdateNeeded, UpdateErrorCode.None, false);
    }

    List<ManifestEntry> needed;
    try
    {
      // Takes about one second in 30 steps, moving progress from 0 to 30 before any hashing
      // starts.
      await ReportDelayAsync("Checking files", 0, 30, CheckResourceDelay, progress, cancellationToken)
        .ConfigureAwait(false);
      needed = await FindFilesToUpdateAsync(manifest, cancellationToken).ConfigureAwait(false);
    }
    catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
    {
      throw;
    }
    catch (Exception ex)
    {
      return new UpdateResult(
        UpdateStatus.Failed,
        UpdateErrors.ClassifyCheck(ex),
        false);
    }

    if (needed.Count == 0)
    {
      progress?.Report(new UpdateProgress("Finished", 100));
      return new UpdateResult(UpdateStatus.NoUpdateNeeded, UpdateErrorCode.None, false);
    }

    // The GUID in "N" format is 32 hex digits without hyphens, giving each run its own stage
    // directory.
    var stageRoot = Path.Combine(
      Path.GetTempPath(),
      "belneVik-updater-stage",
      Guid.NewGuid().ToString("N"));

    try
    {
      try
      {
        await StageAllAsync(needed, stageRoot, progress, cancellationToken).ConfigureAwait(false);
      }
      catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
      {
        throw;
      }
      catch (Exception ex)
      {
        // CanRetry is true because staging writes only under the temporary directory, so the
        // payload has not been touched yet.
        return new UpdateResult(
          UpdateStatus.Failed,
          UpdateErrors.ClassifyDownload(ex),
          true);
      }

      progress?.Report(new UpdateProgress("Downloading", 95));

      try
      {
        // Takes no token and is not cancelled; if a copy fails partway, entries copied before it
        // stay replaced, and the result reports CanRetry as false.
        ApplyFromStage(needed, stageRoot);
      }
      catch (Exception ex)
      {
        return new UpdateResult(
          UpdateStatus.Failed,
          UpdateErrors.ClassifyApply(ex),
          false);
      }

      progress?.Report(new UpdateProgress("Finished", 100));
      return new UpdateResult(UpdateStatus.Updated, UpdateErrorCode.None, false);
    }
    finally
    {
      // Runs on success, on a returned failure and on a rethrown cancellation alike.
      TryDeleteDirectory(stageRoot);
    }
  }

  /// <summary>
  /// Keeps manifest order and adds an entry when its local file is missing or its SHA-256 differs
  /// from the manifest value; resolution and hashing exceptions go to ClassifyCheck in the caller.
  /// </summary>
  private async Task<List<ManifestEntry>> FindFilesToUpdateAsync(
    ReleaseManifest manifest,
    CancellationToken cancellationToken)
  {
    var needed = new List<ManifestEntry>();

    foreach (var entry in manifest.Files)
    {
      cancellationToken.ThrowIfCancellationRequested();

      var localPath = PayloadPath.ResolveUnderRoot(payloadRoot, entry.Path);
      if (!File.Exists(localPath))
      {
        needed.Add(entry);
        continue;
      }

      var localHash = await PayloadHasher.HashFileAsync(localPath, cancellationToken).ConfigureAwait(false);
      if (!PayloadHasher.EqualsHex(localHash, entry.Sha256))
        needed.Add(entry);
    }

    return needed;
  }

  /// <summary>
  /// Spends the fixed download delay first, then streams each needed file into the stage under the
  /// same relative path; any exception, including a hash mismatch, aborts the whole stage.
  /// </summary>
  private async Task StageAllAsync(
    IReadOnlyList<ManifestEntry> needed,
    string stageRoot,
    IProgress<UpdateProgress>? progress,
    CancellationToken cancellationToken)
  {
    Directory.CreateDirectory(stageRoot);
    await ReportDelayAsync(
        "Downloading",
        30,
        90,
        DemoStageDelay,
        progress,
        cancellationToken)
      .ConfigureAwait(false);

    foreach (var entry in needed)
    {
      cancellationToken.ThrowIfCancellationRequested();

      var stagedPath = PayloadPath.ResolveUnderRoot(stageRoot, entry.Path);
      var directory = Path.GetDirectoryName(stagedPath);
      if (!string.IsNullOrEmpty(directory))
        Directory.CreateDirectory(directory);

      // Both streams are disposed when this statement ends, so the staged file is closed before it
      // is hashed below.
      await using (var source = await feed.OpenFileAsync(entry.Path, cancellationToken).ConfigureAwait(false))
      await using (var destination = File.Create(stagedPath))
        await source.CopyToAsync(destination, cancellationToken).ConfigureAwait(false);

      var hash = await PayloadHasher.HashFileAsync(stagedPath, cancellationToken).ConfigureAwait(false);
      // Surfaces as DownloadCorrupt through ClassifyDownload.
      if (!PayloadHasher.EqualsHex(hash, entry.Sha256))
        throw new StagedFileHashMismatchException(entry.Path);
    }
  }

  /// <summary>
  /// Assumes StageAllAsync completed for the same list, so every source file exists in the stage.
  /// </summary>
  private void ApplyFromStage(IReadOnlyList<ManifestEntry> needed, string stageRoot)
  {
    foreach (var entry in needed)
    {
      var source = PayloadPath.ResolveUnderRoot(stageRoot, entry.Path);
      var destination = PayloadPath.ResolveUnderRoot(payloadRoot, entry.Path);
      var directory = Path.GetDirectoryName(destination);
      if (!string.IsNullOrEmpty(directory))
        Directory.CreateDirectory(directory);

      File.Copy(source, destination, overwrite: true);
    }
  }

  /// <summary>
  /// Spreads the range over 30 reports, each followed by one delay slice; for 0 to 30 over one
  /// second each slice is about 33 ms and the reports are 1, 2, …, 30, and for 30 to 90 they step
  /// by 2 from 32 to 90.
  /// </summary>
  private static async Task ReportDelayAsync(
    string status,
    double fromPercent,
    double toPercent,
    TimeSpan duration,
    IProgress<UpdateProgress>? progress,
    CancellationToken cancellationToken)
  {
    var steps = 30;
    // Floors each slice at 1 ms.
    var slice = TimeSpan.FromMilliseconds(Math.Max(1, duration.TotalMilliseconds / steps));

    for (var i = 1; i <= steps; i++)
    {
      cancellationToken.ThrowIfCancellationRequested();
      var percent = fromPercent + (toPercent - fromPercent) * i / steps;
      progress?.Report(new UpdateProgress(status, percent));
      await Task.Delay(slice, cancellationToken).ConfigureAwait(false);
    }
  }

  private static void TryDeleteDirectory(string path)
  {
    try
    {
      if (Directory.Exists(path))
        Directory.Delete(path, recursive: true);
    }
    catch
    {
      // Temporary stage cleanup must not mask the real update outcome.
    }
  }
}
