/*
 * Each Awake decides whether to show a rate-the-app prompt, using a launch counter "RateNumber"
 * and an answer flag "RateDialog" in PlayerPrefs. The flag is 1 after rating (also set by
 * FuelScript), 2 after declining and 3 after remind later. The prompt shows on the first launch,
 * is hidden once any answer is stored, and returns after a set number of launches for decline or
 * remind later. Awake also publishes the package and developer names for FuelScript.
 */
using UnityEngine;

public class RateDialog : MonoBehaviour
{

    public string packageName;
    public string developerName;
    void Awake()
    {
        int rateNumber = PlayerPrefs.GetInt("RateNumber",0);
        if(rateNumber==0)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        // Counter is incremented before the checks below, so they test this launch's count.
        rateNumber++;
        PlayerPrefs.SetInt("RateNumber", rateNumber);
        if (packageName != null)
        {
            PlayerPrefs.SetString("packagename", packageName);
        }
        else
        {
            PlayerPrefs.SetString("packagename", " ");
        }

        if (developerName != null)
        {
            PlayerPrefs.SetString("developername", developerName);
        }
        else
        {
            PlayerPrefs.SetString("developername", " ");
        }

        if (PlayerPrefs.GetInt("RateDialog", 0) == 1)
        {
            this.gameObject.SetActive(false);
        }

        // The != 1 test always holds when the flag is 2. Declining on launch 1 makes the prompt
        // reappear on the Awake that raises the counter to 10, then the counter resets to 1 and
        // the flag to 0.
        if (PlayerPrefs.GetInt("RateNumber", 0) == 10 && PlayerPrefs.GetInt("RateDialog", 0) != 1 && PlayerPrefs.GetInt("RateDialog", 0) == 2)
        {
            this.gameObject.SetActive(true);
            PlayerPrefs.SetInt("RateNumber", 1);
            PlayerPrefs.SetInt("RateDialog", 0);
        }

        // Remind later on launch 1 brings the prompt back when the counter reaches 4, that is,
        // three launches later.
        if (PlayerPrefs.GetInt("RateNumber", 0) == 4 && PlayerPrefs.GetInt("RateDialog", 0) != 1 && PlayerPrefs.GetInt("RateDialog", 0) == 3)
        {
            this.gameObject.SetActive(true);
            PlayerPrefs.SetInt("RateNumber", 1);
            PlayerPrefs.SetInt("RateDialog", 0);
        }

       
    }

    public void ClickYes()
    {
        PlayerPrefs.SetInt("RateDialog", 1);
        Application.OpenURL("market://details?id="+ packageName);
        this.gameObject.SetActive(false);

    }

    public void ClickNo()
    {
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt("RateDialog", 2);
    }

    public void ClickRemindMeLater()
    {
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt("RateDialog", 3);
    }
}
