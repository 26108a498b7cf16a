using App.Messages;

namespace Syviria
{
    /// <summary>One engine's reading of a capture. The times are stamped by the processor that ran it.</summary>
    public record OCRRun(string Engine, string Text, double DurationMs, string? ProcessedText, ScriptIdentifier ScriptId, float Confidence, bool DidNotRun)
    {
        /// <summary>Milliseconds from the start of the capture's OCR to the end of this run.</summary>
        public int CompletedAtMs { get; set; }

        /// <summary>Milliseconds the run waited for a thread.</summary>
        public int QueuedMs { get; set; }

        /// <summary>Milliseconds from the start of the capture's OCR to the start of this run.</summary>
        public int StartedAtMs { get; set; }
    }
}
