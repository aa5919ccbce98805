/*
 * After JumpActivation raises StartJump, each physics step turns this object a quarter of the way
 * toward Cam and moves it up to 0.1 units closer. Once it is within 0.25 units it raises
 * ShotPlayer and destroys its GameObject.
 */
using UnityEngine;
using UnityEngine.Events;

public class ItEpisodeToilet : MonoBehaviour
{
    public UnityEvent ShotPlayer;
    public UnityEvent StartJump;
    public Transform Cam;

    private bool Jump;

    void FixedUpdate()
    {
        if(Jump)
        {
            Vector3 directionToTarget = Cam.position - transform.position;
            Quaternion directionRotation = Quaternion.LookRotation(directionToTarget);
            transform.rotation = Quaternion.Lerp(transform.rotation, directionRotation, 0.25f);
            transform.position = Vector3.MoveTowards(transform.position, Cam.position, 0.1f);

            if(Vector3.Distance(transform.position, Cam.position) < 0.25f)
            {
                ShotPlayer.Invoke();
                Destroy(gameObject);
            }
        }
    }

    public void JumpActivation()
    {
        StartJump.Invoke();
        Jump = true;
    }
}
