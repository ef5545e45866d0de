using UnityEngine;

/// <summary>
/// Static flag that any script can read or set; BannerShow reads it before showing anything on
/// regaining focus.
/// </summary>
public class BannerRegulation : MonoBehaviour {
    public static bool innapActive = false; //Проверка для покупки
    void Start() {
        // Subscribed in Start and removed in OnDestroy, so a destroyed banner gets no clicks.
        AMEvents.Ad.Banner.Click += Banner; //Если нажали на рекламу
    }

    void OnDestroy() {
        AMEvents.Ad.Banner.Click -= Banner;
    }


    void Banner() {
        // Sends NGUI's OnClick to this object, so a banner click runs the same handlers as a tap
        // on it.
        UICamera.Notify(gameObject, "OnClick", null); //Имитация клика по кнопке
    }

    void OnApplicationFocus(bool focusStatus) {//проверяем фокус 
        if (focusStatus) {//Если есть
           
            if(!innapActive){//Если не батон магазин
            }
        }
    }

    void OnApplicationPause(bool Pause) {//Ставим на паузу
        if(Pause){
        }
    }
}
