/*
 * Component that only carries the ExtensibleKinematic flag, false by default.
 */
using UnityEngine;

public class UltimateRopeLink : MonoBehaviour {

	public bool ExtensibleKinematic = false;

}
