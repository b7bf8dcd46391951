/*
 * Moves a 2D player from raw axis input and runs a dialog with a computer object. Update reads
 * input unless movement is frozen and passes a facing vector to CharacterRenderer; FixedUpdate
 * then moves the rigidbody with the stored input. Trigger callbacks on "ComputerRange" colliders
 * set an in-range flag. While the player is in range, pressing E starts the opening dialog the
 * first time and a short replay on every later press. Each dialog freezes movement and sets a
 * start flag, after which its per-frame update advances a step counter on space and restores
 * movement once the counter passes its last step.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public float playerSpeed = 5f;
    private Rigidbody2D rb;
    private Vector2 movement;
    private CharacterRenderer characterRenderer;
    public bool freezeWalk;
    private bool inComputerRange;
    public GameObject interactionIcon;
    public Animator animator;
    private Vector2 playerDirection;
    private int timesInteracted = 0;
    private bool talking;
    public GameObject computer;
    public Sprite ComputerSleep;
    public Sprite ComputerActive;

    public string playerName = "";
    public GameObject talkingBox;
    public GameObject computerTalking;
    public GameObject playerTalking;
    public GameObject computerText;
    public GameObject playerText;
    public GameObject makeNameBox;
    public GameObject makeNameInput;
    /// <summary>
    /// Dialog progress counters. The opening one is never reset, and the replay one is reset when
    /// its dialog ends.
    /// </summary>
    public int stepInBeginningTalk = 0;
    public int stepInReplayTalk = 0;
    private bool startTalkUpdate = false;
    private bool startReplayUpdate = false;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        characterRenderer = GetComponent<CharacterRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //Player movement
        if(!freezeWalk)
        {
            movement.x = Input.GetAxisRaw("Horizontal");
            movement.y = Input.GetAxisRaw("Vertical");

            // The y is negated because DirectionToIndex maps the up vector to index 0, the front
            // clip. Pressing down (y=-1) becomes (0,1) and plays "Front", and pressing up plays
            // "Back".
            characterRenderer.SetDirections(new Vector2(movement.x,-movement.y));
        }
        else
        {
            // A zero vector makes the renderer play the idle clip for the last facing.
            characterRenderer.SetDirections(Vector2.zero);
        }

        //For Interactions
        ToggleInteractMenu(inComputerRange);
        // Both dialog updates run every frame but do nothing until their start flag is set. They
        // run after ToggleInteractMenu, so the first line shows on the same frame E is pressed.
        UpdateBeginningDialog();
        UpdateReplayDialog();
    }
    //Player Movement
    void FixedUpdate()
    {
        if(!freezeWalk)
        {
            // Uses the input stored by Update. While frozen, the body is not moved.
            rb.MovePosition(rb.position + movement * playerSpeed * Time.fixedDeltaTime);
        }
    }
    //For Interactions

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "ComputerRange")
        {
            inComputerRange = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
       if (other.tag == "ComputerRange")
        {
            inComputerRange = false;
        }
    }
    
    /// <summary>
    /// Here mode is the in-range flag. While no dialog is running, it shows the icon and the
    /// sleeping sprite.
    /// </summary>
    void ToggleInteractMenu(bool mode)
    {
        if(mode == true)
        {
            if(!talking) 
            {
                interactionIcon.SetActive(true);
                computer.GetComponent<SpriteRenderer>().sprite = ComputerSleep;
            }
            // The talking flag blocks starting a second dialog while one runs. The end branch of
            // either dialog update clears it.
            if(!talking && Input.GetKeyDown("e"))
            {
                if (timesInteracted == 0){
                    BeginningDialog();
                    talking = true;
                    interactionIcon.SetActive(false);
                    computer.GetComponent<SpriteRenderer>().sprite = ComputerActive;
                }
                else{
                    ReplayDialog();
                    talking = true;
                    interactionIcon.SetActive(false);
                    computer.GetComponent<SpriteRenderer>().sprite = ComputerActive;
                }
                // Only zero versus non-zero matters, so every interaction after the first plays
                // the replay dialog.
                timesInteracted++;
            }   
        }
        else
        {
            interactionIcon.SetActive(false);
        }
    }

    //Dialog Systems
    public void BeginningDialog()
    {
        freezeWalk = true;
        talkingBox.SetActive(true);
        startTalkUpdate = true;
    }

    void ReplayDialog()
    {
        freezeWalk = true;
        talkingBox.SetActive(true);
        startReplayUpdate = true;
    }

    /// <summary>
    /// Stores the entered name. Step 4 of the opening dialog waits until this is non-empty.
    /// </summary>
    public void ReadNameInput(string name)
    {
        playerName = name;
    }

    void UpdateBeginningDialog()
    {
        if(startTalkUpdate == true)
        {
            // Space cannot move past step 4. Only a non-empty name advances it, so the name box
            // cannot be skipped.
            if(Input.GetKeyDown("space") && stepInBeginningTalk != 4)
                stepInBeginningTalk++;
            if (stepInBeginningTalk == 0)
            {
                playerText.GetComponent<TextMesh>().text = "W-w-where am I?";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
            }
            else if (stepInBeginningTalk == 1)
            {
                computerText.GetComponent<TextMesh>().text = "Hey there! I’m Panandroid.";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
            }
            else if (stepInBeginningTalk == 2)
            {
                playerText.GetComponent<TextMesh>().text = "Oh. Hey. I’m uhh… I’m… I don’t know to be honest.";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
            }
            else if (stepInBeginningTalk == 3)
            {
                computerText.GetComponent<TextMesh>().text = "Aha! You don’t remember? Well then I guess you get to\nchoose.";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
            }
            else if (stepInBeginningTalk == 4)
            {
                makeNameBox.SetActive(true);
                // Once a name is stored, the box is hidden and step 5 follows without a space
                // press.
                if (playerName != "")
                {
                    makeNameBox.SetActive(false);
                    stepInBeginningTalk++;
                }
            }
            else if (stepInBeginningTalk == 5)
            {
                playerText.GetComponent<TextMesh>().text = "Well I guess you can call me " + playerName + " from now on!";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
            }
            else if (stepInBeginningTalk == 6)
            {
                computerText.GetComponent<TextMesh>().text = "And to answer your first question, you’re in space!\nIsn’t that exciting!";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
            }
            else if (stepInBeginningTalk == 7)
            {
                playerText.GetComponent<TextMesh>().text = "Not really...";
                playerTalking.SetActive(true);
                computerTalking.SetActive(false);
            }
            else 
            {
                // Any step above 7 (space at step 7 gives 8) ends the dialog. It restores
                // movement, hides the box and clears both flags so E works again.
                freezeWalk = false;
                talkingBox.SetActive(false);
                startTalkUpdate = false;
                talking = false;
            }
        }
    }
    void UpdateReplayDialog()
    {
        if(startReplayUpdate == true)
        {
            // Any space press ends this one-line dialog.
            if(Input.GetKeyDown("space"))
                stepInReplayTalk++;
            if (stepInReplayTalk == 0)
            {
                computerText.GetComponent<TextMesh>().text = "Nothin' new here.";
                playerTalking.SetActive(false);
                computerTalking.SetActive(true);
            }
            else
            {
                freezeWalk = false;
                talkingBox.SetActive(false);
                startReplayUpdate = false;
                talking = false;
                // Resets the counter so the next replay starts at its single line again.
                stepInReplayTalk = 0;
            }
        }
    }
}
