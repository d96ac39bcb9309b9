/*
 * Moves a creature with a timed random state machine. State 1 walks forward on a swaying yaw rate,
 * and states 2 and 4 stand still on the idleEat clip. State 3 is entered once killTime runs out
 * and is never left. Every behavChangeTime seconds Update rolls 0 to 99 to pick the next state,
 * and in state 1 that roll also picks the clip and the next interval.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomMove : MonoBehaviour
{
    /// <summary>
    /// 1 walks, 2 and 4 idle with 0.3 s and 0.5 s cross-fades, and 3 waits for destruction.
    /// </summary>
    private int state = 1;

    /// <summary>
    /// Stops a state changed earlier in the same tick from rolling again; it is cleared when the
    /// tick ends.
    /// </summary>
    private bool stateChangeDone;

    private float timeCounter;

    private float behavChangeTime = 1f;

    private bool right = true;

    private float timeOfChange;

    private float rotTimeCounter;

    private float lendulet;

    private float rnd;

    private float xStart;

    private float zStart;

    public float moveSpeed = 0.65f;

    public float moveAnimSpeed = 2f;

    public float rotSpeed = 1f;

    public float rotTreshold = 80f;

    public float killTime = 30f;

    public bool move2;

    private bool useMove2;

    private float killTimeCounter;

    public virtual void Start()
    {
        // Integer Random.Range excludes the maximum, so the interval is 1, 2 or 3 s and
        // timeOfChange is 0, 1 or 2.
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
                // Below 10 goes to state 2 and 11 to 19 to state 4; exactly 10 keeps walking.
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 10)
                {
                    state = 2;
                }

                if (rnd > 10 && rnd < 20)
                {
                    state = 4;
                }

                // Also runs after leaving state 1, and that roll was under 20, so idle states
                // always get a 1 to 3 s interval.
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
                // Under 50 walks again, over 75 switches to state 4, and 50 to 75 keeps eating.
                rnd = UnityEngine.Random.Range(0, 100);
                if (rnd < 50)
                {
                    state = 1;
                }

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

        // Setting state 3 schedules the 4 s delayed Destroy once and ends movement and rolls.
        if (killTimeCounter > killTime && state != 3)
        {
            Destroy(this.gameObject, 4f);
            state = 3;
        }

        if (state == 1)
        {
            rotTimeCounter += Time.deltaTime;
            if (rotTimeCounter > timeOfChange)
            {
                // A timeOfChange of 0 flips the direction again on the next frame.
                right = !right;
                timeOfChange = UnityEngine.Random.Range(0, 3);
                rotTimeCounter = 0;
            }

            if (right)
            {
                lendulet -= 10 * Time.deltaTime * rotSpeed;
            }

            if (!right)
            {
                lendulet += 10 * Time.deltaTime * rotSpeed;
            }

            // Clamping also reverses direction, so the rate swings back from either limit.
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

            // rotSpeed applies twice: it scales how fast lendulet changes and also the turn,
            // giving lendulet * rotSpeed degrees per second.
            this.transform.Rotate(0, lendulet * Time.deltaTime * rotSpeed, 0);
            this.transform.Translate(new Vector3(0, 0, moveSpeed) * Time.deltaTime);
            // The IsPlaying check stops the cross-fade from restarting each frame.
            if (!this.GetComponent<Animation>().IsPlaying("run") && !move2)
            {
                this.GetComponent<Animation>().CrossFade("run", 0.3f);
                this.GetComponent<Animation>()["run"].speed = moveAnimSpeed;
            }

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

        if (state == 2 && !this.GetComponent<Animation>().IsPlaying("idleEat"))
        {
            this.GetComponent<Animation>().CrossFade("idleEat", 0.3f);
        }

        if (state == 3 && !this.GetComponent<Animation>().IsPlaying("idleEat"))
        {
            this.GetComponent<Animation>().CrossFade("idleEat");
        }

        if (state == 4 && !this.GetComponent<Animation>().IsPlaying("idleEat"))
        {
            this.GetComponent<Animation>().CrossFade("idleEat", 0.5f);
        }
    }

    public virtual void Main()
    {
    }
}
