/*
 * Show first deactivates each non-null entry of HideGameObjectsGO, then activates each entry of
 * ShowGameObjectGO. TimeFreeze and NoTimeFreeze set Time.timeScale to 0 and 1.
 */
using UnityEngine;

public class ShowGameObject : MonoBehaviour 
{
    public GameObject[] ShowGameObjectGO;
	
    public GameObject[] HideGameObjectsGO;

    public void Show()
    {
        for(int Count = 0; Count < HideGameObjectsGO.Length; Count++)
        {
            if(HideGameObjectsGO[Count])
            {
                HideGameObjectsGO[Count].SetActive(false);
            }
        }

        for(int Count = 0; Count < ShowGameObjectGO.Length; Count++)
        {
            ShowGameObjectGO[Count].SetActive(true);
        }




    }

    public void TimeFreeze()
    {
        Time.timeScale = 0;
    }

    public void NoTimeFreeze()
    {
        Time.timeScale = 1.0f;
    }
}
