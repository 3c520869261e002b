using System.Collections.Generic;
using UnityEngine;

namespace UniActivation
{
    /// <summary>
    /// Shows the GameObject at SelectedIndex and hides the others; a missing or empty entry shows
    /// nothing.
    /// </summary>
    [AddComponentMenu("UniActivation/Activator")]
    public class Activator : MonoBehaviour
    {
        public List<GameObject> gameObjects = new List<GameObject>();

        //PROPERTIES
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                for (int i = 0; i < gameObjects.Count; ++i)
                {
                    if (gameObjects[i] != null) gameObjects[i].SetActive(i == selectedIndex);
                }
            }
        }

        //FIELDS
        int selectedIndex;
    }
}
