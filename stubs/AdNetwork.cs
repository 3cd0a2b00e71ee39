// Stand-in for the ad network SDK behind AdsManager: no ads are fetched or shown; an ad is ready
// as soon as it is loaded, and showing it reports it watched at once.
namespace AdNetwork
{
    public class Ad
    {
        public bool IsLoaded { get; private set; }

        public void Load(System.Action onLoaded)
        {
            IsLoaded = true;
            if (onLoaded != null) onLoaded();
        }

        /// <summary>Ads shown so far (stand-in only: what the player would have seen).</summary>
        public static int ShownCount { get; private set; }

        public void Show(System.Action onWatched)
        {
            ShownCount++;
            IsLoaded = false;
            if (onWatched != null) onWatched();
        }
    }
}
