/*
 * Builds a tent out of sprites and a box under a billboard, then animates it: a drop when the
 * owning entity confirms placement, idle squashes and hops while the ribbons show, and an opening
 * burst on the final click. Setting Size calls Regenerate, which rebuilds the hierarchy and fills
 * Parts, Insides, RibbonParts, CornersSprites, Trans and Trans3D. Every animation reads these
 * fields, so Regenerate must run before any of them. The opening scatters Parts as particles,
 * calls the owner's Build, plays the boom and shine, then destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TentGenerator : MonoBehaviour {
	#region Enums
    public interface ITent {
		event Action<bool> OnConfirm;
		event Action OnFinalClick;
		void Build();
	}
	#endregion
	#region Inspector
	[SerializeField, Tooltip("Размер тента в клетках"), Candlelight.PropertyBackingField("Size")]
	private Vector3 size;
    /// <summary>
    /// X and Z are rounded up with a minimum of 1, and Y is left as given. For example, (2.3, 1.5,
    /// 0) becomes (3, 1.5, 1). Every assignment rebuilds the whole tent.
    /// </summary>
    public Vector3 Size {get { return size; } set { value = new Vector3(Mathf.Max(Mathf.Ceil(value.x), 1), value.y, Mathf.Max(1,Mathf.Ceil(value.z))); this.size = value; Regenerate(); }}

	[Header("Tent")]
	public GameObject TentBox;
    public GameObject ShadowBox;
    public Sprite TentShadow;

	[Header("Ribbon")]
	public Sprite RibbonLeft;
	public Sprite RibbonRight;

	[Header("Corners")]
	public Sprite Corner;

	[Header("Misc")]
	public SpriteRenderer Shine;
	public SpriteRenderer ShinePart;
	public SpriteRenderer BoomEffect;
	public ParticleSystem DustEffect;

	/// <summary>
	/// After Regenerate, Trans is the billboard object and Trans3D is the holder inside it that the
	/// put, idle and open animations move and scale.
	/// </summary>
	Transform Trans, Trans3D;
	Transform Insides;
	List<Transform> Parts;
	SpriteRenderer[] RibbonParts;
    /// <summary>
    /// This returns at once until Regenerate has made the ribbons. Showing the ribbons starts the
    /// fade-in and idle coroutines by name, and hiding them stops both.
    /// </summary>
    public bool RibbonVisible { set {
			if (RibbonParts == null) return;
			foreach (var item in RibbonParts)
				item.gameObject.SetActive(value);
			foreach (var item in CornersSprites)
				item.gameObject.SetActive(value);
			if (value) {
				StartCoroutine("animateRibbon");
				StartCoroutine("animateIdle");
			} else {
				StopCoroutine("animateRibbon");
				StopCoroutine("animateIdle");
			}
		} }
	SpriteRenderer[] CornersSprites;

	const float RibbonFWD = 1;
	#endregion

	ITent owner;

	/// <summary>
	/// Subscriptions are made only when an EntityView exists and its Entity is an ITent; otherwise
	/// owner stays null and OnDisable skips unsubscribing.
	/// </summary>
	void OnEnable() {
		EntityView ev = GetComponent<EntityView>();
		if (ev == null)	return;
		owner = ev.Entity as ITent;
		if (owner == null) return;
		owner.OnConfirm += OnConfirm;
        owner.OnFinalClick += AnimateOpen;
	}

	void OnDisable() {
        if (owner == null) return;
        owner.OnConfirm -= OnConfirm;
        owner.OnFinalClick -= AnimateOpen;
	}

	void OnConfirm(bool _b) {
		if (_b) StartCoroutine(animatePut());
	}

	IEnumerator animatePut() {
		Vector3 init = Trans3D.localPosition;
		float time = 0;
		while (time < 1) {
			// The height offset is (0.8 - ((time - 0.38) * 1.497)^3) * 0.5. At time 0 this is
			// about 0.49, and at time 1 it is about 0, so the tent falls onto its starting spot.
			Trans3D.localPosition = init + Vector3.up*(0.8f - Mathf.Pow((-0.38f +time)*1.497f, 3))*0.5f;
			// The animation runs three times faster than real time, so it lasts about a third of a
			// second.
			time += Time.deltaTime*3;
			yield return null;
		}
		// The landing plays dust and a camera shake, snaps the position back, and starts a
		// squash-and-stretch scale tween.
		DustEffect.Play();
		GameCamera.SetCameraShake(1000, true, 0.3f);
		this.Trans3D.localPosition = init;
		Trans3D.localScale = Vector3.one;
		TweenScaleMulti.Begin(this.Trans3D.gameObject, 0.5f, Vector3.one,new Vector3(1.3f,0.6f,1.3f),new Vector3(0.9f,1.2f,0.9f),Vector3.one);
	}

    bool isOpening;

    /// <summary>
    /// Raises the ribbon alpha from 0 to 1 over about one second, then sets it to opaque white.
    /// </summary>
    IEnumerator animateRibbon() {
		float time = 0;
		while (time < 1) {
			Color clr = Color.white;
			clr.a = time;			
			foreach (var item in RibbonParts)
				item.color = clr;
			time += Time.deltaTime;
			yield return null;
		}
		foreach (var item in RibbonParts)
			item.color = Color.white;
	}

    /// <summary>
    /// This is false while an idle move is running and true during the pause between moves;
    /// animateOpen waits on it so the opening does not start mid-tween.
    /// </summary>
    bool waitAnimationFinished = true;

	/// <summary>
	/// Loops until stopped, each time picking one move and then resting 2 to 4 seconds. Unity's
	/// integer Range excludes its upper bound, so actionType is 1 or 2.
	/// </summary>
	IEnumerator animateIdle() {
		Vector3 posMid = Trans3D.localPosition;
		Vector3 posCurrent;
		while (true) {
			waitAnimationFinished = false;
			int actionType = UnityEngine.Random.Range(1, 3);
			switch (actionType) {
			case 0:
				posCurrent = Trans3D.localPosition;
				float time = 0;
				TweenScaleMulti.Begin(this.Trans3D.gameObject, 1, Vector3.one, Vector3.one, new Vector3(1.03f, 0.99f, 1.03f), Vector3.one);	
				Vector3 posTarget = posMid + Vector3.one.RandomXZ(-0.1f, 0.1f);
				while (time <= 1) {
					Trans3D.localPosition = Vector3.Lerp(posCurrent, posTarget, time);
					time += Time.deltaTime;
					yield return null;
				}
				break;
			case 1:
				var t = TweenScaleMulti.Begin(this.Trans3D.gameObject, 1, Vector3.one, Vector3.one, new Vector3(0.98f, 1.1f, 0.98f), new Vector3(0.97f, 1.12f, 0.97f), new Vector3(1.02f, 0.93f, 1.02f), Vector3.one);				
				while (t.enabled) yield return null;
				break;
			case 2:
                // Case 2 is a hop: a 0.15 s crouch, then a sine arc up to 0.8 units over about
                // 0.67 s, then a 0.6 s landing squash.
                t = TweenScaleMulti.Begin(this.Trans3D.gameObject, 0.15f, Vector3.one, Vector3.one, new Vector3(1.05f, 0.95f, 1.05f));
                while (t.enabled) yield return null;
                TweenScaleMulti.Begin(this.Trans3D.gameObject, 0.3f, Vector3.one, new Vector3(1.05f, 0.95f, 1.05f), new Vector3(0.9f, 1.15f, 0.9f), new Vector3(0.95f, 1.1f, 0.95f));
				time = 0;
				Vector3 pos = Trans3D.localPosition;
				while (time <= 1) {
					Trans3D.localPosition = pos + Vector3.up*Mathf.Sin(time/1f*Mathf.PI)*0.8f;
					time += Time.deltaTime*1.5f;
					yield return null;
				}
                Trans3D.localPosition = pos;
                t = TweenScaleMulti.Begin(this.Trans3D.gameObject, 0.6f, Vector3.one, new Vector3(1.05f, 0.95f, 1.05f), new Vector3(1.09f, 0.88f, 1.09f), new Vector3(0.98f, 1.05f, 0.98f), Vector3.one); 
                while (t.enabled) yield return null;
				break;
			}
            waitAnimationFinished = true;
			yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 4f));
		}
	}

    /// <summary>
    /// isOpening keeps a second final click from starting another opening. It is never cleared,
    /// because animateOpen ends by destroying the object.
    /// </summary>
    void AnimateOpen() {
        if (isOpening) return;
        isOpening = true;
        StartCoroutine(animateOpen()); 
    }

    private const float range = 100; //угол разброса
    private const float random = 30; //случайное добавление к углу разброса
    
    IEnumerator animateOpen() {
        while (!waitAnimationFinished) yield return null;
        // The idle loop is stopped only after its current move has finished, so the opening starts
        // from the resting pose.
        StopCoroutine("animateIdle");

        Transform shineTrans = Shine.transform;
        
        // Reading .material gives this renderer its own material instance, so the colour fade
        // below affects only this tent.
        Material inMat = Insides.GetComponent<MeshRenderer>().material;
        
        SpriteRenderer[] subshines = new SpriteRenderer[3];
        List<float> angles = new List<float>(subshines.Length);
        // With 3 shines and range 100 the step is 50, giving base angles 50, 0 and -50, each
        // shifted by a random amount in [-30, 30).
        for (int i = subshines.Length - 1; i >= 0; i--)
            angles.Add(-50 + i * (range / (subshines.Length - 1)) + UnityEngine.Random.Range(-random, random));
        for (int i = subshines.Length - 1; i >= 0; i--) {
            SpriteRenderer ss = Instantiate(ShinePart.gameObject).GetComponent<SpriteRenderer>();
            ss.transform.SetParent(transform, false);
            ss.transform.localPosition = Vector3.zero;
            Billboard.ApplyBillboardRotation(ss.transform, GameCamera.instance.camera);
            // Each angle is picked at random and then removed, so every shine gets a different
            // one.
            int index = UnityEngine.Random.Range(0, angles.Count);
            ss.transform.Rotate(0, 0, angles[index]);
            angles.RemoveAt(index);
            ss.color = Color.black;
            ss.gameObject.SetActive(true);
            subshines[i] = ss;
        }

        Color clrSource = inMat.color;

        float time = 0;

        while (time <= 1) {
            // time^0.2 rises fast at first; at time 0.5 the growth is already about 87% of its
            // final (0.2, 0.4, 0.2).
            Trans3D.localScale = Vector3.one + new Vector3(0.2f, 0.4f, 0.2f) * Mathf.Pow(time, 0.2f);
            inMat.color = Color.Lerp(clrSource, Color.white, time);
            for (int i = subshines.Length - 1; i >= 0; i--) {
                // The shines start a quarter of the way apart: val for shine i is 0 at time i/4
                // and 1 at time (i+1)/4. Past 1 it keeps growing at a tenth of the rate, so shine
                // 0 ends at 1.3.
                float val = time * (subshines.Length + 1) - i;
                val = Mathf.Min(1, val) + (Mathf.Max(val, 1) - 1) * 0.1f;
                subshines[i].color = Color.Lerp(Color.black, Color.white, val);
                // When val is 1 the shine is 2 wide and 3 tall; lower values give a thinner,
                // taller ray.
                subshines[i].transform.localScale = new Vector3(2 * val, 3 / (Mathf.Min(1, val) * 0.8f + 0.2f), 1);
            }
            time += Time.deltaTime * 1f;
            yield return null;
        }

        for (int i = subshines.Length - 1; i >= 0; i--)
            GameObject.Destroy(subshines[i].gameObject);

        // The billboard's 0.35 Z scale is removed first, so the parts detach at their unflattened
        // world positions.
        Trans.localScale = Vector3.one;
        foreach (var item in Parts) {
            item.SetParent(null, true);
            var part = item.gameObject.AddComponent<ObjectParticle>();
            part.Life = UnityEngine.Random.Range(1.3f, 2f);
            part.AngleSpeed = Vector3.one.RandomXYZ(-270, 270);
            // Each part flies outward from the billboard centre at 4 times its offset, plus an
            // upward speed of 9, and falls under gravity 10.
            part.Speed = 4 * (item.position-Trans.position) + Vector3.up * 9;
            part.Gravity = Vector3.down * 10;
        }

        GameCamera.SetCameraShake(3000, true, 0.1f);

        transform.SetParent(null,true);

        // The owner's Build runs before Insides is destroyed and while the boom effect is just
        // starting.
        owner.Build();
        GameObject.Destroy(Insides.gameObject);

        Transform boomTrans = BoomEffect.transform;
        BoomEffect.gameObject.SetActive(true);
        Shine.gameObject.SetActive(true);
        DustEffect.Play();

        // This loop runs from time 1 to PI, about 2.14 s.
        time = 1f;
        while (time <= Mathf.PI) {
            // The boom grows as log2(sqrt(t - 1) + 1) * 10: it is 0 at t = 1 and 10 at t = 2.
            boomTrans.localScale = Vector3.one * Mathf.Log(Mathf.Sqrt(time - 1f) + 1f, 2) * 10f;
            // The alpha is 2 at the start, drops to 1 at t = 1.5 and reaches 0 at t = 2.
            BoomEffect.color = new Color(1, 1, 1, 2 - (time - 1) * 2);
            // sin(t) * 4 is about 3.4 at the start, peaks at 4 at PI/2 and shrinks to 0 at PI. The
            // rotation reuses the constant random, 30 degrees per second.
            shineTrans.localScale = Vector3.one * Mathf.Sin(time) * 4f;
            shineTrans.Rotate(new Vector3(0, 0, Time.deltaTime * random), Space.Self);
            time += Time.deltaTime;
            yield return null;
        }

        while (DustEffect.isPlaying) yield return null;

        // The object is destroyed only after the dust particles have stopped playing.
        Destroy(gameObject);
    }

    void Regenerate() {
		// The shine and the tent box are parked outside the old holder so DestroyImmediate does not
		// destroy them with the previous tent.
		Shine.transform.SetParent(null, false);
		TentBox.transform.SetParent(null, false);
        // On a repeat call Trans is the billboard object, so this removes the whole previous tent,
        // including its Insides.
        if (Trans != null) DestroyImmediate(Trans.gameObject);
		GameObject holder = new GameObject("holder");
		Trans = holder.transform;
		Parts = new List<Transform>();
        
        Insides = MakeInsides();
		
		GameObject go = TentBox;
		Transform t = go.transform;
		t.SetParent(Trans, false);
		// The box is placed at (Size.x, 0, Size.z/2), and its scale is multiplied by half of each
		// Size component.
		t.localPosition = new Vector3(Size.x, 0, Size.z/2);
		t.localScale = new Vector3(t.localScale.x*Size.x/2,t.localScale.y*Size.y/2,t.localScale.z*Size.z/2);
		// The box's children go into Parts, so they fly apart when the tent opens.
		for (int i = 0; i < t.childCount; i++) {
			Parts.Add(t.GetChild(i));
		}

		RibbonParts = new SpriteRenderer[2];
		// MakePart takes depth as its second argument and height as its third.
		Transform part = MakePart(RibbonLeft, Size.x*0.45f, Size.z*RibbonFWD, Size.y*0.6f);
		part.Rotate(0,180,0);
        part.localScale = new Vector3(0.8f, Size.y * 0.4f, 0.8f);
        // Each ribbon is moved RibbonFWD units toward the main camera so it draws in front of the
        // box.
        part.Translate(-Camera.main.transform.forward * RibbonFWD, Space.World);
		RibbonParts[0] = part.GetComponent<SpriteRenderer>();
		RibbonParts[0].color = new Color(182/255f,157/255f,131/255f);
        
		part = MakePart(RibbonRight, Size.x*0.95f, Size.z*0.45f, Size.y*0.6f);
		part.Rotate(0,90,0);
        part.localScale = new Vector3(0.8f, Size.y * 0.4f, 0.8f);
        part.Translate(-Camera.main.transform.forward * RibbonFWD, Space.World);
		RibbonParts[1] = part.GetComponent<SpriteRenderer>();

        // The four corner sprites are turned 45 degrees, added to Parts, and placed just above the
        // top edges.
        CornersSprites = new SpriteRenderer[4];
		for (int i = 0; i < 4; i++) {
			GameObject g = new GameObject("corner"+i);
			Parts.Add(g.transform);
			g.transform.SetParent(Trans, false);
			CornersSprites[i] = g.AddComponent<SpriteRenderer>();
			CornersSprites[i].sprite = Corner;
			CornersSprites[i].sortingOrder = 1;
			g.transform.Rotate(0,45,0);
		}

        CornersSprites[0].transform.localPosition = new Vector3(0, Size.y + 0.3f, Size.z);
        CornersSprites[1].transform.localPosition = new Vector3(-0.2f, Size.y + 0.2f, 0);
        CornersSprites[2].transform.localPosition = new Vector3(Size.x, Size.y + 0.3f, 0);
        CornersSprites[3].transform.localPosition = new Vector3(Size.x - 0.1f, Size.y + 0.3f, Size.z);

		// The shine goes back under the new holder after being parked at the start.
		Shine.transform.SetParent(Trans, false);

        // The holder has no parent yet, so this world-space value centres the tent on this object
        // in X and Z.
        Trans.localPosition = transform.position + new Vector3( - size.x*0.5f, 0, -size.z*0.5f);

        GameObject bb = new GameObject("BBoard");
        bb.AddComponent<Billboard>();
        bb.transform.SetParent(transform,false);
        bb.transform.localPosition = Vector3.zero;
        // The holder is moved under the billboard keeping its world position, and the billboard is
        // flattened to 0.35 in Z.
        Trans.SetParent(bb.transform, true);
        bb.transform.localScale = new Vector3(1,1,0.35f);
        // From here on, Trans names the billboard and Trans3D names the holder.
        Trans3D = Trans;
        Trans = bb.transform;
        // Ribbons and corners start hidden and the idle coroutines are stopped.
        RibbonVisible = false;
    }

    /// <summary>
    /// Creates a sprite child of Trans and adds it to Parts. (_x, _y, _z) map to local position (x,
    /// z, y), so _y is depth.
    /// </summary>
    Transform MakePart(Sprite _sprite, float _x, float _y, float _z) {
		GameObject go = new GameObject("part");
		Transform t = go.transform;
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = _sprite;
        sr.material = Materials.Get(MaterialType.Sprite);
        t.SetParent(Trans, false);
        t.localPosition = new Vector3(_x, _z, _y);
        Parts.Add(t);
		return t;
	}

	/// <summary>
	/// A copy of ShadowBox is centred in the tent and made slightly smaller than Size, so it sits
	/// inside the box.
	/// </summary>
	Transform MakeInsides() {
		GameObject go = Instantiate(ShadowBox);
		Transform t = go.transform;
        t.SetParent(Trans, false);
		t.localPosition = size*0.5f;
		t.localScale = size - new Vector3(0.1f,0.25f,0.1f);
		return t;
	}

    #region random

    /// <summary>
    /// Returns a random element. An empty array makes Range return 0, and indexing it then throws.
    /// </summary>
    T Choose<T>(params T[] _values) {
		int i = UnityEngine.Random.Range(0, _values.Length);
		return _values[i];
	}

	#endregion

}
