/*
 * Runs several Tesseract engines over one image, and also the Windows OCR engine unless every
 * loaded model has a script other than Latin or Unknown, then decides which text the recognizers
 * agree on. ProcessOCRAsync starts every engine in parallel and turns each finished run into a
 * Layout through MakeLocalResult or MakeWindowsOcrLocalResult. It returns as soon as
 * BestLocalOcrText finds a non-empty agreed text or the shared session deadline passes, and hands
 * runs still going at the deadline to WatchStragglersAsync. Each Layout carries the trigger rules
 * that ExtractTriggers found in its text, using lookup sets built from the LabelSet given to the
 * constructor. BestLocalOcrText combines those triggers, timeouts and pairwise text agreement to
 * accept or reject a reading. The deadline is static and shared by every instance, while freeing
 * the engines is coordinated per instance through _disposeGate.
 */
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Text.RegularExpressions;
using App.Messages;
using Tesseract;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Windows.Storage.Streams;

namespace Syviria
{
    /// <summary>
    /// Implements IDisposable because it owns the Tesseract engines. Dispose marks the processor
    /// retired and puts off freeing the engines until running recognitions finish.
    /// </summary>
    public class OCRProcessor : IDisposable
    {
        /// <summary>
        /// Holds only the models whose .traineddata file existed and whose engine constructed
        /// without throwing, in modelConfigs order. ProcessOCRSync relies on that order: it treats
        /// index 0 and index 1 as its first and second engine.
        /// </summary>
        private readonly List<(TesseractModelConfig Config, TesseractEngine Engine)> _tesseractModels;
        private readonly string _tessdataPath;

        // Engines are disposed only after the last in-flight run leaves, never underneath it.
        private readonly object _disposeGate = new();
        /// <summary>
        /// Number of RunTesseractOCR calls that have passed the retired check and not yet reached
        /// their finally block. It is read and written only under _disposeGate.
        /// </summary>
        private int _activeTesseractRuns;
        /// <summary>
        /// Set once by Dispose. After that, RunTesseractOCR returns DidNotRun runs and both process
        /// methods return empty lists.
        /// </summary>
        private bool _disposeRequested;

        // Monotonic instance identity.
        private static int _nextInstanceId;
        /// <summary>
        /// Taken from a static counter shared by all instances, so the first processor gets 1 and
        /// the next gets 2, even when they are created on different threads.
        /// </summary>
        internal readonly int InstanceId = Interlocked.Increment(ref _nextInstanceId);

        /// <summary>
        /// Lower-cased entries of ocrConfig.Names, looked up with lower-cased tokens. They sort
        /// short tokens into valid and invalid words, and they excuse capital runs or word halves
        /// in the capitalization checks.
        /// </summary>
        private readonly HashSet<string> _validWords;
        /// <summary>
        /// Lower-cased ocrConfig.Titles, matched against text that has been stripped of diacritics
        /// and lower-cased, so an entry matches whatever the case or accents.
        /// </summary>
        private readonly HashSet<string> _invalidSubstrings;
        /// <summary>
        /// ocrConfig.Codes as given, matched case-sensitively after diacritics are removed from the
        /// text.
        /// </summary>
        private readonly HashSet<string> _invalidCaseSensitiveSubstrings;
        /// <summary>
        /// ocrConfig.Aliases, matched against the unaltered text.
        /// </summary>
        private readonly HashSet<string> _invalidRawSubstrings;
        /// <summary>
        /// ocrConfig.Links. Each run of three or more vowels in a token must equal one entry
        /// exactly, so a four-vowel run needs its own four-letter entry.
        /// </summary>
        private readonly HashSet<string> _allowedTripleVowelSequences;
        /// <summary>
        /// Characters of ocrConfig.Comment. A line of two or more characters made only of these is
        /// reported as an all-punctuation line.
        /// </summary>
        private readonly HashSet<char> _punctuationAndSpecialChars;
        /// <summary>
        /// Characters that are reported when they stand alone, with whitespace or a text edge on
        /// both sides.
        /// </summary>
        private readonly HashSet<char> _forbiddenLooseChars;
        /// <summary>
        /// Lower-cased ocrConfig.Readers. A three-character letter-digit-letter word found in this
        /// set is not reported.
        /// </summary>
        private readonly HashSet<string> _allowedLetterNumberLetterCombos;
        /// <summary>
        /// A whitespace token of two or more characters that begins with one of these is reported.
        /// </summary>
        private readonly HashSet<char> _forbiddenWordStartChars;
        /// <summary>
        /// A whitespace token of two or more characters that ends with one of these is reported.
        /// </summary>
        private readonly HashSet<char> _forbiddenWordEndChars;
        /// <summary>
        /// ocrConfig.Groups, compared exactly with a word after its outer punctuation and its
        /// diacritics are removed.
        /// </summary>
        private readonly HashSet<string> _invalidCaseSensitiveWords;
        /// <summary>
        /// Characters that make a bad line ending when they are the last character of a trimmed
        /// line.
        /// </summary>
        private readonly HashSet<char> _forbiddenFinals;
        /// <summary>
        /// ocrConfig.Sources, kept as given and compared as prefixes of the lower-cased,
        /// left-trimmed line.
        /// </summary>
        private readonly List<string> _invalidStarts;
        /// <summary>
        /// Characters reported when they appear anywhere in the raw text of a Chinese model run.
        /// </summary>
        private readonly HashSet<char> _forbiddenChineseChars;
        /// <summary>
        /// Lower-cased ocrConfig.Extras, compared with words that have been stripped of diacritics
        /// and lower-cased.
        /// </summary>
        private readonly HashSet<string> _invalidCaseInsensitiveWords;
        /// <summary>
        /// Rules removed from every ExtractTriggers result. The set is copied from ConfigManager
        /// once, so later changes to that setting reach only processors built afterwards.
        /// </summary>
        private readonly HashSet<TextValidationRule> _ignoredTriggerTypes;

        /// <summary>
        /// The scripts that count as CJK, both for ContainsCjk and for BestLocalOcrText when it
        /// decides whether RapidOCR-CJK may confirm a Tesseract reading.
        /// </summary>
        private static readonly ScriptIdentifier[] CjkScripts =
        [
            ScriptIdentifier.Japanese, ScriptIdentifier.JapaneseLanguage, ScriptIdentifier.Hangul,
            ScriptIdentifier.SimplifiedChinese, ScriptIdentifier.TraditionalChinese, ScriptIdentifier.GeneralChinese,
        ];

        /// <summary>
        /// Checked at the start of each process call. Setting it to false makes later calls return
        /// empty lists without unloading any engine.
        /// </summary>
        public bool EnableTesseractOCR { get; set; }
        internal int ModelCount => _tesseractModels.Count;
        /// <summary>How many engines this processor was asked to load. A shortfall makes
        /// <see cref="IsFullyLoaded"/> false.</summary>
        internal int RequestedModelCount { get; private set; }
        /// <summary>
        /// Example: three configs requested with one file missing gives ModelCount 2, so this is
        /// false. An empty config list gives RequestedModelCount 0, which is also false.
        /// </summary>
        internal bool IsFullyLoaded => RequestedModelCount > 0 && ModelCount == RequestedModelCount;

        private bool IsFallbackProcessor
        {
            get
            {
                // True when at least one model is loaded and none of them is Latin or Unknown.
                // Such a processor skips the Windows OCR run in ProcessOCRAsync.
                return _tesseractModels.Count > 0
                    && _tesseractModels.All(m => m.Config.Script is not (ScriptIdentifier.Latin or ScriptIdentifier.Unknown));
            }
        }

        public bool IsRetired
        {
            get
            {
                // Read under _disposeGate so the value is ordered with Dispose and with the entry
                // check in RunTesseractOCR.
                lock (_disposeGate)
                {
                    return _disposeRequested;
                }
            }
        }

