/* Stand-in for dwmapi.dll (the Desktop Window Manager): these machines have no desktop
 * composition, so it reports composition off, as Windows does where it is disabled. */
void DwmIsCompositionEnabled(int *enabled)
{
    *enabled = 0;
}
