// Stand-in for the Android native plugin's store page: prints the page it would open.
using System;

public static class MNAndroidNative
{
    public static void RedirectStoreRatingPage(string url){
        Console.WriteLine("Store page: " + url);
    }
}
