/*
 * Builds localized validation error messages. Each method looks up one fixed localization key
 * through LocalizationManager.GetLocalizedWordForKey and passes its arguments as a string array of
 * values for that text. No state is kept, so every call is an independent lookup.
 */
using UI.Localization;

namespace UI.Validation.SYDAVEL {
  public static class GeneralErrors {

    public static string DuplicateValueMessage(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_DuplicateError", new string[] { name });
    }
    /// <summary>
    /// The array order is name, then value, so the localized text for this key takes the name as
    /// its first value and the value as its second.
    /// </summary>
    public static string DuplicateValueMessageWithDuplicatedValues(string name, string value) {
      return LocalizationManager.GetLocalizedWordForKey("LK_DuplicateErrorWithDuplicatedValue", new string[] { name, value });
    }
    public static string NotFoundMessage(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_NotFound", new string[] { name });
    }
    public static string NotUpperCaseMessage(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_UpperCased", new string[] { name });
    }
    public static string NotValidMessage(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_NotValid", new string[] { name });
    }
    public static string NotInCodeListMessage(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_NotInCodelist", new string[] { name });
    }
    public static string NotInCodeListWithWrongValue(string name, string value) {
      return LocalizationManager.GetLocalizedWordForKey("LK_NotInCodelistWithWrongValue", new string[] { name, value });
    }
    public static string NotMatchCSV(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_NotMatchDatabase", new string[] { name });
    }
    public static string MoreThanOneError(string name) {
      return LocalizationManager.GetLocalizedWordForKey("LK_MoreThanOneError", new string[] { name });
    }
    /// <summary>
    /// The array passes expected before given, the reverse of the parameter order, so the localized
    /// text receives the expected name as its first value.
    /// </summary>
    public static string FalseNameError(string given, string expected) {
      return LocalizationManager.GetLocalizedWordForKey("LK_FalseNameError", new string[] { expected, given });
    }
    /// <summary>
    /// Three values are passed in the order given value, database value, property name, and the
    /// localized text for this key consumes them in that order.
    /// </summary>
    public static string NotEqualWithDB(string givenValue, string dbValue, string propertyName) {
      return LocalizationManager.GetLocalizedWordForKey("LK_DBNotEqualWithValues", new string[] { givenValue, dbValue, propertyName });
    }
  }
}
