namespace Syviria;

/// <summary>The result of comparing this build with the version the .appinstaller offers.</summary>
public enum UpdateCheckOutcome
{
    Failed,
    UpToDate,
    UpdateAvailable
}
