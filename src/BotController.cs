/*
 * Plays automatically by calling Controller's LeftPress and LeftRelease from two coroutines that
 * restart themselves, acting only while Controller.Instance.readyButton is true. BotJump2 cycles
 * through jump, sit and a pause. BotJump1 checks Pressing every 0.4 seconds, jumping when it is
 * set and otherwise sitting once BotJump2 has reached its pause. The jump1C and jump2C flags carry
 * state between the two loops.
 */
using UnityEngine;
using System.Collections;

public class BotController : SingletonComponent<BotController>
{
    public bool Pressing;
    public Transform BotHead;

    private IEnumerator jump1;
    private IEnumerator jump2;
    bool globalJump;
    bool globalSit;
    bool jump1C;
    bool jump2C = false;

    bool botStart = false;

    // Use this for initialization
    void Start()
    {
        jump1 = BotJump1();
        jump2 = BotJump2();
        globalJump = true;
        globalSit = true;
        jump1C = true;
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void StartBot()
    {
        StartCoroutine(BotJump1());
        StartCoroutine(BotJump2());
        print("bot başladı.");
    }

    public void StopBot()
    {
        StopCoroutine(jump1);
        StopCoroutine(jump2);
        // The running loops are the copies started in StartBot and the ones each loop starts for
        // itself, so StopAllCoroutines is the call that halts them.
        StopAllCoroutines();
    }

    private void Jump()
    {
        if (Controller.Instance.readyButton)
        {
            Controller.Instance.LeftPress();
        }
    }

    private void Sit()
    {
        if (Controller.Instance.readyButton)
        {
            Controller.Instance.LeftRelease();
        }
    }

    IEnumerator BotJump1()
    {
        yield return new WaitForSeconds(0.4f);


        if (Pressing)
        {
            jump2C = true;
            Jump();
        }
        else
        {
            jump2C = false;
            if (!jump1C)
            {
                Sit();
            }
        }

        // Each pass starts a new coroutine for the next pass instead of looping, so the bot keeps
        // going until StopBot.
        StartCoroutine(BotJump1());
    }

    IEnumerator BotJump2()
    {
        // jump1C stays true through the jump and sit steps and is cleared for the final 0.5 s.
        // That window is the only time BotJump1 sits on its own.
        jump1C = true;
        // Jump
        if (!jump2C)
        {
            Jump();
            yield return new WaitForSeconds(0.8f);
        }

        // When Pressing has made BotJump1 set jump2C, both steps are skipped and the cycle is just
        // the 0.5 s wait. Without pressing, one cycle lasts 0.8 + 0.8 + 0.5 = 2.1 s.
        if (!jump2C)
        {
            Sit();
            yield return new WaitForSeconds(0.8f);
        }

        yield return new WaitForSeconds(0.5f);
        jump1C = false;
        StartCoroutine(BotJump2());
    }

}
