/*
 * Carries a phase label and a percent from 0 to 100.
 */
namespace belneVik.Updater.Update;

public sealed class UpdateProgress
{
  public UpdateProgress(string status, double percent)
  {
    Status = status;
    Percent = percent;
  }

  public string Status { get; }
  public double Percent { get; }
}
