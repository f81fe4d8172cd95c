/*
 * Sets up the buy-booster window for booster bIndex: the icon becomes sprite "PropItem" plus the
 * index, and the label shows that booster's price constant.
 */
using UnityEngine;

/// <summary>
/// JMBuyBoosterWindow.cs
/// </summary>
public class JMBuyBoosterWindow : MonoBehaviour {

	public UISprite boostIcon;
	public UILabel priceLabel;
	
	public void SetBoosterIndex(int bIndex)
	{
		boostIcon.spriteName = "PropItem" + bIndex;
		// An index outside 1 to 5 still changes the sprite but leaves the price label unchanged.
		switch (bIndex)
		{
		case 1:
			priceLabel.text = GameBottomBannerView.BOOST_PRICE_1.ToString();
			break;
		case 2:
			priceLabel.text = GameBottomBannerView.BOOST_PRICE_2.ToString();
			break;
		case 3:
			priceLabel.text = GameBottomBannerView.BOOST_PRICE_3.ToString();
			break;
		case 4:
			priceLabel.text = GameBottomBannerView.BOOST_PRICE_4.ToString();
			break;
		case 5:
			priceLabel.text = GameBottomBannerView.BOOST_PRICE_5.ToString();
			break;
		}
	}
}
