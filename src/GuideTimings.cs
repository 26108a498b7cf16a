namespace Syviria
{
    /// <summary>
    /// Timings of the guide's automatic selection on the selected-text step (milliseconds).
    /// </summary>
    public static class Guide
    {
        // How long the sample text waits for the user's own selection
        public const int AutoSelectTimeout = 25000;

        // The pause before the next sample sentence is shown and selected
        public const int AutoSelectDelay = 500;
    }

    public static class AnimationTimings
    {
        // How long an automatic selection waits to be analyzed before the wait starts over
        public const int AutoAdvanceTimeout = 5000;
    }
}
