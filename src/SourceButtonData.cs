/*
 * Groups what one source button needs: the source key, colored and white icon paths, optional
 * references to its checkmark and image controls, and its DiscoverySource2 value. It holds data
 * only, with no behavior.
 */
using Messages;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.Windows.AppLifecycle;
using Microsoft.UI.Windowing;
using Microsoft.UI;
using Syviria.Database;
using Windows.ApplicationModel.DataTransfer;
using Windows.System;
using Windows.Storage.Pickers;
using Windows.Storage;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Win32;
using Windows.Foundation;
using Windows.Foundation.Collections;
using WinRT.Interop;
using Google.Protobuf;
using Tesseract;
using Windows.Media.Ocr;
using Windows.Graphics.Imaging;

namespace Syviria;

public class SourceButtonData
{
    public string Source { get; set; } = "";
    public string ColoredIconPath { get; set; } = "";
    public string WhiteIconPath { get; set; } = "";
    /// <summary>
    /// The control references are null until assigned, so callers must check them before use.
    /// </summary>
    public FontIcon? Checkmark { get; set; }
    public Image? IconImage { get; set; }
    public DiscoverySource2 DiscoverySourceEnum { get; set; }
}
