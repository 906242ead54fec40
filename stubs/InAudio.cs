// Stand-in for the InAudio sound engine: prints each sound and music change that a player would hear.
using System;
using UnityEngine;

public class InAudioNode : UnityEngine.Object
{
    public InAudioNode parent;
    public float volume = 1;
    public InAudioNode(string name, InAudioNode parent = null) { this.name = name; this.parent = parent; }
}

public class InMusicGroup : UnityEngine.Object
{
    public bool muted;
    public float volume = 1;
    public InMusicGroup(string name) { this.name = name; }
}

public static class InAudio
{
    public static void Play(GameObject emitter, InAudioNode node)
    {
        for (InAudioNode n = node; n != null; n = n.parent) if (n.volume == 0) return;
        Console.WriteLine("sound: " + node.name);
    }
    /// <summary>
    /// Stop does nothing here, where InAudio stops that node's sound on the emitter.
    /// </summary>
    public static void Stop(GameObject emitter, InAudioNode node) { }
    public static void SetVolumeForAudioFolder(InAudioNode folder, float volume) => folder.volume = volume;

    public static class Music
    {
        public static void Play(InMusicGroup group) => Console.WriteLine("music: " + group.name + (group.muted ? " (muted)" : ""));
        public static bool IsMuted(InMusicGroup group) => group.muted;
        public static void Mute(InMusicGroup group, bool mute)
        {
            group.muted = mute;
            Console.WriteLine("music: " + (mute ? "muted" : "on"));
        }
        public static void SetVolume(InMusicGroup group, float volume)
        {
            group.volume = volume;
            Console.WriteLine("music: volume " + volume);
        }
    }
}
