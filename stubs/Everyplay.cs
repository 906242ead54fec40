// Stand-in for the Everyplay replay recorder: keeps the recording state and prints what a player would see.
using System;
using System.Collections.Generic;

public static class Everyplay
{
    static bool recording, paused;
    static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

    // Recording is always ready: each handler hears so as it is added.
    public static event Action<bool> ReadyForRecording
    {
        add { value(true); }
        remove { }
    }
    public static event Action RecordingStarted, RecordingStopped;

    public static bool IsRecording() => recording;
    public static bool IsPaused() => paused;

    public static void StartRecording()
    {
        recording = true;
        paused = false;
        Console.WriteLine("everyplay: recording");
        RecordingStarted?.Invoke();
    }
    public static void PauseRecording() { paused = true; Console.WriteLine("everyplay: paused"); }
    public static void ResumeRecording() { paused = false; Console.WriteLine("everyplay: resumed"); }
    public static void StopRecording()
    {
        recording = paused = false;
        Console.WriteLine("everyplay: stopped");
        RecordingStopped?.Invoke();
    }

    public static void SetMetadata(string key, object value) => metadata[key] = value;
    public static void ShowSharingModal()
    {
        foreach (KeyValuePair<string, object> pair in metadata) Console.WriteLine("everyplay: share " + pair.Key + " " + pair.Value);
    }
    public static void Show() => Console.WriteLine("everyplay: open");
}
