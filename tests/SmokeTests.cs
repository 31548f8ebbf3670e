using UI.Validation.SYDAVEL;
using Xunit;

namespace Kadastro3D.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void ConstantsNameTheDistrictTable()
		{
			Assert.Equal("alanlar", Constants.DISTRICT_DATABASE_TABLE_NAME);
		}
	}
}
