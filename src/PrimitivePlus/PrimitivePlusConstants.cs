/*
 * Shared project folder paths for materials and meshes.
 */
using UnityEngine;

namespace PrimitivePlus 
{
	public static class PrimitivePlusConstants 
	{
		/// <summary>
		/// The trailing slash lets a file name be appended directly.
		/// </summary>
		public const string PRIMITIVE_PLUS_MATERIALS_PATH = "Assets/PrimitivePlus/Resources/Materials/";
		public const string PRIMITIVE_PLUS_MESHES_PATH = "Assets/PrimitivePlus/Resources/Meshes/";
	}
}
