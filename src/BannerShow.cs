using UnityEngine;

/// <summary>
/// Shows the ad window once on Start when Show is set in the inspector.
/// </summary>
public class BannerShow : MonoBehaviour {
    public bool Show;
	// Use this for initialization
	void Start () {
        if(Show)
        Banner_Show();
	}

    void OnApplicationFocus(bool focusStatus) {//проверяем фокус 
        if (focusStatus) {//Если есть
            if (!BannerRegulation.innapActive)
            {//Если не батон магазин
            }
        }
    }

    private void Banner_Show()
    {
        // Nothing is shown until FirstShow has counted a start, so a player's very first launch
        // sees no ads.
        if (PlayerPrefs.GetInt("FirstShow", 0) != 0)
        {
            
            Debug.Log(ApplicationName.Name);//Название уровня

            // The AssetBundleScene scene never shows the window.
            if (ApplicationName.Name != "AssetBundleScene")//Если не меню 
            {
                // A Paid value of anything but 0 turns the window off.
                if (PlayerPrefs.GetInt("Paid", 0) == 0)//Без рекламы
                {

                    if (!ResizeManager.IsMac)//Для андройда
                    {

                       // Both the video and the interstitial must be loaded; if either is missing
                       // the window is skipped rather than shown empty.
                       if (AMEvents.Ad.Interstitial.IsVideoLoaded() && AMEvents.Ad.Interstitial.IsInterstitialLoaded())//Если видео и межстраничная реклама загружены
                        {
                            
                            MenuAgregator.LocalPosition("BadAds", Vector3.zero);//Позиция реклама
                            MenuAgregator.LocalScale("BadAds");//Маштабирование окна
                            MenuAgregator.PhrasesVoid();//Фразы
                         
                            Analytics.Button("Call Phrases");
                       
                        }
                    }
                    else {//Для Мак

                        // On Mac the check is VideoBannerShow.BannerAvailable instead of the
                        // interstitial calls.
                        if (VideoBannerShow.BannerAvailable)//Если видео загружено
                        {
                            MenuAgregator.LocalPosition("BadAds", Vector3.zero);
                            MenuAgregator.LocalScale("BadAds");
                            MenuAgregator.PhrasesVoid();

                            Analytics.Button("Call Phrases");

                        }
                    }
                }
            }
        }
    }
}
