/*
 * Calls Parse directly, with no Game, scene or PlayerPrefs; labels are compared exactly and prices
 * to two decimal places.
 */
using Xunit;

// Number labels and sheep prices.
public class NumbersTests {
	[Fact]
	public void TostringPicksTheSuffixAndOneDecimal () {
		Assert.Equal ("999", Parse.Tostring (999));
		Assert.Equal ("1.5 k", Parse.Tostring (1500));
		Assert.Equal ("1.5 m", Parse.Tostring (1500000));
		Assert.Equal ("2.0 b", Parse.Tostring (2000000000));
		Assert.Equal ("3.0 t", Parse.Tostring (3000000000000));
	}

	[Fact]
	public void CoinPriceDoublesPerLevelAndGrowsTenPercentPerPurchase () {
		Assert.Equal (500, Parse.Getvaluecoin (1, 0), 2);
		Assert.Equal (550, Parse.Getvaluecoin (1, 1), 2);
		// At level 2 with no purchases the expected price is 500 × 2 × 1.1 = 1100.
		Assert.Equal (500 * 2 * 1.1f, Parse.Getvaluecoin (2, 0), 2);
	}
}
