/// <summary>
/// The player's choices, one for the whole run: scene loads leave it as it is. The earlier choice
/// scenes set Customer_Name and mobC; ExitDialog raises b_ExitDialogEnable while it is up.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();

	// JOHN, LEAH, SARA or ADAM: the customer the account-opening scene shows.
	public string Customer_Name;

	// 1 pink phone, 2 blue; any other value keeps the scene's own sprite.
	public int mobC;

	// The store links in TsAdsManager do nothing while this is true.
	public bool b_ExitDialogEnable;
}
