using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notice that floats over the screen for a while: a text, or the level a feature needs.
/// </summary>
public class SoaringText : MonoBehaviour
{
    public static SoaringText instance;

    [SerializeField] private Text text;
    [SerializeField] private float showTime = 2f;

    void Awake()
    {
        instance = this;
        text.gameObject.SetActive(false);
    }

    public void Init(string text)
    {
        StopAllCoroutines();
        StartCoroutine(Soar(text, 0));
    }

    /// <summary>
    /// "Level N needed", shown after the delay.
    /// </summary>
    public void Init(int requiredLevel, float _delay = 0)
    {
        StopAllCoroutines();
        StartCoroutine(Soar(Language.Get("Level_needed", requiredLevel), _delay));
    }

    IEnumerator Soar(string _text, float _delay)
    {
        text.gameObject.SetActive(false);
        if (_delay > 0)
            yield return new WaitForSeconds(_delay);
        text.text = _text;
        text.gameObject.SetActive(true);
        yield return new WaitForSeconds(showTime);
        text.gameObject.SetActive(false);
    }
}
