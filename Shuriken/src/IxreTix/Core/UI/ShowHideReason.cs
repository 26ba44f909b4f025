/*
 * Enumerates three sources for showing or hiding: Enter key, hotkey and notify icon.
 */
namespace Shuriken.Core.UI
{
	public enum ShowHideReason
	{
		EnterKey,
		Hotkey,
		NotifyIcon
	}
}
