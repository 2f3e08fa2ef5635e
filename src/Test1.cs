using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Test1 : MonoBehaviour
{
    public GameObject Rightbody, Leftbody;
    bool LeftWind, running;
    IEnumerator logRoutine;
    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("Arm").GetComponent<Rigidbody2D>().isKinematic = false;
        // A time scale of 1.5 runs physics and WaitForSeconds 1.5 times faster than real time.
        Time.timeScale = 1.5f;
        // The same enumerator is kept so Y resumes and X stops one coroutine.
        logRoutine = LogLoop();
        StartCoroutine(logRoutine);
        running = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            LeftWind = true;
        }
        else if (Input.GetKeyUp(KeyCode.E))
            LeftWind = false;
        // Y starts the coroutine only while it is stopped, so one runner steps the enumerator.
        if(Input.GetKeyDown(KeyCode.Y) && !running)
        {
            StartCoroutine(logRoutine);
            running = true;
        }
        if(Input.GetKeyDown(KeyCode.X))
        {
            StopCoroutine(logRoutine);
            running = false;
        }

    }
    private void FixedUpdate()
    {
        if (LeftWind)
        {
            // Velocity grows by 10 on x each physics step while E is held, so the push keeps
            // building.
            Leftbody.GetComponent<Rigidbody2D>().velocity +=  new Vector2(10, 0);
        }
        
    }
    IEnumerator LogLoop() {
        while (true) {
            print("selam");
            // The wait is in scaled time, so this logs about every 0.67 real seconds.
            yield return new WaitForSeconds(1f);

        }
    }
}
