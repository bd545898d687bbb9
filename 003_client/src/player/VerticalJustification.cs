/*
 * Three vertical alignment choices, declared from top to bottom.
 */
namespace client.player
{
	public enum VerticalJustification
	{
		Top,
		Center,
		Bottom
	}
}
