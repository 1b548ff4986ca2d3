/// <summary>
/// Makes its renderer visible when the object starts; Update does nothing.
/// </summary>
[System.Serializable]
public class Ground : UnityEngine.MonoBehaviour {
    public virtual void Start() {
        renderer.enabled = true;
    }
    public virtual void Update() {
    }
}
