/*
 * Copies two named palette colors into a BlockColorManager's begin and end fields whenever the
 * palette manager notifies a palette change.
 */
using UnityEngine;
using UniPalette;

namespace SnakeBalls
{
    [AddComponentMenu("SnakeBalls/PaletteApplicator_BlockColorManager")]
    public class PaletteApplicator_BlockColorManager : PaletteApplicatorBase
    {
        BlockColorManager blockColorManager;

        public string beginBlockColorName = "BlockBegin";
        public string endBlockColorName = "BlockEnd";

        protected override void OnPaletteChange()
        {
            // The sibling BlockColorManager is looked up on the first notification and reused for
            // later ones.
            if (blockColorManager == null)
                blockColorManager = GetComponent<BlockColorManager>();


            blockColorManager.begin = PaletteManager.Instance.Palette.GetColor(beginBlockColorName);
            blockColorManager.end = PaletteManager.Instance.Palette.GetColor(endBlockColorName);


        }

    }
}
