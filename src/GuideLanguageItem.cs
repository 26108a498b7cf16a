/*
 * Holds one language choice for data binding: a LanguageIdentifier, a display name and an emoji.
 * Each setter stores the value and then raises PropertyChanged with its own name, so a bound view
 * refreshes.
 */
using Messages;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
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
using System.ComponentModel;

namespace Syviria;

public class GuideLanguageItem : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so each setter reports itself without
    /// passing a string. The event fires on every set, even when the new value equals the old one.
    /// </summary>
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// The string defaults keep Name and Emoji non-null before they are first assigned.
    /// </summary>
    private string _name = "";
    private string _emoji = "";
    private LanguageIdentifier _languageId;

    public LanguageIdentifier LanguageId
    {
        get => _languageId;
        set { _languageId = value; OnPropertyChanged(); }
    }
    public string Name
    {
        get => _name;
        set { _name = value; OnPropertyChanged(); }
    }
    public string Emoji
    {
        get => _emoji;
        set { _emoji = value; OnPropertyChanged(); }
    }
}
