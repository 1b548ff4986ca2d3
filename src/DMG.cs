/// <summary>
/// Moves its object upward at 10 units per second and destroys it one second after Start, so it
/// climbs about 10 units in total.
/// </summary>
[System.Serializable]
public class DMG : UnityEngine.MonoBehaviour {
    public virtual System.Collections.IEnumerator Start() {
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.Object.Destroy(gameObject);
    }
    public virtual void Update() {
        UnityEngine.Vector3 position = transform.position;
        position.y += 10 * UnityEngine.Time.deltaTime;
        transform.position = position;
    }
}
