/*
 * Carries one history entry for display: its text, language, word count, time, date string and
 * ids. It also has a selection flag, and IsSelected is the only property that raises
 * PropertyChanged.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.Windows.AppLifecycle;
using Microsoft.UI.Windowing;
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

public class HistoryRecord : INotifyPropertyChanged
{
    private bool _isSelected;

    /// <summary>
    /// These are plain auto-properties, so changing them after binding does not update a bound
    /// view.
    /// </summary>
    public string Text { get; set; } = "";
    public int LanguageIdentifier { get; set; }
    public string LanguageName { get; set; } = "";
    public int WordsAnalyzed { get; set; }
    public DateTime Timestamp { get; set; }
    public string DateString { get; set; } = "";
    public string RequestId { get; set; } = "";
    public int Id { get; set; }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            // The event is raised only on a real change, so assigning the same value again
            // triggers no binding update.
            if (_isSelected != value)
            {
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}
