// Stand-in of Syviria's server, not the product's server: its text-to-speech. There is no voice here: each
// character of the request's text becomes a short tone (its pitch from the character), each space a pause,
// as the 24 kHz 16-bit mono PCM that the program plays when the answer is neither AAC nor Ogg.
using System.Text;
using Messages;

namespace SyviriaServer;

public static class Speech
{
    private const int SampleRate = 24000;
    private const int ToneMs = 90;
    private const int PauseMs = 80;

    /// <summary>
    /// POST /tts: a Record in, PCM audio out.
    /// </summary>
    public static async Task AnswerAsync(HttpContext context)
    {
        var request = Record.Parser.ParseFrom(await StandInServer.ReadBodyAsync(context));
        if (string.IsNullOrWhiteSpace(request.Identifier))
        {
            StandInServer.SetError(context, 400, "Nothing to Read", "The request holds no text.");
            return;
        }

        context.Response.ContentType = "audio/pcm";
        await context.Response.Body.WriteAsync(Synthesize(request.Identifier), context.RequestAborted);
    }

    private static byte[] Synthesize(string text)
    {
        var samples = new List<short>();
        foreach (var rune in text.EnumerateRunes())
        {
            int count = SampleRate * (Rune.IsWhiteSpace(rune) ? PauseMs : ToneMs) / 1000;
            double frequency = 180 + rune.Value % 48 * 12;
            for (int i = 0; i < count; i++)
            {
                // Fade in and out over 5 ms so that the tones do not click.
                double envelope = Math.Min(1.0, Math.Min(i, count - i) / (SampleRate * 0.005));
                double value = Rune.IsWhiteSpace(rune) ? 0 : Math.Sin(2 * Math.PI * frequency * i / SampleRate) * envelope * 0.3;
                samples.Add((short)(value * short.MaxValue));
            }
        }

        var pcm = new byte[samples.Count * 2];
        Buffer.BlockCopy(samples.ToArray(), 0, pcm, 0, pcm.Length);
        return pcm;
    }
}
