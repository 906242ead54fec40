using UnityEngine;

#pragma warning disable 1591

/// <summary>
/// Defines when to send a notification message that a FastObject was recycled or was made active
/// </summary>
public enum PoolItemNotificationType
{
    /// <summary>
    /// None sends nothing. The rest pick the delivery: interface call, SendMessage to the object,
    /// or BroadcastMessage to its children as well.
    /// </summary>
    None,
    Interface,
    SendMessage,
    BroadcastMessage
}
