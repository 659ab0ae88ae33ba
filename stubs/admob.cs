// Stand-in of the ad plug-in's screen positions for banner and native ads.
namespace admob
{
	public enum nativePosEnums
	{
		BOT_CENTER,
		BOT_LEFT,
		BOT_RIGHT,
		CENTER,
		MID_LEFT,
		MID_RIGHT,
		TOP_CENTER,
		TOP_LEFT,
		TOP_RIGHT,
		WRONG_PLACEMENT
	}
}
