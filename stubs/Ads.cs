// Stand-in for Unity's ad service (UnityEngine.Advertisements), not the service: it shows no ad; it only counts and
// logs each ad that the game asks for.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int asked;

        public static void Show()
        {
            asked++;
            Debug.Log("Advertisement: an ad was asked for (stand-in: nothing is shown)");
        }
    }
}
