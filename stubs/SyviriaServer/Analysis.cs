// Stand-in of Syviria's server, not the product's server: its analysis stream. The language comes from the
// scripts of the request's text and the analysis is the text itself, its sentences and words given back one by one.
using System.Text;
using System.Text.RegularExpressions;
using App.Messages;
using Google.Protobuf;
using Messages;
using ZstdSharp;
using DataType = Messages.Chunk.DataTypes.DataType;

namespace SyviriaServer;

public static class Analysis
{
    // Unicode blocks of the scripts told apart, with the languages written in each (the first is assumed).
    private static readonly (int First, int Last, ScriptIdentifier Script, LanguageIdentifier[] Languages)[] Blocks =
    {
        ('A', 'Z', ScriptIdentifier.Latin, new[] { LanguageIdentifier.English, LanguageIdentifier.Spanish, LanguageIdentifier.French, LanguageIdentifier.German }),
        ('a', 'z', ScriptIdentifier.Latin, new[] { LanguageIdentifier.English, LanguageIdentifier.Spanish, LanguageIdentifier.French, LanguageIdentifier.German }),
        (0x00C0, 0x024F, ScriptIdentifier.Latin, new[] { LanguageIdentifier.English, LanguageIdentifier.Spanish, LanguageIdentifier.French, LanguageIdentifier.German }),
        (0x0370, 0x03FF, ScriptIdentifier.Greek, new[] { LanguageIdentifier.Greek }),
        (0x0400, 0x04FF, ScriptIdentifier.Cyrillic, new[] { LanguageIdentifier.Russian, LanguageIdentifier.Ukrainian, LanguageIdentifier.Bulgarian, LanguageIdentifier.Serbian }),
        (0x0530, 0x058F, ScriptIdentifier.Armenian, new[] { LanguageIdentifier.Armenian }),
        (0x0590, 0x05FF, ScriptIdentifier.Hebrew, new[] { LanguageIdentifier.Hebrew, LanguageIdentifier.Yiddish }),
        (0x0600, 0x06FF, ScriptIdentifier.Arabic, new[] { LanguageIdentifier.Arabic, LanguageIdentifier.Persian, LanguageIdentifier.Urdu }),
        (0x0700, 0x074F, ScriptIdentifier.Syriac, new[] { LanguageIdentifier.Syriac }),
        (0x0780, 0x07BF, ScriptIdentifier.Thaana, new[] { LanguageIdentifier.Dhivehi }),
        (0x0900, 0x097F, ScriptIdentifier.Devanagari, new[] { LanguageIdentifier.Hindi, LanguageIdentifier.Marathi, LanguageIdentifier.Nepali }),
        (0x0980, 0x09FF, ScriptIdentifier.Bengali, new[] { LanguageIdentifier.Bengali, LanguageIdentifier.Assamese }),
        (0x0A00, 0x0A7F, ScriptIdentifier.Gurmukhi, new[] { LanguageIdentifier.Punjabi }),
        (0x0A80, 0x0AFF, ScriptIdentifier.Gujarati, new[] { LanguageIdentifier.Gujarati }),
        (0x0B00, 0x0B7F, ScriptIdentifier.Oriya, new[] { LanguageIdentifier.Odia }),
        (0x0B80, 0x0BFF, ScriptIdentifier.Tamil, new[] { LanguageIdentifier.Tamil }),
        (0x0C00, 0x0C7F, ScriptIdentifier.Telugu, new[] { LanguageIdentifier.Telugu }),
        (0x0C80, 0x0CFF, ScriptIdentifier.Kannada, new[] { LanguageIdentifier.Kannada }),
        (0x0D00, 0x0D7F, ScriptIdentifier.Malayalam, new[] { LanguageIdentifier.Malayalam }),
        (0x0D80, 0x0DFF, ScriptIdentifier.Sinhala, new[] { LanguageIdentifier.Sinhalese }),
        (0x0E00, 0x0E7F, ScriptIdentifier.Thai, new[] { LanguageIdentifier.Thai }),
        (0x0E80, 0x0EFF, ScriptIdentifier.Lao, new[] { LanguageIdentifier.Lao }),
        (0x0F00, 0x0FFF, ScriptIdentifier.Tibetan, new[] { LanguageIdentifier.Tibetan }),
        (0x1000, 0x109F, ScriptIdentifier.Myanmar, new[] { LanguageIdentifier.Burmese }),
        (0x10A0, 0x10FF, ScriptIdentifier.Georgian, new[] { LanguageIdentifier.Georgian }),
        (0x1100, 0x11FF, ScriptIdentifier.Hangul, new[] { LanguageIdentifier.Korean }),
        (0x1200, 0x137F, ScriptIdentifier.Ethiopic, new[] { LanguageIdentifier.Amharic, LanguageIdentifier.Tigrinya }),
        (0x13A0, 0x13FF, ScriptIdentifier.Cherokee, new[] { LanguageIdentifier.Cherokee }),
        (0x1400, 0x167F, ScriptIdentifier.CanadianAboriginal, new[] { LanguageIdentifier.Inuktitut, LanguageIdentifier.Cree }),
        (0x1780, 0x17FF, ScriptIdentifier.Khmer, new[] { LanguageIdentifier.Khmer }),
        (0x3040, 0x30FF, ScriptIdentifier.Japanese, new[] { LanguageIdentifier.Japanese }),
        (0x3130, 0x318F, ScriptIdentifier.Hangul, new[] { LanguageIdentifier.Korean }),
        (0x3400, 0x4DBF, ScriptIdentifier.GeneralChinese, new[] { LanguageIdentifier.Chinese, LanguageIdentifier.Cantonese, LanguageIdentifier.Japanese }),
        (0x4E00, 0x9FFF, ScriptIdentifier.GeneralChinese, new[] { LanguageIdentifier.Chinese, LanguageIdentifier.Cantonese, LanguageIdentifier.Japanese }),
        (0xAC00, 0xD7AF, ScriptIdentifier.Hangul, new[] { LanguageIdentifier.Korean }),
    };

