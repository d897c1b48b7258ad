/*
 * The full-screen cover. Range, from 0 to 1, is the opacity of the Image on this object. FadeOut
 * lowers it from where it stands to 0 over the given seconds, frame by frame, then calls the action
 * once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour, IFade
{
    private float range;

    public float Range
    {
        get { return range; }
        set
        {
            range = value;
            Image image = GetComponent<Image>();
            Color color = image.color;
            color.a = value;
            image.color = color;
        }
    }

    public void FadeOut(float time, Action action)
    {
        StartCoroutine(FadeOutCoroutine(time, action));
    }

    private IEnumerator FadeOutCoroutine(float time, Action action)
    {
        float start = Range;
        for (float elapsed = 0f; elapsed < time; )
        {
            yield return null;
            elapsed += Time.deltaTime;
            Range = (elapsed < time) ? start * (1f - elapsed / time) : 0f;
        }
        Range = 0f;
        if (action != null)
        {
            action();
        }
    }
}
