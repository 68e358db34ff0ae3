/// <summary>
/// A ranked Facebook user. A struct, so a new User[] has its entries ready to fill.
/// </summary>
[System.Serializable]
public struct User
{
	public string name;
	public int score;
}
