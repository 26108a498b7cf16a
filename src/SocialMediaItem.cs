/*
 * Describes one discovery-source option for display. Name selects an icon glyph and a brush, while
 * DisplayName and the DiscoverySource2 value are carried alongside. Both lookups match Name
 * exactly, case included, and any unlisted name gets the same glyph and gray brush as "Other".
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.ApplicationModel.DataTransfer;
using Windows.System;
using Windows.Storage;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Win32;
using Windows.Foundation;
using Windows.Foundation.Collections;
using System.Runtime.InteropServices;
using WinRT.Interop;
using Google.Protobuf;
using Tesseract;
using Windows.Media.Ocr;
using Windows.Graphics.Imaging;
using System.ComponentModel;
using Messages;

namespace Syviria;

public class SocialMediaItem
{
    public string Name { get; set; } = "";
    public string DisplayName { get; set; } = "";
    public DiscoverySource2 DiscoverySourceEnum { get; set; }

    /// <summary>
    /// The glyph is worked out from Name on every read. Nothing is stored, so changing Name changes
    /// the icon the next time it is read.
    /// </summary>
    public string IconGlyph
    {
        get
        {
            return Name switch
            {
                "TikTok" => "\uEC4F",
                "Instagram" => "\uE722",
                "X (Twitter)" => "\uE789",
                "Reddit" => "\uE8BD",
                "Facebook" => "\uE716",
                "Pinterest" => "\uE718",
                "YouTube" => "\uE714",
                "Other" => "\uE712",
                _ => "\uE712"
            };
        }
    }

    /// <summary>
    /// Application.Current is read on each use, so the colors follow the theme at the moment
    /// IconColor is read.
    /// </summary>
    private static bool IsDarkTheme => Microsoft.UI.Xaml.Application.Current.RequestedTheme == ApplicationTheme.Dark;

    public SolidColorBrush IconColor
    {
        get
        {
            // Two entries switch between white on a dark theme and black on a light one so the
            // icon contrasts with the background. The rest use fixed opaque colors, with gray
            // (128, 128, 128) for "Other" and unknown names. Each read builds a new brush.
            return Name switch
            {
                "TikTok" => new SolidColorBrush(IsDarkTheme ? Windows.UI.Color.FromArgb(255, 255, 255, 255) : Windows.UI.Color.FromArgb(255, 0, 0, 0)),
                "Instagram" => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 230, 26, 102)),
                "X (Twitter)" => new SolidColorBrush(IsDarkTheme ? Windows.UI.Color.FromArgb(255, 255, 255, 255) : Windows.UI.Color.FromArgb(255, 0, 0, 0)),
                "Reddit" => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 255, 77, 0)),
                "Facebook" => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 26, 102, 230)),
                "Pinterest" => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 230, 26, 26)),
                "YouTube" => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 255, 0, 0)),
                "Other" => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 128, 128, 128)),
                _ => new SolidColorBrush(Windows.UI.Color.FromArgb(255, 128, 128, 128))
            };
        }
    }
}
