namespace ILOG.Diagrammer.SVG.Css
{
	/// <summary>
	/// One attribute condition of a selector, such as [lang|=en]: the attribute name (_root), the
	/// value it is compared to (_target) and how (_match: 0 an exact value, 1 a whole word of a
	/// space-separated list, 2 presence alone, 3 the value or a prefix followed by an underscore).
	/// </summary>
	internal sealed class Attribute
	{
		internal string _root;
		internal string _target;
		internal int _match;
	}
}
