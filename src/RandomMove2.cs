/*
 * Runs the same timed random state machine as RandomMove, with idle states on the idle1 clip and a
 * default run clip speed of 0.1. State 1 walks along local Z at moveSpeed while its yaw sways, and
 * states 2 and 4 idle. State 3 begins when killTime has elapsed and has no exit. A roll of 0 to 99
 * every behavChangeTime seconds picks the next state, and in state 1 it also sets the clip choice
 * and the next interval.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomMove2 : MonoBehaviour
{
    /// <summary>
    /// No branch of the roll handles state 3, so it is terminal.
    /// </summary>
    private int state = 1;

    /// <summary>
    /// Guards the later branches so each tick rolls at most once.
    /// </summary>
    private bool stateChangeDone;

    private float timeCounter;

    private float behavChangeTime = 1f;

    private bool right = true;

    private float timeOfChange;

    private float rotTimeCounter;

    /// <summary>
    /// Turn rate before rotSpeed, held within plus or minus rotTreshold.
    /// </summary>
    private float lendulet;

    private float rnd;

    private float xStart;

    private float zStart;

    public float moveSpeed = 0.65f;

    public float moveAnimSpeed = 0.1f;

    public float rotSpeed = 1f;

    public float rotTreshold = 80f;

    public float killTime = 30f;

    public bool move2;

    private bool useMove2;

    private float killTimeCounter;

    public virtual void Start()
    {
        // Integer overload, so the interval is 1 to 3 whole seconds.
        behavChangeTime = UnityEngine.Random.Range(1, 4);
        timeOfChange = UnityEngine.Random.Range(0, 3);
        xStart = this.transform.position.x;
        zStart = this.transform.position.z;
        this.GetComponent<Animation>()["run"].speed = moveAnimSpeed;
    }

    public virtual void Update()
    {
        timeCounter += Time.deltaTime;
        killTimeCounter += Time.deltaTime;
        if (timeCounter > behavChangeTime)
        {
            timeCounter = 0;
            if (state == 1 && !stateChangeDone)
            {
                // Stored as a float; 0 to 9 leads to state 2 and 11 to 19 to state 4.
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 10)
                {
                    state = 2;
                }

                if (rnd > 10 && rnd < 20)
                {
                    state = 4;
                }

                // Rolls of 60 or more select move2 and a 0.5 s interval. Rolls that changed state
                // are under 20, so idle gets 1 to 3 s.
                if (rnd < 60)
                {
                    useMove2 = false;
                    behavChangeTime = UnityEngine.Random.Range(1, 4);
                }
                else
                {
                    useMove2 = true;
                    behavChangeTime = 0.5f;
                }

                stateChangeDone = true;
            }

            if (state == 2 && !stateChangeDone)
            {
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 50)
                {
                    state = 1;
                }

                // A roll of 76 to 99 goes straight to state 4 without walking.
                if (rnd > 75)
                {
                    state = 4;
                }

                stateChangeDone = true;
            }

            if (state == 4 && !stateChangeDone)
            {
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 50)
                {
                    state = 1;
                }

                if (rnd > 75)
                {
                    state = 2;
                }

                stateChangeDone = true;
            }

            stateChangeDone = false;
        }

        // Destroy is delayed 4 s, and the state check keeps it from being queued each frame.
        if (killTimeCounter > killTime && state != 3)
        {
            Destroy(this.gameObject, 4f);
            state = 3;
        }

        if (state == 1)
        {
            rotTimeCounter += Time.deltaTime;
            // Direction flips about every 0 to 2 s, so lendulet drifts back and forth.
            if (rotTimeCounter > timeOfChange)
            {
                right = !right;
                timeOfChange = UnityEngine.Random.Range(0, 3);
                rotTimeCounter = 0;
            }

            if (right)
            {
                // The rate changes by 10 * rotSpeed per second, so with rotSpeed 1 the longest
                // run, just over 2 s, moves it by about 20.
                lendulet -= 10 * Time.deltaTime * rotSpeed;
            }

            if (!right)
            {
                lendulet += 10 * Time.deltaTime * rotSpeed;
            }

            if (lendulet > rotTreshold)
            {
                lendulet = rotTreshold;
                right = true;
            }

            if (lendulet < -rotTreshold)
            {
                lendulet = -rotTreshold;
                right = false;
            }

            // Yaw per frame is lendulet * rotSpeed * deltaTime degrees.
            this.transform.Rotate(0, lendulet * Time.deltaTime * rotSpeed, 0);
            this.transform.Translate(new Vector3(0, 0, moveSpeed) * Time.deltaTime);
            if (!this.GetComponent<Animation>().IsPlaying("run") && !move2)
            {
                this.GetComponent<Animation>().CrossFade("run", 0.3f);
                this.GetComponent<Animation>()["run"].speed = moveAnimSpeed;
            }

            // useMove2 comes from the most recent state 1 roll.
            if (move2)
            {
                if (!this.GetComponent<Animation>().IsPlaying("run") && !useMove2)
                {
                    this.GetComponent<Animation>().CrossFade("run", 0.3f);
                    this.GetComponent<Animation>()["run"].speed = moveAnimSpeed;
                }

                if (!this.GetComponent<Animation>().IsPlaying("move2") && useMove2)
                {
                    this.GetComponent<Animation>().CrossFade("move2", 0.3f);
                    this.GetComponent<Animation>()["move2"].speed = moveAnimSpeed;
                }
            }
        }

        if (state == 2 && !this.GetComponent<Animation>().IsPlaying("idle1"))
        {
            this.GetComponent<Animation>().CrossFade("idle1", 0.3f);
        }

        // The default fade length plays while the object waits for its delayed destruction.
        if (state == 3 && !this.GetComponent<Animation>().IsPlaying("idle1"))
        {
            this.GetComponent<Animation>().CrossFade("idle1");
        }

        if (state == 4 && !this.GetComponent<Animation>().IsPlaying("idle1"))
        {
            this.GetComponent<Animation>().CrossFade("idle1", 0.5f);
        }
    }

    public virtual void Main()
    {
    }
}
