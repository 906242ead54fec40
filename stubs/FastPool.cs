// Stand-in for FastPool: reuses inactive copies of a prefab and tells them through IFastPoolItem or messages.
using System.Collections.Generic;
using UnityEngine;

public class FastPool
{
    public GameObject prefab;
    public PoolItemNotificationType NotificationType;
    readonly Stack<GameObject> cache = new Stack<GameObject>();

    public GameObject FastInstantiate()
    {
        GameObject go = cache.Count > 0 ? cache.Pop() : Object.Instantiate(prefab);
        go.SetActive(true);
        Notify(go, "OnFastInstantiate");
        return go;
    }

    public void FastDestroy(GameObject go)
    {
        Notify(go, "OnFastDestroy");
        go.SetActive(false);
        cache.Push(go);
    }

    void Notify(GameObject go, string message)
    {
        if (NotificationType == PoolItemNotificationType.Interface)
            foreach (IFastPoolItem item in go.GetComponentsInChildren<IFastPoolItem>())
                if (message == "OnFastInstantiate") item.OnFastInstantiate(); else item.OnFastDestroy();
        else if (NotificationType == PoolItemNotificationType.SendMessage) go.SendMessage(message);
        else if (NotificationType == PoolItemNotificationType.BroadcastMessage) go.BroadcastMessage(message);
    }
}

public class FastPoolManager : MonoBehaviour
{
    public List<FastPool> Pools = new List<FastPool>();
    static FastPoolManager instance;

    void Awake() => instance = this;
    public static FastPool GetPool(int index) => instance.Pools[index];
}
