/*
 * Plain data holder for one day's translation, word-analysis and learning-time totals.
 */
using System;

namespace Syviria;

public class DailyStat
{
	public DateTime Date { get; set; }
	public int TranslationCount { get; set; }
	public int WordsAnalyzed { get; set; }
	public double LearningTime { get; set; }
}
