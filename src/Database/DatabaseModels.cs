/*
 * Stores and queries text analyses in a local SQLite file under the user's local application-data
 * folder. The constructor creates or upgrades the schema, and each later method opens its own
 * short-lived connection from the shared connection string, so instances hold no open connection
 * between calls. New rows come from SaveAnalysisAsync or from InsertRecoveryAnalysis, and both
 * pass language identifiers through LanguageNormalization before writing. The static AnalysisSaved
 * event fires after each successful SaveAnalysisAsync, whichever instance made the call. The
 * static helpers compute the word count, search text, learning time and nanosecond timestamps that
 * callers pass into the save methods.
 */
using Messages;
using App.Messages;

namespace Syviria.Database;

public class AnalysisDatabase
{
    /// <summary>
    /// Built once from the database path and reused by every method, each of which opens and
    /// disposes its own connection.
    /// </summary>
    private readonly string _connectionString;
    private readonly string _databasePath;
    
    public const double LearningTimeSecondsPerWord = 2.0;
    
    /// <summary>
    /// Static, so subscribers hear about saves made through any instance; it is raised only by
    /// SaveAnalysisAsync and not by recovery inserts.
    /// </summary>
    public static event EventHandler? AnalysisSaved;
    
    /// <summary>
    /// Multiplies by two seconds per word and truncates toward zero, so 7 words gives 14 seconds.
    /// </summary>
    public static int LearningTimeSeconds(int wordsAnalyzed)
    {
        return (int)(wordsAnalyzed * LearningTimeSecondsPerWord);
    }
    
    /// <summary>
    /// Creating the folder first makes sure SQLite can create the file on first run;
    /// CreateDirectory does nothing if the folder already exists.
    /// </summary>
    public static string GetDatabasePath()
    {
        string syviriaDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Syviria");
        
        Directory.CreateDirectory(syviriaDir);
        
        return Path.Combine(syviriaDir, "syviria.db");
    }
    
    public AnalysisDatabase()
    {
        _databasePath = GetDatabasePath();
        _connectionString = $"Data Source={_databasePath}";
        
        // Runs the schema setup synchronously, so constructing an instance blocks on disk I/O and
        // throws if setup fails.
        InitializeDatabase();
    }
    
    private void InitializeDatabase()
    {
        try
        {
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
            connection.Open();
            
            // WAL mode is stored in the database file itself and lets readers run while another
            // connection writes.
            var pragmaCommand = connection.CreateCommand();
            pragmaCommand.CommandText = "PRAGMA journal_mode=WAL";
            pragmaCommand.ExecuteNonQuery();
            
            // IF NOT EXISTS keeps this idempotent, so it runs on every start-up without touching
            // existing data.
            var createTableCommand = connection.CreateCommand();
            createTableCommand.CommandText = @"
                    CREATE TABLE IF NOT EXISTS analyses (
                        id INTEGER PRIMARY KEY AUTOINCREMENT,
                        rid TEXT,
                        text TEXT NOT NULL,
                        analysis TEXT NOT NULL,
                        timestamp INTEGER NOT NULL,
                        language TEXT NOT NULL,
                        search_text TEXT NOT NULL,
                        words_analyzed INTEGER NOT NULL,
                        learning_time_seconds INTEGER NOT NULL,
                        detected_language_identifier INTEGER NOT NULL,
                        source_language_identifier INTEGER NOT NULL DEFAULT 0,
                        response_language_identifier INTEGER NOT NULL DEFAULT 0,
                        is_unknown_language INTEGER NOT NULL DEFAULT 0,
                        script_identifier INTEGER NOT NULL DEFAULT 0,
                        last_used_timestamp_nanos INTEGER NOT NULL DEFAULT 0,
                        uid TEXT NOT NULL DEFAULT '',
                        app_language INTEGER NOT NULL DEFAULT 0
                    )";
            createTableCommand.ExecuteNonQuery();
            
            var hashTextCommand = connection.CreateCommand();
            hashTextCommand.CommandText = @"
                    CREATE TABLE IF NOT EXISTS hash_texts (
                        id INTEGER PRIMARY KEY AUTOINCREMENT,
                        hash TEXT NOT NULL,
                        text TEXT NOT NULL,
                        timestamp INTEGER NOT NULL
                    )";
            hashTextCommand.ExecuteNonQuery();
            
            // The partial unique index makes each non-empty rid unique but lets any number of rows
            // share an empty rid, which is the default both save paths use when no rid is given.
            var indexCommand = connection.CreateCommand();
            indexCommand.CommandText = "CREATE UNIQUE INDEX IF NOT EXISTS idx_analyses_rid ON analyses(rid) WHERE rid != ''";
            indexCommand.ExecuteNonQuery();

            // Rows whose detected or source identifier is in LanguageNormalization.SqlVariantList
            // are rewritten in place on every start-up, using the SQL expression built by
            // LanguageNormalization.SqlNormalize.
            var normalizeCommand = connection.CreateCommand();
            normalizeCommand.CommandText = $@"
                    UPDATE analyses
                       SET detected_language_identifier = {LanguageNormalization.SqlNormalize("detected_language_identifier")},
                           source_language_identifier   = {LanguageNormalization.SqlNormalize("source_language_identifier")}
                     WHERE detected_language_identifier IN ({LanguageNormalization.SqlVariantList})
                        OR source_language_identifier   IN ({LanguageNormalization.SqlVariantList})";
            normalizeCommand.ExecuteNonQuery();
        }
        catch (Exception)
        {
            throw;
        }
    }
    
