using UnityEngine;
using UnityEngine.UI;

namespace UniUI
{
    /// <summary>
    /// Base for UI buttons: OnClick is wired to the Button on the same GameObject.
    /// </summary>
    public abstract class MenuButton : MonoBehaviour
    {
        public abstract void OnClick();

        //MONOBEHAVIOUR
        void Awake()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(OnClick);
        }

        void OnDestroy()
        {
            button.onClick.RemoveListener(OnClick);
        }

        //FIELDS
        Button button;
    }
}
