// A plain stand-in for the billing plugin's Shop (purchases answer unpaid unless a test marks them paid), called members only.
using System;

public class Shop
{
	public static event Action<ShopItem> onBuySuccess;

	private static bool paid;

	public static void MarkPaidForTests(bool isPaid)
	{
		paid = isPaid;
	}

	public static bool Buy(ShopItem item)
	{
		if(!paid)
		{
			return false;
		}
		item.CurrentCount += item.buyCount;
		if(onBuySuccess != null)
		{
			onBuySuccess(item);
		}
		return true;
	}
}
