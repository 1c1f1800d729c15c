using UnityEngine;
using System.Collections.Generic;

namespace ExtensityMethodLibrary {

	public static class ExtensityMethod {

		/// <summary>
		/// Drops null items and destroyed objects.
		/// </summary>
		public static void ClearNullItem<T> (ref List<T> list) {
			list.RemoveAll(item => item == null || (item is Object && (item as Object) == null));
		}

		/// <summary>
		/// Destroys the object at once (editor-tool use), so a following ClearNullItem sees it gone.
		/// </summary>
		public static void DestroyObject (this GameObject target) {
			Object.DestroyImmediate(target);
		}
	}
}
