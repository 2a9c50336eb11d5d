/*
 * Shows the Targets one at a time, switching to the next every 0.4 seconds by hiding all of them
 * and activating the one at CounterInt. After the last one, the next frame resets the counter to 0
 * and the cycle repeats; with an empty array nothing is shown.
 */
using UnityEngine;

public class TargetJumps : MonoBehaviour {

    int CounterInt;
    public GameObject[] Targets;
    private float Timer;

	// Update is called once per frame
	void Update () {
        if (CounterInt < Targets.Length)
        {
            Timer += Time.deltaTime;
            if(Timer > 0.4f)
            {
                for (int i = 0; i < Targets.Length; i++)
                {
                    Targets[i].SetActive(false);
                }
                Targets[CounterInt].SetActive(true);
                Timer = 0;
                CounterInt++;
            }
            
        }
        else
        {
            CounterInt = 0;
        }
	}
}
