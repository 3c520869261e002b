using System;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Base for components that follow the game: subclasses override the On* hooks because this
    /// class already uses the Unity messages.
    /// </summary>
    public class GameBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Raised by the game when a run ends; reaches every started GameBehaviour.
        /// </summary>
        public static Action onGameOver;

        //PROTECTED METHODS
        protected virtual void OnStart()
        {

        }

        protected virtual void OnStartEnd()
        {

        }

        protected virtual void OnGameOver()
        {

        }

        //MONOBEHAVIOUR
        void Start()
        {
            onGameOver += OnGameOver;
            OnStart();
            started = true;
        }

        void OnDestroy()
        {
            if (!started) return;
            onGameOver -= OnGameOver;
            OnStartEnd();
            started = false;
        }

        //FIELDS
        bool started;
    }
}
