namespace Syviria;

/// <summary>
/// Values kept in the packaged app's local settings (ApplicationData.LocalSettings).
/// </summary>
public static class ApplicationSettingsHelper
{
    public const string GuideCurrentStepKey = "GuideCurrentStep";
    public const string GuideOnboardingCompletedKey = "GuideOnboardingCompleted";

    /// <summary>
    /// The stored value for key, or defaultValue when it is missing or of another type.
    /// </summary>
    public static T ReadValue<T>(string key, T defaultValue)
    {
        var values = Windows.Storage.ApplicationData.Current.LocalSettings.Values;
        return values.TryGetValue(key, out object? value) && value is T typed ? typed : defaultValue;
    }
}
