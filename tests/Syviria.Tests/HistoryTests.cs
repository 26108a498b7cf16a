using System.Collections.ObjectModel;
using Messages;
using Microsoft.UI.Xaml.Controls;
using Syviria.Database;
using Xunit;

namespace Syviria.Tests;

public class HistoryTests
{
    // The app's database, in a file of the test's own: the analyses of other tests stay out of its lists.
    private static AnalysisDatabase OwnDatabase(out string connectionString)
    {
        string path = Path.Combine(Path.GetDirectoryName(AnalysisDatabase.GetDatabasePath())!, $"history-{Guid.NewGuid():N}.db");
        connectionString = $"Data Source={path}";
        var db = TestWindows.Create<AnalysisDatabase>(("_databasePath", path), ("_connectionString", connectionString));
        TestWindows.Call(db, "InitializeDatabase");
        return db;
    }

    // As the analysis window saves an analysis.
    private static Task<long> Save(AnalysisDatabase db, string text, LanguageIdentifier language, int words, DateTime at)
    {
        return db.SaveAnalysisAsync(text, "## " + text, AnalysisDatabase.ToEpochNanos(at), language.ToString(),
            AnalysisDatabase.GenerateSearchText(text), words, AnalysisDatabase.LearningTimeSeconds(words), (int)language);
    }

    [Fact]
    public async Task HistorySearchIgnoresAccentsAndCaseAndOutranksTheLanguageFilter()
    {
        var db = OwnDatabase(out string connectionString);
        var at = new DateTime(2025, 3, 4, 10, 30, 0, DateTimeKind.Local);
        await Save(db, "Ég drekk kaffi á kaffihúsinu", LanguageIdentifier.Icelandic, 5, at);
        await Save(db, "Góðan daginn", LanguageIdentifier.Icelandic, 2, at);
        await Save(db, "Rwy'n yfed coffi yn y caffi", LanguageIdentifier.Welsh, 6, at);

        var window = TestWindows.Create<HistoryWindow>(
            ("_connectionString", connectionString), ("_allAnalyses", new List<AnalysisItem>()),
            ("_analyses", new ObservableCollection<AnalysisItem>()), ("_searchText", ""),
            ("AnalysesListView", TestWindows.Element<ListView>()), ("NoMatchesPanel", TestWindows.Element<StackPanel>()));
        await (Task)TestWindows.Call(window, "LoadAnalysesFromDatabaseAsync")!;
        var shown = TestWindows.Get<ObservableCollection<AnalysisItem>>(window, "_analyses");

        const int All = -1; // the "All" row of the languages list
        IEnumerable<string> Filter(string search, int language)
        {
            TestWindows.Set(window, "_searchText", search);
            TestWindows.Set(window, "_selectedLanguage", new LanguageItem { LanguageIdentifier = language });
            TestWindows.Call(window, "FilterAnalyses");
            return shown.Select(a => a.Text);
        }

        // The analysis as saved: its time back in local time.
        var cafe = Assert.Single(shown, a => a.Text == "Ég drekk kaffi á kaffihúsinu");
        Assert.Equal(at, cafe.Timestamp);
        Assert.Equal((int)LanguageIdentifier.Icelandic, cafe.LanguageIdentifier);

        // Stored without accents: found typed with or without them, in any case.
        Assert.Equal(new[] { cafe.Text }, Filter("kaffihusinu", All));
        Assert.Equal(new[] { cafe.Text }, Filter("KAFFIHÚSINU", All));
        // A search looks in every language, whichever is selected.
        Assert.Equal(new[] { "Rwy'n yfed coffi yn y caffi" }, Filter("caffi", (int)LanguageIdentifier.Icelandic));
        // Without a search "All" shows every language, a selected language only its own.
        Assert.Equal(3, Filter(" ", All).Count());
        Assert.Equal(new[] { "Góðan daginn", "Ég drekk kaffi á kaffihúsinu" }, Filter("", (int)LanguageIdentifier.Icelandic).Order(StringComparer.Ordinal));

        // The statistics cards count the selected language (Icelandic): learning time is two seconds a word.
        TestWindows.Call(window, "LoadStatistics");
        Assert.Equal(2, TestWindows.Get<int>(window, "_totalTranslations"));
        Assert.Equal(7, TestWindows.Get<int>(window, "_totalWords"));
        Assert.Equal(14.0, TestWindows.Get<double>(window, "_totalLearningTime"));
    }

    [Fact]
    public async Task ChartShowsEachDayOfTheRangeWithItsLanguagesAnalysesWordsAndLearningTime()
    {
        var db = OwnDatabase(out string connectionString);
        var today = DateTime.Today;
        await Save(db, "Kaixo", LanguageIdentifier.Basque, 3, today.AddHours(9));
        await Save(db, "Egun on", LanguageIdentifier.Basque, 4, today.AddHours(10));
        await Save(db, "Eskerrik asko", LanguageIdentifier.Basque, 5, today.AddDays(-2).AddHours(9));
        await Save(db, "Gabon", LanguageIdentifier.Basque, 7, today.AddDays(-20).AddHours(9));
        await Save(db, "Bon dia", LanguageIdentifier.Catalan, 9, today.AddHours(9));

        Button week = TestWindows.Element<Button>(), month = TestWindows.Element<Button>();
        var window = TestWindows.Create<StatisticsChartWindow>(
            ("_connectionString", connectionString), ("_dailyStats", new List<DailyStat>()),
            ("_languageIdentifier", (int)LanguageIdentifier.Basque), ("_statType", StatType.LearningTime),
            ("WeekButton", week), ("MonthButton", month), ("YearButton", TestWindows.Element<Button>()),
            ("AllTimeButton", TestWindows.Element<Button>()), ("_selectedTimeRangeButton", week));

        async Task<List<DailyStat>> Load()
        {
            await (Task)TestWindows.Call(window, "LoadDailyStatsFromDatabase")!;
            return TestWindows.Get<List<DailyStat>>(window, "_dailyStats");
        }

        // The week: every day from a week ago to today, days without analyses at zero.
        var stats = await Load();
        Assert.Equal(Enumerable.Range(0, 8).Select(d => today.AddDays(d - 7)), stats.Select(s => s.Date));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 0, 2 }, stats.Select(s => s.TranslationCount));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 5, 0, 7 }, stats.Select(s => s.WordsAnalyzed));
        Assert.Equal(new[] { 0.0, 0, 0, 0, 0, 10, 0, 14 }, stats.Select(s => s.LearningTime));

        // The month reaches the analysis of twenty days ago.
        TestWindows.Set(window, "_selectedTimeRangeButton", month);
        stats = await Load();
        Assert.Equal(31, stats.Count);
        Assert.Equal(7, stats.Single(s => s.Date == today.AddDays(-20)).WordsAnalyzed);
        Assert.Equal(19, stats.Sum(s => s.WordsAnalyzed));
    }

    [Fact]
    public void DurationTextIsInSecondsThenMinutesThenHours()
    {
        var language = PreferencesManager.Shared.AppLanguage;
        Assert.Equal("45s", DurationFormatter.FormatSeconds(45, language));
        Assert.Equal("2m", DurationFormatter.FormatSeconds(100, language));
        Assert.Equal("1.5h", DurationFormatter.FormatSeconds(5400, language));
    }
}