    private const int FrameDelayMs = 15;

    /// <summary>
    /// POST /analyze: a ProtoRecord in, a stream of length-delimited Chunk frames out.
    /// </summary>
    public static async Task AnswerAsync(HttpContext context, History history)
    {
        var request = ProtoRecord.Parser.ParseFrom(await StandInServer.ReadBodyAsync(context));
        bool hasImage = !request.Payload.IsEmpty;
        if (string.IsNullOrWhiteSpace(request.Identifier) && !hasImage)
        {
            StandInServer.SetError(context, 400, "Nothing to Analyze", "The request holds no text and no image.");
            return;
        }

        string requestId = Guid.NewGuid().ToString();
        context.Response.ContentType = "application/x-protobuf";
        context.Response.Headers["X-Request-Id"] = requestId;
        context.Response.Headers["X-Server-Timestamp"] = (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1_000_000).ToString();
        var body = context.Response.Body;
        var token = context.RequestAborted;

        // No OCR here: the text read from an image is the longest the client's own OCR found, runs flagged or in error left out.
        string text = request.Identifier;
        if (hasImage)
        {
            string ocrText = request.Items.Where(l => !l.Visible && !l.Flagged && !l.Statuses.Contains(TextValidationRule.TesseractOcrError)).Select(l => l.Name).MaxBy(t => t.Length) ?? "";
            if (string.IsNullOrWhiteSpace(text)) text = ocrText;
            await WriteAsync(body, new Chunk { Kind = DataType.OcrResponse, Payload = new Envelope4 { Label = ocrText } }, token);
        }

        var metadata = Metadata(text, request);
        await WriteAsync(body, new Chunk { Kind = DataType.Metadata, Metadata = metadata }, token);

        using var compressor = new Compressor();
        var analysis = new StringBuilder();
        foreach (string sentence in Sentences(text))
        {
            await Task.Delay(FrameDelayMs, token);
            string heading = $"**{sentence}**\n\n";
            analysis.Append(heading);
            await WriteAsync(body, new Chunk { Kind = DataType.CompressedContent, Data = ByteString.CopyFrom(compressor.Wrap(Encoding.UTF8.GetBytes(heading))) }, token);
            foreach (string word in Words(sentence))
            {
                await Task.Delay(FrameDelayMs, token);
                analysis.Append($"- {word}\n");
                await WriteAsync(body, new Chunk { Kind = DataType.AnalysisContent, Name = $"- {word}\n" }, token);
            }
            analysis.Append('\n');
            await WriteAsync(body, new Chunk { Kind = DataType.AnalysisContent, Name = "\n" }, token);
        }

        await WriteAsync(body, new Chunk { Kind = DataType.Done }, token);
        history.Add(requestId, text, analysis.ToString(), metadata, request.Kind, Words(text).Count());
    }

