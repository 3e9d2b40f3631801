/*
 * Marks an object as the offline banner; it has no members.
 */
using UnityEngine;

namespace UITemplate {
	public class OfflineAdsBanner : MonoBehaviour {
	}
}
