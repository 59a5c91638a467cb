/* Stand-in for coredll.dll, the phone's own system library, which cannot be had off the phone.
   Only PostMessage, the one function the program calls: it writes what it was asked to post
   to stderr, since no window here is there to receive it, and returns TRUE. */
#include <stdio.h>

int PostMessage(void *hWnd, unsigned int msg, int wParam, int lParam)
{
    fprintf(stderr, "PostMessage hWnd=0x%lx msg=%u wParam=0x%x lParam=%d\n",
        (unsigned long)hWnd, msg, wParam, lParam);
    return 1;
}
