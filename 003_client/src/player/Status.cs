/*
 * Result returned by most PlayerComponent methods: success, error, or not implemented.
 */
namespace client.player{
	public enum Status
	{
		PLAYER_STATUS_OK,
		PLAYER_STATUS_ERROR,
		PLAYER_NOT_IMPLEMENTED
	}
}
