/* Stand-in for Windows' user32.dll (not available under Mono here): GetActiveWindow answers "no active window". */
void *GetActiveWindow(void)
{
    return 0;
}
