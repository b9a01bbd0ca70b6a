/*
 * Hands out the client's named images, all decoded from one embedded PNG resource through the
 * Blank property.
 */
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2
{
    /// <summary>
    /// The client's images. The art is missing: every image is the same blank placeholder.
    /// </summary>
    internal static class Images
    {
        internal static Image Blank
        {
            // Each read opens the manifest resource stream and builds a new Bitmap, so every
            // caller gets its own Image object.
            get { return new Bitmap(typeof(Images).Assembly.GetManifestResourceStream("ElbeRix.Flow.Client.CE2.Resources.blank.png")); }
        }

        /// <summary>
        /// Each name below forwards to Blank, so two of them yield two distinct bitmaps of one
        /// picture.
        /// </summary>
        public static Image icon_back { get { return Blank; } }
        public static Image icon_exit { get { return Blank; } }
        public static Image icon_undo { get { return Blank; } }
        public static Image dots { get { return Blank; } }
        public static Image info { get { return Blank; } }
        public static Image resume { get { return Blank; } }
        public static Image tinycheck { get { return Blank; } }
        public static Image folder { get { return Blank; } }
        public static Image backArrow { get { return Blank; } }
        public static Image trash { get { return Blank; } }
    }
}
