/* Stand-in for the game's iOS ad plugin (not the plugin, not a device): the one function that
   the scripts call through DllImport("__Internal"). The build makes lib__Internal.so of it. */
#include <stdio.h>

void BannerADShow(void)
{
    printf("iOS BannerADShow\n");
    fflush(stdout);
}
