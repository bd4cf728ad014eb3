/*
 * Maps exceptions from each update phase to numeric error codes and formats codes for display.
 * Each classifier serves one phase of the runner, and the order of the switch arms decides which
 * code wins when an exception fits more than one.
 */
using System.IO;
using System.Net.Http;
using System.Net.Sockets;

namespace belneVik.Updater.Update;

public static class UpdateErrors
{
  public static string Format(UpdateErrorCode code)
  {
    // Pads to three digits: DownloadCorrupt gives "E303", None gives "E000".
    return $"E{(int)code:000}";
  }

  public static UpdateErrorCode ClassifyCheck(Exception exception)
  {
    return exception switch
    {
      InvalidOperationException => UpdateErrorCode.ManifestInvalid,
      IOException or UnauthorizedAccessException => UpdateErrorCode.LocalCheckFailed,
      _ => UpdateErrorCode.Unexpected
    };
  }

  public static UpdateErrorCode ClassifyDownload(Exception exception)
  {
    // FileNotFoundException is an IOException, so its arm must stay above the IOException arm; an
    // HttpRequestException with no status or one below 400 counts as interrupted, and an
    // OperationCanceledException arriving here was not caused by the caller's token.
    return exception switch
    {
      StagedFileHashMismatchException => UpdateErrorCode.DownloadCorrupt,
      InvalidOperationException => UpdateErrorCode.ManifestInvalid,
      _ when exception is OperationCanceledException || IsInterrupted(exception) => UpdateErrorCode.DownloadInterrupted,
      HttpRequestException { StatusCode: var statusCode } when statusCode is not null && (int)statusCode >= 400
        => UpdateErrorCode.DownloadRejected,
      HttpRequestException or FileNotFoundException => exception is FileNotFoundException
        ? UpdateErrorCode.DownloadRejected
        : UpdateErrorCode.DownloadInterrupted,
      IOException or UnauthorizedAccessException => UpdateErrorCode.DownloadWriteFailed,
      _ => UpdateErrorCode.Unexpected
    };
  }

  public static UpdateErrorCode ClassifyApply(Exception exception)
  {
    return exception switch
    {
      IOException or UnauthorizedAccessException => UpdateErrorCode.ApplyFailed,
      _ => UpdateErrorCode.Unexpected
    };
  }

  private static bool IsInterrupted(Exception exception)
  {
    // Walks the InnerException chain, matching socket or timeout errors and IOException messages
    // mentioning "transport connection" regardless of case.
    for (var current = exception; current is not null; current = current.InnerException)
    {
      if (current is SocketException or TimeoutException)
        return true;

      if (current is IOException && current.Message.Contains(
            "transport connection",
            StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
    }

    return false;
  }
}

public sealed class StagedFileHashMismatchException : Exception
{
  public StagedFileHashMismatchException(string relativePath)
    : base($"Staged file hash mismatch: {relativePath}")
  {
  }
}