    /// <summary>
    /// Inserts one row and returns its rowid. If a non-empty rid is already present, the unique
    /// index makes the insert throw; the exception propagates and the event is not raised.
    /// </summary>
    public async Task<long> SaveAnalysisAsync(string text, string analysis, long timestampNanos, string language, string searchText, int wordsAnalyzed, int learningTimeSeconds, int detectedLanguageIdentifier, string rid = "", int sourceLanguageIdentifier = 0, int responseLanguageIdentifier = 0, bool isUnknownLanguage = false, int scriptIdentifier = 0, string uid = "", int appLanguage = 0)
    {
        using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
        await connection.OpenAsync();
        
        var command = connection.CreateCommand();
        // The trailing SELECT last_insert_rowid() runs on the same connection right after the
        // INSERT, so ExecuteScalar returns the new row's id.
        command.CommandText = @"
                INSERT INTO analyses
                (rid, text, analysis, timestamp, language, search_text, words_analyzed, learning_time_seconds,
                 detected_language_identifier, source_language_identifier, response_language_identifier,
                 is_unknown_language, script_identifier, last_used_timestamp_nanos, uid, app_language)
                VALUES
                (@rid, @text, @analysis, @timestamp, @language, @search_text, @words_analyzed, @learning_time_seconds,
                 @detected_language_identifier, @source_language_identifier, @response_language_identifier,
                 @is_unknown_language, @script_identifier, @last_used_timestamp_nanos, @uid, @app_language);
                SELECT last_insert_rowid();";
        
        command.Parameters.AddWithValue("@rid", rid);
        command.Parameters.AddWithValue("@text", text);
        command.Parameters.AddWithValue("@analysis", analysis);
        command.Parameters.AddWithValue("@timestamp", timestampNanos);
        command.Parameters.AddWithValue("@language", language);
        command.Parameters.AddWithValue("@search_text", searchText);
        command.Parameters.AddWithValue("@words_analyzed", wordsAnalyzed);
        command.Parameters.AddWithValue("@learning_time_seconds", learningTimeSeconds);
        // Detected and source identifiers are stored after AsSourceLanguage; the response
        // identifier and app language are stored exactly as given.
        command.Parameters.AddWithValue("@detected_language_identifier", (int)LanguageNormalization.AsSourceLanguage((LanguageIdentifier)detectedLanguageIdentifier));
        command.Parameters.AddWithValue("@source_language_identifier", (int)LanguageNormalization.AsSourceLanguage((LanguageIdentifier)sourceLanguageIdentifier));
        command.Parameters.AddWithValue("@response_language_identifier", responseLanguageIdentifier);
        command.Parameters.AddWithValue("@is_unknown_language", isUnknownLanguage ? 1 : 0);
        command.Parameters.AddWithValue("@script_identifier", scriptIdentifier);
        // A new row starts with its last-used time equal to its creation timestamp.
        command.Parameters.AddWithValue("@last_used_timestamp_nanos", timestampNanos);
        command.Parameters.AddWithValue("@uid", uid);
        command.Parameters.AddWithValue("@app_language", appLanguage);
        
        var id = Convert.ToInt64(await command.ExecuteScalarAsync());
        
        AnalysisSaved?.Invoke(this, EventArgs.Empty);
        
        return id;
    }
    
