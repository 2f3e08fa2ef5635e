/*
 * Awards the left side a point whenever this head touches Ground, and spawns a HeadStar at the
 * head while the game is ready.
 */
using UnityEngine;

public class RightHead : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            if(Controller.Instance.readyGame)
                Instantiate(Objects.Instance.HeadStar, gameObject.GetComponent<Transform>().position, Quaternion.identity);

            Controller.Instance.LeftScores();
        }
    }
}
