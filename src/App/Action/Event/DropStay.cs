/*
 * Stops a falling dynamic 2D body at a set height, optionally after one upward bounce, then
 * freezes it, enables its child collider and fires its listed targets. Each fixed step, the
 * subscription made in Start acts only while the component is enabled, the body is still dynamic,
 * the work is not complete and the body is at or below the stop height. With bouncing on, the
 * first hit snaps the body back and pushes it upward. The next hit settles it, and the completion
 * flag ends further checks.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using KoganeUnityLib;
using UnityGame.Core;

namespace UnityGame.App.Action.Event
{
    /// <summary>
    /// 落下してくる床を指定の位置で指定の時間（数秒）とまりしたギミックを作動させる、そして落ちていく
    /// ギミックがプレイヤーのいる場所に落ちてくるシーンで使う
    /// </summary>
    public class DropStay : MonoBehaviour
    {
        //=======================================================================

        [SerializeField]
        private List<GameObject> _CompleteAct = default;
        [SerializeField]
        private float _StopPosY = default;
        [SerializeField]
        private bool _IsBounce = default;

        [SerializeField, HideInInspector]
        private float _AddForceY = default;

        private bool _IsComplete = false;

        private void Start()
        {
            var rigid = GetComponent<Rigidbody2D>();
            // Shared by both branches: it clears the velocity and puts the body back at the stop
            // height, undoing any overshoot from one physics step.
            System.Action act = () =>
            {
                rigid.velocity = Vector2.zero;
                rigid.transform.SetPositionY(_StopPosY);
            };
            this.FixedUpdateAsObservable()
            .Where(_ => !_IsComplete)
            .Where(_ => enabled)
            .Where(_ => rigid.bodyType.Equals(RigidbodyType2D.Dynamic))
            .Where(_ => rigid.transform.position.y <= _StopPosY)
            .Subscribe(_ =>
            {
                if (_IsBounce)
                {
                    act();
                    rigid.AddForce(new Vector2(0, _AddForceY));
                    _IsBounce = false;
                }
                else
                {
                    act();
                    rigid.bodyType = RigidbodyType2D.Static;
                    GetComponentInChildren<Collider2D>().enabled = true;
                    _CompleteAct.ForEach(x =>
                    {
                        if (!ReferenceEquals(x, null)) GameObjectExtension.SendEvent(x);
                    });
                    _IsComplete = true;
                }
            });
        }
    }
}
