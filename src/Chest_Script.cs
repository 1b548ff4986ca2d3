/// <summary>
/// When the chest is clicked, it rolls a fixed series of loot chances and network-spawns each item
/// won. Items appear 3 units above the chest at z 0, with x drawn from 6 units either side of it.
/// The chest is then removed.
/// </summary>
[System.Serializable]
public class Chest_Script : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject hpotion;
    public UnityEngine.GameObject mpotion;
    public UnityEngine.GameObject shortsword;
    public UnityEngine.GameObject broadsword;
    public UnityEngine.GameObject sharpsword;
    public UnityEngine.GameObject mstaff;
    public UnityEngine.GameObject battleaxe;
    public UnityEngine.GameObject gstaff;
    public UnityEngine.GameObject machete;
    public UnityEngine.GameObject mjolner;
    public UnityEngine.GameObject bsword;
    public UnityEngine.GameObject speedboots;
    public UnityEngine.GameObject speedboots2;
    public virtual void Start() {
    }
    public virtual void Update() {
    }
    [UnityEngine.RPC]
    public virtual void OnMouseDown() {
        // Integer Random.Range excludes its upper bound, so each roll is 0 to 99 and a test of <
        // 90 succeeds 90 percent of the time. The health and mana potion rolls on these two lines
        // are independent of each other.
        if (UnityEngine.Random.Range(0, 100) < 90) UnityEngine.Network.Instantiate(hpotion, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0);
        if (UnityEngine.Random.Range(0, 100) < 75) UnityEngine.Network.Instantiate(mpotion, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0);
        // At most one of three items drops here: a second health potion on a 15 percent roll, else
        // speedboots2 on a fresh 20 percent roll, else speedboots on a fresh 30 percent roll.
        // Because each else re-rolls, the odds compound: speedboots2 0.85 × 0.20 = 17 percent,
        // speedboots 0.85 × 0.80 × 0.30 ≈ 20.4 percent, and no item 47.6 percent.
        if (UnityEngine.Random.Range(0, 100) < 15) UnityEngine.Network.Instantiate(hpotion, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 20) UnityEngine.Network.Instantiate(speedboots2, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 30) UnityEngine.Network.Instantiate(speedboots, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0);
        // At most one weapon drops, tried rarest first with a fresh roll at each step, so each
        // threshold applies only after every earlier roll failed. Mjolner is 2 percent and gstaff
        // 0.98 × 0.05 = 4.9 percent. Battleaxe is 0.98 × 0.95 × 0.06 ≈ 5.6 percent, and the chain
        // continues down to shortsword at 25 percent of what remains.
        if (UnityEngine.Random.Range(0, 100) < 2) UnityEngine.Network.Instantiate(mjolner, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 5) UnityEngine.Network.Instantiate(gstaff, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 6) UnityEngine.Network.Instantiate(battleaxe, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 8) UnityEngine.Network.Instantiate(machete, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 9) UnityEngine.Network.Instantiate(bsword, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 10) UnityEngine.Network.Instantiate(mstaff, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 12) UnityEngine.Network.Instantiate(sharpsword, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 15) UnityEngine.Network.Instantiate(broadsword, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0); else if (UnityEngine.Random.Range(0, 100) < 25) UnityEngine.Network.Instantiate(shortsword, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 6, transform.position.x + 6), transform.position.y + 3, 0), UnityEngine.Quaternion.identity, 0);
        // Only after all rolls is the chest removed, first through Network.Destroy for the network
        // session and then locally with Object.Destroy.
        UnityEngine.Network.Destroy(gameObject);
        UnityEngine.Object.Destroy(gameObject);
    }
}
