// Stand-in for the SmartLocalization package: the keys are the English texts, and it has no other language.
namespace SmartLocalization
{
    public class LanguageManager
    {
        public static LanguageManager Instance { get; } = new LanguageManager();

        public string GetTextValue(string key) => key;
    }
}
