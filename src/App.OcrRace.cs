/*
 * Decides whether a set of local OCR results can be treated as final, and keeps per-region probes
 * that test, off the response path, whether waiting longer for local results would have matched
 * the server's text. A pass arms a DeadlineProbe with the results it held at its deadline, which
 * files it in a static slot for its region. ResolveSingle or ResolveDual later empties those slots
 * and starts a background evaluation for each probe. That evaluation waits out the rest of the
 * alt-release window, merges late results into the deadline snapshot, picks the best local text
 * and records a promotion when it matches.
 */
using System;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using System.Runtime.InteropServices;
using Microsoft.Windows.AppLifecycle;
using Microsoft.Win32;
using WinRT;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Json;
using Windows.Storage;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Storage.Streams;
using Windows.Graphics.Imaging;
using Windows.Foundation;
using App.Messages;

namespace Syviria
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application, IXamlMetadataProvider
    {
        /// <summary>
        /// Returns true (settled) for an empty set, for any Chinese-tagged result, or when Windows
        /// OCR has no usable reading. When a Tesseract result carries a non-Latin script, the set
        /// is settled only if no unflagged Tesseract result has statuses. Otherwise it is unsettled
        /// only when at least two unflagged Tesseract results all have statuses or are visible and
        /// at least one has statuses.
        /// </summary>
        internal static bool IsResultSetSettled(List<Layout> b)
        {
            if (b.Count == 0) return true;
            if (b.Any(r => r.Categories.Contains(ScriptIdentifier.SimplifiedChinese) || r.Categories.Contains(ScriptIdentifier.TraditionalChinese))) return true;
            var latin = b.Where(r => r.Orientation == OcrModelType.TesseractFast || r.Orientation == OcrModelType.TesseractNormal).ToList();
            // Zero-valued categories are ignored, so a result tagged only [Latin, 0] does not take
            // this branch.
            if (latin.Any(r => r.Categories.Any(s => s != ScriptIdentifier.Latin && (uint)s != 0)))
                return !latin.Any(r => !r.Flagged && r.Statuses.Count > 0);
            var cjk = b.FirstOrDefault(r => r.Orientation == OcrModelType.WindowsOcr);
            if (cjk == null || cjk.Flagged || cjk.Statuses.Count == 0) return true;
            var texts = b.Where(r => !r.Flagged
                && (r.Orientation == OcrModelType.TesseractFast || r.Orientation == OcrModelType.TesseractNormal)).ToList();
            if (texts.Count < 2) return true;
            bool allSideNative = texts.All(r => r.Statuses.Count > 0 || r.Visible);
            bool anyWindow = texts.Any(r => r.Statuses.Count > 0);
            // Non-short-circuit & evaluates both flags, which are already computed, so it gives
            // the same result as &&.
            return !(allSideNative & anyWindow);
        }
        /// Whether any race result that is neither flagged nor visible carries text.
        private static bool HasUsableRaceCandidates(ref RaceState b)
            => b.raceLatin.Concat(b.raceFallback).Concat(b.raceRapid).Any(r => !r.Flagged && !r.Visible && !string.IsNullOrWhiteSpace(r.Name));

        // Win32 INPUT / KEYBDINPUT / MOUSEINPUT layout (32- and 64-bit)
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public uint type;
            public InputUnion U;
            /// <summary>
            /// Unmanaged size as laid out for interop, recomputed on each access.
            /// </summary>
            public static int Size => Marshal.SizeOf(typeof(INPUT));
        }

        // --- Deferred-verdict probe ---------------------------------------
        // Late local results are graded against the server's text here, off
        // the response path. Bookkeeping only - the response is already out.
        private sealed class DeadlineProbe
        {
            /// <summary>
            /// Guards _atDeadline and both late lists; readers copy them under this lock before
            /// working on them.
            /// </summary>
            public readonly object Gate = new();
            private List<Layout> _atDeadline;
            public readonly List<Layout> LateLatin = new();
            public readonly List<Layout> LateFallback = new();
            private readonly ProbeRegion _region;
            private readonly DateTime _startedUtc = DateTime.UtcNow;

            public DeadlineProbe(ProbeRegion region) => _region = region;

            /// Records the result set as the pass saw it at the deadline and
            /// files this probe in its region's slot.
            public void Arm(List<Layout> resultsAtDeadline)
            {
                // Copies the list so later changes to the caller's list do not alter the snapshot.
                lock (Gate) _atDeadline = new List<Layout>(resultsAtDeadline);
                // Replaces whatever probe was already in the slot; a replaced probe is never
                // resolved.
                lock (PendingGate) { var _ = _pending[(int)_region]; _pending[(int)_region] = this; }
            }

            /// Takes the region's probe - it resolves exactly once, from its
            /// own Resolve call, or not at all.
            private static DeadlineProbe Take(ProbeRegion region)
            {
                // Swaps the slot to null under the lock, so two callers cannot both get the same
                // probe.
                lock (PendingGate) { var p = _pending[(int)region]; _pending[(int)region] = null; return p; }
            }

            /// Takes the only armed probe. More than one armed region means a
            /// dual-mode pass: no probe and no region.
            private static DeadlineProbe TakeSoleProbe(out ProbeRegion? region)
            {
                lock (PendingGate)
                {
                    DeadlineProbe found = null; var foundRegion = ProbeRegion.Single; int count = 0;
                    for (int i = 0; i < _pending.Length; i++)
                        if (_pending[i] != null) { found = _pending[i]; foundRegion = (ProbeRegion)i; count++; }
                    // Leaves every slot untouched so ResolveDual can still take the top and bottom
                    // probes.
                    if (count > 1) { region = null; return null; }
                    // With no armed slot, region is still ProbeRegion.Single and the probe is
                    // null, which Judge ignores.
                    region = foundRegion;
                    if (found != null) _pending[(int)foundRegion] = null;
                    return found;
                }
            }

            /// Single-image mode has one read: the probe resolves against it.
            public static void ResolveSingle(string serverText)
            {
                DeadlineProbe probe = TakeSoleProbe(out ProbeRegion? region);
                // A null region means a dual-mode pass, so nothing is judged here.
                if (!region.HasValue) return;
                Judge(probe, serverText, $"single image, {region} probe");
            }

            /// Takes the top and bottom probes and judges each against the
            /// server's text for its region.
            public static void ResolveDual(string topText, string bottomText)
            {
                // A region with no armed probe yields null and is skipped by Judge.
                Judge(Take(ProbeRegion.Top), topText, "top");
                Judge(Take(ProbeRegion.Bottom), bottomText, "bottom");
            }

            /// <summary>
            /// A 100-character string becomes its first 60 characters plus "…", then newlines
            /// become a literal backslash-n so the text stays on one line.
            /// </summary>
            private static string Snip(string t)
                => ((t.Length <= 60 ? t : t[..60] + "…")).Replace("\n", "\\n");

            private static void Judge(DeadlineProbe probe, string serverText, string label)
            {
                if (probe == null) return;
                if (string.IsNullOrWhiteSpace(serverText)) return;
                // The task is discarded; EvaluateAsync catches its own exceptions so it cannot
                // fault unobserved.
                _ = probe.EvaluateAsync(serverText);
            }

            private async Task EvaluateAsync(string serverText)
            {
                try
                {
                    await EvaluateCoreAsync(serverText);
                }
                catch (Exception)
                {
                }
            }

            private async Task EvaluateCoreAsync(string serverText)
            {
                // Give the readings until the alt-release wait would have ended.
                int remaining = AltReleaseWaitMs - (int)(DateTime.UtcNow - _startedUtc).TotalMilliseconds;
                if (remaining > 0) await Task.Delay(remaining);
                List<Layout> atDeadline;
                List<Layout> lateLatin, lateFallback;
                lock (Gate)
                {
                    // Null means Arm was never called, so there is no deadline snapshot to compare
                    // against.
                    if (_atDeadline == null) return;
                    atDeadline = _atDeadline;
                    lateLatin = new List<Layout>(LateLatin);
                    lateFallback = new List<Layout>(LateFallback);
                }
                // Without late results the outcome would equal what the pass already used, so
                // there is nothing to grade.
                if (lateLatin.Count == 0 && lateFallback.Count == 0) return;
                var rapid = atDeadline.Where(r => r.Orientation == OcrModelType.RapidOcr || r.Orientation == OcrModelType.RapidOcrCjk).ToList();
                // Every non-Rapid result without meaningful flags, including Windows OCR, counts
                // toward this set, with late Latin results replacing matching entries.
                var latinSet = MergeLateResults(
                    atDeadline.Where(r => !HasMeaningfulFlags(r) && !rapid.Contains(r)),
                    lateLatin);
                var fallbackSet = MergeLateResults(atDeadline.Where(HasMeaningfulFlags), lateFallback);
                string grader = null;
                // Rapid results join both attempts, since they are kept out of both merged sets.
                var judgeable = new List<Layout>(latinSet);
                judgeable.AddRange(rapid);
                if (judgeable.Count > 0)
                    grader = OCRProcessor.BestLocalOcrText(judgeable, null);
                // The flagged fallback set is consulted only when the first set produced no text,
                // with latinSet passed as the second argument.
                if (string.IsNullOrEmpty(grader) && fallbackSet.Count > 0)
                {
                    var combined = new List<Layout>(fallbackSet);
                    combined.AddRange(rapid);
                    grader = OCRProcessor.BestLocalOcrText(combined, latinSet);
                }
                if (string.IsNullOrEmpty(grader)) return;
                if (OCRProcessor.TextsMatchIgnoringLayout(grader, serverText))
                    OCRProcessor.PromoteDeadline($"({_region}) waiting would have read \"{Snip(grader)}\", matching the server");
            }

            private static readonly object PendingGate = new();
            /// <summary>
            /// One slot per ProbeRegion value, indexed by casting the region, so the enum's values
            /// must run consecutively from zero.
            /// </summary>
            private static readonly DeadlineProbe[] _pending = new DeadlineProbe[Enum.GetValues(typeof(ProbeRegion)).Length];

            /// <summary>
            /// Same model and the same non-zero categories in the same order, so [Latin, 0] and
            /// [Latin] match but [Latin, Greek] and [Greek, Latin] do not.
            /// </summary>
            internal static bool IsSameCandidate(Layout a, Layout b) =>
                a.Orientation == b.Orientation && a.Categories.Where(s => (uint)s != 0).SequenceEqual(b.Categories.Where(s => (uint)s != 0));
            /// Replaces each late result's earlier entry, or appends it when
            /// there was none.
            internal static List<Layout> MergeLateResults(IEnumerable<Layout> baseSet, List<Layout> late)
            {
                var set = new List<Layout>(baseSet);
                foreach (var l in late)
                {
                    // Also removes entries appended by earlier late results, so the last matching
                    // late result wins; a replaced entry moves to the end.
                    set.RemoveAll(r => IsSameCandidate(r, l));
                    set.Add(l);
                }
                return set;
            }
            /// <summary>
            /// True only for Tesseract results tagged with some script other than Latin.
            /// </summary>
            internal static bool HasMeaningfulFlags(Layout r)
                => (r.Orientation == OcrModelType.TesseractFast || r.Orientation == OcrModelType.TesseractNormal)
                    && r.Categories.Any(s => s != ScriptIdentifier.Latin && (uint)s != 0);
        }

        // SelectionData class for JSON deserialization
        private class SelectionData
        {
            /// <summary>
            /// Lower-case property names match lower-case JSON keys under System.Text.Json's
            /// default case-sensitive binding.
            /// </summary>
            public int x { get; set; }
            public int y { get; set; }
            public int width { get; set; }
            public int height { get; set; }
            public bool success { get; set; }
        }
    }
}
