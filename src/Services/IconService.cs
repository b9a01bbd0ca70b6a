using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Services
{
    /// <summary>
    /// The images that the server's icon identifiers name. The art is missing: each is the blank
    /// placeholder.
    /// </summary>
    public static class IconService
    {
        public static Image GetIcon(string iconIdentifier)
        {
            return Images.Blank;
        }
    }
}
