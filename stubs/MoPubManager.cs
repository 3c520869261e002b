// Stand-in for the MoPub ad SDK's events: no ads are shown here, so a click is raised only by a
// caller's own call.
using System;

public class MoPubManager
{
    public static Action<string> onAdClickedEvent, onInterstitialClickedEvent;
}
