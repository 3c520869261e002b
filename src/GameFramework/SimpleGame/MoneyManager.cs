/*
 * Stores the player's money in PlayerPrefs under one key and exposes it through a singleton. Each
 * write through the private _Money setter saves the value and then raises the static onMoneyChange
 * event.
 */
using System;
using UnityEngine;


namespace GameFramework.SimpleGame
{
    [AddComponentMenu("GameFramework/MoneyManager")]
    public class MoneyManager : MonoBehaviour
    {
        /// <summary>
        /// call onMoneyChange when player has more / less money than before
        /// <para></para> 
        /// </summary>
        public static Action onMoneyChange;


        //CONSTANT
        static string money_saveKey = "Money";
        //FIELDS
        int money;
        private static MoneyManager instance;
        //PROPERTIES
        public static MoneyManager Instance { get { return instance; } }
        public int Money
        {
            get
            {
                return _Money;
            }
        }

        /// <summary>
        /// Nothing is cached in memory: each read goes to PlayerPrefs and gives 0 when the key is
        /// absent, so the amount persists across sessions.
        /// </summary>
        int _Money
        {
            get
            {
                return PlayerPrefs.GetInt(money_saveKey, 0);
            }
            set
            {
                PlayerPrefs.SetInt(money_saveKey, value);
                if (onMoneyChange != null) onMoneyChange();
            }
        }

        //PUBLIC METHODS
        public void AddMoney(int value)
        {
            // Negative values subtract. For example, holding 50 and calling AddMoney(-20) stores
            // 30 and fires onMoneyChange once.
            _Money += value;
        }

        //MONOBEHAVIOUR
        void Awake()
        {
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
