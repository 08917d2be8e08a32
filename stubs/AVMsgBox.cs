// Stand-in for the device's native dialog: Show keeps and prints the open dialog, and the host
// side answers it, which closes it and calls its callback.
using System;

public enum AVMsgBoxType { YES_NO }

public enum AVMsgBoxResponse { YES, NO }

public static class AVMsgBox
{
	static Action<AVMsgBoxResponse> s_Callback;

	public static void Show(string title, string message, AVMsgBoxType type, Action<AVMsgBoxResponse> callback)
	{
		s_Callback = callback;
		Console.WriteLine("Dialog: " + title + " " + message.Replace(Environment.NewLine, " ") + " [" + type + "]");
	}

	public static bool IsShowingDialog()
	{
		return s_Callback != null;
	}

	// The host's side: the player answers the open dialog.
	public static void Answer(AVMsgBoxResponse response)
	{
		Action<AVMsgBoxResponse> callback = s_Callback;
		s_Callback = null;
		if (callback != null)
		{
			callback(response);
		}
	}
}
