using System.Collections.Generic;
using UnityEngine;

namespace UniSkin
{
    /// <summary>
    /// Holds the names of the skins it shows.
    /// </summary>
    [AddComponentMenu("UniSkin/SkinSelector")]
    public class SkinSelector : MonoBehaviour
    {
        public List<string> skins = new List<string>();

        //PUBLIC METHODS
        public void CopySkinsTo(SkinSelector other)
        {
            other.skins = new List<string>(skins);
        }
    }
}
