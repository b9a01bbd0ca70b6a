// Stand-in for the maker's ElbeRix.Flow.Strings library (not available): the interface texts
// that the client reads, in English.
namespace ElbeRix.Flow.Strings
{
    public class Translations
    {
        public Translations()
        {
            LogIn = "Log in";
            UserId = "User ID";
            Logout = "Logout";
            GoBack = "Go back";
            Selected = "selected";
            SelectionHint = "Tap to select";
            Next = "Next";
        }

        public string LogIn { get; set; }
        public string UserId { get; set; }
        public string Logout { get; set; }
        public string GoBack { get; set; }
        public string Selected { get; set; }
        public string SelectionHint { get; set; }
        public string Next { get; set; }
    }
}