    /// <summary>
    /// The source language (the request's own, else the one the text's most frequent script is written in),
    /// the other languages of its scripts, and the response language asked for (English if none).
    /// </summary>
    private static Envelope2 Metadata(string text, ProtoRecord request)
    {
        var blocks = text.EnumerateRunes()
            .Select(r => Blocks.FirstOrDefault(b => r.Value >= b.First && r.Value <= b.Last))
            .Where(b => b.Languages != null)
            .ToList();
        var scripts = blocks.GroupBy(b => b.Script).OrderByDescending(g => g.Count()).Select(g => g.Key).ToList();
        // Kana anywhere makes the text Japanese, its Han included.
        if (scripts.Remove(ScriptIdentifier.Japanese))
        {
            scripts.Remove(ScriptIdentifier.GeneralChinese);
            scripts.Insert(0, ScriptIdentifier.Japanese);
        }

        var languages = scripts.SelectMany(s => Blocks.First(b => b.Script == s).Languages).Distinct().ToList();
        if (request.Kind != LanguageIdentifier.Unknown)
        {
            languages.Remove(request.Kind);
            languages.Insert(0, request.Kind);
        }

        var language = languages.FirstOrDefault();
        var metadata = new Envelope2
        {
            Kind = language,
            Priority = request.Status != LanguageIdentifier.Unknown ? request.Status : LanguageIdentifier.English,
            Name = language == LanguageIdentifier.Unknown ? "Unknown" : language.ToString(),
            Status = scripts.FirstOrDefault(),
        };
        metadata.Labels.AddRange(scripts);
        metadata.Tags.AddRange(languages);
        return metadata;
    }

    private static IEnumerable<string> Sentences(string text)
    {
        return Regex.Split(text, @"(?<=[.!?。！？])\s*|\n+").Select(s => s.Trim()).Where(s => s.Length > 0);
    }

    /// <summary>
    /// Space-separated words without their punctuation; text written without spaces gives its characters.
    /// </summary>
    private static IEnumerable<string> Words(string sentence)
    {
        var words = sentence.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)
            .Select(w => w.Trim().Trim(Punctuation))
            .Where(w => w.Length > 0)
            .ToList();
        if (words.Count == 1 && words[0].Length > 1 && !words[0].Any(char.IsAsciiLetter))
            return words[0].EnumerateRunes().Select(r => r.ToString()).Where(c => c.Trim(Punctuation).Length > 0);
        return words;
    }

    private static readonly char[] Punctuation = ".,;:!?\"'()[]{}«»“”‘’。、！？「」『』（）".ToCharArray();

    private static async Task WriteAsync(Stream body, Chunk chunk, CancellationToken token)
    {
        using var frame = new MemoryStream();
        chunk.WriteDelimitedTo(frame);
        await body.WriteAsync(frame.ToArray(), token);
        await body.FlushAsync(token);
    }
}
