// Stands in for the store-link helper: it hands Application.OpenURL a store page or a mail address.
using UnityEngine;

public static class AGameUtils
{
    const string StorePage = "market://details?id=com.example.game";

    public static void rateUsLink() => Application.OpenURL(StorePage);
    public static void moreAppsLink() => Application.OpenURL("market://search?q=pub:Example");
    public static void SendFeedbackMail() => Application.OpenURL("mailto:feedback@example.com?subject=Feedback");
}
