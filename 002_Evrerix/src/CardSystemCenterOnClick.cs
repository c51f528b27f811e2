/*
 * Centres a clicked card in its scroll view. It uses a UICenterOnChild when one is found in the
 * parents; otherwise it springs the clipped panel. Every click and drag start broadcasts the
 * unlock-card click event.
 */
using UnityEngine;

public class CardSystemCenterOnClick : MonoBehaviour
{
    void OnClick()
    {
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        UIPanel drag = NGUITools.FindInParents<UIPanel>(gameObject);

        if (center != null)
        {
            if (center.enabled)
            {
                center.CenterOn(transform);
            }
        }
        else if (drag != null && drag.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView sv = drag.GetComponent<UIScrollView>();
            // Negating this card's position in panel space gives the panel offset that puts the
            // card at the panel origin. Axes the view cannot scroll keep their current value.
            Vector3 pos = -drag.cachedTransform.InverseTransformPoint(transform.position);

            if (!sv.canMoveHorizontally) pos.x = drag.cachedTransform.localPosition.x;
            if (!sv.canMoveVertically) pos.y = drag.cachedTransform.localPosition.y;

            SpringPanel.Begin(drag.cachedGameObject, pos, 6f);
        }

        Messenger.Broadcast(CardSystemEvent.CardSystem_UnlockCard_Click.ToString());
    }

    void OnDragStart()
    {
        Messenger.Broadcast(CardSystemEvent.CardSystem_UnlockCard_Click.ToString());
    }
}
