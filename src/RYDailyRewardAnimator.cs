using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A reward image that flies from one place to another (in a straight line here).
/// </summary>
[RequireComponent(typeof(Image))]
public class RYDailyRewardAnimator : MonoBehaviour
{
    public void MoveComponent(Vector3 from, Vector3 to, float delay, Action onComplete, float duration, bool isSnapping, PathType pathType, bool isHiddenOnComplete)
    {
        transform.position = from;
        gameObject.SetActive(true);
        transform.DOMove(to, duration).SetDelay(delay).OnComplete(() =>
        {
            gameObject.SetActive(!isHiddenOnComplete);
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }

    public void SetImageSprite(Sprite sprite)
    {
        GetComponent<Image>().sprite = sprite;
    }
}
