using UI.Validation.SYDAVEL;
using Xunit;

namespace Kadastro3D.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void ConstantsNameTheDistrictTable()
		{
			Assert.Equal("http://127.0.0.1:5080", Constants.baseURL);
		}
	}
}
