using Xunit;

public class MainMenuTests
{
	[Fact]
	public void ContinueButtonMovesToTheSaveSlotsBoard()
	{
		Shell shell = new Shell();
		Assert.Contains("buttons: Continue Credits", shell.Run("scene"));

		shell.Run("click Continue");

		string board = shell.Run("scene");
		Assert.Contains("buttons: Back Save1 Save2 Save3 Save4 Save5 Save6", board);
		Assert.DoesNotContain("NewGame", board);
	}
}
