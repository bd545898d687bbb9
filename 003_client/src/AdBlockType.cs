/*
 * Names which kind of ad block is requested, played and reported finished.
 */
namespace client {
	public enum AdBlockType { 
		PREROLL_BLOCK,
		MIDROLL_BLOCK,
		POSTROLL_BLOCK,
		BRANDING_BLOCK 
		}
}
