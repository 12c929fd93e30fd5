// Stand-in of the Etcetera Android plug-in (not the plug-in itself): the alert and the mail composer
// print what the phone would show; the host presses the alert's buttons.
using System;

public static class EtceteraAndroid {
	static string[] buttons;

	public static void showAlert (string title, string message, string positiveButton, string negativeButton) {
		Console.WriteLine("alert: " + title + " / " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		buttons = new[] { positiveButton, negativeButton };
	}

	public static void showEmailComposer (string toAddress, string subject, string text, bool isHTML) {
		Console.WriteLine("mail to " + toAddress + ", subject " + subject + ": " + text);
	}

	/// <summary>The host's press: 0 the positive button, 1 the negative; nothing when no alert shows.</summary>
	public static void press (int button) {
		if (buttons == null) return;
		string label = buttons[button];
		buttons = null;
		EtceteraAndroidManager.raise(label);
	}
}

public static class EtceteraAndroidManager {
	public static event Action<string> alertButtonClickedEvent;

	internal static void raise (string label) {
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(label);
	}
}
