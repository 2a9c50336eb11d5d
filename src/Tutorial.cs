using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a three-stage tutorial slideshow in a loop once StartIt is called. For each stage the
/// coroutine hides every entry of the four parallel arrays, shows the entries at StageInt, waits 3
/// seconds, then moves on; after the third stage it starts a new run from stage 0. Each array needs
/// at least three entries, and the last three at least as many as Pictures.
/// </summary>
public class Tutorial : MonoBehaviour {

    public GameObject[] Pictures;
    public GameObject[] Texts;
    public GameObject[] AnimationGO;
    public GameObject[] CounterText;
    int StageInt;

    public void StartIt()
    {
        StageInt = 0;
        // Each call starts another loop, and all running loops share StageInt.
        StartCoroutine(myEnum());
    }

    IEnumerator myEnum()
    {
        for(int i = 0; i < Pictures.Length; i ++)
        {
            Pictures[i].SetActive(false);
            Texts[i].SetActive(false);
            AnimationGO[i].SetActive(false);
            CounterText[i].SetActive(false);
        }
        Pictures[StageInt].SetActive(true);
        Texts[StageInt].SetActive(true);
        AnimationGO[StageInt].SetActive(true);
        CounterText[StageInt].SetActive(true);
        StageInt++;
        yield return new WaitForSeconds(3);
        for (int i = 0; i < Pictures.Length; i++)
        {
            Pictures[i].SetActive(false);
            Texts[i].SetActive(false);
            AnimationGO[i].SetActive(false);
            CounterText[i].SetActive(false);
        }
        Pictures[StageInt].SetActive(true);
        Texts[StageInt].SetActive(true);
        AnimationGO[StageInt].SetActive(true);
        CounterText[StageInt].SetActive(true);
        StageInt++;
        yield return new WaitForSeconds(3);
        for (int i = 0; i < Pictures.Length; i++)
        {
            Pictures[i].SetActive(false);
            Texts[i].SetActive(false);
            AnimationGO[i].SetActive(false);
            CounterText[i].SetActive(false);
        }
        Pictures[StageInt].SetActive(true);
        Texts[StageInt].SetActive(true);
        AnimationGO[StageInt].SetActive(true);
        CounterText[StageInt].SetActive(true);

        // StageInt is always 2 here, since it starts at 0 and is raised twice, so the restart
        // always happens after the third stage has been shown for 3 seconds.
        if(StageInt == 2)
        { 
            StageInt = 0;
            yield return new WaitForSeconds(3);
            // The new run is a separate coroutine, so this one ends and the slideshow keeps going
            // until the object stops its coroutines.
            StartCoroutine(myEnum());
        }

    }

}
