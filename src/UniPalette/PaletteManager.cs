/*
 * Scene singleton that holds the current PaletteAsset and a list of registered applicators.
 * Replacing the asset through the PaletteAsset setter notifies each registered applicator, and
 * each one then reads its colors back through Instance.Palette.
 */
using System.Collections.Generic;
using UnityEngine;
using UniMixPanel;

namespace UniPalette
{
    [ExecuteInEditMode]
    [AddComponentMenu("UniPalette/PaletteManager")]
    public class PaletteManager : MonoBehaviour
    {
        //EDITOR
        public bool debug_updatePaletteInRuntime;
        [SerializeField] PaletteAsset paletteAsset;


        //PROPERTIES
        public static PaletteManager Instance { get { return  instance; } }

        public Palette Palette
        {
            get
            {
                return paletteAsset.palette;
            }
        }

        public PaletteAsset PaletteAsset
        {
            get
            {
                return paletteAsset;
            }
            set
            {
                // Assigning the same asset again does nothing. A different one is stored, logged
                // and broadcast to the applicators in registration order.
                if (paletteAsset != value)
                {
                    paletteAsset = value;
                    lastPaletteAsset = paletteAsset;
                    Debug.Log("PaletteManager : Set PaletteAsset : paletteAsset = " + paletteAsset + " | lastPaletteAsset = " + lastPaletteAsset);
                    OnPaletteChange();
                }
            }
        }

        //PUBLIC METHODS
        public void Register(PaletteApplicatorBase applicator)
        {
            // Adding the same applicator twice keeps two entries, and Unregister's List.Remove
            // drops only the first of them.
            applicators.Add(applicator);
        }
        public void Unregister(PaletteApplicatorBase applicator)
        {
            applicators.Remove(applicator);
        }

        //MONOBEHAVIOUR
        void Awake()
        {
            // The first instance takes Instance. A duplicate destroys its own game object, and
            // OnDestroy clears Instance only when the destroyed object is the one holding it.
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

        //PRIVATE METHODS
        private void OnPaletteChange()
        {
            foreach (var applicator in applicators)
            {
                applicator.NotifyPaletteChange();
            }
        }

        //FIELDS

        PaletteAsset lastPaletteAsset;

        private static PaletteManager instance;

        List<PaletteApplicatorBase> applicators = new List<PaletteApplicatorBase>();
    }
}
