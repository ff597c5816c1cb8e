/*
 * Two dialog modes: webview is 0 and fast app switch share is 1.
 */
namespace NativeDialogModes{
	public enum eModes{
		WEBVIEW_DIALOG_MODE,
		FAST_APP_SWITCH_SHARE_DIALOG 
	}
}
