/*
 * Slides the tween target from half a screen width to the origin. After 1 second plus delayToRight
 * it slides it four widths to the left and fades blackBg over 1 second. 1.2 seconds after that it
 * deactivates the parent object, which hides this object too.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChainTween : MonoBehaviour
{
    public AceTweener tween;
    public AceTweener Scaletween;
    public float delayToRight;
    public GameObject blackBg;

    public void Start()
    {
        tween.tweenBegin = new Vector3(Screen.width / 2, 0f, 0);
        tween.tweenFinish = Vector3.zero;
        tween.beginTween();
        StartCoroutine(AceHelper.waitThenCallback(1f, () => {
            goToRightTween();
        }));
    }
    public void goToRightTween()
    {
        StartCoroutine(AceHelper.waitThenCallback(delayToRight, () => {
            tween.tweenBegin = Vector3.zero;
            tween.tweenFinish = new Vector3(Screen.width*-4,0f, 0);
            tween.beginTween();
            blackBg.GetComponent<Image>().CrossFadeAlpha(0f, 1f, true);
            // Resets the scale, which Scaletween may have changed.
            transform.localScale = Vector3.one;
            StartCoroutine(AceHelper.waitThenCallback(1.2f, () => {
            transform.parent.gameObject.SetActive(false);
            }));
        }));
    }
}
