/*
 * Stand-in for the three Windows user32.dll calls the designer makes (see
 * 002_GalroNix/src/NativeCalls.cs). Linux has no clipboard viewer chain, so the designer joins
 * none: no next viewer, nothing to forward. GalroNix.exe.config maps user32.dll to this
 * library for Mono; GalroNix.csproj builds it with gcc beside the program.
 */
int SetClipboardViewer(int hWndNewViewer)
{
	return 0;
}

int ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
	return 1;
}

int SendMessage(void *hwnd, int wMsg, void *wParam, void *lParam)
{
	return 0;
}
