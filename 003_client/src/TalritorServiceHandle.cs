/*
 * Declares an empty public class with no fields or methods.
 */
namespace client
{
	public class TalritorServiceHandle
	{
	}
}
