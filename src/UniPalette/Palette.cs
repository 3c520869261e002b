/*
 * A serializable list of named colors, looked up by name through a dictionary cache that is filled
 * on demand.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UniPalette
{

    [System.Serializable]
    public class Palette
    {
        [System.Serializable]
        public class PaletteColor
        {
            public string name;
            public Color color = Color.white;
        }

        public List<PaletteColor> colors;

        private Dictionary<string,PaletteColor> colorByName = new Dictionary<string, PaletteColor>();

        public Color GetColor(string name)
        {
            PaletteColor paletteColor;
            if (colorByName.TryGetValue(name, out paletteColor))
                return paletteColor.color;


            // On a cache miss, every listed color not yet cached is added. With duplicate names
            // the first entry wins, and an unknown name falls back to white.
            foreach (var item in colors)
            {
                if (!colorByName.ContainsKey(item.name))
                    colorByName.Add(item.name, item);
            }


            if (colorByName.TryGetValue(name, out paletteColor))
                return paletteColor.color;

            return Color.white;
        }
    }
}
