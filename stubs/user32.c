/* Stand-in for Windows' user32.dll, which this machine does not have: the two window calls of
   Data/BringToFront.cs, built into libuser32.so beside the exe. There are no Windows windows to
   restore or raise here, so each does nothing and answers true. */
int ShowWindowAsync(void *hWnd, int nCmdShow) { return 1; }
int SetForegroundWindow(void *hWnd) { return 1; }
