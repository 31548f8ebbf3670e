/*
 * Loads Localization.xml from the application base directory into a static key-to-text map for the
 * configured language, then returns texts with numbered placeholders filled in.
 * CollectLocalizableItems must run before any lookup.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;

namespace UI.Localization
{
	public sealed class LocalizationManager
	{
		/// <summary>
		/// Static, so it is shared process-wide and kept out of the XML.
		/// </summary>
		[XmlIgnore]
		static Dictionary<string, string> keyWordPairs = new Dictionary<string, string>();

		[XmlArray]
		public LocalizableItem[] LocalizableItems;

		public static void CollectLocalizableItems()
		{
			XmlSerializer ser = new XmlSerializer(typeof(LocalizationManager));
			TextReader tw = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Localization.xml"));
			LocalizationManager localizationManager = ser.Deserialize(tw) as LocalizationManager;

			string currentLanguage = ConfigurationManager.AppSettings.Get("Language");

			for (int i = 0; i < localizationManager.LocalizableItems.Length; i++)
			{
				LocalizableItem currentLocalizableItem = localizationManager.LocalizableItems[i];
				// Reflection picks the field named by the Language setting, so the setting must be
				// exactly TR or EN.
				string value = currentLocalizableItem.GetType().GetField(currentLanguage).GetValue(localizationManager.LocalizableItems[i]) as string;

				// The first entry for a key wins, including across repeated loads.
				if (keyWordPairs.ContainsKey(localizationManager.LocalizableItems[i].Key))
				{
					continue;
				}

				keyWordPairs.Add(localizationManager.LocalizableItems[i].Key, value);
			}
		}

		public static string GetLocalizedWordForKey(string key, params string[] args)
		{
			// An unknown key throws KeyNotFoundException.
			string result = keyWordPairs[key];

			for (int i = 0; i < args.Length; i++)
			{
				// Example: "{arg0} of {arg1}" with args "3", "5" becomes "3 of 5".
				result = result.Replace("{arg" + i + "}", args[i]);
			}

			return result;
		}
	}
}
