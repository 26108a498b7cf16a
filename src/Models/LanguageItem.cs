namespace Syviria;

public class LanguageItem
{
	public string Name { get; set; }
	public int Count { get; set; }
	public int LanguageIdentifier { get; set; }
}
