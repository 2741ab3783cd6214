/*
 * Runs one of a stage's three star coins: it spins endlessly, and on pickup records its index in
 * the stage's saved star-coin list. It also sets alpha 1 on the matching entry of the stage's
 * StarCoin collection, then plays a fast spin while rising and fading before hiding. Start needs
 * child objects named Sprite and Effect and an object tagged Stage. Coins already collected start
 * at reduced alpha.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using KoganeUnityLib;
using UnityGame.Core;
using UnityGame.App.Scene;
using UnityGame.App.Manager;

namespace UnityGame.App.Action.Gimmick
{
    public class GimmickStarCoin : MonoBehaviour, IReceiveMessage
    {
        //=======================================================================

        /// <summary> ステージのどの位置にあるか </summary>
        public enum Type
        {
            One,
            Two,
            Three,
        }
        /// <summary>
        /// Enum order gives the index: One is 0, Two is 1, Three is 2; it keys both the saved list
        /// values and the stage's StarCoin entries.
        /// </summary>
        private int _Num => (int)_Type;
        //=======================================================================
        [SerializeField]
        private Type _Type = default;

        private Tween _LoopTween = default;

        private Stage _Stage = default;
        private SpriteRenderer _Sprite = default;
        private ParticleSystem _Effect = default;

        private List<int> _StarCoin
        {
            get { return SaveManager.Instance.Game.Stage[_Stage.StageNo].StarCoin; }
            set { SaveManager.Instance.Game.Stage[_Stage.StageNo].StarCoin = value; }
        }

        private void Start()
        {
            _Sprite = transform.Find("Sprite").GetComponent<SpriteRenderer>();
            _Effect = transform.Find("Effect").GetComponent<ParticleSystem>();
            _Stage = GameObject.FindWithTag("Stage").GetComponent<Stage>();
            //ループアニメーションの設定
            _LoopTween = _Sprite.transform
                .DORotate(new Vector3(0, 180f, 0), 1.0f, RotateMode.Fast)
                .SetRelative(true)
                .SetEase(Ease.Linear)
                .SetLoops(-1);

            //取っていたら半透明にする
            if (_StarCoin.Exists(x => x.Equals(_Num)))
            {
                _Stage.StarCoin[_Num].SetColorA(1f);
                _Sprite.SetColorA(0.4f);
            }
        }
        //=======================================================================
        public void OnReceive()
        {
            //データを保存する
            if (!_StarCoin.Exists(x => x.Equals(_Num)))
            {
                _Effect.Play();
                _Stage.StarCoin[_Num].SetColorA(1f);
                // Mutates the list object held by the save data, so no setter call is needed
                // before saving.
                _StarCoin.Add(_Num);
                SaveManager.Instance.Save();
            }
            //ループアニメーションの解除
            _LoopTween.Kill(false);
            //取得時のアニメーション
            _Sprite.transform
                //早く回す為の時間(0.1f)と回る量(10回)を設定
                .DORotate(new Vector3(0, 180f, 0), 0.1f, RotateMode.Fast)
                .SetRelative(true)
                .SetEase(Ease.Linear)
                .SetLoops(10)
                .OnStart(() =>
                {
                    //上に移動しながら透明にしていく
                    _Sprite.transform
                        .DOMoveY(2f * transform.localScale.y, 0.5f)
                        .SetRelative(true)
                        .SetEase(Ease.OutCubic);
                    // Fade and rise each last 0.5 s, well inside the 1 s taken by ten 0.1 s spins,
                    // so the sprite is already transparent before OnComplete deactivates it.
                    _Sprite.DOFade(0, 0.5f).SetEase(Ease.InCubic);
                })
                //回り終わったら非表示
                .OnComplete(() => _Sprite.SetActive(false));
        }
    }
}
