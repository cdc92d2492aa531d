/*
 * Declares Win32 message IDs for app activation and clipboard-chain notices, plus User32 calls for
 * joining or leaving the clipboard viewer chain and sending window messages.
 */
using System;
using System.Runtime.InteropServices;
namespace GalroNix
{
	internal class NativeCalls
	{
		public const int WM_ACTIVATEAPP = 0x1C;
		public const int WM_DRAWCLIPBOARD = 0x308;
		public const int WM_CHANGECBCHAIN = 0x30D;

		[DllImport("User32.dll")]
		public static extern int SetClipboardViewer(int hWndNewViewer);
		[DllImport("User32.dll", CharSet=CharSet.Auto)]
		public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
	}
}
