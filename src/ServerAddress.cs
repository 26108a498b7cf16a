namespace Syviria;

/// <summary>
/// Addresses of Syviria's servers. Every address the app calls or opens goes through For:
/// when the environment variable SYVIRIA_SERVER holds an origin (e.g. http://127.0.0.1:8080),
/// it replaces the scheme and host of the address; unset, the address stays as written.
/// </summary>
public static class ServerAddress
{
    public const string OriginVariable = "SYVIRIA_SERVER";

    public static string For(string url)
    {
        string? origin = Environment.GetEnvironmentVariable(OriginVariable);
        if (string.IsNullOrEmpty(origin)) return url;

        string authority = new Uri(url).GetLeftPart(UriPartial.Authority);
        return origin.TrimEnd('/') + url[authority.Length..];
    }
}
