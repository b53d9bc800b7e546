/*
 * At startup, sets invariant culture and the Main.Global.首次登入 flag, then loads build scene 1 for
 * landscape-left or 2 for portrait.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class login1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Number and date parsing and formatting no longer depend on the device locale.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

        Main.Global.首次登入 = true;

        // Any other orientation loads no scene and stays here.
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            change_Secen(1);
        }
        else if (Screen.orientation == ScreenOrientation.Portrait)
        {
            change_Secen(2);
        }
    }

    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
}
