/*
 * Keeps one in-memory ProtoRecord2 of user settings as a lazily created process-wide singleton and
 * persists it to a local SQLite file as a history of full serialized snapshots. The private
 * constructor runs its steps in a fixed order: it creates the folder and table, copies rows from
 * an older database file when the new table is empty, then loads the newest row. When there are no
 * rows, it instead restores from the credential vault and writes a first row. Each typed property
 * reads one field of the live message, and its setter calls SavePreferences, which appends a row,
 * prunes old ones and raises PreferencesChanged; suspension scopes fold many saves into one. A
 * trimmed vault backup is written only when a caller asks for it and is read only during that
 * first load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Windows.Security.Credentials;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Microsoft.Data.Sqlite;
using Messages;
using App.Messages;

namespace Syviria
{
    /// <summary>
    /// Preferences stored as serialized protobuf messages, one per row, in the 'pref'
    /// table of syviria.db. Reads take the newest row; writes append one new row and
    /// delete the oldest ones, keeping 1000. A trimmed copy is kept in the Windows
    /// credential vault and restored when the database is empty.
    /// </summary>
    public class PreferencesManager
    {
        /// <summary>
        /// Created on the first read of Shared, so that read pays for all the database work the
        /// constructor does; the constructor is private, so this is the only instance.
        /// </summary>
        private static PreferencesManager? _shared;
        public static PreferencesManager Shared => _shared ??= new PreferencesManager();
        /// <summary>
        /// Returns null until Shared has been read once, so callers can check for an instance
        /// without triggering the database setup and load.
        /// </summary>
        public static PreferencesManager? SharedOrNull => _shared;

        /// <summary>
        /// Assigned only while the constructor loads or restores; after that the same instance is
        /// mutated in place, and the list getters below hand out its repeated fields directly.
        /// </summary>
        public ProtoRecord2 Preferences { get; private set; }

        /// <summary>
        /// Raised with no arguments after a save has been written. It is not raised when a save is
        /// deferred by a suspension or when the insert throws.
        /// </summary>
        public event Action? PreferencesChanged;

        private PreferencesManager()
        {
            var Clock = Stopwatch.StartNew();
            long last = 0;
            // Logs the time since the previous step and since construction began, then moves the
            // marker so the next step's time starts from here.
            void step(string name) { long now = Clock.ElapsedMilliseconds; PerfLog.Log($"{name} done (step {now - last}ms, {now}ms into Shared ctor)"); last = now; }

            // These defaults survive only when no database row is loaded and no vault backup is
            // restored; SavePreferences then writes them as the first row. A loaded row replaces
            // the whole message.
            Preferences = new ProtoRecord2();
            // Defaults for fresh installs; a restored vault backup replaces them.
            Preferences.Muted = true; // EnableFurigana
            Preferences.Starred = true; // EnablePerfectPresetsPausePlay

            string syviriaPath = System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                "Syviria");
            // The folder must exist before SQLite can create syviria.db in it; CreateDirectory
            // does nothing when the folder is already there.
            System.IO.Directory.CreateDirectory(syviriaPath);
            _databasePath = System.IO.Path.Combine(syviriaPath, "syviria.db");
            // Each method opens its own short-lived connection with this string instead of keeping
            // one open.
            _connectionString = $"Data Source={_databasePath}";

            // The table must exist before the migration counts rows and before the load selects.
            // Migration runs before the load so that copied rows are what the load sees.
            SetupDatabase();
            step("SetupDatabase (first SQLite connection — loads native lib)");

            MigrateOldPreferencesDatabase(syviriaPath);
            step("MigrateOldPreferencesDatabase");

            LoadPreferences();
            step("LoadPreferences (DB read + possible vault restore)");
        }

        private readonly string _connectionString;
        private readonly string _databasePath;
        private const int MaxStoredPreferences = 1000;
        private static int _saveCount;
        private static long _saveTotalMs;
        private int _saveSuspendDepth;
        private bool _savePendingWhileSuspended;
        private const string VaultPreferencesKey = "PreferencesBackup";

        /// <summary>
        /// Errors here are only logged, so the later steps run anyway and log their own failures
        /// against the missing table.
        /// </summary>
        private void SetupDatabase()
        {
            try
            {
                using var connection = new SqliteConnection(_connectionString);
                connection.Open();

                var command = connection.CreateCommand();
                // AUTOINCREMENT keeps ids rising and never reuses ids of deleted rows, which the
                // newest-row read and the pruning cutoff both rely on. Nothing in this class reads
                // the timestamp back.
                command.CommandText = @"
                    CREATE TABLE IF NOT EXISTS pref (
                        id INTEGER PRIMARY KEY AUTOINCREMENT,
                        proto_bytes BLOB NOT NULL,
                        timestamp INTEGER NOT NULL
                    )";
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                PerfLog.Log($"Error setting up database: {ex}");
            }
        }

        /// <summary>
        /// One-time upgrade: copies the rows of an old standalone preferences.db into
        /// syviria.db, but only while syviria.db has no preference rows yet.
        /// </summary>
        private void MigrateOldPreferencesDatabase(string syviriaPath)
        {
            try
            {
                string oldDbPath = System.IO.Path.Combine(syviriaPath, "preferences.db");
                // The old file is not deleted. The row count check below is what stops a second
                // copy; if the old file has no rows, this whole path simply repeats on every
                // launch.
                if (!System.IO.File.Exists(oldDbPath)) return;

                using var connection = new SqliteConnection(_connectionString);
                connection.Open();

                // If syviria.db already has preference rows, leave it alone.
                var countCmd = connection.CreateCommand();
                countCmd.CommandText = "SELECT COUNT(*) FROM pref";
                // Any existing row, whether written by the load's first save or by an earlier
                // migration, means the copy is skipped entirely.
                if (Convert.ToInt64(countCmd.ExecuteScalar()) > 0) return;

                using var oldConnection = new SqliteConnection($"Data Source={oldDbPath}");
                oldConnection.Open();
                var readCmd = oldConnection.CreateCommand();
                // Reading in ascending id order gives the copied rows rising new ids in the same
                // order, so the old file's newest snapshot becomes the one LoadPreferences picks.
                readCmd.CommandText = "SELECT proto_bytes, timestamp FROM pref ORDER BY id ASC";
                using var reader = readCmd.ExecuteReader();
                int n = 0;
                while (reader.Read())
                {
                    byte[] bytes = (byte[])reader["proto_bytes"];
                    // Column 1 is timestamp; it is copied unchanged, whatever unit the old file
                    // used.
                    long ts = reader.GetInt64(1);
                    // Each row goes in with its own statement and no enclosing transaction; once
                    // any row has landed, the count check stops later launches from copying again.
                    var insert = connection.CreateCommand();
                    insert.CommandText = "INSERT INTO pref (proto_bytes, timestamp) VALUES (@proto_bytes, @timestamp)";
                    insert.Parameters.AddWithValue("@proto_bytes", bytes);
                    insert.Parameters.AddWithValue("@timestamp", ts);
                    insert.ExecuteNonQuery();
                    n++;
                }
            }
            catch (Exception ex)
            {
                PerfLog.Log($"Error migrating old preferences database: {ex}");
            }
        }

        private void LoadPreferences()
        {
            try
            {
                using var connection = new SqliteConnection(_connectionString);
                connection.Open();

                var command = connection.CreateCommand();
                // The highest id is the newest snapshot because ids only grow; older rows are
                // history kept for pruning only.
                command.CommandText = "SELECT id, proto_bytes FROM pref ORDER BY id DESC LIMIT 1";
                using var reader = command.ExecuteReader();
                if (reader.Read())
                {
                    byte[] protoBytes = (byte[])reader["proto_bytes"];
                    // Parsing replaces the constructor defaults entirely. Fields absent from the
                    // blob take protobuf defaults (false, zero, empty), not the constructor's true
                    // values.
                    Preferences = ProtoRecord2.Parser.ParseFrom(protoBytes);
                    PerfLog.Log($"Loaded preferences row (id={reader.GetInt64(0)}, {protoBytes.Length} bytes)");
                }
                else
                {
                    // When there is no readable backup, this returns false and leaves the
                    // constructor defaults in place. Either way the save below writes a first row,
                    // so the next launch takes the read branch and never consults the vault again.
                    if (RestorePreferencesFromVault())
                    {
                        // After a restore, drop the separately vaulted auth token so it is
                        // fetched again instead of reusing a possibly stale one.
                        try
                        {
                            // Only the resource "Syviria" with user "AuthToken" is removed. If
                            // none is stored, Retrieve throws and the empty catch ignores it.
                            var vault = new Windows.Security.Credentials.PasswordVault();
                            var cred = vault.Retrieve("Syviria", "AuthToken");
                            vault.Remove(cred);
                        }
                        catch { }
                        finally
                        {
                            // Runs in finally so it happens whether or not a stored token was
                            // found and removed.
                            App.InvalidateAuthTokenCache();
                        }
                    }
                    SavePreferences();
                }
            }
            catch (Exception ex)
            {
                // If reading or parsing fails, Preferences keeps the constructor defaults and no
                // row is written, so the next launch tries the same path again.
                PerfLog.Log($"Error loading preferences: {ex}");
            }
        }

        /// <summary>
        /// A nesting counter, not a flag: every call must be matched by one ResumeSave, and saves
        /// stay deferred until the outermost one.
        /// </summary>
        public void SuspendSave()
        {
            _saveSuspendDepth++;
        }

        public void ResumeSave()
        {
            // The floor at zero keeps an unmatched ResumeSave from driving the counter negative,
            // which would stop later suspensions from deferring anything.
            if (_saveSuspendDepth > 0) _saveSuspendDepth--;

            // Only the outermost resume flushes, and only when some save was requested meanwhile.
            // For example, suspend, set three properties, resume: three deferred calls become one
            // row and one PreferencesChanged.
            if (_saveSuspendDepth == 0 && _savePendingWhileSuspended)
            {
                _savePendingWhileSuspended = false;
                SavePreferences();
            }
        }

        /// <summary>
        /// Intended for a using block; disposing the returned object performs the matching
        /// ResumeSave.
        /// </summary>
        public IDisposable SuspendSaveScope()
        {
            return new SaveSuspension(this);
        }

        private sealed class SaveSuspension : IDisposable
        {
            private readonly PreferencesManager _owner;
            private bool _disposed;

            public SaveSuspension(PreferencesManager owner)
            {
                _owner = owner;
                _owner.SuspendSave();
            }

            public void Dispose()
            {
                // The guard makes a second Dispose harmless; without it, a double dispose would
                // decrement twice and end an enclosing suspension early.
                if (_disposed) return;
                _disposed = true;
                _owner.ResumeSave();
            }
        }

        public void SavePreferences()
        {
            // A deferred call only records that a flush is owed; no row is written and no event
            // fires until the depth returns to zero.
            if (_saveSuspendDepth > 0)
            {
                _savePendingWhileSuspended = true;
                return;
            }

            var swTotal = Stopwatch.StartNew();
            try
            {
                using var connection = new SqliteConnection(_connectionString);
                connection.Open();

                // Every save serializes the whole message, so each row is a complete snapshot and
                // loading needs only one row.
                byte[] protoBytes = Preferences.ToByteArray();
                long timestampMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                // Milliseconds times 1,000,000 gives nanoseconds since the Unix epoch; the product
                // fits in a long while milliseconds stay below about 9.22e12.
                long timestampNs = timestampMs * 1000000;

                var command = connection.CreateCommand();
                command.CommandText = @"
                    INSERT INTO pref (proto_bytes, timestamp)
                    VALUES (@proto_bytes, @timestamp)";
                command.Parameters.AddWithValue("@proto_bytes", protoBytes);
                command.Parameters.AddWithValue("@timestamp", timestampNs);
                command.ExecuteNonQuery();

                // Pruning runs after the insert on the same connection, so the new row counts
                // toward the limit and is never the one deleted.
                PruneOldPreferences(connection);

                _saveCount++;
                _saveTotalMs += swTotal.ElapsedMilliseconds;

                // Handlers run synchronously on the caller's thread. A handler that assigns a
                // property starts another save and raises this event again.
                PreferencesChanged?.Invoke();
            }
            catch (Exception ex)
            {
                PerfLog.Log($"Error saving preferences: {ex}");
            }
        }

        /// <summary>
        /// Example: with 1001 rows, offset 999 selects the 1000th-newest id, and deleting every
        /// smaller id leaves exactly 1000. Because it uses a real id rather than arithmetic, gaps
        /// left by earlier deletes don't matter. Errors are logged and swallowed; the insert that
        /// preceded this call has already committed.
        /// </summary>
        private void PruneOldPreferences(SqliteConnection connection)
        {
            try
            {
                var countCmd = connection.CreateCommand();
                countCmd.CommandText = "SELECT COUNT(*) FROM pref";
                long count = Convert.ToInt64(countCmd.ExecuteScalar());
                // At or under the limit, nothing is queried or deleted.
                if (count > MaxStoredPreferences)
                {
                    var cutoffCmd = connection.CreateCommand();
                    cutoffCmd.CommandText = "SELECT id FROM pref ORDER BY id DESC LIMIT 1 OFFSET @offset";
                    cutoffCmd.Parameters.AddWithValue("@offset", MaxStoredPreferences - 1);
                    object? cutoffIdObj = cutoffCmd.ExecuteScalar();
                    if (cutoffIdObj != null)
                    {
                        long cutoffId = Convert.ToInt64(cutoffIdObj);
                        var deleteCmd = connection.CreateCommand();
                        deleteCmd.CommandText = "DELETE FROM pref WHERE id < @cutoff_id";
                        deleteCmd.Parameters.AddWithValue("@cutoff_id", cutoffId);
                        deleteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                PerfLog.Log($"Error pruning preferences: {ex}");
            }
        }



        /// <summary>
        /// Mutate the preferences in place, then persist once.
        /// </summary>
        public void UpdatePreferences(Action<ProtoRecord2> update)
        {
            // The callback edits the live message. If it throws, no save happens, and whatever it
            // changed before throwing stays in memory until the next save writes it.
            update(Preferences);
            SavePreferences();
        }

        /// <summary>Clear, fill, and save immediately.</summary>
        private void SetRepeatedField<T>(RepeatedField<T> field, IEnumerable<T> value)
        {
            // The value is enumerated after Clear, so passing the field itself (for example, a
            // property's own getter) would leave it empty.
            field.Clear();
            field.Add(value);
            // Saves once for the whole replacement, not once per element.
            SavePreferences();
        }

        /// <summary>
        /// Every scalar property from here on maps to one ProtoRecord2 field whose name doesn't
        /// match the property. The setter writes the field and saves immediately, even when the
        /// value is unchanged, so each assignment adds a row unless saves are suspended.
        /// </summary>
        public LanguageIdentifier AppLanguage
        {
            get => Preferences.Kind;
            set { Preferences.Kind = value; SavePreferences(); }
        }

        /// <summary>The language the onboarding flow had selected when the user finished it.</summary>
        public LanguageIdentifier LanguageSelectedInOnboarding
        {
            get => Preferences.Role;
            set { Preferences.Role = value; SavePreferences(); }
        }

        public LanguageIdentifier LastSelectedLanguageNotInDefaultList
        {
            get => Preferences.Status;
            set { Preferences.Status = value; SavePreferences(); }
        }

        public LanguageIdentifier PreferredChineseScriptLanguage
        {
            get => Preferences.Scope;
            set { Preferences.Scope = value; SavePreferences(); }
        }

        public LanguageIdentifier PreferredArabicScriptLanguage
        {
            get => Preferences.Level;
            set { Preferences.Level = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredCyrillicScriptLanguage
        {
            get => Preferences.Source;
            set { Preferences.Source = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredBengaliScriptLanguage
        {
            get => Preferences.Target;
            set { Preferences.Target = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredHebrewScriptLanguage
        {
            get => Preferences.Origin;
            set { Preferences.Origin = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredDevanagariScriptLanguage
        {
            get => Preferences.Tier;
            set { Preferences.Tier = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredKannadaScriptLanguage
        {
            get => Preferences.Format;
            set { Preferences.Format = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredEthiopicScriptLanguage
        {
            get => Preferences.Route;
            set { Preferences.Route = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredGujaratiScriptLanguage
        {
            get => Preferences.Layout;
            set { Preferences.Layout = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredCanadianAboriginalScriptLanguage
        {
            get => Preferences.Region;
            set { Preferences.Region = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredGeorgianScriptLanguage
        {
            get => Preferences.Zone;
            set { Preferences.Zone = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredMyanmarScriptLanguage
        {
            get => Preferences.Channel;
            set { Preferences.Channel = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredOriyaScriptLanguage
        {
            get => Preferences.Lane;
            set { Preferences.Lane = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredTibetanScriptLanguage
        {
            get => Preferences.Group;
            set { Preferences.Group = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredGurmukhiScriptLanguage
        {
            get => Preferences.Category;
            set { Preferences.Category = value; SavePreferences(); }
        }
        public LanguageIdentifier PreferredChineseJapaneseAmbiguousLanguage
        {
            get => Preferences.Rank;
            set { Preferences.Rank = value; SavePreferences(); }
        }

        /// <summary>
        /// Plain getters: these flags read whatever was stored, or false when nothing was.
        /// </summary>
        public bool HasUsedScreenshotApi
        {
            get => Preferences.Enabled;
            set { Preferences.Enabled = value; SavePreferences(); }
        }

        public bool HasUsedAccessibilityApi
        {
            get => Preferences.Visible;
            set { Preferences.Visible = value; SavePreferences(); }
        }

        public bool HasUsedAppleEventsApi
        {
            get => Preferences.Locked;
            set { Preferences.Locked = value; SavePreferences(); }
        }

        public bool ScreenshotApiEnabled
        {
            get => Preferences.Active;
            set { Preferences.Active = value; SavePreferences(); }
        }

        public bool AccessibilityApiEnabled
        {
            get => Preferences.Hidden;
            set { Preferences.Hidden = value; SavePreferences(); }
        }

        // Google Lens submission options read by the analysis window; no setting page sets them.
        public bool LensSubmissionTimestamps { get; }
        public bool GoogleLensForKoreanEnabled { get; }
        public bool ShowPresetInTextLens { get; }

        public bool EnableFurigana
        {
            // True on a fresh install and forced back to true by a vault restore; a loaded row
            // keeps whatever was stored.
            get => Preferences.Muted == true;
            set { Preferences.Muted = value; SavePreferences(); }
        }

        /// <summary>
        /// The languages romanization is disabled for (default: empty, so every
        /// language romanizes).
        /// </summary>
        public IList<LanguageIdentifier> RomanizationDisabledFor
        {
            // The getter returns the live field. Adding or removing through it changes memory only
            // and is persisted by the next save of any property; the setter replaces the list and
            // saves.
            get => Preferences.Extras;
            set => SetRepeatedField(Preferences.Extras, value);
        }

        /// <summary>
        /// Romanization is on unless the language appears in the list, so an empty list enables it
        /// for every language.
        /// </summary>
        public bool IsRomanizationEnabled(LanguageIdentifier language) =>
            !Preferences.Extras.Contains(language);

        /// <summary>
        /// Order-independent fingerprint of RomanizationDisabledFor: the values are
        /// sorted and folded as h = h * 31 + value, starting at 17.
        /// </summary>
        public int RomanizationDisabledFingerprint()
        {
            // Example: Extras {5, 2} sorts to [2, 5]; then h = 17*31+2 = 529, and 529*31+5 =
            // 16404. An empty list gives 17, duplicates change the result, and unchecked lets
            // large lists wrap silently instead of throwing.
            var members = new List<int>(Preferences.Extras.Count);
            foreach (LanguageIdentifier l in Preferences.Extras)
                members.Add((int)l);
            members.Sort();
            int h = 17;
            foreach (int v in members)
                h = unchecked(h * 31 + v);
            return h;
        }

        /// <summary>
        /// Saves only when the list actually changes; both early returns skip the write and the
        /// PreferencesChanged event.
        /// </summary>
        public void SetRomanizationEnabled(bool enabled, LanguageIdentifier language)
        {
            var list = Preferences.Extras;
            if (enabled)
            {
                if (!list.Contains(language)) return; // already on — no save
                // Remove every entry, so duplicates cannot leave the language disabled.
                while (list.Remove(language)) { }
            }
            else
            {
                if (list.Contains(language)) return; // already off — no save
                // Adding only when absent means this path never creates duplicates; duplicates can
                // still enter through the setter or the live list.
                list.Add(language);
            }
            SavePreferences();
        }

        public bool ConvertSimplifiedChineseToTraditional
        {
            get => Preferences.Archived == true;
            set { Preferences.Archived = value; SavePreferences(); }
        }



        public bool ConvertTraditionalChineseToSimplified
        {
            get => Preferences.Shared == true;
            set { Preferences.Shared = value; SavePreferences(); }
        }

        public bool EnablePerfectPresetsPausePlay
        {
            get => Preferences.Starred == true;
            set { Preferences.Starred = value; SavePreferences(); }
        }

        public bool HasCompletedOnboarding
        {
            get => Preferences.Deleted == true;
            set { Preferences.Deleted = value; SavePreferences(); }
        }

        public bool EnableMultilingualAnalysis
        {
            get => Preferences.Draft == true;
            set { Preferences.Draft = value; SavePreferences(); }
        }

        public bool AlwaysShowArabicLetterSplitter
        {
            get => Preferences.IsPublic == true;
            set { Preferences.IsPublic = value; SavePreferences(); }
        }

        public bool HasUsedChromeAutomation
        {
            get => Preferences.Verified;
            set { Preferences.Verified = value; SavePreferences(); }
        }

        public bool HasUsedSafariAutomation
        {
            get => Preferences.Cached;
            set { Preferences.Cached = value; SavePreferences(); }
        }

        public bool HasUsedEdgeAutomation
        {
            get => Preferences.Expired;
            set { Preferences.Expired = value; SavePreferences(); }
        }

        public bool HasUsedBraveAutomation
        {
            get => Preferences.Synced;
            set { Preferences.Synced = value; SavePreferences(); }
        }

        public bool HasUsedChromiumAutomation
        {
            get => Preferences.Paused;
            set { Preferences.Paused = value; SavePreferences(); }
        }

        public bool HasUsedVivaldiAutomation
        {
            get => Preferences.Queued;
            set { Preferences.Queued = value; SavePreferences(); }
        }

        /// <summary>
        /// Reading replaces Unknown with the default in memory without saving; the next save of any
        /// property persists it, after which it is no longer Unknown.
        /// </summary>
        public LanguageIdentifier PreferredArabicTtsDialect
        {
            get
            {
                if (Preferences.Owner == LanguageIdentifier.Unknown)
                    Preferences.Owner = LanguageIdentifier.EgyptianArabic;
                return Preferences.Owner;
            }
            set { Preferences.Owner = value; SavePreferences(); }
        }

        /// <summary>
        /// Same read-time fill as above, with Brazilian Portuguese as the default written into the
        /// message.
        /// </summary>
        public LanguageIdentifier PreferredPortugueseTtsDialect
        {
            get
            {
                if (Preferences.Editor == LanguageIdentifier.Unknown)
                    Preferences.Editor = LanguageIdentifier.BrazilianPortuguese;
                return Preferences.Editor;
            }
            set { Preferences.Editor = value; SavePreferences(); }
        }

        /// <summary>
        /// Same read-time fill, with United States English as the default.
        /// </summary>
        public LanguageIdentifier PreferredEnglishTtsDialect
        {
            get
            {
                if (Preferences.Reviewer == LanguageIdentifier.Unknown)
                    Preferences.Reviewer = LanguageIdentifier.UnitedStatesEnglish;
                return Preferences.Reviewer;
            }
            set { Preferences.Reviewer = value; SavePreferences(); }
        }

        public LanguageIdentifier PreferredMandarinTtsDialect
        {
            // Unlike the three dialect properties above, this returns the stored value unchanged,
            // Unknown included.
            get => Preferences.Approver;
            set { Preferences.Approver = value; SavePreferences(); }
        }

        /// <summary>
        /// Most recently used Chinese script; Simplified Chinese while unset.
        /// </summary>
        public ScriptIdentifier MostRecentChineseScript
        {
            // The fallback is only returned, never written back, so Severity stays Unknown in
            // storage until a value is set.
            get => Preferences.Severity != ScriptIdentifier.Unknown ? Preferences.Severity : ScriptIdentifier.SimplifiedChinese;
            set { Preferences.Severity = value; SavePreferences(); }
        }

        public int MostRecentOnboardingStep
        {
            get => Preferences.Size;
            set { Preferences.Size = value; SavePreferences(); }
        }

        public bool HasPressedCopyButton
        {
            get => Preferences.IsRequired;
            set { Preferences.IsRequired = value; SavePreferences(); }
        }

        public bool HasSeenLanguageArrowKeysHint
        {
            get => Preferences.IsLegacy;
            set { Preferences.IsLegacy = value; SavePreferences(); }
        }

        public bool HasCycledLanguageWithArrows
        {
            get => Preferences.IsRemote;
            set { Preferences.IsRemote = value; SavePreferences(); }
        }

        public bool HasEnabledPerfectPresets
        {
            get => Preferences.IsCompressed;
            set { Preferences.IsCompressed = value; SavePreferences(); }
        }

        public bool HasPressedVButton
        {
            get => Preferences.IsIndexed;
            set { Preferences.IsIndexed = value; SavePreferences(); }
        }

        public bool HasLaunchedAtLeastOnce
        {
            get => Preferences.IsImported;
            set { Preferences.IsImported = value; SavePreferences(); }
        }

        public bool HasEnabledMultilingualAnalysisInSettings
        {
            get => Preferences.IsArchivedFlag;
            set { Preferences.IsArchivedFlag = value; SavePreferences(); }
        }

        // Per-browser perfect-presets message flags: true once the explanation for that
        // browser has been shown.

        public bool HasReceivedChromePerfectPresetMessage
        {
            get => Preferences.IsTimed;
            set { Preferences.IsTimed = value; SavePreferences(); }
        }

        public bool HasReceivedSafariPerfectPresetMessage
        {
            get => Preferences.IsSilent;
            set { Preferences.IsSilent = value; SavePreferences(); }
        }

        public bool HasReceivedEdgePerfectPresetMessage
        {
            get => Preferences.IsDefault;
            set { Preferences.IsDefault = value; SavePreferences(); }
        }

        public bool HasReceivedFirefoxPerfectPresetMessage
        {
            get => Preferences.IsEditable;
            set { Preferences.IsEditable = value; SavePreferences(); }
        }

        public bool HasReceivedBravePerfectPresetMessage
        {
            get => Preferences.IsReadOnly;
            set { Preferences.IsReadOnly = value; SavePreferences(); }
        }

        public bool HasReceivedVivaldiPerfectPresetMessage
        {
            get => Preferences.IsNotified;
            set { Preferences.IsNotified = value; SavePreferences(); }
        }

        public bool HasReceivedOperaPerfectPresetMessage
        {
            get => Preferences.IsExported;
            set { Preferences.IsExported = value; SavePreferences(); }
        }

        /// <summary>
        /// Not among the fields the vault snapshot clears, so a restored backup carries it over;
        /// Country below is kept the same way.
        /// </summary>
        public string AnonymousId
        {
            get => Preferences.Title;
            set { Preferences.Title = value; SavePreferences(); }
        }

        /// <summary>
        /// Cleared by both the vault snapshot and the restore, along with the email, user list,
        /// sign-in and linking flags, and the onboarding token.
        /// </summary>
        public string MostRecentUserUuid
        {
            get => Preferences.Subtitle;
            set { Preferences.Subtitle = value; SavePreferences(); }
        }


        public string MostRecentEmail
        {
            get => Preferences.Summary;
            set { Preferences.Summary = value; SavePreferences(); }
        }

        public string OnboardingToken
        {
            get => Preferences.Path;
            set { Preferences.Path = value; SavePreferences(); }
        }

        public bool HasLinkedOnboarding
        {
            get => Preferences.IsStrict == true;
            set { Preferences.IsStrict = value; SavePreferences(); }
        }

        public bool HasSignedIn
        {
            get => Preferences.IsLocal == true;
            set { Preferences.IsLocal = value; SavePreferences(); }
        }

        public string Country
        {
            get => Preferences.Identifier;
            set { Preferences.Identifier = value; SavePreferences(); }
        }

        /// <summary>
        /// Reset to DiscoverySourceUnknown by the snapshot and the restore, together with both
        /// position counters.
        /// </summary>
        public DiscoverySource2 DiscoverySource
        {
            get => Preferences.Variant;
            set { Preferences.Variant = value; SavePreferences(); }
        }

        public int DiscoveryPosition
        {
            get => Preferences.Retries;
            set { Preferences.Retries = value; SavePreferences(); }
        }

        public int SocialMediaPosition
        {
            get => Preferences.Offset;
            set { Preferences.Offset = value; SavePreferences(); }
        }

        // Analytics-only onboarding duration and skip metrics. These do not control flow.

        public long TotalOnboardingDurationMs
        {
            get => Preferences.Created;
            set { Preferences.Created = value; SavePreferences(); }
        }

        public bool SkippedPresetVideo
        {
            get => Preferences.IsConfirmed == true;
            set { Preferences.IsConfirmed = value; SavePreferences(); }
        }

        public long SkippedPresetVideoMs
        {
            get => Preferences.Started;
            set { Preferences.Started = value; SavePreferences(); }
        }

        public long WelcomeStepDurationMs
        {
            get => Preferences.Finished;
            set { Preferences.Finished = value; SavePreferences(); }
        }

        public long LanguageSelectionStepDurationMs
        {
            get => Preferences.Expires;
            set { Preferences.Expires = value; SavePreferences(); }
        }

        public long AstStepDurationMs
        {
            get => Preferences.Modified;
            set { Preferences.Modified = value; SavePreferences(); }
        }

        public long ActStepDurationMs
        {
            get => Preferences.Timeout;
            set { Preferences.Timeout = value; SavePreferences(); }
        }

        public long PresetsStepDurationMs
        {
            get => Preferences.Deadline;
            set { Preferences.Deadline = value; SavePreferences(); }
        }

        public long DiscoveryStepDurationMs
        {
            get => Preferences.Elapsed;
            set { Preferences.Elapsed = value; SavePreferences(); }
        }

        public long FeaturesOverviewDurationMs
        {
            get => Preferences.Duration;
            set { Preferences.Duration = value; SavePreferences(); }
        }

        // Repeated proto fields. The getter hands back the live list; bulk replacements
        // use the setter (clear + fill + save in one call).

        public IList<SensorReading> LanguageStats
        {
            get => Preferences.Items;
            set => SetRepeatedField(Preferences.Items, value);
        }

        public IList<LanguageIdentifier> SelectedResponseLanguages
        {
            get => Preferences.Attachments;
            set => SetRepeatedField(Preferences.Attachments, value);
        }

        public IList<BrowserType> BrowsersWithPerfectPresetsEnabled
        {
            get => Preferences.Tags;
            set => SetRepeatedField(Preferences.Tags, value);
        }

        /// <summary>
        /// Stores preset ids as plain ints; nothing here checks them against Presets.
        /// </summary>
        public IList<int> DisabledPerfectPresetIds
        {
            get => Preferences.Counts;
            set => SetRepeatedField(Preferences.Counts, value);
        }

        public IList<LanguageIdentifier> AdditionalLatinLanguages
        {
            get => Preferences.Parts;
            set => SetRepeatedField(Preferences.Parts, value);
        }

        public IList<LanguageIdentifier> LocalePreferredLanguages
        {
            get => Preferences.Notes;
            set => SetRepeatedField(Preferences.Notes, value);
        }

        public IList<string> UserUuids
        {
            get => Preferences.Aliases;
            set => SetRepeatedField(Preferences.Aliases, value);
        }

        public IList<string> SupportedVisionLanguages
        {
            get => Preferences.Tokens;
            set => SetRepeatedField(Preferences.Tokens, value);
        }

        /// <summary>
        /// Windows.Media.Ocr language set, stored as language tag strings.
        /// </summary>
        public IList<string> SupportedWindowsOcrLanguages
        {
            get => Preferences.Comments;
            set => SetRepeatedField(Preferences.Comments, value);
        }

        public IList<LanguageIdentifier> LanguagesGuideHasStartedIn
        {
            get => Preferences.Entries;
            set => SetRepeatedField(Preferences.Entries, value);
        }

        public IList<LanguageIdentifier> LanguagesGuideHasBeenCompletedIn
        {
            get => Preferences.Revisions;
            set => SetRepeatedField(Preferences.Revisions, value);
        }

        public IList<Envelope> RecentActions
        {
            get => Preferences.Blocks;
            set => SetRepeatedField(Preferences.Blocks, value);
        }

        public IList<BrowserType> BrowsersAutomationHasBeenUsedWith
        {
            get => Preferences.Badges;
            set => SetRepeatedField(Preferences.Badges, value);
        }

        /// <summary>
        /// Cleared by both the snapshot and the restore, so presets are never recovered from the
        /// vault.
        /// </summary>
        public IList<SyncRecord> Presets
        {
            get => Preferences.Sections;
            set => SetRepeatedField(Preferences.Sections, value);
        }

        /// <summary>
        /// Writes a trimmed copy of the preferences to the Windows credential vault, which
        /// survives removal of the local database.
        /// </summary>
        public void BackupPreferencesToVault()
        {
            // Only logs on failure; the database is not touched, and callers get no signal that
            // the backup was skipped.
            try
            {
                // The snapshot is taken from the in-memory state, so it includes changes not yet
                // saved, such as those made during a suspension or through a live list.
                WriteVaultBackup(CreateVaultBackupSnapshot());
            }
            catch (Exception ex)
            {
                PerfLog.Log($"[VAULT] backup FAILED: {ex}");
            }
        }

        /// <summary>
        /// A copy of the live preferences with presets, onboarding progress, identity,
        /// sign-in, discovery and onboarding metrics reset, so a restore starts onboarding
        /// afresh.
        /// </summary>
        public ProtoRecord2 CreateVaultBackupSnapshot()
        {
            var sw = Stopwatch.StartNew();
            // Clone is a deep copy, so clearing repeated fields and resetting values below leaves
            // the live preferences untouched.
            var backup = Preferences.Clone();

            // RestorePreferencesFromVault repeats exactly this set of resets; a field reset here
            // should also be reset there, so a restored state matches what a fresh snapshot would
            // hold.
            backup.Sections.Clear();
            backup.Deleted = false;       // HasCompletedOnboarding
            backup.Size = 0;              // MostRecentOnboardingStep
            backup.Draft = false;         // EnableMultilingualAnalysis
            // Set to true rather than cleared, matching the constructor's fresh-install default;
            // IsPublic below is treated the same way.
            backup.Muted = true;          // EnableFurigana
            backup.IsPublic = true;       // AlwaysShowArabicLetterSplitter
            backup.Blocks.Clear();        // RecentActions
            backup.Kind = LanguageIdentifier.Unknown;   // AppLanguage
            backup.Role = LanguageIdentifier.Unknown;   // LanguageSelectedInOnboarding

            // Identity, sign-in, linking and discovery.
            backup.Subtitle = "";         // MostRecentUserUuid
            backup.Summary = "";          // MostRecentEmail
            backup.Aliases.Clear();       // UserUuids
            backup.IsLocal = false;       // HasSignedIn
            backup.IsStrict = false;      // HasLinkedOnboarding
            backup.Path = "";             // OnboardingToken
            backup.Variant = DiscoverySource2.DiscoverySourceUnknown;
            // Code2 has no property in this class but is cleared along with the discovery fields.
            backup.Code2 = "";
            backup.Retries = 0;           // DiscoveryPosition
            backup.Offset = 0;            // SocialMediaPosition

            // Onboarding metrics.
            backup.Created = 0;
            backup.IsConfirmed = false;
            backup.Started = 0;
            backup.Finished = 0;
            backup.Expires = 0;
            backup.Modified = 0;
            backup.Timeout = 0;
            backup.Deadline = 0;
            backup.Elapsed = 0;
            backup.Duration = 0;

            // Guide progress is dropped so the language guides start again after a restore.
            backup.Entries.Clear();       // LanguagesGuideHasStartedIn
            backup.Revisions.Clear();     // LanguagesGuideHasBeenCompletedIn
            backup.IsImported = false;    // HasLaunchedAtLeastOnce

            return backup;
        }

        public void WriteVaultBackup(ProtoRecord2 backup)
        {
            try
            {
                var sw = Stopwatch.StartNew();
                // Base64 turns the bytes into the string a credential password needs; the length
                // grows by a third, so 300 bytes become 400 characters.
                string encoded = Convert.ToBase64String(backup.ToByteArray());
                var vault = new PasswordVault();
                try
                {
                    // Removing any existing credential first means only one backup is ever stored;
                    // when there is none, Retrieve throws and the catch below ignores it.
                    var cred = vault.Retrieve("Syviria", VaultPreferencesKey);
                    vault.Remove(cred);
                }
                catch { /* no existing backup */ }
                // Stored under resource "Syviria" with VaultPreferencesKey as the user name, the
                // same pair RestorePreferencesFromVault retrieves.
                vault.Add(new PasswordCredential("Syviria", VaultPreferencesKey, encoded));
                PerfLog.Log($"WriteVaultBackup OK: encoded={encoded.Length} chars serializeWrite={sw.ElapsedMilliseconds}ms");
            }
            catch (Exception ex)
            {
                PerfLog.Log($"WriteVaultBackup FAILED: {ex}");
            }
        }

        /// <summary>
        /// Replaces the preferences with the vault backup, then resets the same fields the
        /// backup snapshot resets. Returns false when there is no readable backup.
        /// </summary>
        private bool RestorePreferencesFromVault()
        {
            try
            {
                var vault = new PasswordVault();
                var cred = vault.Retrieve("Syviria", VaultPreferencesKey);
                // Password is read only after RetrievePassword has been called on the credential.
                cred.RetrievePassword();

                // A missing credential, invalid Base64 or an unparsable message all throw into the
                // catch and return false. Because Preferences is assigned only after a successful
                // parse, the constructor defaults survive any failure.
                byte[] bytes = Convert.FromBase64String(cred.Password);
                // A successful parse replaces the constructor defaults before the resets below are
                // applied.
                Preferences = ProtoRecord2.Parser.ParseFrom(bytes);

                Preferences.Deleted = false;  // HasCompletedOnboarding
                Preferences.Size = 0;         // MostRecentOnboardingStep
                Preferences.Sections.Clear(); // Presets
                Preferences.Blocks.Clear();   // RecentActions
                Preferences.Draft = false;    // EnableMultilingualAnalysis
                Preferences.Muted = true;     // EnableFurigana
                Preferences.IsPublic = true;  // AlwaysShowArabicLetterSplitter
                Preferences.Kind = LanguageIdentifier.Unknown;
                Preferences.Role = LanguageIdentifier.Unknown;

                // Identity, sign-in, linking and discovery.
                Preferences.Subtitle = "";
                Preferences.Summary = "";
                Preferences.Aliases.Clear();
                Preferences.IsLocal = false;
                Preferences.IsStrict = false;
                Preferences.Path = "";
                Preferences.Variant = DiscoverySource2.DiscoverySourceUnknown;
                Preferences.Code2 = "";
                Preferences.Retries = 0;
                Preferences.Offset = 0;

                // Onboarding metrics.
                Preferences.Created = 0;
                Preferences.IsConfirmed = false;
                Preferences.Started = 0;
                Preferences.Finished = 0;
                Preferences.Expires = 0;
                Preferences.Modified = 0;
                Preferences.Timeout = 0;
                Preferences.Deadline = 0;
                Preferences.Elapsed = 0;
                Preferences.Duration = 0;

                Preferences.Entries.Clear();
                Preferences.Revisions.Clear();
                Preferences.IsImported = false;
                // True is returned only after every reset has run; the caller then removes the
                // stored auth token and writes the first database row.
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// MoveOrAddToFront returns a new List and never changes the input. Example: [a, b, c] with b
    /// gives [b, a, c]; with d it gives [d, a, b, c]. Every copy equal to the element is dropped,
    /// so [b, a, b] with b gives [b, a].
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Moves or adds an element to the front of the List.
        /// </summary>
        public static List<T> MoveOrAddToFront<T>(this IList<T> list, T element)
        {
            var newList = new List<T> { };
            newList.Add(element);
            foreach (var e in list)
            {
                // Uses the type's default equality, so for reference types without an Equals
                // override, only the same instance counts as a match.
                if (!EqualityComparer<T>.Default.Equals(e, element))
                {
                    newList.Add(e);
                }
            }
            return newList;
        }
    }

    /// <summary>
    /// A named pause/play preset shown in the UI, with a selection state that raises
    /// change notifications.
    /// </summary>
    public class PresetRecord : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for IsSelected; it is the only property in this class that raises change
        /// notifications.
        /// </summary>
        private bool _isSelected;

        public string Name { get; set; } = "";
        public long Id { get; set; }
        public bool EnableAutomaticPausing { get; set; }
        public bool IsPerfectPresets { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Raising only on a real change keeps two-way bindings from receiving redundant
                // notifications; Name, Id and the two flags raise none, so bound views miss later
                // changes to them.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }
        }

        /// <summary>
        /// Fired only by the IsSelected setter, with that property's name.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
