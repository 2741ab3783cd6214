using UnityEngine;
using UnityEngine.UI;
using UnityGame.App.Manager;

namespace UnityGame.App.Scene
{
    /// <summary>
    /// ステージの番号とスターコインの表示枠
    /// </summary>
    public class Stage : MonoBehaviour
    {
        //=======================================================================

        [SerializeField]
        private int _StageNo = default;
        [SerializeField]
        private Image[] _StarCoin = default;

        public int StageNo => _StageNo;
        public Image[] StarCoin => _StarCoin;

        /// <summary>
        /// Makes the save entry of this stage, so the gimmicks can read it from their Start.
        /// </summary>
        private void Awake()
        {
            var stages = SaveManager.Instance.Game.Stage;
            while (stages.Count <= _StageNo) stages.Add(new SaveManager.StageData());
        }
    }
}
