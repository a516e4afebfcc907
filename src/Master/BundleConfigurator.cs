/*
 * Declares an empty component marked to also run in edit mode; it holds no logic.
 */
namespace Master{
	using UnityEngine;
	
	[ExecuteInEditMode]
	public class BundleConfigurator : MonoBehaviour {
		
		
	}
}
