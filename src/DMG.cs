[System.Serializable]
public class DMG : UnityEngine.MonoBehaviour {
    public DMG() {
    }
    /// <summary>
    /// The floating number lives for one second and is then destroyed.
    /// </summary>
    public virtual System.Collections.IEnumerator Start() {
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.Object.Destroy(((UnityEngine.Component) this).gameObject);
    }
    public virtual void Update() {
        // It rises at 10 units per second, so deltaTime keeps the speed the same at any frame
        // rate.
        float x = ((UnityEngine.Component) this).transform.position.y + 10 * UnityEngine.Time.deltaTime;
        UnityEngine.Vector3 y = ((UnityEngine.Component) this).transform.position;
        float by;
        y.y = (by = x);
        UnityEngine.Vector3 bz;
        ((UnityEngine.Component) this).transform.position = (bz = y);
    }
    public virtual void Main() {
    }
}
