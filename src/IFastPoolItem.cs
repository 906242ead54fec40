#pragma warning disable 1591

/// <summary>
/// The IFastPoolItem interface is used as an OPTIONAL tool to get notified when you objects are recycled.
/// </summary>
public interface IFastPoolItem {
    /// <summary>
    /// Optional hooks a pooled object can implement to hear when it is taken from or returned to
    /// the pool.
    /// </summary>
    void OnFastInstantiate();
    void OnFastDestroy();
}
