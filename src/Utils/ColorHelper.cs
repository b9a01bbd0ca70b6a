/*
 * Colour helpers that scale an RGB colour's brightness while keeping its alpha, and that read a
 * hex string into an opaque Color.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    public static class ColorHelper
    {
        /// <summary>
        /// A negative factor darkens towards black, a positive one lightens towards white.
        /// </summary>
        public static Color ChangeColorBrightness(this Color color, float correctionFactor)
        {
            float red = color.R, green = color.G, blue = color.B;
            if (correctionFactor < 0)
            {
                // A factor of -0.25 becomes a multiplier of 0.75, so red 200 turns into 150; -1
                // yields black.
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                // Each channel moves that share of its distance to 255: with 0.5, red 100 becomes
                // 155 * 0.5 + 100 = 177.5, and the int cast below stores 177.
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }
            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// Reads "RRGGBB", with or without a leading '#'.
        /// </summary>
        public static Color ParseHexColor(string hexCode)
        {
            var rgb = Int32.Parse(hexCode.TrimStart('#'), NumberStyles.HexNumber);
            // For "FF8000" the shifts and masks give red 255, green 128, blue 0.
            return Color.FromArgb((rgb >> 16) & 0xff, (rgb >> 8) & 0xff, rgb & 0xff);
        }
    }
}
