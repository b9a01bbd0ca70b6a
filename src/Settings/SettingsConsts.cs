/*
 * String keys for persisted client settings. BarcodeRecognizer looks up preAndPostfixChar in
 * PersistentDictionary and uses the first character of the stored value as the barcode delimiter.
 */
namespace ElbeRix.Flow.Client.CE2.Settings
{
    public static class SettingsConsts
    {
        public const string address = "address";
        public const string defaultLang = "defaultLanguage";
        public const string fontsFactor = "fontsFactor";
        public const string isDebug = "debugEnabled";
        public const string preAndPostfixChar = "preAndPostfixChar";
        public const string matchOnLargeText = "matchOnLargeText";
        public const string matchOnSmallText = "matchOnSmallText";
        public const string exactMatch = "exactMatch";
    }
}
