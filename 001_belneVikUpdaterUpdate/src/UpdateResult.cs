namespace belneVik.Updater.Update;

public enum UpdateStatus
{
  NoUpdateNeeded,
  Updated,
  Failed
}

/// <summary>
/// The hundreds digit groups codes by stage: 1xx local, 2xx manifest, 3xx download, 4xx apply, 5xx
/// launch.
/// </summary>
public enum UpdateErrorCode
{
  None = 0,
  ClientMissing = 101,
  LocalCheckFailed = 102,
  ManifestUnavailable = 201,
  ManifestInvalid = 202,
  DownloadInterrupted = 301,
  DownloadRejected = 302,
  DownloadCorrupt = 303,
  DownloadWriteFailed = 304,
  ApplyFailed = 401,
  LaunchFailed = 501,
  Unexpected = 900
}

/// <summary>
/// CanRetry is true where a failed download left the payload untouched, so running again is safe.
/// </summary>
public sealed class UpdateResult
{
  public UpdateResult(UpdateStatus status, UpdateErrorCode errorCode, bool canRetry)
  {
    Status = status;
    ErrorCode = errorCode;
    CanRetry = canRetry;
  }

  public UpdateStatus Status { get; }
  public UpdateErrorCode ErrorCode { get; }
  public bool CanRetry { get; }
}
