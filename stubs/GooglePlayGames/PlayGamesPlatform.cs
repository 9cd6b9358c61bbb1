// Stand-in for the Google Play Games sign-in plug-in. Activate would make it Unity's Social
// platform; the Social stand-in already plays that part here, so nothing more is done.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        public static void Activate()
        {
        }
    }
}
