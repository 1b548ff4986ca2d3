/// <summary>
/// Keeps the camera centered on Player's x and y in LateUpdate, leaving its own z untouched. The
/// first time the camera is within 1 unit of x -208 and within 20 units of y -606, it starts music1
/// looping on the attached AudioSource.
/// </summary>
[System.Serializable]
public class CamFollowplayer : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform Player;
    public UnityEngine.AudioClip music1;
    public bool spawned;
    public virtual void Start() {
    }
    public virtual void Update() {
        float x = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(transform.position.x, 0, 0), new UnityEngine.Vector3(-208, 0, 0));
        float y = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(0, transform.position.y, 0), new UnityEngine.Vector3(0, -606, 0));
        // spawned is set once the clip starts, so the clip is not restarted on every later frame
        // inside the zone.
        if (!(x > 1) && !(y > 20) && !spawned) {
            audio.clip = music1;
            audio.Play();
            audio.loop = true;
            spawned = true;
        }
    }
    public virtual void LateUpdate() {
        UnityEngine.Vector3 position = transform.position;
        position.x = Player.position.x;
        transform.position = position;
        position = transform.position;
        position.y = Player.position.y;
        transform.position = position;
    }
}
