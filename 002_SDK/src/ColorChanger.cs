/*
 * Cycles an Image through a color list every timer seconds and, on a separate countdown, replays
 * an Animation at random whole-second intervals.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{
    public UnityEngine.Color[] Colors;
    public int timer;
    private float tm;

    public UnityEngine.UI.Image image;
    public Animation animation;

    int cno;
    float tm2;
    // Update is called once per frame
    void Update()
    {
        tm -= UnityEngine.Time.deltaTime;
        if (tm < 0)
        {
            tm = timer;
            // Because cno and tm both start at 0, the first frame already shows Colors[1] when
            // there are two or more colors.
            if (++cno >= Colors.Length)
                cno = 0;
            image.color = Colors[cno];
        }

        tm2 -= UnityEngine.Time.deltaTime;
        if (tm2 < 0)
        {
            // The integer overload gives 5 to 29 seconds.
            tm2 = UnityEngine.Random.Range(5, 30);
            animation.Play();
        }

    }
}
