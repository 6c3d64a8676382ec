/*
 * Walks the character along the GameController waypoint list on a NavMeshAgent. Space or the
 * shared automoveflag starts it, and right click or reaching the last waypoint stops it. While
 * flag is set, MoveToPoint runs each frame: it sets the speed, drives the Animator and moves to
 * the next waypoint on arrival.
 */
using UnityEngine;
using UnityEngine.AI;
public class AutoMove : MonoBehaviour
{
    public Camera cam;
    public NavMeshAgent nav;
    public Animator walk;
    bool flag;
    public static bool myrotate;
    public GameController gamecontroller;
    /// <summary>
    /// Index of the current waypoint. It is never reset here, so once every waypoint is used the
    /// start condition stays false.
    /// </summary>
    int i;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetKeyDown(KeyCode.Space)|| GameController.automoveflag) && i < gamecontroller.distance_list.Count)
        {
            nav.enabled = true;
            myrotate = true;
            flag = true;
            // The obstacle is off while the agent drives and back on in StopMove, so the two
            // components are never active together.
            gameObject.GetComponent<NavMeshObstacle>().enabled = false;
            nav.SetDestination(gamecontroller.distance_list[i].position);
        }
        if (Input.GetMouseButtonDown(1))
        {
            StopMove();
        }
        if (flag)
        {
            MoveToPoint();
        }
    }
    void StopMove()
    {
        nav.enabled = false;
        walk.Play("UnarmedIdle");
        gameObject.GetComponent<NavMeshObstacle>().enabled = true;
        myrotate = false;
        GameController.automoveflag = false;
        flag = false;
    }
    public void MoveToPoint()
    {

        float getdistance = Vector3.Distance(gameObject.transform.position, gamecontroller.distance_list[i].position);
        // At 30 units away the agent runs at speed 8; at 10 units it walks at 3.5.
        if (getdistance > 25)
        {
            walk.SetInteger("MoveState", 1);
            nav.speed = 8;
        }
        else
        {
            nav.speed = 3.5f;
        }
        // Within 2 units the item pickup is flagged and the next waypoint becomes current.
        if (getdistance < 2.0f)
        {
            GameController.pickupitemflag = true;
            i++;
            if (i == gamecontroller.distance_list.Count)
            {
                StopMove();
                return;
            }
        }
        walk.SetFloat("ForwardSpeed", 1);
        walk.SetFloat("MoveY", 1);
        walk.SetInteger("MoveDir", 1);
        walk.SetFloat("SwimBlend", 1);

        walk.gameObject.transform.LookAt(gamecontroller.distance_list[i]);
    }

}
