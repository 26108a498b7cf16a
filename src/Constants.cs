namespace Syviria
{
    public static class Constants
    {
        public const string BaseUrl = "https://lexicon.example";
    }
}