        /// <summary>
        /// Loads one engine per config whose file exists in tessdataPath. A config whose file is
        /// missing, or whose engine throws, is skipped without an error, which leaves ModelCount
        /// below RequestedModelCount. The constructor then copies each LabelSet list into the
        /// lookup sets used by the trigger checks.
        /// </summary>
        public OCRProcessor(string tessdataPath, List<TesseractModelConfig> modelConfigs, LabelSet ocrConfig, bool enableTesseractOcr = true)
        {
            // Counted before any loading, so IsFullyLoaded can compare the request with what
            // actually loaded.
            RequestedModelCount = modelConfigs.Count;
            
            _tessdataPath = tessdataPath;
            EnableTesseractOCR = enableTesseractOcr;
            _tesseractModels = [];

            foreach (var config in modelConfigs)
            {
                // The engine below is built from the directory and config.Filename, so the file
                // check tests that same name plus the .traineddata extension before engine
                // construction is attempted.
                var modelFile = Path.Combine(tessdataPath, config.Filename + ".traineddata");
                if (File.Exists(modelFile))
                {
                    try
                    {
                        var engine = new TesseractEngine(tessdataPath, config.Filename, EngineMode.Default);
                        _tesseractModels.Add((config, engine));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            _validWords = [.. ocrConfig.Names.Select(w => w.ToLowerInvariant())];
            _invalidSubstrings = [.. ocrConfig.Titles.Select(s => s.ToLowerInvariant())];
            _invalidCaseSensitiveSubstrings = [.. ocrConfig.Codes];
            _invalidRawSubstrings = [.. ocrConfig.Aliases];
            _allowedTripleVowelSequences = [.. ocrConfig.Links];
            _punctuationAndSpecialChars = [.. ocrConfig.Comment];
            // Empty entries are skipped, and only the first character of each remaining entry is
            // kept. The other char sets below are built by the same rule.
            _forbiddenLooseChars = [.. ocrConfig.Owners.Where(s => s.Length > 0).Select(s => s[0])];
            _allowedLetterNumberLetterCombos = [.. ocrConfig.Readers.Select(s => s.ToLowerInvariant())];
            _forbiddenWordStartChars = [.. ocrConfig.Writers.Where(s => s.Length > 0).Select(s => s[0])];
            _forbiddenWordEndChars = [.. ocrConfig.Editors.Where(s => s.Length > 0).Select(s => s[0])];
            _invalidCaseSensitiveWords = [.. ocrConfig.Groups];
            _forbiddenFinals = [.. ocrConfig.Notes.Where(s => s.Length > 0).Select(s => s[0])];
            _invalidStarts = [.. ocrConfig.Sources];
            _forbiddenChineseChars = [.. ocrConfig.Targets.Where(s => s.Length > 0).Select(s => s[0])];
            _invalidCaseInsensitiveWords = [.. ocrConfig.Extras.Select(w => w.ToLowerInvariant())];
            _ignoredTriggerTypes = [.. ConfigManager.Shared.IgnoredTriggerTypes];
        }

        /// <summary>
        /// Uses the defaults from CreateDefaultOcrConfig instead of a LabelSet supplied by the
        /// caller.
        /// </summary>
        public OCRProcessor(string tessdataPath, List<TesseractModelConfig> modelConfigs, bool enableTesseractOcr = true) : this(tessdataPath, modelConfigs, CreateDefaultOcrConfig(), enableTesseractOcr)
        {
        }

        // ---------------------------------------------------------------
        // Deadlines
        // ---------------------------------------------------------------
        internal const int ShortDeadlineMs = 850;
        internal const int LongDeadlineMs = 2000;
        /// <summary>
        /// The straggler watcher stops waiting this long after the start of a run, even if some
        /// runs are still going.
        /// </summary>
        internal const int StragglerObservationMs = 5000;

        /// <summary>
        /// Static, so one deadline is shared by every processor. ProcessOCRAsync reads it once per
        /// call, so a promotion or demotion affects only calls that start afterwards.
        /// </summary>
        private static int _sessionDeadlineMs = ShortDeadlineMs;

        /// <summary>The active session's deadline: <see cref="ShortDeadlineMs"/> unless promoted.</summary>
        internal static int SessionDeadlineMs => Volatile.Read(ref _sessionDeadlineMs);

        /// <summary>Raise the deadline to 2 s.</summary>
        internal static void PromoteDeadline(string why)
        {
            // The Interlocked writes pair with the Volatile read in SessionDeadlineMs, so a change
            // made on one thread is seen by the next call on another thread.
            Interlocked.Exchange(ref _sessionDeadlineMs, LongDeadlineMs);
        }

        /// <summary>Lower the deadline back to 850 ms.</summary>
        internal static void DemoteDeadline(string why)
        {
            Interlocked.Exchange(ref _sessionDeadlineMs, ShortDeadlineMs);
        }

        /// <summary>
        /// Returns the results gathered so far as soon as they yield an agreed non-empty text.
        /// Otherwise it waits until every run has finished or the deadline has passed. onResult
        /// receives each result as it is added to the list; onLateResult receives only runs
        /// reported after the method has returned.
        /// </summary>
        public async Task<List<Layout>> ProcessOCRAsync(byte[] imageBytes, Action<Layout>? onResult = null, Action<Layout>? onLateResult = null)
        {
            // A disabled, empty or retired processor returns an empty list without calling either
            // callback.
            if (!EnableTesseractOCR || _tesseractModels.Count == 0 || IsRetired)
            {
                return [];
            }

            // Deadline is captured once and used everywhere below.
            var maxDurationMs = SessionDeadlineMs;
            // Example: with the short deadline, a call starting at 0 ms gives up at 850 ms, and a
            // promotion made in the meantime does not extend this call.
            var deadline = DateTime.UtcNow.AddMilliseconds(maxDurationMs);

            // Windows OCR starts before the Tesseract tasks so that it runs in parallel with them.
            // It stays null for a processor whose models are all non-Latin.
            var windowsOcrTask = IsFallbackProcessor ? null : RunWindowsOcrAsync(imageBytes);

            // Reference point for CompletedAtMs and for the latency given to timed-out results.
            // The straggler watcher also measures its 2 s and 5 s limits from here.
            var startTime = DateTime.UtcNow;

            // Each model runs in its own task; the run is stamped with its queue and completion times.
            var tesseractTasks = new List<(Task<OCRRun> Task, (TesseractModelConfig Config, TesseractEngine Engine) Model)>();
            foreach (var model in _tesseractModels)
            {
                // Started when the task is queued, so its reading at the start of the lambda is
                // the thread-pool queue delay.
                var queuedAt = Stopwatch.StartNew();
                tesseractTasks.Add((Task.Run(() =>
                {
                    var queuedMs = queuedAt.ElapsedMilliseconds;
                    var run = RunTesseractOCR(model, imageBytes);
                    // Example: a run that finished 700 ms after startTime, 650 ms after it was
                    // queued, gets CompletedAtMs 700 and StartedAtMs 50.
                    run.CompletedAtMs = (int)(DateTime.UtcNow - startTime).TotalMilliseconds;
                    run.QueuedMs = (int)queuedMs;
                    run.StartedAtMs = run.CompletedAtMs - (int)queuedAt.ElapsedMilliseconds;
                    return run;
                }), model));
            }
            var completedRuns = new List<Layout>();
            // Working copy from which finished entries are removed, pass by pass.
            var pendingTesseract = new List<(Task<OCRRun> Task, (TesseractModelConfig Config, TesseractEngine Engine) Model)>(tesseractTasks);
            var windowsPending = windowsOcrTask != null;
            var remainingMs = deadline - DateTime.UtcNow;
            // If setup has already used up the budget, the deadline task is already complete and
            // the first WhenAny returns at once.
            var deadlineTask = remainingMs > TimeSpan.Zero ? Task.Delay(remainingMs) : Task.CompletedTask;

            // Race the pending runs and WindowsOCR against the deadline. Return early as soon
            // as the results gathered so far yield a text.
            while (pendingTesseract.Count > 0 || windowsPending)
            {
                // Rebuilt on each pass so finished tasks are no longer awaited. The deadline task
                // is in every list, so each wait is bounded.
                var taskList = new List<Task>(pendingTesseract.Count + 2);
                foreach (var (t, _) in pendingTesseract) taskList.Add(t);
                if (windowsPending) taskList.Add(windowsOcrTask!);
                taskList.Add(deadlineTask);

                // WhenAny returns after one task finishes, but others may have finished by then.
                // The scans below therefore check every pending entry, not only the returned task.
                var done = await Task.WhenAny(taskList);

                int completedThisPass = 0;
                // Walks backwards so that RemoveAt does not shift entries not yet visited.
                for (int i = pendingTesseract.Count - 1; i >= 0; i--)
                {
                    var entry = pendingTesseract[i];
                    if (!entry.Task.IsCompleted) continue;
                    pendingTesseract.RemoveAt(i);
                    // A task that did not complete successfully is reported like a timeout.
                    // RunTesseractOCR catches its own exceptions, so recognition failures normally
                    // arrive as successful runs whose text starts with OCR Error.
                    Layout result = entry.Task.IsCompletedSuccessfully
                        ? MakeLocalResult(entry.Task.Result)
                        : MakeTimedOutResult(entry.Model, (int)(DateTime.UtcNow - startTime).TotalMilliseconds);
                    completedRuns.Add(result);
                    onResult?.Invoke(result);
                    completedThisPass++;
                }
                // Windows OCR is handled like a Tesseract entry: it is reported once and then no
                // longer awaited.
                if (windowsPending && windowsOcrTask!.IsCompleted)
                {
                    windowsPending = false;
                    Layout result = windowsOcrTask.IsCompletedSuccessfully
                        ? MakeWindowsOcrLocalResult(windowsOcrTask.Result)
                        : MakeWindowsTimedOutResult((int)(DateTime.UtcNow - startTime).TotalMilliseconds);
                    completedRuns.Add(result);
                    onResult?.Invoke(result);
                    completedThisPass++;
                }

                // Returns early once a pass adds a result and BestLocalOcrText then gives
                // non-empty text. For example, Windows OCR and TesseractFast reading the same line
                // can end the call before TesseractNormal finishes. Tasks still pending at that
                // point keep running but are reported to neither callback. An agreed empty text ""
                // does not end the loop.
                if (completedThisPass > 0 && !string.IsNullOrEmpty(BestLocalOcrText(completedRuns)))
                {
                    return completedRuns;
                }

                // A pass with no new result can only come from the deadline: every other task in
                // the list is pending and is counted when it finishes. Either way, waiting stops
                // here.
                if (done == deadlineTask || completedThisPass == 0)
                {
                    break;
                }
            }

            // Deadline reached (or nothing progressed): runs still pending are reported as timed out
            // and handed to the straggler watcher, which reports them late if they finish in time.
            var stillRunning = new List<(Task<OCRRun> Task, (TesseractModelConfig Config, TesseractEngine Engine) Model)>();
            // A task that finished between the last pass and here is reported normally. The rest
            // get a timed-out result now and go to the watcher, so one task can produce a
            // timed-out result through onResult and later a real one through onLateResult.
            foreach (var (task, model) in pendingTesseract)
            {
                var latencyMs = (int)(DateTime.UtcNow - startTime).TotalMilliseconds;
                Layout result;
                if (task.IsCompletedSuccessfully)
                {
                    result = MakeLocalResult(task.Result);
                }
                else
                {
                    result = MakeTimedOutResult(model, latencyMs);
                    stillRunning.Add((task, model));
                }
                completedRuns.Add(result);

                onResult?.Invoke(result);
            }
            // Windows OCR is not watched after the deadline. If it has not finished by now, it is
            // reported as timed out and its later result is discarded.
            if (windowsPending)
            {
                var latencyMs = (int)(DateTime.UtcNow - startTime).TotalMilliseconds;
                Layout result;
                if (windowsOcrTask!.IsCompletedSuccessfully)
                {
                    result = MakeWindowsOcrLocalResult(windowsOcrTask.Result);
                }
                else
                {
                    result = MakeWindowsTimedOutResult(latencyMs);
                }
                completedRuns.Add(result);

                onResult?.Invoke(result);
            }

            // The watcher is started without being awaited, so it runs on after this method has
            // returned. Without onLateResult the stragglers are not observed at all.
            if (onLateResult != null && stillRunning.Count > 0)
            {
                _ = WatchStragglersAsync(stillRunning, onLateResult, startTime, maxDurationMs, imageBytes.Length);
            }

            return completedRuns;
        }

        /// <summary>
        /// Observes runs still pending after the deadline until <see cref="StragglerObservationMs"/>
        /// after the start. A run that completed within <see cref="LongDeadlineMs"/> is reported
        /// through onLateResult; later ones are dropped.
        /// </summary>
        private async Task WatchStragglersAsync(
            List<(Task<OCRRun> Task, (TesseractModelConfig Config, TesseractEngine Engine) Model)> pending,
            Action<Layout> onLateResult,
            DateTime startTime,
            int deadlineUsedMs,
            int imageLength)
        {
            // Any exception in the watcher, including one thrown by onLateResult, is caught here,
            // so the discarded task never faults.
            try
            {
                // A late result counts only if its run finished within LongDeadlineMs of the
                // start, whatever deadline the call used. Example: under the 850 ms deadline, a
                // run done at 1400 ms is reported and one done at 2600 ms is dropped.
                var currentDeadline = LongDeadlineMs;
                var observeUntil = StragglerObservationMs;
                // Delay until 5000 ms after the start. If that point has already passed, the cap
                // is already complete and the loop ends on its first wait. Example: a watcher that
                // reaches this line at 900 ms waits at most 4100 ms.
                var cap = (int)(DateTime.UtcNow - startTime).TotalMilliseconds is var elapsed && elapsed < observeUntil
                    ? Task.Delay(observeUntil - elapsed)
                    : Task.CompletedTask;

                while (pending.Count > 0)
                {
                    var taskList = new List<Task>(pending.Count + 1);
                    foreach (var (t, _) in pending) taskList.Add(t);
                    taskList.Add(cap);

                    var winner = await Task.WhenAny(taskList);
                    // The cap won, so any run still pending is left without a report.
                    if (ReferenceEquals(winner, cap)) break;

                    // Finds the finished entry by reference. The idx < 0 branch ends the watch if
                    // the winner is not in the list.
                    var idx = pending.FindIndex(p => ReferenceEquals(p.Task, winner));
                    if (idx < 0) break;
                    var entry = pending[idx];
                    pending.RemoveAt(idx);

                    // Stragglers that faulted or were cancelled are removed and dropped without a
                    // report.
                    if (entry.Task.IsCompletedSuccessfully)
                    {
                        var run = entry.Task.Result;
                        var lateResult = MakeLocalResult(run);
                        if (run.CompletedAtMs <= currentDeadline)
                        {
                            onLateResult(lateResult);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Timed-out Windows result: Flagged marks the timeout, Visible false marks it as not
        /// blank, and Count holds the latency in ms. It has no Categories, so it never counts as a
        /// Chinese-script result.
        /// </summary>
        private static Layout MakeWindowsTimedOutResult(int latencyMs) =>
            new() { Orientation = OcrModelType.WindowsOcr, Flagged = true, Visible = false, Count = latencyMs };

        /// <summary>
        /// A timed-out Tesseract result keeps its model's type and script, so BestLocalOcrText can
        /// tell which model timed out.
        /// </summary>
        private static Layout MakeTimedOutResult((TesseractModelConfig Config, TesseractEngine Engine) model, int latencyMs) =>
            new() { Orientation = model.Config.ModelType, Flagged = true, Visible = false, Count = latencyMs, Categories = { model.Config.Script } };

        /// <summary>
        /// Runs the models one after another on the calling thread, with no deadline and no
        /// callbacks, and returns one Layout per run made.
        /// </summary>
        public List<Layout> ProcessOCRSync(byte[] imageBytes)
        {
            if (!EnableTesseractOCR || _tesseractModels.Count == 0 || IsRetired)
            {
                return [];
            }

            // The four-model Chinese set is recognized by its shape only: exactly four models, two
            // Simplified and two Traditional.
            bool hasChineseModels = _tesseractModels.Count == 4 &&
                _tesseractModels.Count(m => m.Config.Script == ScriptIdentifier.SimplifiedChinese) == 2 &&
                _tesseractModels.Count(m => m.Config.Script == ScriptIdentifier.TraditionalChinese) == 2;

            List<OCRRun> tesseractRuns;

            if (hasChineseModels)
            {
                // ProcessChineseModelsSync also picks a Chinese final text, but only its runs are
                // used here.
                var (runs, _) = ProcessChineseModelsSync(imageBytes);
                tesseractRuns = runs;
            }
            else
            {
                tesseractRuns = [];
                // Otherwise the first loaded model runs alone first. A second model runs only if
                // the first produced no trigger other than ShortValidWord, so a reading with
                // triggers returns a single result.
                var eng = RunTesseractOCR(_tesseractModels[0], imageBytes);
                tesseractRuns.Add(eng);

                // ShortValidWord is left out because it only lists short tokens found in
                // _validWords. Ignored rules are already absent from the ExtractTriggers result.
                bool hasTriggers = ExtractTriggers([eng]).Any(kv => kv.Key != TextValidationRule.ShortValidWord && kv.Value.Count > 0);

                if (!hasTriggers)
                {
                    if (_tesseractModels.Count >= 2)
                    {
                        var fst = RunTesseractOCR(_tesseractModels[1], imageBytes);
                        tesseractRuns.Add(fst);
                    }
                }
            }

            var tesseractResults = new List<Layout>();
            foreach (var run in tesseractRuns)
            {
                tesseractResults.Add(MakeLocalResult(run));
            }

            return [.. tesseractResults];
        }

        /// <summary>
        /// Runs every model in list order, then sorts the runs into Simplified and Traditional by
        /// matching each run's engine name to a model's DisplayName.
        /// </summary>
        private (List<OCRRun> runs, string? chineseFinal) ProcessChineseModelsSync(byte[] imageBytes)
        {
            var runs = new List<OCRRun>();
            foreach (var model in _tesseractModels)
            {
                runs.Add(RunTesseractOCR(model, imageBytes));
            }

            var simplifiedRuns = runs.Where(r => _tesseractModels.Any(m => m.Config.DisplayName == r.Engine && m.Config.Script == ScriptIdentifier.SimplifiedChinese)).ToList();
            var traditionalRuns = runs.Where(r => _tesseractModels.Any(m => m.Config.DisplayName == r.Engine && m.Config.Script == ScriptIdentifier.TraditionalChinese)).ToList();

            var chineseFinal = DetermineChineseFinalText(simplifiedRuns, traditionalRuns);

            return (runs, chineseFinal);
        }

        /// <summary>
        /// Chooses between the two Chinese scripts. A script whose runs raise any trigger other
        /// than ShortValidWord is ruled out, and a remaining script is used only if its two runs
        /// are equivalent. Returns null when both scripts have triggers or when no remaining pair
        /// agrees.
        /// </summary>
        private string? DetermineChineseFinalText(List<OCRRun> simplifiedRuns, List<OCRRun> traditionalRuns)
        {
            bool simplHasTriggers = simplifiedRuns.Any(r => ExtractTriggers([r]).Any(kv => kv.Key != TextValidationRule.ShortValidWord && kv.Value.Count > 0));
            bool tradHasTriggers = traditionalRuns.Any(r => ExtractTriggers([r]).Any(kv => kv.Key != TextValidationRule.ShortValidWord && kv.Value.Count > 0));

            if (simplHasTriggers && tradHasTriggers)
            {
                return null;
            }

            if (simplHasTriggers)
            {
                // The Simplified runs raised triggers, so only an equivalent Traditional pair can
                // supply the text, taken from its processed text when present.
                if (traditionalRuns.Count == 2 && AreResultsEquivalent(traditionalRuns[0], traditionalRuns[1]))
                {
                    return traditionalRuns[0].ProcessedText ?? traditionalRuns[0].Text;
                }
                return null;
            }

            if (tradHasTriggers)
            {
                if (simplifiedRuns.Count == 2 && AreResultsEquivalent(simplifiedRuns[0], simplifiedRuns[1]))
                {
                    return simplifiedRuns[0].ProcessedText ?? simplifiedRuns[0].Text;
                }
                return null;
            }

            // Neither side has triggers, so the script whose pair agrees is preferred.
            bool simplEquivalent = simplifiedRuns.Count == 2 && AreResultsEquivalent(simplifiedRuns[0], simplifiedRuns[1]);
            bool tradEquivalent = traditionalRuns.Count == 2 && AreResultsEquivalent(traditionalRuns[0], traditionalRuns[1]);

            if (simplEquivalent && !tradEquivalent)
            {
                return simplifiedRuns[0].ProcessedText ?? simplifiedRuns[0].Text;
            }
            if (!simplEquivalent && tradEquivalent)
            {
                return traditionalRuns[0].ProcessedText ?? traditionalRuns[0].Text;
            }
            if (simplEquivalent && tradEquivalent)
            {
                var sText = simplifiedRuns[0].ProcessedText ?? simplifiedRuns[0].Text;
                var tText = traditionalRuns[0].ProcessedText ?? traditionalRuns[0].Text;
                // When both pairs agree, identical texts are returned as they are. Otherwise the
                // user's most recent Chinese script breaks the tie, and any value other than
                // Simplified picks Traditional.
                if (sText == tText)
                {
                    return sText;
                }

                if (PreferencesManager.Shared.MostRecentChineseScript == ScriptIdentifier.SimplifiedChinese)
                {
                    return sText;
                }
                return tText;
            }

            return null;
        }

        /// <summary>
        /// Always returns an OCRRun instead of throwing. A retired processor yields a DidNotRun run
        /// with confidence -1, and any exception becomes a run whose text starts with OCR Error;
        /// that prefix later produces a TesseractOcrError trigger and keeps the run from matching
        /// any other run.
        /// </summary>
        private OCRRun RunTesseractOCR((TesseractModelConfig Config, TesseractEngine Engine) model, byte[] imageBytes)
        {
            var stopwatch = Stopwatch.StartNew();
            // A retired processor rejects new runs, and Dispose only frees engines when the
            // last in-flight run leaves; see the _disposeGate fields above.
            lock (_disposeGate)
            {
                if (_disposeRequested)
                {
                    return new OCRRun(model.Config.DisplayName, string.Empty, 0, null, model.Config.Script, -1f, DidNotRun: true);
                }
                // Counted under the lock together with the retired check, so Dispose cannot see
                // zero active runs while this run is about to use an engine.
                _activeTesseractRuns++;
            }
            try
            {
                // The image is decoded in every run from the same bytes, and each Pix is freed
                // when its run ends.
                using var img = Pix.LoadFromMemory(imageBytes);
                string text;
                float confidence;
                // An engine reads one image at a time: a run left over from an earlier capture finishes first.
                lock (model.Engine)
                {
                    using var page = model.Engine.Process(img);
                    text = page.GetText();
                    confidence = page.GetMeanConfidence();
                }
                // The stopwatch covers the entry check, decoding, waiting for the engine lock and
                // recognition. DurationMs can therefore include time spent behind an earlier run
                // on the same engine.
                stopwatch.Stop();

                string? processedText = null;
                // Whitespace-stripped text goes into ProcessedText only for Japanese and the two
                // Chinese scripts. For every other script it stays null, and later code falls back
                // to Text.
                if (model.Config.Script == ScriptIdentifier.Japanese)
                {
                    processedText = RemoveJapaneseWhitespace(text);
                }
                else if (model.Config.Script == ScriptIdentifier.SimplifiedChinese || model.Config.Script == ScriptIdentifier.TraditionalChinese)
                {
                    processedText = RemoveChineseWhitespace(text);
                }

                return new OCRRun(model.Config.DisplayName, text, stopwatch.Elapsed.TotalMilliseconds, processedText, model.Config.Script, confidence, false);
            }
            catch (Exception ex)
            {
                stopwatch.Stop();
                return new OCRRun(model.Config.DisplayName, "OCR Error: " + ex.Message, stopwatch.Elapsed.TotalMilliseconds, null, model.Config.Script, -1f, false);
            }
            finally
            {
                // The run that brings the count to zero after Dispose was requested frees the
                // engines. No new run can start once the flag is set, so this happens at most
                // once, and never alongside the immediate path in Dispose.
                bool shouldDisposeEngines;
                lock (_disposeGate)
                {
                    _activeTesseractRuns--;
                    shouldDisposeEngines = _disposeRequested && _activeTesseractRuns == 0;
                }
                // The engines are freed outside the lock, so callers waiting on _disposeGate are
                // not held up while that happens.
                if (shouldDisposeEngines)
                {
                    DisposeEngines();
                }
            }
        }

        /// <summary>
        /// Uses the Windows OCR engine for the user's profile languages. The run is always tagged
        /// with the Unknown script and confidence -1, and a missing engine or any exception becomes
        /// an OCR Error run instead of a fault.
        /// </summary>
        private static async Task<OCRRun> RunWindowsOcrAsync(byte[] imageBytes)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                using var stream = new InMemoryRandomAccessStream();
                await stream.WriteAsync(imageBytes.AsBuffer());
                // Rewinds the stream after writing, because the decoder reads from the current
                // position.
                stream.Seek(0);

                var decoder = await BitmapDecoder.CreateAsync(stream);
                var softwareBitmap = await decoder.GetSoftwareBitmapAsync(
                    BitmapPixelFormat.Bgra8,
                    BitmapAlphaMode.Premultiplied);

                var engine = OcrEngine.TryCreateFromUserProfileLanguages();
                if (engine == null)
                {
                    sw.Stop();
                    return new OCRRun("WindowsOCR", "OCR Error: No OCR engine available", sw.Elapsed.TotalMilliseconds, null, ScriptIdentifier.Unknown, -1f, false);
                }

                var result = await engine.RecognizeAsync(softwareBitmap);
                sw.Stop();

                // A null Text becomes empty, which MakeWindowsOcrLocalResult marks as blank.
                string rawText = result.Text ?? "";
                return new OCRRun("WindowsOCR", rawText, sw.Elapsed.TotalMilliseconds, null, ScriptIdentifier.Unknown, -1f, false);
            }
            catch (Exception ex)
            {
                sw.Stop();
                return new OCRRun("WindowsOCR", "OCR Error: " + ex.Message, sw.Elapsed.TotalMilliseconds, null, ScriptIdentifier.Unknown, -1f, false);
            }
        }

        /// <summary>
        /// Builds the Windows OCR Layout. Name holds the raw text, Visible is true when that text
        /// is blank, Count is the duration rounded to ms, and Statuses lists each rule that has at
        /// least one hit.
        /// </summary>
        private Layout MakeWindowsOcrLocalResult(OCRRun run)
        {
            var r = new Layout
            {
                Name = run.Text,
                Orientation = OcrModelType.WindowsOcr,
                Ratio = run.Confidence,
                Count = (int)Math.Round(run.DurationMs),
                Visible = string.IsNullOrWhiteSpace(run.Text)
            };
            // The engine name WindowsOCR matches no model DisplayName, so the per-model script
            // checks skip this run and only the checks that do not depend on a model apply.
            var triggers = ExtractTriggers([run]);
            r.Statuses.AddRange(triggers.Where(kv => kv.Value.Count > 0).Select(kv => kv.Key));
            return r;
        }

        /// <summary>
        /// Compares the processed text when present, else the raw text, after trimming. A run with
        /// an error is never equivalent to anything, two blank texts are equivalent, and otherwise
        /// the strings must match exactly. Example: "中国 " and "中国" are equivalent; "中国" and "" are
        /// not.
        /// </summary>
        public bool AreResultsEquivalent(OCRRun run1, OCRRun run2)
        {
            var text1 = (run1.ProcessedText ?? run1.Text).Trim();
            var text2 = (run2.ProcessedText ?? run2.Text).Trim();

            if (run1.Text.StartsWith("OCR Error", StringComparison.OrdinalIgnoreCase) || run2.Text.StartsWith("OCR Error", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (string.IsNullOrEmpty(text1) && string.IsNullOrEmpty(text2))
            {
                return true;
            }
            if (string.IsNullOrEmpty(text1) || string.IsNullOrEmpty(text2))
            {
                return false;
            }
            return text1 == text2;
        }

        private Layout MakeLocalResult(OCRRun run)
        {
            // When no model matches, FirstOrDefault on the tuple list yields a default tuple whose
            // Config is null, so the model type falls back to Unknown.
            var config = _tesseractModels.FirstOrDefault(m => m.Config.DisplayName == run.Engine).Config;

            // A run refused because the processor was retired is shown like a timeout, with zero
            // latency and without text or triggers.
            if (run.DidNotRun)
            {
                var skipped = new Layout
                {
                    Orientation = config?.ModelType ?? OcrModelType.Unknown,
                    Flagged = true,
                    Visible = false,
                    Count = 0
                };
                if (run.ScriptId != ScriptIdentifier.Unknown)
                {
                    skipped.Categories.Add(run.ScriptId);
                }
                return skipped;
            }

            var result = new Layout { Name = run.Text };
            if (run.ProcessedText != null)
            {
                // Title carries the whitespace-stripped Japanese or Chinese text, which
                // BestLocalOcrText prefers over Name.
                result.Title = run.ProcessedText;
            }
            result.Orientation = config?.ModelType ?? OcrModelType.Unknown;
            if (run.ScriptId != ScriptIdentifier.Unknown)
            {
                result.Categories.Add(run.ScriptId);
            }
            var triggers = ExtractTriggers([run]);
            result.Statuses.AddRange(triggers.Where(kv => kv.Value.Count > 0).Select(kv => kv.Key));
            result.Ratio = run.Confidence;
            result.Count = (int)Math.Round(run.DurationMs);
            // Visible is true when the text is blank, and BestLocalOcrText reads it that way when
            // it decides whether a recognizer saw anything.
            result.Visible = string.IsNullOrWhiteSpace(run.Text);
            return result;
        }

        // ---------------------------------------------------------------
        // Trigger detection
        // ---------------------------------------------------------------

        public Dictionary<TextValidationRule, HashSet<string>> ExtractTriggers(IEnumerable<OCRRun> tesseractRuns)
        {
            // Every rule starts with an empty set, so the checks below can add to results[rule]
            // without testing for the key.
            var results = new Dictionary<TextValidationRule, HashSet<string>>();
            foreach (var rule in Enum.GetValues<TextValidationRule>())
            {
                results[rule] = [];
            }

            var allTokens = new HashSet<string>();
            foreach (var run in tesseractRuns)
            {
                // Japanese runs are checked on their whitespace-stripped text and all other runs
                // on their raw text, so Chinese runs are checked line by line and word by word
                // with their original spacing.
                var isJapaneseModel = _tesseractModels.Any(m => m.Config.DisplayName == run.Engine && m.Config.Script == ScriptIdentifier.Japanese);
                var text = isJapaneseModel && run.ProcessedText != null ? run.ProcessedText : run.Text;
                var trimmed = text.Trim();

                // An error run produces only a TesseractOcrError entry, cut to 120 characters, and
                // skips every other check. A blank text produces no triggers at all.
                if (text.StartsWith("OCR Error", StringComparison.OrdinalIgnoreCase))
                {
                    var excerpt = text.Length > 120 ? text[..120] : text;
                    results[TextValidationRule.TesseractOcrError].Add(run.Engine + ": " + excerpt);
                }
                else if (!string.IsNullOrEmpty(trimmed))
                {
                    ProcessNonLatinModelTriggers(run, text, results);
                    ProcessJapaneseModelTriggers(run, text, results);
                    ProcessChineseModelTriggers(run, text, results);
                    CheckCommonTriggers(text, trimmed, results);
                    ProcessLineTriggers(text, results);
                    ProcessWordTriggers(text, results);
                    // Letter tokens are pooled across all runs, so the short-word and vowel checks
                    // run once over the union.
                    allTokens.UnionWith(ExtractLetterTokens(run, text));
                }
            }

            ProcessTokenTriggers(allTokens, results);

            // Ignored rules are removed entirely, so callers cannot assume that every rule is a
            // key of the returned dictionary.
            return results
                .Where(kv => !_ignoredTriggerTypes.Contains(kv.Key))
                .ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        private void ProcessNonLatinModelTriggers(OCRRun run, string processedText, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // Reports a run whose model script is neither Latin, Vietnamese nor Japanese when its
            // text contains a Latin letter or a digit. Chinese models are included. Accented Latin
            // letters count too, because diacritics are removed first.
            var config = _tesseractModels.FirstOrDefault(m => m.Config.DisplayName == run.Engine).Config;
            if (config == null)
            {
                return;
            }
            if (config.Script != ScriptIdentifier.Latin
                && config.Script != ScriptIdentifier.Vietnamese
                && config.Script != ScriptIdentifier.Japanese
                && ContainsLatinOrNumbers(processedText))
            {
                results[TextValidationRule.NonLatinScriptWithLatinChars].Add("[" + config.DisplayName + "] detected Latin/numbers");
            }
        }

        private void ProcessJapaneseModelTriggers(OCRRun run, string processedText, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // For Japanese runs, Latin letters anywhere add one entry and a blank line between
            // lines adds another.
            var config = _tesseractModels.FirstOrDefault(m => m.Config.DisplayName == run.Engine).Config;
            if (config?.Script != ScriptIdentifier.Japanese)
            {
                return;
            }
            if (ContainsAnyLatinLetters(processedText))
            {
                results[TextValidationRule.JapaneseWithLatinLetters].Add("Japanese text contains Latin letters");
            }
            if (HasConsecutiveNewlines(processedText))
            {
                results[TextValidationRule.JapaneseConsecutiveNewlines].Add(GetConsecutiveNewlinesDescription(processedText));
            }
        }

        private void ProcessChineseModelTriggers(OCRRun run, string processedText, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // A Chinese model run gets the full Chinese checks on its raw Text, where the spaces
            // between characters that the spaced-pattern checks look for are still present. A run
            // of any other configured model gets only the two-line mismatch check, and a run
            // matching no model gets neither.
            var config = _tesseractModels.FirstOrDefault(m => m.Config.DisplayName == run.Engine).Config;
            if (config == null)
            {
                return;
            }
            if (config.Script is not (ScriptIdentifier.SimplifiedChinese or ScriptIdentifier.TraditionalChinese))
            {
                CheckChinesePatternMismatch(processedText, results);
                return;
            }
            CheckChineseTriggers(run.Text, results);
        }

        private void CheckChinesePatternMismatch(string text, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // Example: the lines "中" and "国家" are reported as "中 | 国家". A text with three lines,
            // or with a first line of two characters, is not reported.
            var lines = text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            if (lines.Count != 2)
            {
                return;
            }
            var first = lines[0];
            var second = lines[1];
            if (first.Length == 1 && IsChineseCharacter(first[0]) && second.Count(IsChineseCharacter) > 1)
            {
                results[TextValidationRule.ChinesePatternMismatch].Add(first + " | " + second);
            }
        }

        private void CheckChineseTriggers(string originalText, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // Each forbidden character is listed once, and all of them are joined into a single
            // sorted entry.
            var forbidden = originalText.Where(c => _forbiddenChineseChars.Contains(c)).ToHashSet();
            if (forbidden.Count > 0)
            {
                results[TextValidationRule.ChineseForbiddenCharacters].Add(string.Join(", ", forbidden.Select(c => c.ToString()).OrderBy(s => s)));
            }

            if (HasConsecutiveNewlines(originalText))
            {
                results[TextValidationRule.ChineseConsecutiveNewlines].Add(GetConsecutiveNewlinesDescription(originalText));
            }

            var lines = originalText.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();

            // Lines are trimmed, so leading spaces do not hide a '!' or '?' at the start.
            foreach (var line in lines)
            {
                if (line.Length > 0 && (line[0] == '!' || line[0] == '?'))
                {
                    results[TextValidationRule.ChineseLineStartsWithPunctuation].Add(line);
                }
            }

            // Three or more single-character lines make one entry, for example "3 lines: 中, 国, 人".
            var singleCharLines = lines.Where(l => l.Length == 1 && IsChineseCharacter(l[0])).ToList();
            if (singleCharLines.Count >= 3)
            {
                results[TextValidationRule.ChineseMultipleSingleCharLines].Add($"{singleCharLines.Count} lines: {string.Join(", ", singleCharLines)}");
            }

            // Two or more lines shaped like "中 国", two Chinese characters separated by one space,
            // make one entry.
            var spacedTwoCharLines = lines
                .Where(l => l.Length == 3 && IsChineseCharacter(l[0]) && l[1] == ' ' && IsChineseCharacter(l[2]))
                .ToList();
            if (spacedTwoCharLines.Count >= 2)
            {
                results[TextValidationRule.ChineseSpacedTwoCharPattern].Add($"{spacedTwoCharLines.Count} lines: {string.Join(" | ", spacedTwoCharLines)}");
            }

            var spacedThreeCharLines = lines
                .Where(l => l.Length == 5 && IsChineseCharacter(l[0]) && l[1] == ' ' && IsChineseCharacter(l[2]) && l[3] == ' ' && IsChineseCharacter(l[4]))
                .ToList();
            if (spacedThreeCharLines.Count >= 2)
            {
                results[TextValidationRule.ChineseSpacedThreeCharPattern].Add($"{spacedThreeCharLines.Count} lines: {string.Join(" | ", spacedThreeCharLines)}");
            }

            // A line like "中 ! 国" is reported on its own, with no minimum count.
            foreach (var line in lines)
            {
                if (line.Length == 5
                    && IsChineseCharacter(line[0]) && line[1] == ' '
                    && (line[2] == '!' || line[2] == '?')
                    && line[3] == ' ' && IsChineseCharacter(line[4]))
                {
                    results[TextValidationRule.ChinesePunctuationInMiddle].Add(line);
                }
            }
        }

        private void CheckCommonTriggers(string processedText, string trimmed, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // The word checks work on the raw text and the whole-text checks on the trimmed text.
            // For example, "OK" is TwoCapitalLettersOnly and "12 34" is TwoNumbersOnly, while "12
            // 34 56" is not.
            results[TextValidationRule.ForbiddenLooseCharacter].UnionWith(DetectLooseCharacters(processedText));
            results[TextValidationRule.LetterNumberLetter].UnionWith(DetectLetterNumberLetterPatterns(processedText));
            results[TextValidationRule.ForbiddenWordStart].UnionWith(DetectForbiddenWordStarts(processedText));
            results[TextValidationRule.ForbiddenWordEnding].UnionWith(DetectForbiddenWordEndings(processedText));
            results[TextValidationRule.InvalidCaseSensitiveWord].UnionWith(DetectInvalidCaseSensitiveWords(processedText));
            results[TextValidationRule.InvalidCaseInsensitiveWord].UnionWith(DetectInvalidCaseInsensitiveWords(processedText));

            if (trimmed.Length == 2 && trimmed.All(c => char.IsLetter(c) && char.IsUpper(c)))
            {
                results[TextValidationRule.TwoCapitalLettersOnly].Add(trimmed);
            }

            // A null separator array splits on any whitespace.
            var parts = trimmed.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && parts[0].All(IsArabicNumeral) && parts[1].All(IsArabicNumeral))
            {
                results[TextValidationRule.TwoNumbersOnly].Add(trimmed);
            }

            CheckLeadingMixedNumberWords(processedText, results);
            CheckInvalidSubstrings(processedText, results);
        }

        /// <summary>
        /// Only the words before the first word without a digit are checked, and the first
        /// offending word ends the search. After an opening parenthesis, one currency symbol or
        /// sign and then one more currency symbol are peeled from the front, and a trailing
        /// percent, degree sign and closing parenthesis from the end. What remains may hold only
        /// digits, '.', ',', '·' and apostrophes. Example: "(-$12.50)" passes, "3rd place" reports
        /// "3rd", and in "Page 3rd" nothing is checked.
        /// </summary>
        private void CheckLeadingMixedNumberWords(string text, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            var currencySymbols = new HashSet<char> { '$', '€', '£', '¥', '₹', '₽', '¢' };
            var signs = new HashSet<char> { '+', '-' };
            var degreeSigns = new HashSet<char> { '°', 'º', '˚' };

            foreach (var word in text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!word.Any(IsArabicNumeral))
                {
                    break;
                }

                var core = word;
                if (core.Length > 0 && core[0] == '(')
                {
                    core = core[1..];
                }
                if (core.Length > 0 && (currencySymbols.Contains(core[0]) || signs.Contains(core[0])))
                {
                    core = core[1..];
                }
                if (core.Length > 0 && currencySymbols.Contains(core[0]))
                {
                    core = core[1..];
                }
                if (core.Length > 0 && core[^1] == '%')
                {
                    core = core[..^1];
                }
                if (core.Length > 0 && degreeSigns.Contains(core[^1]))
                {
                    core = core[..^1];
                }
                if (core.Length > 0 && core[^1] == ')')
                {
                    core = core[..^1];
                }

                if (core.Any(c => !IsArabicNumeral(c) && c != '.' && c != ',' && c != '·' && c != '\''))
                {
                    results[TextValidationRule.LeadingMixedNumberWord].Add(word);
                    return;
                }
            }
        }

        private void CheckInvalidSubstrings(string text, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // There are three matching tiers, and each reports the configured entry rather than
            // the text. The first tier uses lower-cased text without accents, the second text
            // without accents but case-sensitive, and the third the raw text. Example: an entry
            // "cafe" in the first set matches "CAFÉ".
            var lowered = RemoveDiacritics(text).ToLowerInvariant();
            foreach (var substring in _invalidSubstrings)
            {
                if (lowered.Contains(substring))
                {
                    results[TextValidationRule.InvalidSubstring].Add(substring);
                }
            }

            var folded = RemoveDiacritics(text);
            foreach (var substring in _invalidCaseSensitiveSubstrings)
            {
                if (folded.Contains(substring))
                {
                    results[TextValidationRule.InvalidCaseSensitiveSubstring].Add(substring);
                }
            }

            foreach (var substring in _invalidRawSubstrings)
            {
                if (text.Contains(substring))
                {
                    results[TextValidationRule.InvalidRawSubstring].Add(substring);
                }
            }
        }

        private void ProcessLineTriggers(string processedText, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            var lines = processedText.Split('\n');
            // Letters and lowercase letters are counted per line before any line is checked, so
            // the all-caps check can compare each line with the rest of the text.
            var perLineStats = lines.Select(line =>
            {
                int letters = 0;
                int lower = 0;
                foreach (var c in line)
                {
                    if (char.IsLetter(c))
                    {
                        letters++;
                        if (char.IsLower(c))
                        {
                            lower++;
                        }
                    }
                }
                return (Letters: letters, Lower: lower);
            }).ToArray();

            var totalLetters = perLineStats.Sum(s => s.Letters);
            var totalLower = perLineStats.Sum(s => s.Lower);

            for (int i = 0; i < lines.Length; i++)
            {
                ProcessIndividualLine(lines[i], i, perLineStats, totalLetters, totalLower, results);
            }

            CheckDanglingRightBrackets(processedText, results);
        }

        private void ProcessIndividualLine(string rawLine, int lineIndex, (int Letters, int Lower)[] perLineStats, int totalLetters, int totalLower, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            var leadingTrimmed = rawLine.TrimStart();
            var trimmed = rawLine.Trim();
            var ltLower = leadingTrimmed.ToLowerInvariant();

            // Prefixes are compared with the lower-cased line after its leading whitespace is
            // removed, using culture-sensitive StartsWith. For example, with the default ": "
            // prefix, the line "  : note" is reported as ": note".
            if (_invalidStarts.Any(s => ltLower.StartsWith(s)))
            {
                results[TextValidationRule.InvalidLineStart].Add(string.IsNullOrEmpty(leadingTrimmed) ? rawLine : leadingTrimmed);
            }

            // A lone Chinese or Japanese character is a normal line, so only other single
            // characters, such as "x" or "|", are reported.
            if (trimmed.Length == 1 && !IsChineseOrJapaneseCharacter(trimmed[0]))
            {
                results[TextValidationRule.SingleCharLine].Add(trimmed);
            }

            // Needs at least two characters, so a single punctuation mark is left to the
            // single-character check above.
            if (trimmed.Length >= 2 && trimmed.All(c => _punctuationAndSpecialChars.Contains(c)))
            {
                results[TextValidationRule.AllPunctuationLine].Add(trimmed);
            }

            // Only the offending last character is reported, for example "-" for a line that ends
            // in a dash under the defaults.
            if (trimmed.Length > 0 && _forbiddenFinals.Contains(trimmed[^1]))
            {
                results[TextValidationRule.BadLineEnding].Add(trimmed[^1].ToString());
            }

            // Matches a period at the start of the line or after whitespace, unless another period
            // follows. ". foo" and "a . b" are reported, while "..." and "a.b" are not.
            if (Regex.IsMatch(rawLine, @"(^|\s)\.(?!\.)"))
            {
                results[TextValidationRule.DanglingPeriod].Add(".");
            }

            ProcessLineTokens(rawLine, results);
            CheckAllCapsInLowercaseContext(rawLine, lineIndex, perLineStats, totalLetters, totalLower, results);
        }

        private void ProcessLineTokens(string rawLine, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // Each line is tokenized three ways: raw whitespace tokens, tokens trimmed to letters,
            // and tokens trimmed to letters or digits. A rule fires if any of the three views
            // meets it. Example: "a. b, c" has one single-character raw token but three after
            // trimming, so it is reported.
            var tokens = rawLine.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
            var letterTokens = tokens.Select(TrimNonLetters).Where(t => t.Length > 0).ToArray();
            var alphanumericTokens = tokens.Select(TrimNonAlphanumeric).Where(t => t.Length > 0).ToArray();

            if (tokens.Count(t => t.Length == 1) >= 3
                || letterTokens.Count(t => t.Length == 1) >= 3
                || alphanumericTokens.Count(t => t.Length == 1) >= 3)
            {
                results[TextValidationRule.RepeatedSingleChars].Add(rawLine.Trim());
            }

            // True for exactly two tokens of one character each. For example, "x, 1" qualifies
            // through its letter-or-digit view, which gives "x" and "1".
            static bool IsTwoSingles(string[] toks) => toks.Length == 2 && toks.All(t => t.Length == 1);

            if (IsTwoSingles(tokens) || IsTwoSingles(letterTokens) || IsTwoSingles(alphanumericTokens))
            {
                results[TextValidationRule.TwoSingleCharsLine].Add(rawLine.Trim());
            }

            // Counts both tokens that are pure numbers and tokens that contain any digit. For
            // example, "v1 v2" has no pure number but two digit groups, so it is reported.
            var numberTokens = tokens.Count(t => Regex.IsMatch(t, @"^\d+$"));
            var digitGroups = tokens
                .Select(t => new string(t.Where(char.IsDigit).ToArray()))
                .Count(t => t.Length > 0 && Regex.IsMatch(t, @"^\d+$"));

            if (numberTokens >= 2 || digitGroups >= 2)
            {
                results[TextValidationRule.MultipleNumbersLine].Add(rawLine.Trim());
            }
        }

        private void CheckAllCapsInLowercaseContext(string rawLine, int lineIndex, (int Letters, int Lower)[] perLineStats, int totalLetters, int totalLower, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // A line is reported when it has at least two letters, none of them lowercase, and
            // more than 70% of the letters on all other lines are lowercase. Example: "WARNING"
            // above "this is text" sees 10/10 lowercase elsewhere and is reported; above "This Is
            // Text" it sees 7/10, exactly 0.7, and is not.
            var letters = rawLine.Where(char.IsLetter).ToList();
            if (letters.Count < 2 || letters.Any(char.IsLower))
            {
                return;
            }

            var (lineLetters, lineLower) = perLineStats[lineIndex];
            var otherLetters = totalLetters - lineLetters;
            var otherLower = totalLower - lineLower;

            // The check otherLetters > 0 means a line whose other lines hold no letters is never
            // reported, and no division by zero occurs.
            if (otherLetters > 0 && (double)otherLower / otherLetters > 0.7)
            {
                results[TextValidationRule.AllCapsLineInLowercaseContext].Add(rawLine.Trim());
            }
        }

        private void CheckDanglingRightBrackets(string text, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // A token ending in ']' counts as dangling when the text has no '[' or when the first
            // '[' is not before that bracket. Example: in "foo] [bar]" the first '[' is at index
            // 5, so "foo]" (']' at 3) is reported and "[bar]" (']' at 9) is not.
            var firstOpen = text.IndexOf('[');
            foreach (Match match in Regex.Matches(text, @"\S+\]"))
            {
                var closeIndex = match.Index + match.Length - 1;
                if (firstOpen < 0 || firstOpen >= closeIndex)
                {
                    results[TextValidationRule.DanglingRightBracket].Add(match.Value);
                }
            }
        }

        private void ProcessWordTriggers(string processedText, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            foreach (var word in processedText.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                CheckWeirdCapitalization(word, results);
            }
        }

        private void CheckWeirdCapitalization(string word, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // Looks only at words made purely of letters, after outer punctuation and symbols are
            // peeled, that contain at least one lowercase letter. Words in all capitals never
            // reach the checks below.
            var core = TrimPunctuationAndSymbols(word);
            if (string.IsNullOrEmpty(core) || !core.All(char.IsLetter))
            {
                return;
            }

            var upperCount = core.Count(char.IsUpper);
            if (core.Count(char.IsLower) < 1)
            {
                return;
            }

            // Any capital run found in _validWords excuses the whole word. For example, if
            // _validWords holds "ab", the word "ABCdef" is excused through its shortened run "AB".
            if (FindConsecutiveCapitalSequences(core).Any(s => _validWords.Contains(s.ToLowerInvariant())))
            {
                return;
            }

            // Three or more capitals are reported whatever their positions. Exactly two capitals
            // go on to ShouldTriggerTwoCapitals.
            if (upperCount >= 3)
            {
                results[TextValidationRule.WeirdCapitalization].Add(core);
                return;
            }

            if (upperCount == 2 && ShouldTriggerTwoCapitals(core))
            {
                results[TextValidationRule.WeirdCapitalization].Add(core);
            }
        }

        private List<string> FindConsecutiveCapitalSequences(string word)
        {
            // Collects each run of two or more capitals. When a run of three or more ends at a
            // lowercase letter, the run without its last capital is added too. Example: "ABCdefGH"
            // yields "ABC", "AB" and "GH".
            var sequences = new List<string>();
            var current = new StringBuilder();

            for (int i = 0; i < word.Length; i++)
            {
                if (char.IsUpper(word[i]))
                {
                    current.Append(word[i]);
                    continue;
                }

                if (current.Length >= 2)
                {
                    sequences.Add(current.ToString());
                    // "ABCdef": the last capital may start the next word, so also try "AB".
                    if (current.Length >= 3 && char.IsLower(word[i]))
                    {
                        var withoutLast = current.ToString()[..(current.Length - 1)];
                        if (withoutLast.Length >= 2)
                        {
                            sequences.Add(withoutLast);
                        }
                    }
                }
                current.Clear();
            }

            if (current.Length >= 2)
            {
                sequences.Add(current.ToString());
            }

            return sequences;
        }

        private bool ShouldTriggerTwoCapitals(string word)
        {
            // A two-capital word passes only when it starts with a capital and, split at its
            // second capital, has at least one half in _validWords. For example, "HelloWorld"
            // passes if "hello" or "world" is a valid word, while "hEllO" is reported because it
            // starts in lowercase.
            if (word.Length == 0 || !char.IsUpper(word[0]))
            {
                return true;
            }

            int secondCapital = -1;
            for (int i = 1; i < word.Length; i++)
            {
                if (char.IsUpper(word[i]))
                {
                    secondCapital = i;
                    break;
                }
            }

            if (secondCapital < 0)
            {
                return true;
            }

            var firstPart = word[..secondCapital].ToLowerInvariant();
            var secondPart = word[secondCapital..].ToLowerInvariant();
            return !_validWords.Contains(firstPart) && !_validWords.Contains(secondPart);
        }

        private HashSet<string> ExtractLetterTokens(OCRRun run, string processedText)
        {
            var isJapaneseModel = _tesseractModels.Any(m => m.Config.DisplayName == run.Engine && m.Config.Script == ScriptIdentifier.Japanese);
            // Produces lower-case tokens without accents made only of a to z, so digits, mixed
            // tokens and non-Latin words never reach the short-word and vowel checks.
            var text = RemoveDiacritics(isJapaneseModel && run.ProcessedText != null ? run.ProcessedText : processedText);

            var tokens = TokenizeToWordSet(text).Where(t => Regex.IsMatch(t, "^[a-z]+$")).ToHashSet();
            // Letters right after an apostrophe are removed, so "don't" contributes "don" but not
            // "t". A "t" found elsewhere in the same text is removed as well.
            var afterApostrophe = new HashSet<string>(Regex.Matches(text.ToLowerInvariant(), "(?<=')[a-z]+").Select(m => m.Value));
            if (afterApostrophe.Count > 0)
            {
                tokens.ExceptWith(afterApostrophe);
            }
            return tokens;
        }

        private void ProcessTokenTriggers(HashSet<string> allTokens, Dictionary<TextValidationRule, HashSet<string>> results)
        {
            // Short tokens of at most four letters are split by whether _validWords holds them.
            // These assignments replace the empty sets made at the start of ExtractTriggers.
            var shortTokens = allTokens.Where(t => t.Length <= 4).ToList();
            results[TextValidationRule.ShortValidWord] = new HashSet<string>(shortTokens.Where(t => _validWords.Contains(t)));
            results[TextValidationRule.ShortInvalidWord] = new HashSet<string>(shortTokens.Where(t => !_validWords.Contains(t)));

            foreach (var token in allTokens)
            {
                // Each run of three or more vowels must match an allowed sequence exactly, and the
                // first run that does not reports the token. Example: with the defaults,
                // "beautiful" passes through "eau", while "queue" is reported because its run
                // "ueue" has four letters.
                foreach (Match match in Regex.Matches(token.ToLowerInvariant(), "[aeiou]{3,}"))
                {
                    if (!_allowedTripleVowelSequences.Contains(match.Value))
                    {
                        results[TextValidationRule.ExcessiveVowels].Add(token);
                        break;
                    }
                }
            }
        }

        private HashSet<string> DetectLooseCharacters(string text)
        {
            // A forbidden character is reported only when no non-whitespace character touches it
            // on either side, with text edges counting as whitespace. "a # b" reports "#", while
            // "#1" and "a#" do not.
            var found = new HashSet<string>();
            for (int i = 0; i < text.Length; i++)
            {
                if (!_forbiddenLooseChars.Contains(text[i]))
                {
                    continue;
                }
                var attachedBefore = i > 0 && !char.IsWhiteSpace(text[i - 1]);
                var attachedAfter = i < text.Length - 1 && !char.IsWhiteSpace(text[i + 1]);
                if (!attachedBefore && !attachedAfter)
                {
                    found.Add(text[i].ToString());
                }
            }
            return found;
        }

        private HashSet<string> DetectLetterNumberLetterPatterns(string text)
        {
            // Checks words whose trimmed form, without accents, is exactly three characters: a
            // letter, an ASCII digit and a letter. Example: "a1b," reports "a1b", while "h2o"
            // passes with the default allowed combos.
            var found = new HashSet<string>();
            foreach (var word in text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                var core = TrimPunctuationAndSymbols(word);
                var folded = RemoveDiacritics(core);
                if (folded.Length != 3)
                {
                    continue;
                }
                var lower = folded.ToLowerInvariant();
                if (char.IsLetter(lower[0]) && IsArabicNumeral(lower[1]) && char.IsLetter(lower[2]) && !_allowedLetterNumberLetterCombos.Contains(lower))
                {
                    found.Add(core);
                }
            }
            return found;
        }

        private HashSet<string> DetectForbiddenWordStarts(string text)
        {
            // Uses the raw whitespace token, so punctuation counts. Under the defaults "?foo" is
            // reported, while a lone "?" is too short.
            var found = new HashSet<string>();
            foreach (var word in text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (word.Length >= 2 && _forbiddenWordStartChars.Contains(word[0]))
                {
                    found.Add(word);
                }
            }
            return found;
        }

        private HashSet<string> DetectForbiddenWordEndings(string text)
        {
            // The same test on the last character: under the defaults "foo/" is reported.
            var found = new HashSet<string>();
            foreach (var word in text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (word.Length >= 2 && _forbiddenWordEndChars.Contains(word[^1]))
                {
                    found.Add(word);
                }
            }
            return found;
        }

        private HashSet<string> DetectInvalidCaseSensitiveWords(string text)
        {
            // Needs an exact match once outer punctuation and accents are removed. With the
            // defaults, "gE." is reported as "gE", but "GE" is not.
            var found = new HashSet<string>();
            foreach (var word in text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                var core = TrimPunctuationAndSymbols(word);
                if (_invalidCaseSensitiveWords.Contains(RemoveDiacritics(core)))
                {
                    found.Add(core);
                }
            }
            return found;
        }

        private HashSet<string> DetectInvalidCaseInsensitiveWords(string text)
        {
            // The case-insensitive counterpart: the core is stripped of accents and lower-cased
            // before the lookup, and the core as written is what gets reported.
            var found = new HashSet<string>();
            foreach (var word in text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries))
            {
                var core = TrimPunctuationAndSymbols(word);
                if (_invalidCaseInsensitiveWords.Contains(RemoveDiacritics(core).ToLowerInvariant()))
                {
                    found.Add(core);
                }
            }
            return found;
        }

        // ---------------------------------------------------------------
        // Character helpers
        // ---------------------------------------------------------------

        private static bool IsChineseCharacter(char c) =>
            c is (>= '\u4E00' and <= '\u9FFF')
              or (>= '\u3400' and <= '\u4DBF')
              or (>= '\uF900' and <= '\uFAFF');

        /// <summary>
        /// Used only by RemoveJapaneseWhitespace, to decide whether a space sits between two
        /// Japanese characters.
        /// </summary>
        private static bool IsJapaneseCharacter(char c) =>
            c is (>= '\u3040' and <= '\u309F')
              or (>= '\u30A0' and <= '\u30FF')
              or (>= '\u4E00' and <= '\u9FAF')
              or (>= '\u31F0' and <= '\u31FF')
              or (>= '\u3400' and <= '\u4DBF');

        /// <summary>
        /// Used by the single-character line rule, so a line holding one Chinese or Japanese
        /// character is not reported.
        /// </summary>
        private static bool IsChineseOrJapaneseCharacter(char c) =>
            c is (>= '\u3040' and <= '\u309F')
              or (>= '\u30A0' and <= '\u30FF')
              or (>= '\u4E00' and <= '\u9FFF')
              or (>= '\u31F0' and <= '\u31FF')
              or (>= '\u3400' and <= '\u4DBF')
              or (>= '\uF900' and <= '\uFAFF')
              or (>= '\uFF65' and <= '\uFF9F');

        /// <summary>
        /// Accepts only ASCII 0 to 9, whereas char.IsDigit would also accept the digits of other
        /// scripts.
        /// </summary>
        private static bool IsArabicNumeral(char c) => c is >= '0' and <= '9';

        /// <summary>
        /// Scans the text after diacritics are removed, so "é" counts as the Latin letter e.
        /// </summary>
        private static bool ContainsLatinOrNumbers(string text)
        {
            foreach (var c in RemoveDiacritics(text))
            {
                if (c is (>= 'a' and <= 'z') or (>= 'A' and <= 'Z'))
                {
                    return true;
                }
                if (c is >= '1' and <= '9')
                {
                    return true;
                }
            }
            return false;
        }

        private static bool ContainsAnyLatinLetters(string text) =>
            RemoveDiacritics(text).Any(c => c is (>= 'a' and <= 'z') or (>= 'A' and <= 'Z'));

        /// <summary>
        /// Any blank line between two lines counts, including one holding only spaces or a carriage
        /// return, as in "a\n \nb".
        /// </summary>
        private static bool HasConsecutiveNewlines(string text) =>
            text.Contains("\n\n") || text.Contains("\r\n\r\n") || Regex.IsMatch(text, @"\n\s*\n");

        /// <summary>
        /// Splits on '\n' and counts the pieces that hold only whitespace, so a leading or trailing
        /// newline also adds an empty piece. Examples: "a\n\nb\n\nc" gives "2 empty lines
        /// throughout text", "a\n\n\nb" gives "2 consecutive empty lines detected", and one empty
        /// line gives "Empty line detected".
        /// </summary>
        private static string GetConsecutiveNewlinesDescription(string text)
        {
            int maxRun = 0;
            int currentRun = 0;
            int totalEmpty = 0;
            foreach (var line in text.Split('\n'))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    currentRun++;
                    totalEmpty++;
                    maxRun = Math.Max(maxRun, currentRun);
                }
                else
                {
                    currentRun = 0;
                }
            }

            if (maxRun < 1)
            {
                return "";
            }
            if (maxRun == 1 && totalEmpty > 1)
            {
                return $"{totalEmpty} empty lines throughout text";
            }
            if (maxRun > 1)
            {
                return $"{maxRun} consecutive empty lines detected";
            }
            return "Empty line detected";
        }

        private static string RemoveJapaneseWhitespace(string text)
        {
            // Drops a space or tab only when both neighbours are Japanese characters and neither
            // neighbour is in either punctuation set. "日本 語" becomes "日本語", while the space in "カー
            // ド" stays because 'ー' is listed. A run of two spaces is kept, since each space then
            // has a space as a neighbour.
            var japanesePunctuation = new HashSet<char> { '、', '。', '「', '」', '『', '』', '【', '】', '（', '）', '〈', '〉', '《', '》', '・', '！', '？', '：', '；', '〜', 'ー', '…', '‥', '※', '〒', '〃', '々', '〆', '〇' };
            var asciiPunctuation = new HashSet<char> { '!', '?', ':', ';', '.', ',' };

            var sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ' ' || text[i] == '\t')
                {
                    var japaneseBefore = i > 0 && IsJapaneseCharacter(text[i - 1]);
                    var japaneseAfter = i < text.Length - 1 && IsJapaneseCharacter(text[i + 1]);
                    var punctuationBefore = i > 0 && (japanesePunctuation.Contains(text[i - 1]) || asciiPunctuation.Contains(text[i - 1]));
                    var punctuationAfter = i < text.Length - 1 && (japanesePunctuation.Contains(text[i + 1]) || asciiPunctuation.Contains(text[i + 1]));
                    if (japaneseBefore && japaneseAfter && !punctuationBefore && !punctuationAfter)
                    {
                        continue;
                    }
                }
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        private static string RemoveChineseWhitespace(string text)
        {
            // The same rule for Chinese, without a punctuation exception. "中 国" becomes "中国", "中
            // 国" with two spaces is left as it is, and "中 a" keeps its space.
            var sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ' ' || text[i] == '\t')
                {
                    var chineseBefore = i > 0 && IsChineseCharacter(text[i - 1]);
                    var chineseAfter = i < text.Length - 1 && IsChineseCharacter(text[i + 1]);
                    if (chineseBefore && chineseAfter)
                    {
                        continue;
                    }
                }
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        private static string RemoveDiacritics(string text)
        {
            // Decomposes the text to FormD, drops non-spacing marks and recomposes, so "é" becomes
            // "e". This also strips marks in other scripts, for example Japanese "が" becomes "か".
            var decomposed = text.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(decomposed.Length);
            foreach (var c in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Lower-cases the text, then splits on anything other than ASCII letters and digits, so
        /// "Hello, world-42" gives {"hello", "world", "42"}.
        /// </summary>
        private static HashSet<string> TokenizeToWordSet(string text) =>
            new(Regex.Split(text.ToLowerInvariant(), "[^a-zA-Z0-9]+").Where(p => p.Length > 0));

        private static string TrimPunctuationAndSymbols(string word)
        {
            // Peels punctuation and symbol characters from both ends only. Inner ones stay, so
            // "(don't!)" gives "don't", and a word made only of punctuation becomes empty.
            int start = 0;
            int end = word.Length - 1;
            while (start <= end && (char.IsPunctuation(word[start]) || char.IsSymbol(word[start])))
            {
                start++;
            }
            while (end >= start && (char.IsPunctuation(word[end]) || char.IsSymbol(word[end])))
            {
                end--;
            }
            return start <= end ? word.Substring(start, end - start + 1) : "";
        }

        private static string TrimNonLetters(string word)
        {
            // Peels everything that is not a letter from both ends, so "1a." gives "a" and "42"
            // gives "".
            int start = 0;
            int end = word.Length - 1;
            while (start <= end && !char.IsLetter(word[start]))
            {
                start++;
            }
            while (end >= start && !char.IsLetter(word[end]))
            {
                end--;
            }
            return start <= end ? word.Substring(start, end - start + 1) : "";
        }

        private static string TrimNonAlphanumeric(string word)
        {
            // Keeps letters and digits at the ends, so "(42)" gives "42" and "--" gives "".
            int start = 0;
            int end = word.Length - 1;
            while (start <= end && !char.IsLetterOrDigit(word[start]))
            {
                start++;
            }
            while (end >= start && !char.IsLetterOrDigit(word[end]))
            {
                end--;
            }
            return start <= end ? word.Substring(start, end - start + 1) : "";
        }

        private static LabelSet CreateDefaultOcrConfig()
        {
            // Defaults used when no LabelSet is given. They fill the allowed vowel runs, loose
            // characters, letter-digit-letter combos, forbidden word starts and endings,
            // case-sensitive words, bad line endings, invalid line starts and forbidden Chinese
            // characters.
            var config = new LabelSet();
            config.Links.AddRange(["eau", "ueu", "oia", "eou", "ooi", "eei", "oei", "aeo", "iou", "uou", "uai", "aii", "ieu", "uie", "ioe", "eue", "ioa", "ioi", "eoi", "ooe", "uei", "oau", "aie", "aoi", "eia", "iao", "oie", "uau", "uee", "uoi", "uea", "uia", "uio", "ooa", "ooo", "euo", "oue", "aai", "eoe", "eoa", "aea", "aue", "uae", "aou", "uoe", "ioo", "iia", "oae", "eoo", "uoo", "ouo", "aui", "iai", "aiu", "oii", "iii", "iuo", "oeo", "aaa", "aio", "iau", "uao", "iei", "oee", "eeu", "ueo", "iua", "aua", "eio", "eai", "oio", "eii", "oeu", "oui", "uiu", "iea", "eui"]);
            config.Comment = "";
            config.Owners.AddRange(["#", ":", ";", "'", "$"]);
            config.Readers.AddRange(["g2g", "l8r", "b2b", "b2c", "y2k", "h2o", "w3c"]);
            config.Writers.AddRange(["?", "!", "]"]);
            config.Editors.AddRange(["¿", "¡", "/", "\\", "#"]);
            config.Groups.AddRange(["gE", "H4"]);
            config.Notes.AddRange(["|", "\\", "*", "-", "—"]);
            config.Sources.AddRange(["| ", ": ", "w "]);
            config.Targets.AddRange(["|", "/", "\\", "\"", ";", ":"]);
            return config;
        }

        public static string GetDefaultTessdataPath()
        {
            // Tesseract model files are looked up in the shared cache directory.
            return TessdataCacheManager.Shared.CacheDirectoryPath;
        }

        private static string CollapseWhitespace(string s)
        {
            // Drops leading and trailing whitespace and turns every inner run of whitespace into
            // one space, so "  a \n b  " becomes "a b".
            var sb = new StringBuilder(s.Length);
            bool pendingSpace = false;
            foreach (var c in s)
            {
                if (char.IsWhiteSpace(c))
                {
                    if (sb.Length > 0)
                    {
                        pendingSpace = true;
                    }
                }
                else
                {
                    if (pendingSpace)
                    {
                        sb.Append(' ');
                        pendingSpace = false;
                    }
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static (int Start, int End)[] RangesForScript(ScriptIdentifier script)
        {
            // Code point ranges whose letters count as belonging to each script. A script not
            // listed gets an empty array, which TextContainsScript treats as a match.
            return script switch
            {
                ScriptIdentifier.Latin or ScriptIdentifier.Vietnamese or ScriptIdentifier.Fraktur =>
                    new[] { (0x41, 0x5A), (0x61, 0x7A), (0xC0, 0x2FF), (0x1E00, 0x1EFF) },
                ScriptIdentifier.TraditionalChinese or ScriptIdentifier.SimplifiedChinese or ScriptIdentifier.GeneralChinese =>
                    new[] { (0x3400, 0x4DBF), (0x4E00, 0x9FFF), (0xF900, 0xFAFF), (0x20000, 0x2A6DF) },
                ScriptIdentifier.Japanese or ScriptIdentifier.JapaneseLanguage =>
                    new[] { (0x3040, 0x309F), (0x30A0, 0x30FF), (0x31F0, 0x31FF), (0xFF66, 0xFF9D), (0x3400, 0x4DBF), (0x4E00, 0x9FFF) },
                ScriptIdentifier.Hangul => new[] { (0x1100, 0x11FF), (0x3130, 0x318F), (0xAC00, 0xD7AF) },
                ScriptIdentifier.Cyrillic => new[] { (0x400, 0x52F), (0x2DE0, 0x2DFF), (0xA640, 0xA69F) },
                ScriptIdentifier.Greek => new[] { (0x370, 0x3FF), (0x1F00, 0x1FFF) },
                ScriptIdentifier.Arabic => new[] { (0x600, 0x6FF), (0x750, 0x77F), (0x8A0, 0x8FF), (0xFB50, 0xFDFF), (0xFE70, 0xFEFF) },
                ScriptIdentifier.Hebrew => new[] { (0x590, 0x5FF), (0xFB1D, 0xFB4F) },
                ScriptIdentifier.Syriac => new[] { (0x700, 0x74F) },
                ScriptIdentifier.Thaana => new[] { (0x780, 0x7BF) },
                ScriptIdentifier.Devanagari => new[] { (0x900, 0x97F), (0xA8E0, 0xA8FF) },
                ScriptIdentifier.Bengali => new[] { (0x980, 0x9FF) },
                ScriptIdentifier.Gurmukhi => new[] { (0xA00, 0xA7F) },
                ScriptIdentifier.Gujarati => new[] { (0xA80, 0xAFF) },
                ScriptIdentifier.Oriya => new[] { (0xB00, 0xB7F) },
                ScriptIdentifier.Tamil => new[] { (0xB80, 0xBFF) },
                ScriptIdentifier.Telugu => new[] { (0xC00, 0xC7F) },
                ScriptIdentifier.Kannada => new[] { (0xC80, 0xCFF) },
                ScriptIdentifier.Malayalam => new[] { (0xD00, 0xD7F) },
                ScriptIdentifier.Sinhala => new[] { (0xD80, 0xDFF) },
                ScriptIdentifier.Thai => new[] { (0xE00, 0xE7F) },
                ScriptIdentifier.Lao => new[] { (0xE80, 0xEFF) },
                ScriptIdentifier.Tibetan => new[] { (0xF00, 0xFFF) },
                ScriptIdentifier.Myanmar => new[] { (0x1000, 0x109F), (0xA9E0, 0xA9FF), (0xAA60, 0xAA7F) },
                ScriptIdentifier.Georgian => new[] { (0x10A0, 0x10FF), (0x1C90, 0x1CBF), (0x2D00, 0x2D2F) },
                ScriptIdentifier.Ethiopic => new[] { (0x1200, 0x139F), (0x2D80, 0x2DDF) },
                ScriptIdentifier.CanadianAboriginal => new[] { (0x1400, 0x167F), (0x18B0, 0x18FF) },
                ScriptIdentifier.Cherokee => new[] { (0x13A0, 0x13FF), (0xAB70, 0xABBF) },
                ScriptIdentifier.Khmer => new[] { (0x1780, 0x17FF), (0x19E0, 0x19FF) },
                ScriptIdentifier.Armenian => new[] { (0x530, 0x58F), (0xFB13, 0xFB17) },
                _ => Array.Empty<(int, int)>(),
            };
        }

        /// <summary>
        /// True when the text has a letter in the ranges of any script in CjkScripts.
        /// </summary>
        private static bool ContainsCjk(string text) => CjkScripts.Any(s => TextContainsScript(text, s));

        private static bool TextContainsScript(string text, ScriptIdentifier script)
        {
            // Enumerates runes rather than chars, so code points above U+FFFF, such as those in
            // the last Chinese range, are compared whole. Runes that are not letters are skipped,
            // so digits and punctuation never count toward a script.
            var ranges = RangesForScript(script);
            if (ranges.Length == 0)
            {
                return true;
            }

            foreach (var rune in text.EnumerateRunes())
            {
                if (!Rune.IsLetter(rune))
                {
                    continue;
                }
                foreach (var (start, end) in ranges)
                {
                    if (rune.Value >= start && rune.Value <= end)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Layout-tolerant equality for callers that need neither the agreed text nor the tier.
        /// </summary>
        internal static bool TextsMatchIgnoringLayout(string? a, string? b) => TextsAgree(a, b, out _, out _);

        /// <summary>Equality that tolerates layout differences: exact, then trimmed, then
        /// whitespace-collapsed.</summary>
        /// <param name="agreed">The matched text, or the empty string on failure.</param>
        /// <param name="tier">"exact" | "trimmed" | "whitespace-collapsed" | "none".</param>
        private static bool TextsAgree(string? a, string? b, out string agreed, out string tier)
        {
            agreed = string.Empty;
            tier = "none";
            if (a is null || b is null) return false;
            // Examples: "Hello\n" and "Hello" agree at the trimmed tier, with "Hello" as the
            // agreed text. "Hello  world" and "Hello world" agree at the whitespace-collapsed
            // tier, with "Hello world". A null never agrees with anything, not even another null.
            if (a == b) { agreed = a; tier = "exact"; return true; }
            if (a.Trim() == b.Trim()) { agreed = a.Trim(); tier = "trimmed"; return true; }
            var ca = CollapseWhitespace(a);
            var cb = CollapseWhitespace(b);
            if (ca.Length > 0 && ca == cb) { agreed = ca; tier = "whitespace-collapsed"; return true; }
            return false;
        }

        /// <summary>
        /// The text the local recognizers agree on, the empty string when they agree the capture
        /// is empty, or null when no agreement can be reached.
        /// </summary>
        public static string? BestLocalOcrText(IReadOnlyList<Layout> locals, IReadOnlyList<Layout>? latinCrossCheck = null)
        {
            // Having no results gives null, the same answer as no agreement.
            if (locals is null || locals.Count == 0) return null;

            // Title, the whitespace-stripped text of Japanese and Chinese runs, wins over Name
            // when it is not empty. Either one is trimmed.
            static string EffectiveText(Layout r) => !string.IsNullOrEmpty(r.Title) ? r.Title.Trim() : r.Name.Trim();

            // Windows OCR text counts only when its result is not blank and does not start with
            // OCR Error.
            string? winOCR = null;
            var windowsOcr = locals.FirstOrDefault(r => r.Orientation == OcrModelType.WindowsOcr);
            if (windowsOcr != null && !windowsOcr.Visible && !windowsOcr.Name.StartsWith("OCR Error", StringComparison.OrdinalIgnoreCase))
            {
                winOCR = windowsOcr.Name.Trim();
            }

            // ---- Chinese models ----------------------------------------------
            if (locals.Any(r => r.Categories.Contains(ScriptIdentifier.SimplifiedChinese) || r.Categories.Contains(ScriptIdentifier.TraditionalChinese)))
            {
                // Entered when any result carries a Simplified or Traditional script. The branch
                // keeps the last result of each script and model type that is not flagged. It then
                // tries, in order, an exact Windows OCR match, a timeout veto, and agreement of
                // the Fast and Normal readings within each script.
                Layout? simplifiedFast = null;
                Layout? simplifiedNormal = null;
                Layout? traditionalFast = null;
                Layout? traditionalNormal = null;
                foreach (var r in locals)
                {
                    if (r.Flagged) continue;
                    if (r.Orientation == OcrModelType.TesseractFast && r.Categories.Contains(ScriptIdentifier.SimplifiedChinese)) simplifiedFast = r;
                    if (r.Orientation == OcrModelType.TesseractNormal && r.Categories.Contains(ScriptIdentifier.SimplifiedChinese)) simplifiedNormal = r;
                    if (r.Orientation == OcrModelType.TesseractFast && r.Categories.Contains(ScriptIdentifier.TraditionalChinese)) traditionalFast = r;
                    if (r.Orientation == OcrModelType.TesseractNormal && r.Categories.Contains(ScriptIdentifier.TraditionalChinese)) traditionalNormal = r;
                }

                // Any flagged Tesseract result rejects the Chinese branch unless Windows OCR has
                // already matched one of the readings.
                var anyTimedOut = locals.Any(r => r.Flagged && r.Orientation != OcrModelType.WindowsOcr);
                var sFast = simplifiedFast != null ? EffectiveText(simplifiedFast) : "";
                var sNormal = simplifiedNormal != null ? EffectiveText(simplifiedNormal) : "";
                var tFast = traditionalFast != null ? EffectiveText(traditionalFast) : "";
                var tNormal = traditionalNormal != null ? EffectiveText(traditionalNormal) : "";

                // The comparisons here are exact after trimming, with no tolerance for whitespace.
                // The first match in the fixed order Simplified Fast, Simplified Normal,
                // Traditional Fast, Traditional Normal wins.
                if (!string.IsNullOrEmpty(winOCR))
                {
                    if (simplifiedFast != null && winOCR == sFast) return ResolveText(sFast, "WindowsOCR == SimplifiedFast");
                    if (simplifiedNormal != null && winOCR == sNormal) return ResolveText(sNormal, "WindowsOCR == SimplifiedNormal");
                    if (traditionalFast != null && winOCR == tFast) return ResolveText(tFast, "WindowsOCR == TraditionalFast");
                    if (traditionalNormal != null && winOCR == tNormal) return ResolveText(tNormal, "WindowsOCR == TraditionalNormal");
                }

                if (anyTimedOut)
                {
                    return ResolveText(null, "a Chinese model timed out with no WindowsOCR confirmation");
                }

                // A pair agrees when its Fast and Normal texts are equal and a Normal result
                // exists. A missing Fast result counts as "", so it agrees only with a blank
                // Normal reading.
                var simplifiedAgreed = sFast == sNormal && simplifiedNormal != null;
                var traditionalAgreed = tFast == tNormal && traditionalNormal != null;

                if (simplifiedAgreed && !traditionalAgreed)
                {
                    return ResolveText(sFast, "Simplified pair agreed, Traditional did not");
                }
                if (traditionalAgreed && !simplifiedAgreed)
                {
                    return ResolveText(tFast, "Traditional pair agreed, Simplified did not");
                }
                if (simplifiedAgreed && traditionalAgreed)
                {
                    // When both pairs agree, the user's most recent Chinese script decides, and
                    // any value other than Simplified picks the Traditional text.
                    var mostRecent = PreferencesManager.Shared.MostRecentChineseScript;
                    return ResolveText(mostRecent == ScriptIdentifier.SimplifiedChinese ? sFast : tFast, $"both pairs agreed, broken by MostRecentChineseScript={mostRecent}");
                }
                return ResolveText(null, "neither Chinese pair agreed");
            }

            // ---- Other models --------------------------------------------------
            string? fast = null;
            // One pass collects the last RapidOCR, RapidOCR-CJK, Tesseract Fast and Tesseract
            // Normal texts, together with their blank, timeout and trigger flags. A blank RapidOCR
            // result becomes "" and sets its Empty flag, while a timed-out Tesseract result leaves
            // its text null.
            string? normal = null;
            string? rapid = null;
            string? rapidCjk = null;
            // Stays true unless some Tesseract result that is not flagged has non-blank text, so
            // it is also true when no Tesseract result is present.
            bool tesseractEmpty = true;
            bool rapidEmpty = true;
            bool rapidCjkEmpty = true;
            bool fastTimedOut = false;
            bool normalTimedOut = false;
            bool fastHasTriggers = false;
            bool normalHasTriggers = false;

            foreach (var r in locals)
            {
                if (r.Orientation == OcrModelType.RapidOcr)
                {
                    rapid = r.Visible ? "" : EffectiveText(r);
                    rapidEmpty = r.Visible;
                }
                else if (r.Orientation == OcrModelType.RapidOcrCjk)
                {
                    rapidCjk = r.Visible ? "" : EffectiveText(r);
                    rapidCjkEmpty = r.Visible;
                }
                else
                {
                    if (r.Orientation == OcrModelType.TesseractFast)
                    {
                        if (r.Flagged)
                        {
                            fastTimedOut = true;
                            continue;
                        }
                        if (!r.Visible) tesseractEmpty = false;
                        if (r.Statuses.Count > 0) fastHasTriggers = true;
                        fast = EffectiveText(r);
                    }
                    if (r.Orientation == OcrModelType.TesseractNormal)
                    {
                        if (r.Flagged)
                        {
                            normalTimedOut = true;
                        }
                        else
                        {
                            if (!r.Visible) tesseractEmpty = false;
                            if (r.Statuses.Count > 0) normalHasTriggers = true;
                            normal = EffectiveText(r);
                        }
                    }
                }
            }

            // Non-Latin mode applies when any Tesseract result carries a script other than Latin
            // or Unknown. modelScripts then lists the distinct scripts of all Tesseract results,
            // Latin included.
            var nonLatinModels = locals.Any(r =>
                (r.Orientation == OcrModelType.TesseractFast || r.Orientation == OcrModelType.TesseractNormal)
                && r.Categories.Any(s => s != ScriptIdentifier.Latin && s != ScriptIdentifier.Unknown));
            var modelScripts = nonLatinModels
                ? locals
                    .Where(r => r.Orientation == OcrModelType.TesseractFast || r.Orientation == OcrModelType.TesseractNormal)
                    .SelectMany(r => r.Categories)
                    .Where(s => s != ScriptIdentifier.Unknown)
                    .Distinct()
                    .ToList()
                : new List<ScriptIdentifier>();
            var cjkModels = modelScripts.Any(s => CjkScripts.Contains(s));

            string agreed;
            string tier;

            // When CJK models are present, a RapidOCR-CJK reading that agrees with a Tesseract
            // reading and contains CJK text is accepted first, before any trigger veto.
            if (cjkModels && !rapidCjkEmpty && !string.IsNullOrEmpty(rapidCjk))
            {
                if ((TextsAgree(rapidCjk, fast, out agreed, out tier) && ContainsCjk(agreed))
                    || (TextsAgree(rapidCjk, normal, out agreed, out tier) && ContainsCjk(agreed)))
                {
                    return agreed;
                }
            }

            // Triggers on a Tesseract reading in non-Latin mode end the search before any RapidOCR
            // or Windows OCR comparison.
            if (nonLatinModels && (fastHasTriggers || normalHasTriggers))
            {
                return null;
            }

            // RapidOCR confirms the first of Fast, Normal or Windows OCR that it agrees with, in
            // that order, even if that Tesseract reading had triggers.
            if (!rapidEmpty && !string.IsNullOrEmpty(rapid))
            {
                if (TextsAgree(rapid, fast, out agreed, out tier)) return ResolveText(agreed, "RapidOCR == TesseractFast [" + tier + "]");
                if (TextsAgree(rapid, normal, out agreed, out tier)) return ResolveText(agreed, "RapidOCR == TesseractNormal [" + tier + "]");
                if (TextsAgree(rapid, winOCR, out agreed, out tier)) return ResolveText(agreed, "RapidOCR == WindowsOCR [" + tier + "]");
            }

            // RapidOCR-CJK is compared this way only when no CJK model ran; with CJK models, its
            // only chance was the check above.
            if (!rapidCjkEmpty && !string.IsNullOrEmpty(rapidCjk) && !cjkModels)
            {
                if (TextsAgree(rapidCjk, fast, out agreed, out tier)) return ResolveText(agreed, "RapidOCR-CJK == TesseractFast [" + tier + "]");
                if (TextsAgree(rapidCjk, normal, out agreed, out tier)) return ResolveText(agreed, "RapidOCR-CJK == TesseractNormal [" + tier + "]");
                if (TextsAgree(rapidCjk, winOCR, out agreed, out tier)) return ResolveText(agreed, "RapidOCR-CJK == WindowsOCR [" + tier + "]");
            }

            // Windows OCR may confirm a Tesseract reading unless both Windows OCR and Tesseract
            // raised triggers.
            var windowsHasTriggers = windowsOcr != null && windowsOcr.Statuses.Count > 0;
            if (!string.IsNullOrEmpty(winOCR) && (!windowsHasTriggers || !(fastHasTriggers || normalHasTriggers)))
            {
                if (TextsAgree(winOCR, fast, out agreed, out tier)) return ResolveText(agreed, "WindowsOCR == TesseractFast [" + tier + "]");
                if (TextsAgree(winOCR, normal, out agreed, out tier)) return ResolveText(agreed, "WindowsOCR == TesseractNormal [" + tier + "]");
            }

            // There is no confirming reader and Tesseract raised triggers, so there is no
            // agreement.
            if (fastHasTriggers || normalHasTriggers)
            {
                return null;
            }

            // Blank Tesseract output while another reader saw text is a disagreement, not an empty
            // capture. Only when no other reader saw text and both Tesseract results are present
            // does the capture count as empty and return "".
            if (tesseractEmpty && !rapidEmpty)
            {
                return ResolveText(null, "Tesseract empty but RapidOCR read " + QuoteForLog(rapid));
            }
            if (tesseractEmpty && !rapidCjkEmpty)
            {
                return ResolveText(null, "Tesseract empty but RapidOCR-CJK read " + QuoteForLog(rapidCjk));
            }
            if (tesseractEmpty && !string.IsNullOrEmpty(winOCR))
            {
                return ResolveText(null, "Tesseract empty but WindowsOCR read " + QuoteForLog(winOCR));
            }
            if (tesseractEmpty && fast != null && normal != null)
            {
                return "";
            }

            // Past this point, a timeout or a missing Tesseract result leaves nothing to compare,
            // so the answer is null.
            if (fastTimedOut || normalTimedOut)
            {
                return null;
            }
            if (fast == null || normal == null)
            {
                return null;
            }

            // The last resort: Fast and Normal must agree with each other at one of the tiers of
            // TextsAgree.
            if (!TextsAgree(fast, normal, out var agreedTesseract, out var tesseractTier))
            {
                return ResolveText(null, "TesseractFast " + QuoteForLog(fast) + " != TesseractNormal " + QuoteForLog(normal));
            }

            // In non-Latin mode an agreed text must also contain a letter of a model script. Its
            // lookalike-folded form must differ from every Latin cross-check reading, and it must
            // not look like misread Latin.
            if (nonLatinModels)
            {
                // The agreed text must actually be written in one of the models' scripts.
                if (modelScripts.Count > 0 && !modelScripts.Any(s => TextContainsScript(agreedTesseract, s)))
                {
                    return null;
                }

                // A non-Latin reading that folds onto a Latin reading is Latin text misread.
                var folded = FoldLookalikesToLatin(agreedTesseract);
                // Example: a Cyrillic reading "РОСТ" folds to "POCT". If a Latin cross-check
                // result read "POCT", the Cyrillic reading is rejected.
                if (latinCrossCheck != null)
                {
                    foreach (var check in latinCrossCheck)
                    {
                        var latinText = check.Name;
                        if (!string.IsNullOrWhiteSpace(latinText) && TextsAgree(folded, latinText, out _, out _))
                        {
                            return null;
                        }
                    }
                }

                if (LooksLikeMisreadLatin(agreedTesseract))
                {
                    return null;
                }
            }

            return ResolveText(agreedTesseract, "TesseractFast == TesseractNormal [" + tesseractTier + "]");
        }

        /// <summary>
        /// Replaces each character found in CyrillicToLatinLookalike and keeps every other
        /// character, so "Нет" becomes "Het".
        /// </summary>
        internal static string FoldLookalikesToLatin(string text)
        {
            var sb = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                sb.Append(CyrillicToLatinLookalike.TryGetValue(c, out var latin) ? latin : c);
            }
            return sb.ToString();
        }

        internal static bool LooksLikeMisreadLatin(string text) => LooksLikeMisreadLatin(text, out _, out _);

        /// <summary>True when a text of at least two letters folds cleanly to ASCII through
        /// <see cref="CyrillicToLatinLookalike"/> and contains a letter from
        /// <see cref="NonRussianCyrillic"/>.</summary>
        internal static bool LooksLikeMisreadLatin(string text, out bool foldsToAscii, out bool hasNonRussianLetter)
        {
            // Examples: "Јоb" contains the non-Russian "Ј" and every letter folds or is ASCII, so
            // it is reported. "Нет" folds fully but holds only Russian letters, and "єх" has no
            // fold for "є", so neither of them is reported.
            foldsToAscii = false;
            hasNonRussianLetter = false;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            // Only letters are considered, so digits and punctuation neither help nor block the
            // fold. A text with fewer than two letters is never treated as misread.
            var letters = text.Where(char.IsLetter).ToList();
            if (letters.Count < 2)
            {
                return false;
            }

            hasNonRussianLetter = letters.Any(NonRussianCyrillic.Contains);
            foldsToAscii = letters.All(c => c < 128 || CyrillicToLatinLookalike.ContainsKey(c));
            return hasNonRussianLetter && foldsToAscii;
        }

        /// <summary>Cyrillic letters that look like a Latin letter, mapped to that letter.</summary>
        private static readonly Dictionary<char, char> CyrillicToLatinLookalike = new()
        {
            ['А'] = 'A', ['В'] = 'B', ['Е'] = 'E', ['К'] = 'K', ['М'] = 'M', ['Н'] = 'H', ['О'] = 'O', ['Р'] = 'P',
            ['С'] = 'C', ['Т'] = 'T', ['У'] = 'Y', ['Х'] = 'X', ['Ѕ'] = 'S', ['І'] = 'I', ['Ї'] = 'I', ['Ј'] = 'J',
            ['Ғ'] = 'F', ['Һ'] = 'H', ['Ө'] = 'O', ['Г'] = 'L', ['П'] = 'N',
            ['а'] = 'a', ['е'] = 'e', ['к'] = 'k', ['м'] = 'm', ['о'] = 'o', ['р'] = 'p', ['с'] = 'c', ['т'] = 't',
            ['у'] = 'y', ['х'] = 'x', ['ѕ'] = 's', ['і'] = 'i', ['ї'] = 'i', ['ј'] = 'j', ['һ'] = 'h', ['ғ'] = 'f',
            ['г'] = 'r', ['п'] = 'n', ['и'] = 'u', ['џ'] = 'u', ['д'] = 'q', ['ѓ'] = 'f', ['ќ'] = 'k', ['ў'] = 'y',
            ['ь'] = 'b', ['Ь'] = 'b', ['Ъ'] = 'b',
        };

        /// <summary>Cyrillic letters that are not part of the Russian alphabet.</summary>
        private static readonly HashSet<char> NonRussianCyrillic = new()
        {
            'і', 'ї', 'ѕ', 'һ', 'џ', 'ѓ', 'ќ', 'ў', 'ј', 'є', 'ә',
            'І', 'Ї', 'Ѕ', 'Һ', 'Џ', 'Ѓ', 'Ќ', 'Ў', 'Ј', 'Є', 'Ә',
        };

        /// <summary>
        /// Formats a text for a log message. Null and empty texts get their own markers, longer
        /// texts are cut to 60 characters plus an ellipsis, and newlines are escaped after the cut.
        /// </summary>
        internal static string QuoteForLog(string? t)
        {
            if (t == null)
            {
                return "null";
            }
            if (t.Length == 0)
            {
                return "(empty)";
            }
            return "\"" + (t.Length <= 60 ? t : t[..60] + "…").Replace("\n", "\\n") + "\"";
        }

        internal static string? ResolveText(string? text, string rule)
        {
            return text;
        }

        /// <summary>
        /// Repeated calls return at once. The first call marks the processor retired. If Tesseract
        /// runs are in progress, the last of them frees the engines from its finally block;
        /// otherwise the engines are freed here.
        /// </summary>
        public void Dispose()
        {
            // Refuse new runs first, then let in-flight work finish.
            lock (_disposeGate)
            {
                if (_disposeRequested) return;
                _disposeRequested = true;
                if (_activeTesseractRuns > 0) return;
            }
            DisposeEngines();
        }

        /// <summary>
        /// Each engine is disposed inside its own try, so one failure does not stop the others. The
        /// model list is not cleared, so ModelCount still counts the freed engines.
        /// </summary>
        private void DisposeEngines()
        {
            foreach (var model in _tesseractModels)
            {
                var engine = model.Engine;
                try
                {
                    (engine as IDisposable)?.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
