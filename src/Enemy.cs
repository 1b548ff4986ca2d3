/// <summary>
/// Enemy that rescales to size and scales its stats to the number of Player-tagged objects at
/// Start, then runs two loops that share state. The Do coroutine, repeating every 2 seconds, picks
/// a new wander point in randomWalk and sets PlS to the nearest player. Update reads both: it
/// chases and strikes PlS when that player is visible and close enough, and otherwise walks toward
/// randomWalk, turning by flipping the sign of localScale.x. HP falls through the attacked RPC, and
/// the next Update that sees HP at or below zero with a target pays rewards, may drop prefab, and
/// destroys the enemy.
/// </summary>
[System.Serializable]
public class Enemy : UnityEngine.MonoBehaviour {
    public int HP;
    public int maxHP;
    public int DMG;
    public int speed;
    /// <summary>
    /// Current target, reassigned on each Do pass to the nearest player. Until the first pass, 2
    /// seconds after Start, it holds whatever was assigned beforehand.
    /// </summary>
    public UnityEngine.GameObject PlS;
    /// <summary>
    /// Cooldown counter. A strike sets it to CD and Update lowers it, and chasing or striking
    /// happens only while it is zero.
    /// </summary>
    public int attackTimer;
    public int CD;
    public UnityEngine.GameObject targetted;
    public UnityEngine.GameObject targetter;
    public UnityEngine.GameObject drop;
    public UnityEngine.GameObject prefab;
    public UnityEngine.GameObject prefab2;
    /// <summary>
    /// Wander point chosen by Do; Update walks toward it whenever it is not chasing.
    /// </summary>
    public UnityEngine.Vector3 randomWalk;
    public UnityEngine.AudioClip Jab;
    public UnityEngine.AudioClip Death;
    public bool boss;
    public int minRange;
    /// <summary>
    /// Used for both scale axes; x takes -size or +size to face one way or the other.
    /// </summary>
    public int size;
    public UnityEngine.GameObject minion;
    /// <summary>
    /// Player count taken once in Start. It drives stat scaling, minion spawns and drop odds, and
    /// nothing shown updates it if players join or leave later.
    /// </summary>
    [UnityEngine.HideInInspector]
    public int gos;
    /// <summary>
    /// Defaults that serialized inspector values, if any, overwrite.
    /// </summary>
    public Enemy() {
        minRange = 12;
        size = 1;
    }
    [UnityEngine.RPC]
    public virtual System.Collections.IEnumerator Start() {
        // Sets both scale axes to size; Update later keeps the magnitude of scale.x equal to size
        // when flipping.
        UnityEngine.Vector3 scale = transform.localScale;
        scale.x = size;
        transform.localScale = scale;
        scale = transform.localScale;
        scale.y = size;
        transform.localScale = scale;
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Player").Length;
        // Bosses skip player-count scaling. With maxHP 25, HP 25 and DMG 4, three players give DMG
        // 5 and HP (int)37.5 = 37, while four players give DMG 5 and HP 50. A single player
        // changes nothing.
        if (!boss) {
            if (gos >= 2) DMG++;
            if (gos == 3) {
                maxHP = (int) (maxHP * 1.5f);
                HP = (int) (HP * 1.5f);
            }
            if (gos == 4) {
                maxHP *= 2;
                HP *= 2;
            }
        }
        // Do re-launches itself at the end of every pass, so targeting continues for the enemy's
        // lifetime.
        yield return StartCoroutine("Do");
    }
    [UnityEngine.RPC]
    public virtual void Update() {
        int by;
        UnityEngine.Vector3 bz;
        int ca;
        UnityEngine.Vector3 cb;
        float cc;
        UnityEngine.Vector3 cd;
        float ce;
        UnityEngine.Vector3 cf;
        float cg;
        UnityEngine.Vector3 ch;
        float ci;
        UnityEngine.Vector3 cj;
        int ck;
        UnityEngine.Vector3 cl;
        int cm;
        UnityEngine.Vector3 cn;
        float co;
        UnityEngine.Vector3 cp;
        float cq;
        UnityEngine.Vector3 cr;
        float cs;
        UnityEngine.Vector3 ct;
        float cu;
        UnityEngine.Vector3 cv;
        int cw;
        UnityEngine.Vector3 cx;
        int cy;
        UnityEngine.Vector3 cz;
        float da;
        UnityEngine.Vector3 db;
        float dc;
        UnityEngine.Vector3 dd;
        float de;
        UnityEngine.Vector3 df;
        float dg;
        UnityEngine.Vector3 dh;
        int di;
        UnityEngine.Vector3 dj;
        int dk;
        UnityEngine.Vector3 dl;
        float dm;
        UnityEngine.Vector3 dn;
        float @do;
        UnityEngine.Vector3 dp;
        float dq;
        UnityEngine.Vector3 dr;
        float ds;
        UnityEngine.Vector3 dt;
        // Four cases follow: engaged with the cooldown ready (chase or strike), engaged but
        // cooling down, target present but not engaged, and no target. The last three all drift
        // toward randomWalk.
        if (PlS != null) {
            float distance = UnityEngine.Vector3.Distance(transform.position, PlS.transform.position);
            // Engaged when the target is not invisible and is within 50 units, or within 80 units
            // once this enemy has lost any HP. The first else after the cooldown block binds to
            // the inner if, and the next else binds to this outer condition.
            if (!(distance > 50) && !PlS.GetComponent<Player>().invisible || HP < maxHP && !(distance > 80) && !PlS.GetComponent<Player>().invisible) if (attackTimer <= 0) {
                // Beyond minRange the enemy closes in; within it, the enemy strikes.
                if (!(distance < minRange)) {
                    // Facing uses a 2-unit dead zone. Scale.x becomes -size when the enemy is more
                    // than 2 units to the right of the target and +size when more than 2 units to
                    // the left. Between those it stays unchanged, so facing does not alternate
                    // while the two are lined up.
                    if (!(((UnityEngine.Component) this).transform.position.x <= PlS.transform.position.x + 2)) {
                        by = -size;
                        bz = ((UnityEngine.Component) this).transform.localScale;
                        float dw;
                        bz.x = (dw = by);
                        UnityEngine.Vector3 dx;
                        ((UnityEngine.Component) this).transform.localScale = (dx = bz);
                    } else if (!(((UnityEngine.Component) this).transform.position.x >= PlS.transform.position.x - 2)) {
                        ca = size;
                        cb = ((UnityEngine.Component) this).transform.localScale;
                        float ea;
                        cb.x = (ea = ca);
                        UnityEngine.Vector3 eb;
                        ((UnityEngine.Component) this).transform.localScale = (eb = cb);
                    }
                    // Each axis steps speed × deltaTime toward the target independently, so
                    // diagonal travel is about 1.41 × speed per second. When the coordinates are
                    // exactly equal, the comparison falls through to the positive step.
                    if (!(((UnityEngine.Component) this).transform.position.x <= PlS.transform.position.x)) {
                        cc = ((UnityEngine.Component) this).transform.position.x - speed * UnityEngine.Time.deltaTime;
                        cd = ((UnityEngine.Component) this).transform.position;
                        float ef;
                        cd.x = (ef = cc);
                        UnityEngine.Vector3 eg;
                        ((UnityEngine.Component) this).transform.position = (eg = cd);
                    } else {
                        ce = ((UnityEngine.Component) this).transform.position.x + speed * UnityEngine.Time.deltaTime;
                        cf = ((UnityEngine.Component) this).transform.position;
                        float ei;
                        cf.x = (ei = ce);
                        UnityEngine.Vector3 ej;
                        ((UnityEngine.Component) this).transform.position = (ej = cf);
                    }
                    if (!(((UnityEngine.Component) this).transform.position.y <= PlS.transform.position.y)) {
                        cg = ((UnityEngine.Component) this).transform.position.y - speed * UnityEngine.Time.deltaTime;
                        ch = ((UnityEngine.Component) this).transform.position;
                        float en;
                        ch.y = (en = cg);
                        UnityEngine.Vector3 eo;
                        ((UnityEngine.Component) this).transform.position = (eo = ch);
                    } else {
                        ci = ((UnityEngine.Component) this).transform.position.y + speed * UnityEngine.Time.deltaTime;
                        cj = ((UnityEngine.Component) this).transform.position;
                        float eq;
                        cj.y = (eq = ci);
                        UnityEngine.Vector3 er;
                        ((UnityEngine.Component) this).transform.position = (er = cj);
                    }
                } else if (attackTimer <= 0) {
                    // Integer Range excludes DMG + 2, so damage is DMG - 1 to DMG + 1; with DMG 4
                    // it is 3, 4 or 5.
                    int dmg = UnityEngine.Random.Range(DMG - 1, DMG + 2);
                    // A target with clas 1 takes half, by integer division: a roll of 5 removes 2
                    // HP, and a roll of 1 removes none.
                    if (PlS.GetComponent<Player>().clas == 1) PlS.GetComponent<Player>().HP = PlS.GetComponent<Player>().HP - dmg / 2; else PlS.GetComponent<Player>().HP = PlS.GetComponent<Player>().HP - dmg;
                    // Restarting the cooldown sends the following frames to the drifting branch
                    // until the timer is back at zero.
                    attackTimer = CD;
                    UnityEngine.AudioSource.PlayClipAtPoint(Jab, transform.position);
                    // The damage label is spawned locally, about 8 units above the player at z -3
                    // with a randomized x, unlike the network-spawned drops.
                    targetted = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(targetter, new UnityEngine.Vector3(UnityEngine.Random.Range(PlS.transform.position.x + 6, PlS.transform.position.x - 6), PlS.transform.position.y + 8, -3), UnityEngine.Quaternion.identity));
                    targetted.GetComponent<UnityEngine.TextMesh>().text = string.Empty + dmg;
                    // Only the highest possible roll gets the larger font.
                    if (dmg == DMG + 1) targetted.GetComponent<UnityEngine.TextMesh>().fontSize = 45;
                    // Bosses get a minion chance on every strike.
                    if (boss) spawnMinion();
                }
            } else {
                if (!(((UnityEngine.Component) this).transform.position.x <= PlS.transform.position.x + 2)) {
                    ck = -size;
                    cl = ((UnityEngine.Component) this).transform.localScale;
                    float ex;
                    cl.x = (ex = ck);
                    UnityEngine.Vector3 ey;
                    ((UnityEngine.Component) this).transform.localScale = (ey = cl);
                } else if (!(((UnityEngine.Component) this).transform.position.x >= PlS.transform.position.x - 2)) {
                    cm = size;
                    cn = ((UnityEngine.Component) this).transform.localScale;
                    float fb;
                    cn.x = (fb = cm);
                    UnityEngine.Vector3 fc;
                    ((UnityEngine.Component) this).transform.localScale = (fc = cn);
                }
                // Same per-axis stepping as the chase, aimed at randomWalk.
                if (!(((UnityEngine.Component) this).transform.position.x <= randomWalk.x)) {
                    co = ((UnityEngine.Component) this).transform.position.x - speed * UnityEngine.Time.deltaTime;
                    cp = ((UnityEngine.Component) this).transform.position;
                    float ff;
                    cp.x = (ff = co);
                    UnityEngine.Vector3 fg;
                    ((UnityEngine.Component) this).transform.position = (fg = cp);
                } else {
                    cq = ((UnityEngine.Component) this).transform.position.x + speed * UnityEngine.Time.deltaTime;
                    cr = ((UnityEngine.Component) this).transform.position;
                    float fi;
                    cr.x = (fi = cq);
                    UnityEngine.Vector3 fj;
                    ((UnityEngine.Component) this).transform.position = (fj = cr);
                }
                if (!(((UnityEngine.Component) this).transform.position.y <= randomWalk.y)) {
                    cs = ((UnityEngine.Component) this).transform.position.y - speed * UnityEngine.Time.deltaTime;
                    ct = ((UnityEngine.Component) this).transform.position;
                    float fm;
                    ct.y = (fm = cs);
                    UnityEngine.Vector3 fn;
                    ((UnityEngine.Component) this).transform.position = (fn = ct);
                } else {
                    cu = ((UnityEngine.Component) this).transform.position.y + speed * UnityEngine.Time.deltaTime;
                    cv = ((UnityEngine.Component) this).transform.position;
                    float fp;
                    cv.y = (fp = cu);
                    UnityEngine.Vector3 fq;
                    ((UnityEngine.Component) this).transform.position = (fq = cv);
                }
            } else {
                if (!(((UnityEngine.Component) this).transform.position.x <= randomWalk.x + 2)) {
                    cw = -size;
                    cx = ((UnityEngine.Component) this).transform.localScale;
                    float fs;
                    cx.x = (fs = cw);
                    UnityEngine.Vector3 ft;
                    ((UnityEngine.Component) this).transform.localScale = (ft = cx);
                } else if (!(((UnityEngine.Component) this).transform.position.x >= randomWalk.x - 2)) {
                    cy = size;
                    cz = ((UnityEngine.Component) this).transform.localScale;
                    float fv;
                    cz.x = (fv = cy);
                    UnityEngine.Vector3 fw;
                    ((UnityEngine.Component) this).transform.localScale = (fw = cz);
                }
                if (!(((UnityEngine.Component) this).transform.position.x <= randomWalk.x)) {
                    da = ((UnityEngine.Component) this).transform.position.x - speed * UnityEngine.Time.deltaTime;
                    db = ((UnityEngine.Component) this).transform.position;
                    float fz;
                    db.x = (fz = da);
                    UnityEngine.Vector3 ga;
                    ((UnityEngine.Component) this).transform.position = (ga = db);
                } else {
                    dc = ((UnityEngine.Component) this).transform.position.x + speed * UnityEngine.Time.deltaTime;
                    dd = ((UnityEngine.Component) this).transform.position;
                    float gc;
                    dd.x = (gc = dc);
                    UnityEngine.Vector3 gd;
                    ((UnityEngine.Component) this).transform.position = (gd = dd);
                }
                if (!(((UnityEngine.Component) this).transform.position.y <= randomWalk.y)) {
                    de = ((UnityEngine.Component) this).transform.position.y - speed * UnityEngine.Time.deltaTime;
                    df = ((UnityEngine.Component) this).transform.position;
                    float gg;
                    df.y = (gg = de);
                    UnityEngine.Vector3 gh;
                    ((UnityEngine.Component) this).transform.position = (gh = df);
                } else {
                    dg = ((UnityEngine.Component) this).transform.position.y + speed * UnityEngine.Time.deltaTime;
                    dh = ((UnityEngine.Component) this).transform.position;
                    float gj;
                    dh.y = (gj = dg);
                    UnityEngine.Vector3 gk;
                    ((UnityEngine.Component) this).transform.position = (gk = dh);
                }
            }
        } else {
            // No target, for example in the 2 seconds before the first Do pass: the enemy walks
            // toward randomWalk, which until then keeps the field's initial value.
            if (!(((UnityEngine.Component) this).transform.position.x <= randomWalk.x + 2)) {
                di = -size;
                dj = ((UnityEngine.Component) this).transform.localScale;
                float gm;
                dj.x = (gm = di);
                UnityEngine.Vector3 gn;
                ((UnityEngine.Component) this).transform.localScale = (gn = dj);
            } else if (!(((UnityEngine.Component) this).transform.position.x >= randomWalk.x - 2)) {
                dk = size;
                dl = ((UnityEngine.Component) this).transform.localScale;
                float gp;
                dl.x = (gp = dk);
                UnityEngine.Vector3 gq;
                ((UnityEngine.Component) this).transform.localScale = (gq = dl);
            }
            if (!(((UnityEngine.Component) this).transform.position.x <= randomWalk.x)) {
                dm = ((UnityEngine.Component) this).transform.position.x - speed * UnityEngine.Time.deltaTime;
                dn = ((UnityEngine.Component) this).transform.position;
                float gt;
                dn.x = (gt = dm);
                UnityEngine.Vector3 gu;
                ((UnityEngine.Component) this).transform.position = (gu = dn);
            } else {
                @do = ((UnityEngine.Component) this).transform.position.x + speed * UnityEngine.Time.deltaTime;
                dp = ((UnityEngine.Component) this).transform.position;
                float gw;
                dp.x = (gw = @do);
                UnityEngine.Vector3 gx;
                ((UnityEngine.Component) this).transform.position = (gx = dp);
            }
            if (!(((UnityEngine.Component) this).transform.position.y <= randomWalk.y)) {
                dq = ((UnityEngine.Component) this).transform.position.y - speed * UnityEngine.Time.deltaTime;
                dr = ((UnityEngine.Component) this).transform.position;
                float ha;
                dr.y = (ha = dq);
                UnityEngine.Vector3 hb;
                ((UnityEngine.Component) this).transform.position = (hb = dr);
            } else {
                ds = ((UnityEngine.Component) this).transform.position.y + speed * UnityEngine.Time.deltaTime;
                dt = ((UnityEngine.Component) this).transform.position;
                float hd;
                dt.y = (hd = ds);
                UnityEngine.Vector3 he;
                ((UnityEngine.Component) this).transform.position = (he = dt);
            }
        }
        // The cast truncates, so while deltaTime is under a second each frame removes one whole
        // unit: 5 - 0.016 = 4.984 becomes 4. CD is therefore counted in frames.
        if (attackTimer >= 0) attackTimer = (int) (attackTimer - UnityEngine.Time.deltaTime);
        // Clamped at zero, the value at which the engaged branch may act again.
        if (attackTimer <= 0) attackTimer = 0;
        // Rewards go to the current target PlS, so whoever this enemy targeted last receives the
        // gold and scrap, not necessarily the player who landed the killing blow. Killed before
        // Do has chosen a target, the enemy waits for one.
        if (HP <= 0 && PlS != null) {
            // Bosses pay a fixed 25 gold and 5 scrap.
            if (boss) {
                PlS.GetComponent<Player>().gold = PlS.GetComponent<Player>().gold + 25;
                PlS.GetComponent<Player>().scrap = PlS.GetComponent<Player>().scrap + 5;
            } else {
                PlS.GetComponent<Player>().gold = PlS.GetComponent<Player>().gold + 5;
                // Other enemies pay 5 gold, plus 1 to 6 scrap on an 80 percent roll, since
                // Range(1, 7) excludes 7.
                if (UnityEngine.Random.Range(0, 100) < 80) {
                    int scrap = UnityEngine.Random.Range(1, 7);
                    PlS.GetComponent<Player>().scrap = PlS.GetComponent<Player>().scrap + scrap;
                }
            }
            // This gos is the player count saved in Start, not the local array in Do. With three
            // or more players prefab drops 40 percent of the time, otherwise 20 percent.
            if (gos >= 3) {
                if (UnityEngine.Random.Range(0, 100) < 40) drop = ((UnityEngine.GameObject) UnityEngine.Network.Instantiate(prefab, new UnityEngine.Vector3(transform.position.x, transform.position.y, 0), UnityEngine.Quaternion.identity, 0));
            } else if (UnityEngine.Random.Range(0, 100) < 20) drop = ((UnityEngine.GameObject) UnityEngine.Network.Instantiate(prefab, new UnityEngine.Vector3(transform.position.x, transform.position.y, 0), UnityEngine.Quaternion.identity, 0));
            // PlayClipAtPoint plays the sound from its own temporary source, so it is not cut off
            // when this object is destroyed.
            UnityEngine.AudioSource.PlayClipAtPoint(Death, transform.position);
            // Removal happens both through the network and locally, as with the chest.
            UnityEngine.Network.Destroy(gameObject);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
    [UnityEngine.RPC]
    public virtual System.Collections.IEnumerator Do() {
        yield return new UnityEngine.WaitForSeconds(2);
        randomWalk = new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - 25, transform.position.x + 25), UnityEngine.Random.Range(transform.position.y - 15, transform.position.y + 15), 0);
        UnityEngine.Vector3 vel = UnityEngine.Random.insideUnitSphere * speed;
        vel.y = 0;
        UnityEngine.GameObject[] gos = UnityEngine.GameObject.FindGameObjectsWithTag("Player");
        // Squared distances rank players the same as real distances, without a square root. Strict
        // less-than keeps the first of tied players, and if no players are found PlS keeps its
        // previous value.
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
        // The new run is started without being awaited, so this pass ends and the new one waits
        // its own 2 seconds.
        StartCoroutine("Do");
    }
    [UnityEngine.RPC]
    public virtual void attacked(int damaged) {
        HP -= damaged;
    }
    /// <summary>
    /// Called on each boss strike. It needs three or more players counted at Start and a 5 percent
    /// roll, so in that case a minion appears on about one strike in twenty.
    /// </summary>
    public virtual void spawnMinion() {
        if (UnityEngine.Random.Range(0, 100) < 5 && gos >= 3) UnityEngine.Network.Instantiate(minion, transform.position, transform.rotation, 0);
    }
}
