namespace Syviria
{
    // The named elements of StreamingWindow.xaml, which Connect (StreamingWindow.xaml.cs) sets.
    partial class StreamingWindow
    {
        private global::Microsoft.UI.Xaml.Controls.Grid RootGrid;
        private global::Microsoft.UI.Xaml.Controls.Grid TitleBarArea;
        private global::Microsoft.UI.Xaml.Controls.ScrollViewer ContentScrollViewer;
        private global::Microsoft.UI.Xaml.Controls.TextBlock BottomMessageText;
        private global::CommunityToolkit.WinUI.UI.Controls.MarkdownTextBlock MarkdownBlock;
        private global::Microsoft.UI.Xaml.Controls.Button ErrorActionButton;
        private global::Microsoft.UI.Xaml.Controls.Button UpdateLaterButton;
        private global::Microsoft.UI.Xaml.Controls.Button SecondaryActionButton;
        private global::Microsoft.UI.Xaml.Controls.TextBlock SecondaryActionButtonText;
        private global::Microsoft.UI.Xaml.Controls.TextBlock UpdateLaterButtonText;
        private global::Microsoft.UI.Xaml.Controls.StackPanel ErrorActionButtonPanel;
        private global::Microsoft.UI.Xaml.Controls.TextBlock ErrorActionButtonText;
        private global::Microsoft.UI.Xaml.Controls.Viewbox ErrorActionButtonArrow;
        private global::Microsoft.UI.Xaml.Controls.Image ErrorActionButtonUpdateIcon;
        private global::Microsoft.UI.Xaml.Controls.SymbolIcon ErrorActionButtonArrowIcon;
        private global::Microsoft.UI.Xaml.Controls.Button ChineseConversionBadge;
        private global::Microsoft.UI.Xaml.Controls.Button ArabicSplitBadge;
        private global::Microsoft.UI.Xaml.Controls.DropDownButton SourceLanguageDropdown;
        private global::Microsoft.UI.Xaml.Controls.Viewbox LanguageArrow;
        private global::Microsoft.UI.Xaml.Controls.Border ResponseLanguageAccentBorder;
        private global::Microsoft.UI.Xaml.Controls.DropDownButton ResponseLanguageDropdown;
        private global::Microsoft.UI.Xaml.Controls.TextBlock ResponseLanguageText;
        private global::Microsoft.UI.Xaml.Controls.MenuFlyout ResponseLanguageFlyout;
        private global::Microsoft.UI.Xaml.Controls.TextBlock SourceLanguageText;
        private global::Microsoft.UI.Xaml.Controls.MenuFlyout SourceLanguageFlyout;
        private global::Microsoft.UI.Xaml.Controls.TextBlock ArabicSplitBadgeText;
        private global::Microsoft.UI.Xaml.Controls.TextBlock ConversionBadgeLeft;
        private global::Microsoft.UI.Xaml.Controls.TextBlock ConversionBadgeArrow;
        private global::Microsoft.UI.Xaml.Controls.TextBlock ConversionBadgeRight;
        private global::Microsoft.UI.Xaml.Controls.Grid LogoButtonContainer;
        private global::Microsoft.UI.Xaml.Controls.Button SpeakerButton;
        private global::Microsoft.UI.Xaml.Controls.Button CopyButton;
        private global::Microsoft.UI.Xaml.Controls.SymbolIcon CopyIcon;
        private global::Microsoft.UI.Xaml.Controls.TextBlock CopyButtonText;
        private global::Microsoft.UI.Xaml.Controls.SymbolIcon SpeakerIcon;
        private global::Microsoft.UI.Xaml.Controls.Viewbox StopCircleIcon;
        private global::Microsoft.UI.Xaml.Controls.Button LogoButton;
        private global::Microsoft.UI.Xaml.Controls.MenuFlyout LogoMenuFlyout;
        private global::Microsoft.UI.Xaml.Controls.Image LogoImage;
        private global::Microsoft.UI.Xaml.Controls.BitmapIcon LogoMonochrome;
        private global::Microsoft.UI.Xaml.Controls.Grid LogoRingContainer;
        private global::Microsoft.UI.Xaml.Media.RotateTransform LogoRingRotation;
        private global::Microsoft.UI.Xaml.Media.Animation.Storyboard LogoRingStoryboard;
        private global::Microsoft.UI.Xaml.Controls.TextBlock TitleTextBlock;
        private global::Syviria.FuriganaWrapPanel FuriganaTitlePanel;
        private bool _contentLoaded;
    }
}
