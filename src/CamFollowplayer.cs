[System.Serializable]
public class CamFollowplayer : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform Player;
    public UnityEngine.AudioClip music1;
    public bool spawned;
    public CamFollowplayer() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        // Distance between points that differ only in x is just the absolute x gap, so this
        // measures how far the camera is from x = -208.
        float x = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(((UnityEngine.Component) this).transform.position.x, ((float) (0)), ((float) (0))), new UnityEngine.Vector3(((float) (-208)), ((float) (0)), ((float) (0))));
        // Likewise, the absolute y gap from y = -606; together the test below checks a box of 1
        // unit across x and 20 units up or down y.
        float y = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(((float) (0)), ((UnityEngine.Component) this).transform.position.y, ((float) (0))), new UnityEngine.Vector3(((float) (0)), ((float) (-606)), ((float) (0))));
        // The spawned flag makes the music start only once, the first frame the camera enters that
        // box, even if it leaves and re-enters later.
        if (!(x > 1) && !(y > 20) && !spawned) {
            ((UnityEngine.Component) this).audio.clip = music1;
            ((UnityEngine.Component) this).audio.Play();
            ((UnityEngine.Component) this).audio.loop = true;
            spawned = true;
        }
    }
    /// <summary>
    /// Runs after every Update, so the camera reads the player's position after movement for that
    /// frame and does not lag a frame behind.
    /// </summary>
    public virtual void LateUpdate() {
        float x = Player.position.x;
        UnityEngine.Vector3 y = ((UnityEngine.Component) this).transform.position;
        float @as;
        UnityEngine.Vector3 by;
        float ca;
        // Only x and y are copied from the player; z is kept, so the camera keeps its own depth in
        // front of the 2D scene.
        y.x = (ca = x);
        UnityEngine.Vector3 cb;
        ((UnityEngine.Component) this).transform.position = (cb = y);
        // The transform is read again after the x write, so the y update keeps the new x instead
        // of overwriting it with a stale copy.
        @as = Player.position.y;
        by = ((UnityEngine.Component) this).transform.position;
        float cd;
        by.y = (cd = @as);
        UnityEngine.Vector3 ce;
        ((UnityEngine.Component) this).transform.position = (ce = by);
    }
    public virtual void Main() {
    }
}
