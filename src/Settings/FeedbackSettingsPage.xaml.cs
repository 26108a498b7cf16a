/*
 * Lets the user type feedback on a settings page and submit it. The constructor loads the page
 * markup, which calls Connect for each named element to fill the fields and attach the submit
 * button's Click handler; then it sets the flow direction, sets localized texts and focuses the
 * text box once the page has loaded. On click, the trimmed text is checked. Empty text logs an
 * action and shows a prompt dialog. Otherwise the button is disabled and relabeled while
 * App.SendFeedbackAsync runs, then it is restored, the box is cleared and a thank-you dialog is
 * shown.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Messages;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI;
using WinRT;

namespace Syviria;

public sealed class FeedbackSettingsPage : Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector
{
	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	private global::Microsoft.UI.Xaml.Controls.TextBlock PageTitle;

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	private global::Microsoft.UI.Xaml.Controls.TextBox FeedbackTextBox;

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	private global::Microsoft.UI.Xaml.Controls.TextBlock FeedbackSubtitle;

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	private global::Microsoft.UI.Xaml.Controls.Button SubmitFeedbackButton;

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	private global::Microsoft.UI.Xaml.Controls.TextBlock SendFeedbackHeader;

	/// <summary>
	/// Set true before the markup loads and again by Connect, so a later InitializeComponent call
	/// does not load the markup a second time.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	private bool _contentLoaded;

	public FeedbackSettingsPage()
	{
		// Must run before Localize, because the text fields Localize writes stay null until
		// Connect assigns them during loading.
		InitializeComponent();
		base.FlowDirection = SettingsWindow.AppFlowDirection;
		this.Localize();
		// Focus is requested on Loaded rather than in the constructor, since the text box cannot
		// take focus before the page is in the visual tree.
		base.Loaded += delegate
		{
			FeedbackTextBox.Focus(FocusState.Programmatic);
		};
	}

	/// <summary>
	/// Called only from the constructor, so each text is set once per page instance; every Loc call
	/// pairs a message key with an English fallback string.
	/// </summary>
	private void Localize()
	{
		LocalizationManager shared = LocalizationManager.Shared;
		PageTitle.Text = shared.Loc(MessageKey.FeedbackSettingsTitle, "Feedback");
		SendFeedbackHeader.Text = shared.Loc(MessageKey.SendFeedbackLabel, "Send Feedback");
		FeedbackSubtitle.Text = shared.Loc(MessageKey.ShareYourThoughtsEtc, "Share your thoughts, bug reports, or feature requests");
		SubmitFeedbackButton.Content = shared.Loc(MessageKey.SubmitFeedbackButtonText, "Submit Feedback");
	}

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///Settings/FeedbackSettingsPage.xaml");
			global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);
		}
	}

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	[DebuggerNonUserCode]
	public void Connect(int connectionId, object target)
	{
		// Ids 2 through 6 map to the named elements; any other id matches no case and only sets
		// _contentLoaded.
		switch (connectionId)
		{
		case 2:
			PageTitle = WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
			break;
		case 3:
			FeedbackTextBox = WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target);
			break;
		case 4:
			FeedbackSubtitle = WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
			break;
		case 5:
			{
				SubmitFeedbackButton = WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
				// The handler is attached once the button element itself is connected, which is
				// the first point at which the field is non-null.
				SubmitFeedbackButton.Click += SubmitFeedbackButton_Click;
				break;
			}
		case 6:
			SendFeedbackHeader = WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
			break;
		}
		_contentLoaded = true;
	}

	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
	[DebuggerNonUserCode]
	public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
	{
		// Returns null for every id, so no element gets a binding connector.
		return null;
	}

	private async void SubmitFeedbackButton_Click(object sender, RoutedEventArgs e)
	{
		// Null text stays null through ?. and whitespace such as "   " trims to "", so
		// IsNullOrEmpty catches both cases.
		string text = FeedbackTextBox.Text?.Trim();
		if (string.IsNullOrEmpty(text))
		{
			App.AppendAction(ActionType.SubmittedFeedbackWithEmptyText, 0L);
			// ContentDialog is given the page's XamlRoot so it opens over this page's content.
			await new ContentDialog
			{
				Title = LocalizationManager.Shared.Loc(MessageKey.EmptyFeedbackSubmissionHeader, "Please enter your feedback"),
				Content = LocalizationManager.Shared.Loc(MessageKey.EmptyFeedbackSubmissionBody, "Please provide some feedback before submitting."),
				CloseButtonText = LocalizationManager.Shared.Loc(MessageKey.OkMessage, "OK"),
				XamlRoot = base.XamlRoot
			}.ShowAsync();
			// Returning here leaves the text box untouched so the user can add text and try again.
			return;
		}
		App.AppendAction(ActionType.SubmittedFeedback, 0L);
		// Disabling the button for the duration of the await stops repeated clicks from sending
		// the same text again while a send is in progress.
		SubmitFeedbackButton.IsEnabled = false;
		SubmitFeedbackButton.Content = LocalizationManager.Shared.Loc(MessageKey.SubmittingMessage, "Submitting...");
		await App.SendFeedbackAsync(text, "settings");
		SubmitFeedbackButton.IsEnabled = true;
		SubmitFeedbackButton.Content = LocalizationManager.Shared.Loc(MessageKey.SubmitFeedbackButtonText, "Submit Feedback");
		// The box is cleared only after the send finishes, so the text stays visible while the
		// submission is in progress.
		FeedbackTextBox.Text = "";
		await new ContentDialog
		{
			Title = LocalizationManager.Shared.Loc(MessageKey.SuccessfulSubmitHeader, "Thank you for your feedback!"),
			Content = LocalizationManager.Shared.Loc(MessageKey.SuccessfulSubmitBody, "We appreciate you taking the time to help us improve Syviria."),
			CloseButtonText = LocalizationManager.Shared.Loc(MessageKey.OkMessage, "OK"),
			XamlRoot = base.XamlRoot
		}.ShowAsync();
	}
}
