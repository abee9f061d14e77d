/*
 * Builds a DOTween sequence: rise and rotate together for one second, then flatten for one second,
 * with a relative X move of 4 spanning the whole run, played four times as a yoyo.
 */
using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        Sequence seq = DOTween.Sequence();
        seq.Append(target.DOMoveY(2, 1));
        seq.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        seq.Append(target.DOScaleY(0.2f, 1));
        // Duration is 2 here because it is read after both appends, and inserting at 0 runs the X
        // move alongside them.
        seq.Insert(0, target.DOMoveX(4, seq.Duration()).SetRelative());
        seq.SetLoops(4, LoopType.Yoyo);
    }
}
