using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StoreLibraryAnswersThatPurchasesCannotBeMade()
	{
		Assert.False(Define.canMakePurchases());
	}

	[Fact]
	public void IntroSkipLeadsToTheMainMenuWithTheOpeningMusic()
	{
		using (Session session = new Session())
		{
			session.ToMainMenu();
			Assert.NotNull(session.Find("play"));
			Assert.Contains("music=opening", session.Show());
		}
	}
}
