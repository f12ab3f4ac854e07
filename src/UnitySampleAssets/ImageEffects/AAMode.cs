using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	/// <summary>
	/// Antialiasing method; explicit values keep serialized settings stable if members are
	/// reordered.
	/// </summary>
	public enum AAMode {
		FXAA2 = 0,	// PC & Console
		FXAA3Console = 1, // PC & Console
		FXAA1PresetA = 2, // Mobile :  extra sharp
		FXAA1PresetB = 3, // Mobile :  less sharp, faster
		NFAA = 4, // No longer recommended, sometimes helpful alternative for Mobile
		SSAA = 5, // PC & Console: Crazy expensive 8xSSAA
		DLAA = 6 // PC & Console: Sharp, Fast and Stable
	}
}
