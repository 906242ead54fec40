/*
 * Declares two enums: particle event kinds and node kinds (Root, Folder, Music).
 */
using UnityEngine;
#pragma warning disable 1591

public enum ParticleEvent
{
    None,
    Attack,
    UI
}

public enum MusicNodeType
{
    Root,
    Folder,
    Music
}
