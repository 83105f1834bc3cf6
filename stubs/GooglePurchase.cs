// Stand-in for the billing plug-in's purchase record. The billing host makes purchases and hands
// each to DaldaLorInApps.purchaseSucessEvent; nothing here pays or makes one.
public class GooglePurchase
{
	public string productId;
}
