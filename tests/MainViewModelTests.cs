/*
 * Checks that gf cuts the bare domain out of the box text gc, dropping the scheme, path and query,
 * and leaves a plain domain as it is.
 */
using ___codefort;
using Xunit;

namespace SolroRex.RalneVanDesigner.Tests
{
	public class MainViewModelTests
	{
		[Fact]
		public void DomainIsCutOutOfTheDomainBox()
		{
			var viewModel = new MainViewModel(Session.CurrentUser().GetLicense());

			viewModel.gc = "http://www.example.com/shop?x=1";
			Assert.Equal("www.example.com", viewModel.gf);

			viewModel.gc = "example.org";
			Assert.Equal("example.org", viewModel.gf);
		}
	}
}
