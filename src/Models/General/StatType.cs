/*
 * Lists the three kinds of statistic a StatType value selects.
 */
namespace Syviria
{
    public enum StatType
    {
        LearningTime,
        Translations,
        WordsAnalyzed
    }
}
