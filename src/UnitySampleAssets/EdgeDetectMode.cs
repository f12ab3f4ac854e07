/*
 * Edge-detection modes with explicit values, so stored integer settings keep their meaning.
 */
namespace UnitySampleAssets
{
	public enum EdgeDetectMode
	{
		TriangleDepthNormals = 0,
		RobertsCrossDepthNormals = 1,
		SobelDepth = 2,
		SobelDepthThin = 3,
	}
}
