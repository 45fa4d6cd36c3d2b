/*
 * Twitter stub: isAvailable always returns false and every follow or compose method has an empty
 * body, so calling them does nothing.
 */
using UnityEngine;
public class TwitterPlugin : MonoBehaviour {
    public static bool isAvailable { get { return false; } }
    // Methods.
    public static void TwitterFollow() { }
    public static void ComposeTweet(string initialText) { }
    public static void ComposeTweet(string initialText, string url) { }
    public static void ComposeTweetWithScreenshot(string initialText) { }
    public static void ComposeTweetWithScreenshot(string initialText, string url) { }
}
