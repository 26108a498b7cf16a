using App.Messages;
using Google.Protobuf;
using Messages;
using Syviria.Database;
using Xunit;

namespace Syviria.Tests;

public class AnalysisDatabaseTests
{
    private static readonly DateTime Start = new(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

    private static Task<long> Save(AnalysisDatabase db, string rid, int minutes, LanguageIdentifier detected,
        LanguageIdentifier source = LanguageIdentifier.Unknown, ScriptIdentifier script = ScriptIdentifier.Unknown)
    {
        return db.SaveAnalysisAsync("text " + rid, "## analysis", AnalysisDatabase.ToEpochNanos(Start.AddMinutes(minutes)),
            "", "text " + rid, 2, AnalysisDatabase.LearningTimeSeconds(2), (int)detected, rid,
            (int)source, scriptIdentifier: (int)script);
    }

    [Fact]
    public async Task SavedAnalysesComeBackInCountsLanguagesAndScript()
    {
        var db = new AnalysisDatabase();
        int before = db.GetLocalAnalysisCount();
        await Save(db, "r-fr", 1, LanguageIdentifier.French, script: ScriptIdentifier.Latin);
        await Save(db, "r-ja", 2, LanguageIdentifier.Japanese, script: ScriptIdentifier.Japanese);
        await Save(db, "r-ru", 3, LanguageIdentifier.Russian, LanguageIdentifier.BrazilianPortuguese, ScriptIdentifier.Cyrillic);
        await Save(db, "r-en", 4, LanguageIdentifier.UnitedStatesEnglish, script: ScriptIdentifier.Latin);

        Assert.Equal(before + 4, db.GetLocalAnalysisCount());
        Assert.Contains("r-ja", db.GetExistingRequestIds());
        // Newest first, regional variants as their base language, excluded and repeated languages left out.
        var recent = db.GetRecentSourceLanguages(10, 3, new HashSet<LanguageIdentifier> { LanguageIdentifier.French });
        Assert.Equal(new[] { LanguageIdentifier.English, LanguageIdentifier.Russian, LanguageIdentifier.Portuguese }, recent);
        // The newest row is Latin, so the Cyrillic one before it is the most recent non-Latin script.
        Assert.Equal(ScriptIdentifier.Cyrillic, db.GetMostRecentNonLatinScript());
    }

    [Fact]
    public async Task DuplicateRequestIdIsNotSavedTwice()
    {
        var db = new AnalysisDatabase();
        await Save(db, "r-dup", 0, LanguageIdentifier.German);
        int count = db.GetLocalAnalysisCount();

        await Assert.ThrowsAnyAsync<Microsoft.Data.Sqlite.SqliteException>(() => Save(db, "r-dup", 0, LanguageIdentifier.German));

        // A history row recovered from the server with a known request id is taken as already there.
        using var compressor = new ZstdSharp.Compressor();
        var recovery = new Envelope5
        {
            Tag = "r-dup", Key = "Hallo", Category = LanguageIdentifier.German, Count = 1, Size = 5,
            Payload = ByteString.CopyFrom(compressor.Wrap(System.Text.Encoding.UTF8.GetBytes("## Hallo")).ToArray()),
        };
        Assert.True(db.InsertRecoveryAnalysis(recovery, "uid"));
        Assert.Equal(count, db.GetLocalAnalysisCount());

        // With a new request id it is stored, its analysis unpacked.
        recovery.Tag = "r-recovered";
        Assert.True(db.InsertRecoveryAnalysis(recovery, "uid"));
        Assert.Equal(count + 1, db.GetLocalAnalysisCount());
        Assert.Contains("r-recovered", db.GetExistingRequestIds());
    }
}
