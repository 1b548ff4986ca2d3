/// <summary>
/// Heals the nearest Player-tagged object and removes itself about 0.1 seconds after starting, at
/// whatever distance that player is. Do rescans for the nearest player every 0.1 seconds and stores
/// it in PlS. Update applies 0 to 9 HP on the first frame PlS is set, and shows a network-spawned
/// "+n" label above that player.
/// </summary>
[System.Serializable]
public class Healing : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject PlS;
    public int speed;
    public UnityEngine.GameObject targetted;
    public UnityEngine.GameObject targetter;
    [UnityEngine.RPC]
    public virtual void Start() {
        StartCoroutine("Do");
    }
    [UnityEngine.RPC]
    public virtual void Update() {
        if (PlS != null) {
            // Integer Range excludes 10, so the heal is 0 to 9 and can be zero.
            int heal = UnityEngine.Random.Range(0, 10);
            PlS.GetComponent<Player>().HP = PlS.GetComponent<Player>().HP + heal;
            targetted = ((UnityEngine.GameObject) UnityEngine.Network.Instantiate(targetter, new UnityEngine.Vector3(UnityEngine.Random.Range(PlS.transform.position.x + 6, PlS.transform.position.x - 6), PlS.transform.position.y + 8, -3), UnityEngine.Quaternion.identity, 0));
            targetted.GetComponent<UnityEngine.TextMesh>().text = "+" + heal;
            targetted.GetComponent<UnityEngine.TextMesh>().fontSize = 45;
            UnityEngine.Network.Destroy(gameObject);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
    [UnityEngine.RPC]
    public virtual System.Collections.IEnumerator Do() {
        yield return new UnityEngine.WaitForSeconds(0.1f);
        UnityEngine.Vector3 vel = UnityEngine.Random.insideUnitSphere * speed;
        vel.y = 0;
        UnityEngine.GameObject[] gos = UnityEngine.GameObject.FindGameObjectsWithTag("Player");
        float distance = float.PositiveInfinity;
        UnityEngine.Vector3 position = transform.position;
        int x = 0;
        while (x < gos.Length) {
            UnityEngine.Vector3 diff = gos[x].transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (!(curDistance >= distance)) {
                PlS = gos[x];
                distance = curDistance;
            }
            x++;
        }
        // Each pass waits on a new run of itself, so scanning repeats every 0.1 seconds until the
        // object is destroyed.
        yield return StartCoroutine("Do");
    }
}
