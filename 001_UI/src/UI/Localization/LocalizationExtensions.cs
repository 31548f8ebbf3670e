/*
 * Extension method that lets a string key be looked up through LocalizationManager, passing its
 * arguments on unchanged.
 */
namespace UI.Localization
{
    public static class LocalizationExtensions
    {
        public static string GetLocalizedWordForKey(this string key, params string[] args)
        {
            return LocalizationManager.GetLocalizedWordForKey(key, args);
        }
    }
}
