/*
 * Cycles this object's material colour through half-strength red, green and yellow, spending 0.3
 * seconds on each, in an endless linear loop started in Start.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour
{

    Material mat;

    void Start()
    {
        // Reading .material gives this renderer its own material, so the colour loop does not
        // affect other objects that share the asset.
        mat = GetComponent<Renderer>().material;
        Sequence seq = DOTween.Sequence();
        seq.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
        seq.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        seq.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        seq.SetLoops(-1).SetEase(Ease.Linear);
    }
}
