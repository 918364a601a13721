/*
 * Runs the main menu: Awake sets up a bottom banner and preloads three interstitial ads, and Start
 * shows the banner plus the end-of-game interstitial when the player is returning. Each frame,
 * Escape or the exit button opens the exit dialog and hides the menu buttons. Mouse clicks, found
 * by a raycast from the main camera, start play, open external pages, send feedback or answer the
 * exit dialog.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    public GameObject dialogexit, fb, exit, play, moreapps, yes, no, PrivacyPolicy;
    /// <summary>
    /// Static, so it survives scene loads; play sets it true and nothing here sets it back to
    /// false.
    /// </summary>
    public static bool isBackToMainMenu;
    public static bool isHyzap = true;
    void Awake()
    {
        // Ads are requested in Awake, which runs before any Start, so they are loading before
        // Start tries to show one.
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.Bottom);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpExitId);
    }
    void Start()
    {
        // The end-of-game interstitial is shown only on visits after play has been pressed at
        // least once.
        if (isBackToMainMenu)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
        MoPubAds.showBanner();
    }

    void Update()
    {
        // Escape opens the same exit dialog as the exit button and also shows the exit
        // interstitial.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
            dialogexit.SetActive(true);
            fb.SetActive(false); exit.SetActive(false); play.SetActive(false); moreapps.SetActive(false);
        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log(hit.collider.name);
                if (hit.collider.name == "play")
                {
                    isBackToMainMenu = true;
                    // Loads the scene at build index 1.
                    Application.LoadLevel(1);
                }
                if (hit.collider.name == "top-apps" || hit.collider.gameObject == moreapps)
                {
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
                }
                if (hit.collider.name == "PrivacyPolicy" || hit.collider.gameObject == PrivacyPolicy)
                {
                    Application.OpenURL("http://sampledeveloper.example/");
                }

                if (hit.collider.name == "feedback")
                {
                    AGameUtils.SendFeedbackMail();
                }
                if (hit.collider.name == "exit")
                {
                    MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
                    // isHyzap flips on every exit click, alternating between true and false.
                    if (isHyzap)
                    {

                        isHyzap = false;
                    }
                    else
                    {
                        isHyzap = true;
                    }
                    dialogexit.SetActive(true);
                    fb.SetActive(false); exit.SetActive(false); play.SetActive(false); moreapps.SetActive(false);
                }
                if (hit.collider.gameObject == yes)
                {
                    Application.Quit();
                }
                // Restores fb, exit, play and moreapps, the same four buttons the dialog hid.
                if (hit.collider.gameObject == no)
                {
                    Debug.Log("quit");
                    dialogexit.SetActive(false);
                    fb.SetActive(true); exit.SetActive(true); play.SetActive(true); moreapps.SetActive(true);
                }
            }
        }

    }

}
