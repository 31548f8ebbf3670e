/*
 * After CollectLocalizableItems, a key's English text comes back with its arguments filled in
 * order.
 */
using UI.Localization;
using Xunit;

namespace Kadastro3D.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void KeyGivesEnglishTextWithArguments()
		{
			LocalizationManager.CollectLocalizableItems();
			Assert.Equal("The storey must have 3 independent sections, found: 2.", LocalizationManager.GetLocalizedWordForKey("LK_StoreyISCountError", "3", "2"));
		}
	}
}
