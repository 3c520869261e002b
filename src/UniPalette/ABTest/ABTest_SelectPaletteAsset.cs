/*
 * Switches the palette manager to a chosen palette asset while the test is active, and puts back
 * the asset captured in Awake when the test ends.
 */
using UnityEngine;
using UniMixPanel;

namespace UniPalette.ABTest
{
    [AddComponentMenu("UniPalette/ABTest/ABTest_SelectPaletteAsset")]
    public class ABTest_SelectPaletteAsset : ABTestBase
    {
        // PaletteManager
        public PaletteManager paletteManager;

        // Handled palette asset
        public PaletteAsset paletteAsset;

        //ABTESTBASE
        protected override void OnTestStart()
        {
            Debug.Log("ABTest_SelectPaletteAsset : OnTestStart : " + paletteAsset);

            paletteManager.PaletteAsset = paletteAsset;
        }

        protected override void OnTestEnd()
        {
            Debug.Log("ABTest_SelectPaletteAsset : OnTestEnd : " + paletteAsset);

            paletteManager.PaletteAsset = paletteAssetSave;

        }


        //MONOBEHAVIOUR
        void Awake()
        {
            // Saved here so that OnTestEnd restores whatever asset the manager held when this
            // component awoke.
            paletteAssetSave = paletteManager.PaletteAsset;
        }

        //FIELDS
        private PaletteAsset paletteAssetSave;
    }
}
