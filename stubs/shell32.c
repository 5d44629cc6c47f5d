/* Stand-in for the Windows shell's SHChangeNotify (Shell32.dll): there is no shell here to tell
 * that file associations changed, so the call is accepted and does nothing more. */
int SHChangeNotify(int eventId, int flags, void *item1, void *item2)
{
    return 0;
}
