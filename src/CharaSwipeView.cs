/*
 * Lets the player drag a character view sideways and, on release, either reports a left or right
 * swipe or snaps the view back. SetCharaView must come first, and then OnDragBegin, OnDrag and
 * OnDragEnd run in that order. _isBeginOn makes the last two ignore a drag that began with no view
 * or while dragging was stopped.
 */
using UnityEngine;

public class CharaSwipeView : MonoBehaviour
{
    /// <summary> スワイプするオブジェクト </summary>
    private GameObject _targetCharaView;

    /// <summary> スワイプオブジェクトの初期位置 </summary>
    private Vector3 _defaultPos;

    /// <summary> ドラッグ中の直前フレームのX座標 </summary>
    private float _lastPosX;

    /// <summary>
    /// World x of the view after the latest OnDrag; OnDragEnd measures the swipe from this value,
    /// not from the pointer.
    /// </summary>
    private float _lastViewPosX;

    /// <summary> キャラチェンジした時のCallBack </summary>
    private System.Action<bool> _didChangeCallBack;

    /// <summary> ドラッグを停止させる時のフラグ </summary>
    private bool _isStopDrag;

    private bool _isBeginOn;

    /// <summary>
    /// スワイプする場所の設定
    /// </summary>
    /// <param name="charaView"></param>
    public void SetCharaView(GameObject charaView)
    {
        // The home position is recorded only for the first view set, so later views snap back to
        // that same point.
        if (_targetCharaView == null)
        {
            _defaultPos = charaView.transform.position;
        }
        _targetCharaView = charaView;
    }
    /// <summary>
    /// CallBackのセット
    /// </summary>
    /// <param name="didChangeCallBack"></param>
    public void SetCharaChangeCallBack(System.Action<bool> didChangeCallBack)
    {
        _didChangeCallBack = didChangeCallBack;
    }

    public void SetStopDrag(bool isStopOn)
    {
        _isStopDrag = isStopOn;
    }

    public void OnDragBegin()
    {
        // 動かすものが無いので終了
        if (_targetCharaView == null || _isStopDrag)
        {
            return;
        }
        _isBeginOn = true;
        // 最初の座標を設定
        _lastPosX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
    }

    public void OnDrag()
    {
        // 動かすものが無いので終了
        if (_targetCharaView == null || _isStopDrag || _isBeginOn == false)
        {
            return;
        }


        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // ドラッグした座標との差分
        float distanceX = _lastPosX - pos.x;


        var currentCharaViewPos = _targetCharaView.transform.position;
        // Subtracting the pointer's leftward travel moves the view with the finger: a pointer
        // going from x 2 to 1.5 gives a distance of 0.5, so the view shifts 0.5 left.
        currentCharaViewPos.x -= distanceX;
        _targetCharaView.transform.position = currentCharaViewPos;

        _lastPosX = pos.x;

        _lastViewPosX = _targetCharaView.transform.position.x;
    }

    public void OnDragEnd()
    {
        if (_isStopDrag || _isBeginOn == false)
        {
            return;
        }
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A positive value means the view ended left of home. Past 0.5 units, the callback gets
        // true for left and false for right, and the view stays where it is; inside that band it
        // snaps home. Home x 0 and final x -0.8 gives 0.8, so the callback receives true.
        float distanceX = _defaultPos.x - _lastViewPosX;

        if (distanceX > 0.5f)
        {
            if (_didChangeCallBack != null)
            {
                _didChangeCallBack.Invoke(true);
            }
        }
        else if (distanceX < -0.5f)
        {
            if (_didChangeCallBack != null)
            {
                _didChangeCallBack.Invoke(false);
            }
        }
        else
        {
            _targetCharaView.transform.position = _defaultPos;
        }
        _isBeginOn = false;
    }
}
