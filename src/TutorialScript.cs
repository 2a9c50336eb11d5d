using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Runs the guided tutorial as a chain of public steps that other code invokes in order. Steps swap
/// which Border panel and hand animation is visible and switch the MouseSwipe component on when a
/// swipe task starts and off, after ResetMouseSwipe, when it ends, usually with a sound.
/// TutorialCounterInt records the current task (4 to 8). Step15 and FinishTutorial mark the
/// tutorial done; FinishTutorial also grants experience and, through QuitTutorial, loads MainMenu
/// asynchronously.
/// </summary>
public class TutorialScript : MonoBehaviour {

    public  GameObject MainScriptsGO;
    public GameObject StartCamGO;
    public int TutorialCounterInt;

    //BorderPortals
    public GameObject Border1;
    public GameObject Border2;
    public GameObject Border3;
    public GameObject Border4;
    public GameObject Border5;
    public GameObject Border6;
    public GameObject Border7;
    public GameObject Border8;
    public GameObject Border9;
    public GameObject Border10;

    public GameObject HandAnimation4;
    public GameObject HandAnimation5;
    public GameObject HandAnimation6;
    public GameObject HandAnimation7;
    public GameObject HandAnimation8;
    public GameObject HandAnimation9;
    public GameObject HandAnimation10;

    public MouseSwipe MouseSwipeS;
    public AudioClip YesSound;
    public AudioClip GotItSound;

    public GameObject[] Defenders;
    public GameObject TargetsInGoalGO;
    public GameObject MovableObjectGO;
    public GameObject FinishBorderGO;

    public GameObject LoadingScreen;

    // Use this for initialization
    void Start () {
        // Swipe input stays off during the intro camera animation; Step2 is where it is first
        // turned on.
        MouseSwipeS.enabled = false;
        MouseSwipeS.ResetMouseSwipe();
        StartCamGO.GetComponent<Animator>().Play("MainCamAnimation");
    }

    public void Step1()
    {
        Border1.SetActive(false);
        Border2.SetActive(true);
    }
    public void PlayYesSound()
    {
        GetComponent<AudioSource>().PlayOneShot(YesSound, 1.0f);
    }
    public void PlayYouGotItSound()
    {
        GetComponent<AudioSource>().PlayOneShot(GotItSound, 1.0f);
    }

    public void Step2()
    {
        Border2.SetActive(true);
        // Step2 also enables ShootScript on MainScriptsGO, alongside swipe input.
        MainScriptsGO.GetComponent<ShootScript>().enabled = true;
        MouseSwipeS.enabled = true;
        MouseSwipeS.ResetMouseSwipe();
        Debug.Log("Step2");
    }

    public void Step3()
    {
        Border3.SetActive(true);
        Border2.SetActive(false);
        Debug.Log("Step3");
    }

    public void Step4()
    {
        HandAnimation4.SetActive(true);
        MouseSwipeS.enabled = true;
        MouseSwipeS.ResetMouseSwipe();
        // The task number matches the hand animation shown: 4 here, 5 in Step6, 6 in Step9, 7 in
        // Step12, 8 in Step14.
        TutorialCounterInt = 4;
        Border3.SetActive(false);
        Debug.Log("Step4");
    }

    /// <summary>
    /// Turns swipe input back on 0.3 seconds after being started as a coroutine.
    /// </summary>
    IEnumerator DelayActivation()
    {
        yield return new WaitForSeconds(0.3f);
        MouseSwipeS.enabled = true;
    }

    public void Step5()
    {
        Border4.SetActive(true);
        HandAnimation4.SetActive(false);
        // Resetting before disabling clears swipe state left from the task just completed, so the
        // next step starts clean.
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        PlayYesSound();
        Debug.Log("Step5");
    }

