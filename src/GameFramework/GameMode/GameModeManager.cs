/*
 * Keeps one scene-wide GameModeManager reachable through Instance and exposes a list of game mode
 * names filled in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework.GameMode
{
    [AddComponentMenu("GameFramework/GameMode/GameModeManager")]
    public class GameModeManager : MonoBehaviour
    {
        public List<string> gameModeNames;

        private static GameModeManager instance;
        /// <summary>
        /// Access singleton instance through this propriety.
        /// </summary>
        public static GameModeManager Instance { get { return instance; } }


        void Awake()
        {
            // The first instance to awake takes the static slot. A later one destroys its whole
            // game object, including any other components on it.
            if (instance == null) instance = this;
            else
            {
                Debug.LogWarning("A singleton can only be instantiated once!");
                Destroy(gameObject);
                return;
            }


        }

        void OnDestroy()
        {
            if (instance == this) instance = null;

        }
    }
}
