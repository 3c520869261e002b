/*
 * Shows the current money in a UI Text, refreshing when enabled and whenever MoneyManager raises
 * its change event.
 */
using UnityEngine;
using UnityEngine.UI;


namespace GameFramework.SimpleGame
{
    [AddComponentMenu("GameFramework/MoneyCounter")]
    public class MoneyCounter : MonoBehaviour
    {
        public Text textComponent;

        void OnEnable()
        {
            OnMoneyChange();
        }

        void Awake()
        {
            // The subscription lasts from Awake to OnDestroy, so the label also updates while the
            // object is disabled.
            MoneyManager.onMoneyChange += OnMoneyChange;
        }

        void OnDestroy()
        {
            MoneyManager.onMoneyChange -= OnMoneyChange;
        }

        private void OnMoneyChange()
        {
            textComponent.text = MoneyManager.Instance.Money.ToString();
        }
    }
}
