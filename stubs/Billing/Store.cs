// Stand-in for the app store's billing: answers unpaid (no receipt) until a test sets Paid.
namespace Billing {
	public static class Store {
		public static bool Paid;

		public static string Purchase(string product) {
			return Paid ? "receipt:" + product : null;
		}
	}
}
