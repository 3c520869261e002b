using System.Collections.Generic;
using UnityEngine;
using UniSkin;

namespace GameFramework.SimpleGame.Skin
{
    /// <summary>
    /// Makes one SkinSelector per skin of the list from a prefab.
    /// </summary>
    [AddComponentMenu("GameFramework/Skin/SkinSelectorsSpawner")]
    public class SkinSelectorsSpawner : MonoBehaviour
    {
        public SkinSelector skinSelectorPrefab;
        public List<string> skins = new List<string>();

        //PROPERTIES
        public List<SkinSelector> SkinSelectors { get { return skinSelectors; } }

        //MONOBEHAVIOUR
        void Awake()
        {
            foreach (var skin in skins)
            {
                SkinSelector skinSelector = Instantiate(skinSelectorPrefab);
                skinSelector.skins = new List<string> { skin };
                skinSelectors.Add(skinSelector);
            }
        }

        //FIELDS
        List<SkinSelector> skinSelectors = new List<SkinSelector>();
    }
}