    public void Step6()
    {
        TutorialCounterInt = 5;
        Border4.SetActive(false);
        HandAnimation4.SetActive(false);
        // Swipe is enabled without a reset here because Step5 already reset it.
        HandAnimation5.SetActive(true);
        MouseSwipeS.enabled = true;
        Debug.Log("Step6");

    }

    public void Step7()
    {
        Border5.SetActive(true);
        HandAnimation5.SetActive(false);
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        PlayYouGotItSound();
        Debug.Log("Step7");
    }
    public void Step8()
    {
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        Border5.SetActive(false);
        Border6.SetActive(true);
        Debug.Log("Step8");
    }

    public void Step9()
    {
        Border6.SetActive(false);
        TutorialCounterInt = 6;
        HandAnimation6.SetActive(true);
        MouseSwipeS.enabled = true;
        // The defenders exist only for this task; Step10 deactivates them all again.
        for (int i = 0; i < Defenders.Length; i++)
        {
            Defenders[i].SetActive(true);
        }
        Debug.Log("Step9");
    }

    public void Step10()
    {
        Border7.SetActive(true);
        HandAnimation6.SetActive(false);
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        PlayYesSound();
        for (int i = 0; i < Defenders.Length; i++)
        {
            Defenders[i].SetActive(false);
        }
        Debug.Log("Step10");
    }

    public void Step11()
    {
        Border7.SetActive(false);
        Border8.SetActive(true);
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        Debug.Log("Step11");
    }

    public void Step12()
    {
        TutorialCounterInt = 7;
        Border8.SetActive(false);
        TargetsInGoalGO.SetActive(true);
        MouseSwipeS.enabled = true;
        Debug.Log("Step12");
    }

    public void Step13()
    {
        Border9.SetActive(true);
        TargetsInGoalGO.SetActive(false);
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        PlayYesSound();
        Debug.Log("Step13");
    }

    public void Step14()
    {
        TutorialCounterInt = 8;
        Border9.SetActive(false);
        TargetsInGoalGO.SetActive(false);
        MovableObjectGO.SetActive(true);
        // MovableObjectGO plays its Animator state "Animation1" as soon as it is activated.
        MovableObjectGO.GetComponent<Animator>().Play("Animation1");
        MouseSwipeS.enabled = true;
        Debug.Log("Step14");
    }

    public void Step15()
    {
        MovableObjectGO.SetActive(false);
        Border10.SetActive(true);
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;
        PlayYouGotItSound();
        // Marking the tutorial done here means it counts as finished even if FinishTutorial is
        // never called.
        ObscuredPrefs.SetInt("TutorialDone", 1);
        Debug.Log("Step15");
    }

    public void FinishTutorial()
    {
        int Exp = ObscuredPrefs.GetInt("Experience");
        // Finishing adds a fixed 2000 experience, e.g. 500 stored becomes 2500.
        Exp += 2000;
        ObscuredPrefs.SetInt("Experience", Exp);
        ObscuredPrefs.SetInt("TutorialDone", 1);
        MouseSwipeS.ResetMouseSwipe();
        MouseSwipeS.enabled = false;

        QuitTutorial();
    }

    public void QuitTutorial()
    {
        // Quitting also marks the tutorial done, so every exit path sets the flag.
        ObscuredPrefs.SetInt("TutorialDone", 1);
        // The loading screen is optional; an unassigned field is skipped.
        if (LoadingScreen)
            LoadingScreen.SetActive(true);
        // Time.timeScale is global and outlives the scene, so it is restored to 1 before loading
        // to keep MainMenu from running slowed or frozen.
        Time.timeScale = 1;
        // The string form needs the name to match the StartLoading method exactly.
        StartCoroutine("StartLoading", "MainMenu");
    }

    IEnumerator StartLoading(string LevelName)
    {
        // Application.LoadLevelAsync loads the scene by name; yielding the operation waits until
        // loading has finished.
        AsyncOperation async = Application.LoadLevelAsync(LevelName);
        while (!async.isDone)
        {
            yield return async;
        }
    }
}
