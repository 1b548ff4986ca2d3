/// <summary>
/// Every frame, counts objects tagged Goblin. While none exist the door is hidden and its collider
/// disabled, and it reappears and blocks again as soon as any exist.
/// </summary>
[System.Serializable]
public class Door : UnityEngine.MonoBehaviour {
    public int gos;
    [UnityEngine.RPC]
    public virtual void Update() {
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Goblin").Length;
        if (gos <= 0) {
            renderer.enabled = false;
            collider.enabled = false;
        } else {
            renderer.enabled = true;
            collider.enabled = true;
        }
    }
}
