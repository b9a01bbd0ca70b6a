/*
 * Holds one shared Translations object in a singleton created by the static field initializer; the
 * private constructor keeps other code from creating further instances.
 */
using ElbeRix.Framework;
using ElbeRix.Flow.Strings;
using System.Xml.Serialization;


namespace ElbeRix.Flow.Client.CE2.Session
{
    public sealed class CeTranslationsContainer
    {
        private static readonly CeTranslationsContainer instance = new CeTranslationsContainer();

        public static CeTranslationsContainer Instance
        {
            get { return instance; }
        }

        private CeTranslationsContainer()
        {
        }

        private Translations _translations;

        public Translations Translations
        {
            get { return _translations; }
            set { _translations = value; }
        }

        public void Init(Translations translations)
        {
            this.Translations = translations;
        }

        /// <summary>
        /// Init and ReInit both just replace the stored reference, so either may be called
        /// repeatedly and readers see the latest value.
        /// </summary>
        public void ReInit(Translations translations)
        {
            this.Translations = translations;
        }
    }
}
