// Stand-in for the Sdkbox in-app purchase SDK (not rebuilt here): only the type of the purchase
// callback's argument. Nothing in the game or the player makes a purchase.
namespace Sdkbox {

	public class Product {
	}
}
