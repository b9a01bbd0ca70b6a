using System.Drawing;

namespace ElbeRix.Flow.Client.CE.Resources
{
    /// <summary>
    /// The login logo. The art is missing: it is the blank placeholder.
    /// </summary>
    internal static class Images
    {
        public static Image flow6 { get { return ElbeRix.Flow.Client.CE2.Images.Blank; } }
    }
}
