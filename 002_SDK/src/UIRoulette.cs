/*
 * Roulette window that spins a wheel with a 2D hinge motor and blinks a ring of colored lights
 * around it. A roll button runs the motor for one second and sets the static rolling flag, which
 * blocks closing and which LookDown also reads. Update then waits for the wheel to slow down and
 * stop before clearing that flag. The ring of lights is built once in Awake by cloning a template
 * image.
 */
using Mimenia.SDK;
using Mimenia.SDK.Config;
using Mimenia.SDK.Data;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRoulette : WindowBase
{
    [SerializeField]
    private Color[] colors;

    [SerializeField]
    private RectTransform detector;

    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private Button rollButton;

    [SerializeField]
    private Button rollButton2;

    public Image pointImage;
    private Image[] pointImages;

    public Transform roll;
    HingeJoint2D joy;

    public Rigidbody2D rollerCircle;
    public Text muxText;
    public UILocale extraBtnText;

    protected override bool TryClose()
    {
        return !rolling;
    }
    void ReGenPoints()
    {
        if (pointImages == null)
        {
            // The template's distance from the wheel centre becomes the ring radius for every
            // light.
            float f = pointImage.rectTransform.anchoredPosition.magnitude;

            pointImages = new Image[24];

            Image pi = null;
            int x = 0;

            // Steps of PI/16 from 32 down to 0 give 33 angles. Skipping the 9 multiples of 4
            // leaves exactly the 24 slots of the array, so there are three lights in each eighth
            // of the circle and a gap at every eighth.
            for (int i = 32; i >= 0; i--)
            {
                if (i % 4 == 0)
                    continue;

                // The first slot reuses the template itself, and later slots are clones of it.
                if (pi == null)
                    pi = pointImage;
                else
                    pi = GameObject.Instantiate(pointImage.gameObject).GetComponent<Image>();


                pi.transform.parent = roll;
                pi.transform.localScale = Vector3.one;
                pi.rectTransform.anchoredPosition = new Vector2(Mathf.Sin(Mathf.PI / 16 * i) * f, Mathf.Cos(Mathf.PI / 16 * i) * f);

                pointImages[x++] = pi;
            }
        }
    }
    float blinkTimer = 0;
    int strt;
    bool _roll;
    void Update()
    {
        blinkTimer -= Time.deltaTime;

        // Everything below, including the stop check, runs only on these 0.25 second ticks.
        if (blinkTimer < 0)
            blinkTimer = 0.25f;
        else
            return;

        strt++;

        if (strt > 3)
            strt = 0;

        for (int i = 0; i < pointImages.Length; i++)
        {
            // Moving the start index each tick makes the four colors chase around the ring, so
            // colors needs at least four entries.
            pointImages[i].color = colors[(strt + i) % 4];
        }

        if (rolling)
        {
            // The wheel counts as finished only after it has first slowed to within 100 degrees
            // per second either way; after that, an angular velocity of exactly zero stops it.
            if (_roll)
            {
                if (rollerCircle.angularVelocity == 0)
                    StopRolling();
            }
            else  if (rollerCircle.angularVelocity < 100 && rollerCircle.angularVelocity > -100)
                _roll = true;
        }
    }
    void StopRolling()
    {
        rolling = false;
        _roll = false;

        rollerCircle.angularVelocity = 0;

        ReFillPrizes(false);

    }
    protected override void Awake()
    {
        base.Awake();

        joy = roll.GetComponent<HingeJoint2D>();

        ReGenPoints();
    }


    /// <summary>
    /// Starts true, so LookDown holds the rotation until a roulette window first opens.
    /// </summary>
    public static bool rolling = true;

    public override void OnOpen()
    {
        this.closeButton.onClick.AddListener(() => { this.Close(); });
        this.rollButton.onClick.AddListener(this.doRoll);
        this.rollButton2.onClick.AddListener(this.doRoll);

        joy.useMotor = false;

        rolling = false;
    }

    void ReFillPrizes(bool change = true)
    {
    }

    public override void OnClose()
    {
        this.closeButton.onClick.RemoveAllListeners();
        this.rollButton.onClick.RemoveAllListeners();
        this.rollButton2.onClick.RemoveAllListeners();
    }

    public void LoadData()
    {
        this.Open();
    }

    void doRoll()
    {
        StartCoroutine(roller());
    }

    IEnumerator roller()
    {
        rolling = true;
        joy.useMotor = true;
        yield return new WaitForSeconds(1f);
        joy.useMotor = false;
    }
    
    public static void Show()
    {
        GUIManager.Instance.GetWindow<UIRoulette>().LoadData();
    }
}
