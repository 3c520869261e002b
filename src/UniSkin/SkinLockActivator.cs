using UnityEngine;
using UniActivation;

namespace UniSkin
{
    /// <summary>
    /// Lock of a skin: index 0 shows it locked, 1 unlocked. The state is kept in PlayerPrefs under
    /// the skin names of skinSelector, so every lock of the same skins shares it.
    /// </summary>
    [AddComponentMenu("UniSkin/SkinLockActivator")]
    public class SkinLockActivator : Activator
    {
        public SkinSelector skinSelector;

        //PROPERTIES
        public bool Unlocked
        {
            get
            {
                return PlayerPrefs.GetInt(SaveKey, 0) == 1;
            }
            set
            {
                PlayerPrefs.SetInt(SaveKey, value ? 1 : 0);
                SelectedIndex = value ? 1 : 0;
            }
        }

        string SaveKey
        {
            get
            {
                return "SkinLockActivator_Unlocked_" + string.Join(",", skinSelector.skins);
            }
        }

        //MONOBEHAVIOUR
        void Start()
        {
            // Started after the spawners have named the skins.
            SelectedIndex = Unlocked ? 1 : 0;
        }
    }
}
