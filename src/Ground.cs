[System.Serializable]
public class Ground : UnityEngine.MonoBehaviour {
    public Ground() {
    }
    /// <summary>
    /// Forces the renderer on at start regardless of its state in the scene.
    /// </summary>
    public virtual void Start() {
        ((UnityEngine.Component) this).renderer.enabled = true;
    }
    public virtual void Update() {
    }
    public virtual void Main() {
    }
}
