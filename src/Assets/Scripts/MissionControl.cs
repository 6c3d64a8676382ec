/*
 * When the player enters the trigger of the object named Rssy while the saved Mission is 1, the
 * object moves to the joint body's position and shows the joint and Next objects. It also hides
 * its minimap marker, then attaches to the joint through its FixedJoint.
 */
using UnityEngine;

public partial class MissionControl : MonoBehaviour
{
    public Rigidbody joint;
    public GameObject Next;
    private void OnTriggerEnter(Collider obj)
    {
        if (PlayerPrefs.GetInt("Mission") == 1 && gameObject.name == "Rssy" && obj.gameObject.tag == "Player")
        {
            this.transform.position = joint.transform.position;
            joint.gameObject.SetActive(true);
            this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            Next.SetActive(true);
            Invoke("JoinWithWatertube",0);

        }
    }

    public void JoinWithWatertube()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        this.gameObject.GetComponent<FixedJoint>().connectedBody = joint;
    }
}