    public async Task UpdateLastUsedTimestampAsync(string rid, long timestampNanos)
    {
        // An empty rid is skipped because empty rids are not unique, so the update would otherwise
        // stamp every row that has no rid.
        if (string.IsNullOrEmpty(rid)) return;

        using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
        await connection.OpenAsync();

        var command = connection.CreateCommand();
        command.CommandText = "UPDATE analyses SET last_used_timestamp_nanos = @timestamp WHERE rid = @rid";
        command.Parameters.AddWithValue("@timestamp", timestampNanos);
        command.Parameters.AddWithValue("@rid", rid);

        await command.ExecuteNonQueryAsync();
    }
    
    /// <summary>
    /// Returns 0 only for empty analysis text; any other input yields at least 1. It tries a
    /// header-based count first, then falls back to estimating from the input text.
    /// </summary>
    public static int CountWordsAnalyzed(string inputText, string analysisText)
    {
        if (string.IsNullOrEmpty(analysisText)) return 0;
        
        var lines = analysisText.Split('\n');
        var inSkippedSection = false;
        var count = 0;
        var totalHeaders = 0;

        // Lower-cased section names from the shared config; if the config or its labels are null,
        // no section counts as skipped.
        var skippedSections = ConfigManager.Shared.Config?.Labels;

        foreach (var line in lines)
        {
            var trimmed = line.Trim();
            // Only lines starting with "## " are headers. Once a header matches a configured
            // label, every later header that does not itself match adds one, because the flag is
            // never cleared.
            if (trimmed.StartsWith("## "))
            {
                totalHeaders++;
                var sectionRaw = trimmed[3..].Trim();
                var sectionName = sectionRaw.ToLowerInvariant();

                if (skippedSections != null && skippedSections.Contains(sectionName))
                {
                    inSkippedSection = true;
                }
                else if (inSkippedSection)
                {
                    // For example, headers "Summary", "Words", "A", "B" with "words" configured
                    // count A and B, which gives 2.
                    count++;
                }
            }
        }
        
        if (count > 0)
        {
            return count;
        }
        
        if (string.IsNullOrEmpty(inputText))
        {
            // With no input text the header total minus two is used, floored at 1, so 5 headers
            // gives 3 and 2 headers gives 1.
            return Math.Max(totalHeaders - 2, 1);
        }
        
        var hasChinese = false;
        var hasKorean = false;
        var hasThai = false;
        // Scans every character and sets each flag whose ranges it falls into; more than one flag
        // may end up set.
        foreach (var c in inputText)
        {
            if ((c >= 0x4E00 && c <= 0x9FFF) || (c >= 0x3040 && c <= 0x309F) || (c >= 0x30A0 && c <= 0x30FF))
                hasChinese = true;
            if ((c >= 0xAC00 && c <= 0xD7AF) || (c >= 0x1100 && c <= 0x11FF))
                hasKorean = true;
            if ((c >= 0x0E00 && c <= 0x0E7F) || (c >= 0x0E80 && c <= 0x0EFF) ||
                (c >= 0x1780 && c <= 0x17FF) || (c >= 0x1000 && c <= 0x109F) ||
                (c >= 0x0F00 && c <= 0x0FFF))
                hasThai = true;
        }
        
        // The flags are checked in this order, so text that sets the first flag uses it even if
        // the others are also set. For example, 10 headers gives 7 here and 8 in either of the
        // next two branches.
        if (hasChinese)
        {
            count = totalHeaders - 3;
        }
        else if (hasKorean)
        {
            count = totalHeaders - 2;
        }
        else if (hasThai)
        {
            count = totalHeaders - 2;
        }
        else
        {
            // Otherwise punctuation and symbols are removed and the rest is split on whitespace,
            // so "Hello, world!" gives 2 words.
            var filteredText = new string(inputText.Where(c => !char.IsPunctuation(c) && !char.IsSymbol(c)).ToArray());
            count = filteredText.Split(null as char[], StringSplitOptions.RemoveEmptyEntries).Length;
        }
        
        // The floor of 1 keeps the header branches from returning zero or negative values when
        // there are only a few headers.
        return Math.Max(count, 1);
    }
    
