/*
 * Exposes the service base address, recomputed through ServerAddress.For on every read.
 */
namespace Syviria
{
    public static class Constants
    {
        public static string BaseUrl => ServerAddress.For("https://lexicon.example");
    }
}
