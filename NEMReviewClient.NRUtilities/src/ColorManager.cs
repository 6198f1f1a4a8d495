using System;
using System.Collections.Generic;
using System.Drawing;

namespace NEM_Review_Client.NRUtilities
{
    /// <summary>
    /// Helps to mangage collection of colours.
    /// </summary>
    public class ColorManager 
    {
        /// <summary>
        /// Keys are ARGB integers, so two colours with the same channels share one entry; the value
        /// is true while the colour is handed out.
        /// </summary>
        private Dictionary<int, Boolean> colours = new Dictionary<int, Boolean>();

        /// <summary>
        /// Creates an instance of the class by populating the collection with default colours.
        /// </summary>
        public ColorManager()
        {
           
            colours.Add(Color.FromKnownColor(KnownColor.Red).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Green).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Orange).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Blue).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Black).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Pink).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Cyan).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Gray).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.DarkOrange).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Brown).ToArgb(), false);
            colours.Add(Color.FromKnownColor(KnownColor.Purple).ToArgb(), false);
        }

        /// <summary>
        /// Gets the next available colour. If all colours are in use, a random known colour is returned.
        /// </summary>
        public Color GetNextColour()
        {
            
            // The keys and flags are copied to arrays first because writing to the dictionary
            // during a foreach over it would throw.
            Int32[] keys = new Int32[colours.Count];
            Boolean[] vals = new Boolean[colours.Count];

            colours.Keys.CopyTo(keys, 0);
            colours.Values.CopyTo(vals, 0);

            // The index pairs keys[i] with vals[i]; both arrays come from the same unchanged
            // dictionary, so their orders match.
            for (int i = 0; i < colours.Count; i++)
                if (!vals[i])
                {
                    colours[keys[i]] = true;
                    return Color.FromArgb(keys[i]);
                }

            // Once every colour is in use, any known colour may come back, including system
            // colours and ones already handed out; it is not recorded as used.
            KnownColor[] names = (KnownColor[])Enum.GetValues(typeof(KnownColor));
            // A new Random is seeded from the clock, so calls made in quick succession can return
            // the same colour.
            Random rand = new Random();
            Int32 randomColorIndex = rand.Next(names.Length);
            return Color.FromKnownColor(names[randomColorIndex]);
        }

        /// <summary>
        /// Releases the usage of a colour.
        /// </summary>
        /// <param name="colour">The colour to release</param>
        public void ReleaseColour(Color colour)
        {
            
            // Colours that are not in the current palette are ignored rather than added.
            if (colours.ContainsKey(colour.ToArgb()))
                colours[colour.ToArgb()] = false;
        }

        /// <summary>
        /// Releases a colour given by its name. Color.FromName gives an empty colour for an unknown
        /// name, which matches no key, so nothing changes.
        /// </summary>
        public void ReleaseColour(string colourName)
        {
            try
            {
                Color colorToReleease = Color.FromName(colourName);
                ReleaseColour(colorToReleease);
            }
            catch
            {
                //the specified color was not found
            }
        }

        /// <summary>
        /// Marks the colour as in use.
        /// </summary>
        /// <param name="colour">The colour in use.</param>
        public void UseColor(Color colour)
        {
           
            // Only colours already in the palette can be marked; others are ignored, so they may
            // still be handed out later.
            if (colours.ContainsKey(colour.ToArgb()))
                colours[colour.ToArgb()] = true;
        }

        /// <summary>
        /// Sets a scale of colours based on the top and bottom colours.
        /// </summary>
        /// <param name="colors">How mach colours to generate.</param>
        public void SetColorModeToScale(Color topColor, Color bottomColor, int colors)
        {
            //reset the map
            colours.Clear();

            // Step 1 is the bottom colour and the last step is the top colour. With colors of 1
            // only the bottom is added, and with zero or less the palette stays empty.
            for (int i = 1; i <= colors; i++)
            {
                // Duplicates are skipped at each step, so the palette can end up with fewer than
                // colors entries.
                if (i == 1)
                {
                    if (!colours.ContainsKey(bottomColor.ToArgb()))
                        colours.Add(bottomColor.ToArgb(), false);
                }
                else if (i == colors)
                {
                    if (!colours.ContainsKey(topColor.ToArgb()))
                        colours.Add(topColor.ToArgb(), false);
                }
                else
                {
                    // The middle steps run from the bottom colour up to white and then back down
                    // to the top colour. For example, with colors = 5, i = 2 gives 2*100/6 = 33, i
                    // = 3 gives 50 (white) and i = 4 gives 66.
                    int percent = i * 100 / (colors+1) ;

                    // Below the midpoint, percent*2 covers 0–98, so each channel moves that far
                    // toward 255. With percent 33 and red 0 the result is 0 + 66*255/100 = 168.
                    if (percent < 50)
                    {
                        byte tr = (byte)(bottomColor.R + (percent * 2) * (255 - bottomColor.R) / 100);
                        byte tb = (byte)(bottomColor.B + (percent * 2) * (255 - bottomColor.B) / 100);
                        byte tg = (byte)(bottomColor.G + (percent * 2) * (255 - bottomColor.G) / 100);

                        Color temp = Color.FromArgb(tr, tg, tb);
                        if (!colours.ContainsKey(temp.ToArgb()))
                            colours.Add(temp.ToArgb(), false);
                    }
                    else if (percent == 50)
                    {
                        // An exact 50 percent step is pure white, the meeting point of the two
                        // halves.
                        if (!colours.ContainsKey(Color.FromArgb(255, 255, 255).ToArgb()))
                            colours.Add(Color.FromArgb(255, 255, 255).ToArgb(), false);

                    }
                    else
                    {

                        // The value is mirrored, so the top half also blends toward white as it
                        // nears the midpoint. For example, 66 becomes 34, giving a factor of 68.
                        percent = 100 - percent;
                        byte tr = (byte)(topColor.R  + (percent*2) * (255 - topColor.R) / 100);
                        byte tb = (byte)(topColor.B  + (percent*2) * (255 - topColor.B) / 100);
                        byte tg = (byte)(topColor.G  + (percent*2) * (255 - topColor.G) / 100);

                        Color temp = Color.FromArgb(tr, tg, tb);
                        if (!colours.ContainsKey(temp.ToArgb()))
                            colours.Add(temp.ToArgb(), false);
                    }
                }

            }
        }

        /// <summary>
        /// Sets the color mode of the manager to a scale of red to blue.
        /// </summary>
        /// <param name="colors">How many colours to generate.</param>
        public void SetColorModeToScale(int colors)
        {
            // Red is the top colour and blue the bottom, so the scale starts at blue.
            this.SetColorModeToScale(Color.Red, Color.Blue, colors);
        }
    }
}
