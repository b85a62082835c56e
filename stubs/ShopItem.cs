// A plain stand-in for the billing plugin's ShopItem, called members only.
public class ShopItem
{
	public string id;
	public string name;
	public int buyCount;
	public int maxCount;

	public int CurrentCount { get; set; }
}
