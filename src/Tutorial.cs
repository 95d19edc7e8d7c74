using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{

    public Button okbtn;

    void Start()
    {
        // Both banner and native ad stay hidden while the tutorial shows.
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.HideLargeNative();
    }

    public void OKbtn()
    {
        // Goes straight to scene 2; LoadingBar has already reset the run state.
        Application.LoadLevel(2);
    }
}
