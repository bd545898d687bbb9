/*
 * Three horizontal alignment choices, declared from left to right.
 */
namespace client.player
{
	public enum HorizontalJustification
	{
		Left,
		Center,
		Right
	}
}
