/*
 * Keeps the coin count and each stage's star coins in one GameData. Game reads it from save.json
 * under the persistent data path the first time it is used, and Save writes it back. Changes stay
 * in memory until Save is called. The single instance is a component on an object that Instance
 * creates itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UnityGame.App.Manager
{
    /// <summary>
    /// ゲームデータの保存と読み込み
    /// </summary>
    public class SaveManager : MonoBehaviour
    {
        //=======================================================================

        [Serializable]
        public class StageData
        {
            public List<int> StarCoin = new List<int>();
        }

        [Serializable]
        public class GameData
        {
            public int Coin;
            public List<StageData> Stage = new List<StageData>();
        }

        private static SaveManager _Instance = default;
        private GameData _Game = default;

        /// <summary>
        /// Made on first use; a new scene makes a new one, which reads the saved file again.
        /// </summary>
        public static SaveManager Instance => _Instance ? _Instance : (_Instance = new GameObject("SaveManager").AddComponent<SaveManager>());

        /// <summary>
        /// With no file, Game starts from an empty GameData with zero coins and no stages; Stage's
        /// Awake then adds entries up to its own number.
        /// </summary>
        public GameData Game => _Game ?? (_Game = File.Exists(FilePath) ? JsonUtility.FromJson<GameData>(File.ReadAllText(FilePath)) : new GameData());

        private static string FilePath => Path.Combine(Application.persistentDataPath, "save.json");

        public void Save()
        {
            File.WriteAllText(FilePath, JsonUtility.ToJson(Game));
        }
    }
}
