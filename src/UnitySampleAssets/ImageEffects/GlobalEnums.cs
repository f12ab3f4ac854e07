/*
 * Shared option enumerations for image effects: depth of field, bloom, color correction, lens
 * flares and sun shafts.
 */
using System;
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum DofResolution {
		High = 2,
		Medium = 3,
		Low = 4,
	}

	public enum DofBlurriness {
		Low = 1,
		High = 2,
		VeryHigh = 4,
	} 
	
	/// <summary>
	/// Flags makes BackgroundAndForeground equal to the bitwise OR of the other two values, so a
	/// bit test for either side succeeds on it.
	/// </summary>
	[Flags]
	public enum BokehDestination {
		Background = 0x1,
		Foreground = 0x2,
		BackgroundAndForeground = 0x3,
	}

	public enum ColorCorrectionMode {
		Simple = 0,
		Advanced = 1,
	}
	
	public enum HDRBloomMode {
		Auto = 0,
		On = 1,
		Off = 2,
	}
	
	public enum BloomScreenBlendMode {
		Screen = 0,
		Add = 1,
	}
	public enum Dof34QualitySetting {
		OnlyBackground = 1,
		BackgroundAndForeground = 2,
	}
	
	public enum DofBlurriness34 {
		Low = 1,
		High = 2,
	}
	
	public enum TweakMode34 {
		Basic = 0,
		Complex = 1
	}
	
	public enum LensflareStyle34 {
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
	
	public enum ShaftsScreenBlendMode {
		Screen = 0,
		Add = 1,
	}
	
	public enum SunShaftsResolution {
		Low = 0,
		Normal = 1,
		High = 2,
	}
}
