using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Water timer; GameManager ends the game once ActiveTime reaches zero or less.
/// </summary>
public class ProgressBar : MonoBehaviour
{

    public Image progressImage;

    public RectTransform waterTransform;

    public bool isStarted = false;

    public float MaxTime = 5.0f;
    public float ActiveTime = 5.0f;

    void Start()
    {
        ActiveTime = MaxTime;
    }

    public void Update()
    {
        if (ActiveTime > 0 && isStarted)
        {
            // This can step below zero by at most one frame, which is why the game-over check uses
            // <= 0.
            ActiveTime -= Time.deltaTime;
        }

        // t runs from 1 down to 0; Lerp clamps it, so a negative t leaves the fill at 0, and the
        // water strip keeps a fixed width of 0.02.
        float t = ActiveTime / MaxTime;
        progressImage.fillAmount = Mathf.Lerp(0, 1, t);

        waterTransform.anchorMin = new Vector2(Mathf.Lerp(0, 1, t) - 0.02f, 0);
        waterTransform.anchorMax = new Vector2(Mathf.Lerp(0, 1, t), 1);
    }

    public void ResetProgress()
    {
        ActiveTime = MaxTime;
        isStarted = false;
    }

    public void StartProgress()
    {
        isStarted = true;
    }

    public void StopProgress()
    {
        isStarted = false;
    }
}
