using System;

namespace Syviria;

public class AnalysisItem
{
	public int Id { get; set; }
	public string Text { get; set; }
	public string Analysis { get; set; }
	public DateTime Timestamp { get; set; }
	public string Language { get; set; }
	public int WordsAnalyzed { get; set; }
	public int LanguageIdentifier { get; set; }
	public string SearchText { get; set; }
	public int ResponseLanguageIdentifier { get; set; }
	public int AppLanguage { get; set; }
}
