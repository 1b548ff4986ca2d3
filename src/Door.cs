[System.Serializable]
public class Door : UnityEngine.MonoBehaviour {
    public int gos;
    public Door() {
    }
    [UnityEngine.RPC]
    public virtual void Update() {
        // Counts all live objects tagged Goblin every frame; the door disappears and stops
        // blocking only when the count reaches zero.
        gos = ((System.Array) UnityEngine.GameObject.FindGameObjectsWithTag("Goblin")).Length;
        // With goblins present again, for example after a spawn, the door becomes solid once more.
        if (gos <= 0) {
            ((UnityEngine.Component) this).renderer.enabled = false;
            ((UnityEngine.Component) this).collider.enabled = false;
        } else {
            ((UnityEngine.Component) this).renderer.enabled = true;
            ((UnityEngine.Component) this).collider.enabled = true;
        }
    }
    public virtual void Main() {
    }
}
