/*
 * Spins the fire sprite's 2D body at a constant angular speed with gravity disabled. The speed and
 * centre of mass are reapplied every fixed step while the component is enabled.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace UnityGame.App.Action.Gimmick
{
    /// <summary>
    /// ギミック：火がプレイヤーを中心に回る（火の棒）
    /// ギミックをおけばその場で確認ができる
    /// </summary>
    public class GimmickSpinFire : MonoBehaviour
    {
        //=======================================================================

        //各パーツをセットしておく
        [SerializeField]
        private SpriteRenderer _Spirte = default;
        [SerializeField]
        private float _Speed = default;

        [SerializeField, HideInInspector]
        private int _SizeY = default;

        private void Start()
        {
            var rigid = _Spirte.GetComponent<Rigidbody2D>();
            rigid.gravityScale = 0;

            // Reapplied every step, so changes to speed or sprite size take effect while running;
            // disabling stops the reapplying but leaves the body's last angular velocity in place.
            this.FixedUpdateAsObservable().Where(_ => enabled).Subscribe(_ =>
            {
                //スプライトの中心を軸に回るので中心をスプライトの上に設定する
                rigid.centerOfMass = new Vector2(0, -_Spirte.size.y / 2);
                //そのまわる速度を設定し回るようにしている、0にすれば止まる
                rigid.angularVelocity = _Speed;
            });
        }
    }
}
