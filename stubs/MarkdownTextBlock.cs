// Stand-in for the Windows Community Toolkit's MarkdownTextBlock (CommunityToolkit.WinUI.UI.Controls), whose
// package is not served. Markdig parses the markdown set in Text; the blocks are drawn as WinUI text elements in a
// RichTextBlock: headings, paragraphs, bold and italic, inline code, code blocks, links, lists and quotes.
using Markdig;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Block = Markdig.Syntax.Block;
using Inline = Microsoft.UI.Xaml.Documents.Inline;

namespace CommunityToolkit.WinUI.UI.Controls
{
    public class MarkdownTextBlock : UserControl
    {
        private static readonly FontFamily CodeFont = new FontFamily("Consolas");
        private readonly RichTextBlock _document = new RichTextBlock { TextWrapping = TextWrapping.Wrap, IsTextSelectionEnabled = true };
        private string _text = "";

        public MarkdownTextBlock()
        {
            Content = _document;
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? "";
                _document.Blocks.Clear();
                foreach (var block in Markdown.Parse(_text))
                    AddBlock(block, 0);
            }
        }

        // Adds one markdown block; depth is the list/quote nesting, shown as indentation.
        private void AddBlock(Block block, int depth, string marker = null)
        {
            switch (block)
            {
                case HeadingBlock heading:
                    var title = NewParagraph(depth, marker, heading.Inline);
                    title.FontSize = heading.Level == 1 ? 20 : heading.Level == 2 ? 17 : 15;
                    title.FontWeight = FontWeights.SemiBold;
                    title.Margin = new Thickness(title.Margin.Left, 8, 0, 8);
                    _document.Blocks.Add(title);
                    break;
                case ParagraphBlock paragraph:
                    _document.Blocks.Add(NewParagraph(depth, marker, paragraph.Inline));
                    break;
                case CodeBlock code:
                    var codeParagraph = NewParagraph(depth, marker, null);
                    codeParagraph.Inlines.Add(new Run { Text = code.Lines.ToString(), FontFamily = CodeFont });
                    _document.Blocks.Add(codeParagraph);
                    break;
                case ThematicBreakBlock:
                    _document.Blocks.Add(NewParagraph(depth, "───", null));
                    break;
                case ListBlock list:
                    int number = int.TryParse(list.OrderedStart, out var start) ? start : 1;
                    foreach (var item in list)
                    {
                        string itemMarker = list.IsOrdered ? number++ + ". " : "• ";
                        foreach (var child in (ListItemBlock)item)
                        {
                            AddBlock(child, depth + 1, itemMarker);
                            itemMarker = null;
                        }
                    }
                    break;
                case QuoteBlock quote:
                    foreach (var child in quote)
                        AddBlock(child, depth + 1);
                    break;
                case ContainerBlock container:
                    foreach (var child in container)
                        AddBlock(child, depth);
                    break;
                case LeafBlock leaf when leaf.Inline != null:
                    _document.Blocks.Add(NewParagraph(depth, marker, leaf.Inline));
                    break;
            }
        }

        private static Paragraph NewParagraph(int depth, string marker, ContainerInline inlines)
        {
            var paragraph = new Paragraph { Margin = new Thickness(depth * 16, 0, 0, 8) };
            if (marker != null)
                paragraph.Inlines.Add(new Run { Text = marker });
            if (inlines != null)
                AddInlines(paragraph.Inlines, inlines);
            return paragraph;
        }

        private static void AddInlines(InlineCollection target, ContainerInline container)
        {
            foreach (var inline in container)
            {
                switch (inline)
                {
                    case LiteralInline literal:
                        target.Add(new Run { Text = literal.Content.ToString() });
                        break;
                    case EmphasisInline emphasis:
                        Span span = emphasis.DelimiterCount >= 2 ? new Bold() : new Italic();
                        AddInlines(span.Inlines, emphasis);
                        target.Add(span);
                        break;
                    case CodeInline code:
                        target.Add(new Run { Text = code.Content, FontFamily = CodeFont });
                        break;
                    case LineBreakInline lineBreak:
                        target.Add(lineBreak.IsHard ? new LineBreak() : new Run { Text = " " });
                        break;
                    case AutolinkInline autolink:
                        target.Add(NewLink(autolink.Url, new Run { Text = autolink.Url }));
                        break;
                    case LinkInline link when !link.IsImage:
                        var linkText = new Span();
                        AddInlines(linkText.Inlines, link);
                        target.Add(NewLink(link.Url, linkText));
                        break;
                    case HtmlEntityInline entity:
                        target.Add(new Run { Text = entity.Transcoded.ToString() });
                        break;
                    case ContainerInline inner:
                        AddInlines(target, inner);
                        break;
                }
            }
        }

        // A link with a usable address opens it; any other shows as its text.
        private static Inline NewLink(string url, Inline text)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
                return text;
            var hyperlink = new Hyperlink { NavigateUri = uri };
            hyperlink.Inlines.Add(text);
            return hyperlink;
        }
    }
}
