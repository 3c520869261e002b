/*
 * A ScriptableObject asset that wraps one Palette for reuse.
 */
using UnityEngine;

namespace UniPalette
{
    [AddComponentMenu("UniPalette/Palette")]
    public class PaletteAsset : ScriptableObject
    {
        public Palette palette = new Palette();

    }
}