    /// <summary>
    /// Builds a lower-case, accent-free form for search: FormD splits accented letters into a base
    /// letter plus combining marks, the marks are dropped, and FormC recombines what is left, so
    /// "Café" becomes "cafe".
    /// </summary>
    public static string GenerateSearchText(string text)
    {
        if (string.IsNullOrEmpty(text)) return "";

        var decomposed = text.Normalize(System.Text.NormalizationForm.FormD);

        var sb = new System.Text.StringBuilder();
        foreach (var c in decomposed)
        {
            var category = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
            if (category != System.Globalization.UnicodeCategory.NonSpacingMark)
            {
                sb.Append(c);
            }
        }

        return sb.ToString().Normalize(System.Text.NormalizationForm.FormC).ToLowerInvariant();
    }
    
    /// <summary>
    /// A DateTime of Unspecified kind is treated as local time by ToUniversalTime. One tick is 100
    /// ns, so one second after the epoch is 10,000,000 ticks, or 1,000,000,000 ns.
    /// </summary>
    public static long ToEpochNanos(DateTime dateTime)
    {
        var utc = dateTime.Kind == DateTimeKind.Utc ? dateTime : dateTime.ToUniversalTime();
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return (utc - epoch).Ticks * 100;
    }

    /// <summary>
    /// Returns every non-empty rid. Any failure is swallowed and yields whatever was collected so
    /// far, possibly an empty list.
    /// </summary>
    public List<string> GetExistingRequestIds()
    {
        var ids = new List<string>();
        try
        {
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "SELECT rid FROM analyses";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                var rid = reader.GetString(0);
                if (!string.IsNullOrEmpty(rid))
                {
                    ids.Add(rid);
                }
            }
        }
        catch (Exception)
        {
        }
        return ids;
    }

    /// <summary>
    /// Returns 0 on any failure, which callers cannot tell apart from an empty table.
    /// </summary>
    public int GetLocalAnalysisCount()
{
    try
    {
        using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
        connection.Open();
        var command = connection.CreateCommand();
        command.CommandText = "SELECT COUNT(*) FROM analyses";
        return Convert.ToInt32(command.ExecuteScalar());
    }
    catch (Exception)
    {
        return 0;
    }
}

    // Source languages recorded in recent rows (both detected and explicitly selected),
    // most recent first. Excluded languages and duplicates are skipped.
    public List<LanguageIdentifier> GetRecentSourceLanguages(int rowLimit, int maxLanguages, ISet<LanguageIdentifier> excluded)
    {
        var languages = new List<LanguageIdentifier>();
        // Each candidate is normalized before the checks, so two raw variants that normalize to
        // the same language are added only once.
        void Consider(LanguageIdentifier raw)
        {
            if (languages.Count >= maxLanguages) return;
            var normalized = LanguageNormalization.AsSourceLanguage(raw);
            if (normalized == LanguageIdentifier.Unknown) return;
            if (excluded.Contains(normalized)) return;
            if (languages.Contains(normalized)) return;
            languages.Add(normalized);
        }
        try
        {
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = @"
                    SELECT detected_language_identifier, source_language_identifier
                    FROM analyses
                    ORDER BY timestamp DESC
                    LIMIT @rowLimit";
            command.Parameters.AddWithValue("@rowLimit", rowLimit);
            using var reader = command.ExecuteReader();
            // Each row offers its detected language first, then its source language; reading stops
            // early once maxLanguages distinct languages are collected.
            while (reader.Read() && languages.Count < maxLanguages)
            {
                Consider((LanguageIdentifier)reader.GetInt32(0));
                Consider((LanguageIdentifier)reader.GetInt32(1));
            }
        }
        catch (Exception)
        {
        }
        return languages;
    }

    // The writing system of the most recently analyzed non-Latin text, or Unknown if there is none.
    public ScriptIdentifier GetMostRecentNonLatinScript()
    {
        try
        {
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
            connection.Open();
            var command = connection.CreateCommand();
            // Zero is excluded along with Latin; it is the column default and the value recovery
            // inserts write.
            command.CommandText = @"
                    SELECT script_identifier FROM analyses
                    WHERE script_identifier != 0
                      AND script_identifier != @latin
                    ORDER BY timestamp DESC
                    LIMIT 1";
            command.Parameters.AddWithValue("@latin", (int)ScriptIdentifier.Latin);
            // ExecuteScalar returns null when no row matches, which falls through to Unknown.
            var result = command.ExecuteScalar();
            if (result != null && result != DBNull.Value)
            {
                return (ScriptIdentifier)Convert.ToInt32(result);
            }
        }
        catch (Exception)
        {
        }
        return ScriptIdentifier.Unknown;
    }

    /// <summary>
    /// Returns true when the row was inserted, was already present, or was skipped on purpose. It
    /// returns false on any other failure, including a payload that fails to decompress.
    /// </summary>
    public bool InsertRecoveryAnalysis(Envelope5 recovery, string uid)
    {
        // A recovery whose Category and Level are both Unknown is treated as done without writing
        // anything.
        if (recovery.Category == LanguageIdentifier.Unknown &&
            recovery.Level == LanguageIdentifier.Unknown)
        {
            return true;
        }

        try
        {
            using var decompressor = new ZstdSharp.Decompressor();
            // The payload is Zstandard-compressed UTF-8 analysis text.
            var decompressed = decompressor.Unwrap(recovery.Payload.ToByteArray());
            var analysisText = System.Text.Encoding.UTF8.GetString(decompressed.ToArray());

            // The search text covers both the original text and the analysis, joined by a newline.
            var searchText = GenerateSearchText(recovery.Key + "\n" + analysisText);
            var learningTimeSecs = LearningTimeSeconds((int)recovery.Count);
            var isUnknownLanguage = recovery.Category == LanguageIdentifier.Unknown;

            using var connection = new Microsoft.Data.Sqlite.SqliteConnection(_connectionString);
            connection.Open();

            var command = connection.CreateCommand();
            // INSERT OR IGNORE skips a row whose non-empty rid already exists instead of failing.
            command.CommandText = @"
                    INSERT OR IGNORE INTO analyses
                    (rid, text, analysis, timestamp, language, search_text, words_analyzed, learning_time_seconds,
                     detected_language_identifier, source_language_identifier, response_language_identifier,
                     is_unknown_language, script_identifier, last_used_timestamp_nanos, uid, app_language)
                    VALUES
                    (@rid, @text, @analysis, @timestamp, @language, @search_text, @words_analyzed, @learning_time_seconds,
                     @detected_language_identifier, @source_language_identifier, @response_language_identifier,
                     @is_unknown_language, @script_identifier, @last_used_timestamp_nanos, @uid, @app_language)";

            command.Parameters.AddWithValue("@rid", recovery.Tag);
            command.Parameters.AddWithValue("@text", recovery.Key);
            command.Parameters.AddWithValue("@analysis", analysisText);
            // Size supplies both the creation and last-used timestamps, just as SaveAnalysisAsync
            // uses one timestamp for both.
            command.Parameters.AddWithValue("@timestamp", recovery.Size);
            command.Parameters.AddWithValue("@language", "");
            command.Parameters.AddWithValue("@search_text", searchText);
            command.Parameters.AddWithValue("@words_analyzed", recovery.Count);
            command.Parameters.AddWithValue("@learning_time_seconds", learningTimeSecs);
            command.Parameters.AddWithValue("@detected_language_identifier", (int)LanguageNormalization.AsSourceLanguage(recovery.Category));
            command.Parameters.AddWithValue("@source_language_identifier", (int)LanguageNormalization.AsSourceLanguage(recovery.Level));
            command.Parameters.AddWithValue("@response_language_identifier", (int)recovery.State);
            command.Parameters.AddWithValue("@is_unknown_language", isUnknownLanguage ? 1 : 0);
            // Script is always 0 here, so recovered rows are never picked up by
            // GetMostRecentNonLatinScript.
            command.Parameters.AddWithValue("@script_identifier", 0);
            command.Parameters.AddWithValue("@last_used_timestamp_nanos", recovery.Size);
            command.Parameters.AddWithValue("@uid", uid);
            command.Parameters.AddWithValue("@app_language", (int)recovery.Origin);

            command.ExecuteNonQuery();
            return true;
        }
        catch (Exception ex)
        {
            // A unique-constraint error still means the row is already stored, so it is reported
            // as success.
            if (ex.Message.Contains("UNIQUE"))
            {
                return true;
            }
            return false;
        }
    }

}
