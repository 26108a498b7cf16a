/*
 * Compares the running build's version with the version in a remote App Installer file and records
 * a newer one in AvailableVersion. CheckAsync reads the version, picks the bundle, package or root
 * element, and compares only major, minor and build; any failure becomes Failed.
 * LaunchInstallerAsync downloads the same file to a temp path and hands it to the system launcher,
 * and StatusText maps an outcome to a localized message.
 */
using System.Reflection;
using System.Xml;
using Messages;

namespace Syviria;

public static class UpdateChecker
{
    /// <summary>
    /// The address is passed through ServerAddress.For each time it is read.
    /// </summary>
    private static string AppInstallerUrl => ServerAddress.For("https://downloads.syviria.example/Syviria.appinstaller");

    /// <summary>
    /// Cleared only when a check finds the app up to date; a failed check leaves the previous value
    /// in place.
    /// </summary>
    public static string? AvailableVersion { get; private set; }
    public static bool HasUpdate => AvailableVersion != null;

    public static async Task<UpdateCheckOutcome> CheckAsync()
    {
        try
        {
            // Drops build metadata after '+', so "1.4.2+abc" becomes "1.4.2"; a missing attribute
            // gives "0.0.0".
            var currentVersion = System.Reflection.Assembly
                .GetExecutingAssembly()
                .GetCustomAttribute<System.Reflection.AssemblyInformationalVersionAttribute>()
                ?.InformationalVersion?.Split('+')[0] ?? "0.0.0";

            using var httpClient = new HttpClient();
            var xmlString = await httpClient.GetStringAsync(AppInstallerUrl);
            var doc = new XmlDocument();
            doc.LoadXml(xmlString);

            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ai", "http://schemas.microsoft.com/appx/appinstaller/2018");

            // Falls back from MainBundle to MainPackage to the root element, whichever is found
            // first carrying the version.
            var bundle = doc.SelectSingleNode("//ai:MainBundle", ns)
                      ?? doc.SelectSingleNode("//ai:MainPackage", ns)
                      ?? doc.SelectSingleNode("/ai:AppInstaller", ns);

            var versionStr = bundle?.Attributes?["Version"]?.Value;
            if (versionStr == null || !Version.TryParse(versionStr, out var latestVer))
                return UpdateCheckOutcome.Failed;

            if (!Version.TryParse(currentVersion, out var currentVer))
                return UpdateCheckOutcome.Failed;

            // Compare only major.minor.build (ignore revision)
            var latestCompare = new Version(latestVer.Major, latestVer.Minor, latestVer.Build);
            // A two-part version such as "1.4" has Build -1, which this constructor rejects; the
            // catch then returns Failed.
            var currentCompare = new Version(currentVer.Major, currentVer.Minor, currentVer.Build);

            if (latestCompare <= currentCompare)
            {
                AvailableVersion = null;
                return UpdateCheckOutcome.UpToDate;
            }

            AvailableVersion = latestCompare.ToString();
            return UpdateCheckOutcome.UpdateAvailable;
        }
        catch
        {
            // Network, XML and parse errors all end here.
            return UpdateCheckOutcome.Failed;
        }
    }

    public static async Task<bool> LaunchInstallerAsync()
    {
        try
        {
            using var httpClient = new HttpClient();
            var bytes = await httpClient.GetByteArrayAsync(AppInstallerUrl);
            // The fixed file name means each download overwrites the previous one.
            var tempPath = Path.Combine(Path.GetTempPath(), "Syviria.appinstaller");
            await File.WriteAllBytesAsync(tempPath, bytes);

            var file = await Windows.Storage.StorageFile.GetFileFromPathAsync(tempPath);
            await Windows.System.Launcher.LaunchFileAsync(file);
            // Returns true whenever the download and launch call finish without throwing.
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Any outcome other than UpToDate or UpdateAvailable shows the failure message.
    /// </summary>
    public static string StatusText(UpdateCheckOutcome outcome)
    {
        var lm = LocalizationManager.Shared;
        return outcome switch
        {
            UpdateCheckOutcome.UpToDate => lm.Loc(MessageKey.UpToDateLabel, "Syviria is up to date."),
            UpdateCheckOutcome.UpdateAvailable => lm.Loc(MessageKey.AppUpdateNewVersionAvailable, "A new version of Syviria is available"),
            _ => lm.Loc(MessageKey.UpdateCheckFailedLabel, "Could not check for updates. Please try again later.")
        };
    }
}
