// Replacement for the poly2tri library: a `using poly2Tri;` is all the scripts need, so the namespace holds one empty type.
namespace poly2Tri
{
	public static class Poly2TriPlaceholder { }
}
