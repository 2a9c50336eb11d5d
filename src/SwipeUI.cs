/*
 * Turns horizontal touch swipes into mode changes and starts a multiplayer quickmatch. Update
 * tracks the first touch from Began through Moved to Ended, and after a swipe in the middle band
 * of the screen it steps SwipeCounter (0 to 3), plays the matching Animator state and calls
 * Game_Mode_Right or Game_Mode_Left on MultiPlayer_Modes. StartMultiPlayer checks stored gold and
 * the login state of Ingame_Login before searching. While NoInputsBool is set, which StopUI does,
 * touches are not tracked at all; StartUI clears it and reactivates the object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SwipeUI : MonoBehaviour {

    public Vector2 startPos;
    public Vector2 EndPos;
    public Vector2 direction;
    public bool directionChosen;
    bool EndBool;

    // The distance in x-axis must be greated then this number.
    private float swipeminlengthX;
    private float swipeminlengthY;
    private float SwipeXLength;
    private float SwipeYLength;

    public Animator UIAnim;
    int SwipeCounter;

    public GameObject MultiPlayerGO;
    public GameObject SoundGO;

    public bool NoInputsBool;

    public GameObject SearchingBorder;
    public GameObject RelogGO;
    public GameObject NotEnoughGoldGO;

    // Use this for initialization
    void Start() {
        // Both minimum lengths are 1% of the screen width, e.g. 10.8 px on a 1080 px wide screen;
        // the Y threshold also uses width, not height.
        swipeminlengthX = Screen.width / 100f;
        swipeminlengthY = Screen.width / 100f;
        SwipeCounter = 0;
    }

    public void StopUI()
    {
        NoInputsBool = true;
    }

    public void StartUI()
    {
        NoInputsBool = false;
        gameObject.SetActive(true);
    }

    public void StartMultiPlayer(int NeededGold)
    {
        // Equal gold is enough: NeededGold 100 with 100 stored gold passes.
        if (NeededGold <= ObscuredPrefs.GetInt("Gold"))
        {
            if (MultiPlayerGO.GetComponent<Ingame_Login>().LoggedIN)
            {
                SearchingBorder.SetActive(true);
                // Clearing EndBool and stopping input drops any swipe still pending, so it cannot
                // change the mode while the quickmatch search runs.
                EndBool = false;
                StopUI();
                SoundGO.GetComponent<PlaySingleSound>().PlaySound();
                MultiPlayerGO.GetComponent<MultiPlayer_Start>().StartQuickmatch();
                gameObject.GetComponent<ShowGameObject>().Show();
                // This object is deactivated after starting the match; StartUI is what turns it
                // back on.
                gameObject.SetActive(false);
            }
            else
            {
                RelogGO.SetActive(true);
                // The failure paths play the PlaySingleSound on this object, while the success
                // path plays the one on SoundGO.
                GetComponent<PlaySingleSound>().PlaySound();
            }
        }
        else
        {
            NotEnoughGoldGO.SetActive(true);
            GetComponent<PlaySingleSound>().PlaySound();
        }
    } 

    // Update is called once per frame
    void Update() {

        if (!NoInputsBool)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        startPos = touch.position;
                        directionChosen = false;
                        break;
                    case TouchPhase.Moved:
                        direction = touch.position - startPos;
                        directionChosen = true;
                        break;
                    case TouchPhase.Ended:
                        EndPos = touch.position;
                        SwipeXLength = EndPos.x - startPos.x;
                        // Both lengths are stored as absolute values, so a 50 px swipe in either
                        // direction gives 50.
                        if (SwipeXLength < 0)
                        {
                            SwipeXLength = SwipeXLength * -1;
                        }
                        SwipeYLength = EndPos.y - startPos.y;
                        if (SwipeYLength < 0)
                        {
                            SwipeYLength = SwipeYLength * -1;
                        }
                        // EndBool marks a finished touch; the swipe is only acted on below if a
                        // Moved phase also set directionChosen.
                        EndBool = true;
                        break;
                }
            }

            // Touch positions start at the bottom-left, so this rect is the bottom quarter of the
            // screen; swipes that began there are ignored. On a 1920 px tall screen that is y 0 to
            // 480.
            if (!(new Rect(0, 0, Screen.width, Screen.height / 4f).Contains(new Vector2(startPos.x, startPos.y), true)))
            {

                // This rect starts at the top quarter and reaches past the screen edge (1440 to
                // about 1989 on a 1920 px screen), so swipes that began in the top quarter are
                // ignored too.
                if (!(new Rect(0, Screen.height - Screen.height / 4f, Screen.width, Screen.height / 3.5f).Contains(new Vector2(startPos.x, startPos.y), true)))
                {

                    if (directionChosen == true && EndBool)
                    {
                        // direction holds the last Moved position minus the start, not the end
                        // position; after normalizing only its angle counts.
                        direction.Normalize();
                        // A mostly horizontal move toward negative x passes: a move of (-200, 50)
                        // normalizes to about (-0.97, 0.24). The X length must also exceed
                        // swipeminlengthX.
                        if (direction.x < -0.9f && direction.y < 0.45f && direction.y > -0.45f && SwipeXLength > swipeminlengthX)
                        {
                            // Right Direction.
                            SwipeCounter++;
                            // At the cap a further swipe still runs the counter-3 branch, so
                            // Swipe3_4 and Game_Mode_Right fire again.
                            if (SwipeCounter > 3)
                            {
                                SwipeCounter = 3;
                            }
                            if (SwipeCounter == 1)
                            {
                                UIAnim.Play("Swipe1_2");
                                MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Right();
                            }
                            if (SwipeCounter == 2)
                            {
                                UIAnim.Play("Swipe2_3");
                                MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Right();
                            }
                            if (SwipeCounter == 3)
                            {
                                UIAnim.Play("Swipe3_4");
                                MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Right();
                            }
                        }
                        if (direction.x > 0.9f && direction.y < 0.45f && direction.y > -0.45f && SwipeXLength > swipeminlengthX)
                        {
                            // Left Direction
                            SwipeCounter--;
                            // At zero a further swipe still runs the counter-0 branch, replaying
                            // Swipe2_1 and calling Game_Mode_Left again.
                            if (SwipeCounter < 0)
                            {
                                SwipeCounter = 0;
                            }
                            if (SwipeCounter == 0)
                            {
                                UIAnim.Play("Swipe2_1");
                                MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Left();
                            }
                            if (SwipeCounter == 1)
                            {
                                UIAnim.Play("Swipe3_2");
                                MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Left();
                            }
                            if (SwipeCounter == 2)
                            {
                                UIAnim.Play("Swipe4_3");
                                MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Left();
                            }
                        }
                        // Clearing both flags makes each finished swipe act exactly once, even
                        // though this block is reached every frame.
                        if (EndBool)
                        {
                            EndBool = false;
                            directionChosen = false;
                        }
                    }
                }
            }
        }
    }
}
