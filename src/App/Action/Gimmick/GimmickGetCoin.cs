/*
 * On pickup, hides the coin sprite, plays its particle effect and shows a text that rises and
 * fades over one second before being deactivated. It then increments the saved coin count and
 * saves.
 */
using UnityEngine;
using DG.Tweening;
using UnityGame.App.Manager;

namespace UnityGame.App.Action.Gimmick
{
    /// <summary>
    /// コインを取った時に数字を出す
    /// </summary>
    public class GimmickGetCoin : MonoBehaviour, IReceiveMessage
    {
        //=======================================================================

        //各パーツをセットしておく
        [SerializeField]
        private GameObject _Sprite = default;
        [SerializeField]
        private TextMesh _TextMesh = default;
        [SerializeField]
        private ParticleSystem _Effect = default;

        private void Start()
        {

        }
        /// <summary>
        /// 取った時の処理(+1の表示とコインを＋1する処理)
        /// </summary>
        public void OnReceive()
        {
            //スプライトとパーティクルの設定
            _Sprite.SetActive(false);
            _Effect.Play();

            //+1のテキストを表示させてから一秒かけてフェードアウトさせる
            _TextMesh.gameObject.SetActive(true);

            // Shared by the fade and the rise so both finish together; the rise's completion
            // callback is what hides the text.
            const float fadetime = 1.0f;
            DOTween
            .ToAlpha(() => _TextMesh.color,
            n => _TextMesh.color = n, 0, fadetime)
            .SetEase(Ease.InCubic);

            // SetRelative makes 1.5 an offset from the text's current position, not a world
            // height.
            _TextMesh.transform.DOMoveY(1.5f, fadetime).SetRelative(true).SetEase(Ease.OutCubic).OnComplete(() =>
             {
                 //一秒たった後に非表示
                 _TextMesh.gameObject.SetActive(false);
             });

            //コインの加算処理と保存処理
            SaveManager.Instance.Game.Coin++;
            SaveManager.Instance.Save();
        }
    }
}
