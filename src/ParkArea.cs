/*
 * Decides when a parked vehicle has been parked successfully. The vehicle must overlap the center
 * trigger and none of the four side triggers, be almost still, and be within an angle limit, all
 * for completeTime seconds. A progress bar fills while it waits. On success the area hides itself
 * and announces the result by SendMessage and by notification.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class ParkArea : MonoBehaviour
{
    public ParkTriger[] Sides;
    public ParkTriger center;
    public float angle;
    public float time;
    public float progress;
    public bool succeed;
    public float currentAngle;
    public Transform directionParticle;
    private float targetSpeed;
    public ParkInfo bar;
    public float completeTime = 2f;
    public string ParkCompleteSendMessge = "ParkComplete";
	public bool supportInverseParking = true;

    public float maxAngleOffset = 90;

    // Use this for initialization
    void Start ()
    {
        if (directionParticle == null)
        {
            directionParticle = transform.FindChild("Direction");
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (succeed)
        {
            // After success, the area collapses to zero scale on every frame and skips all other
            // checks.
            transform.localScale = Vector3.zero;
            if (directionParticle != null && directionParticle.gameObject.activeSelf == true)
            {
                directionParticle.gameObject.SetActive(false);
            }
            return;
        }
        if (center.hitCount > 0 && !succeed)
        {
            // Speed is measured on the horizontal plane only, from the Rigidbody on the parent of
            // the overlapping collider.
            Vector3 velocity = center.target.parent.GetComponent<Rigidbody>().velocity;
            velocity.y = 0;
            targetSpeed = velocity.magnitude;
            currentAngle = Vector3.Angle(center.target.root.forward, transform.forward);
			// With reverse parking allowed, a vehicle facing the other way counts as aligned, so
			// an angle of 150 becomes 30.
			if (currentAngle > 90 && supportInverseParking) {
				currentAngle = 180 - currentAngle;
			}
            // Speed below 0.1 counts as stopped. With the default maxAngleOffset of 90, the folded
            // angle always passes this check.
            if ((Sides[0].hitCount == 0 && Sides[1].hitCount == 0 && Sides[2].hitCount == 0 && Sides[3].hitCount == 0 && center.hitCount > 0 && targetSpeed < 0.1f && currentAngle <= maxAngleOffset))
            {
                if (!bar)
                {
                    bar = (Instantiate(Resources.Load("ParkInfo")) as GameObject).GetComponent<ParkInfo>(); 
                }
                time += Time.deltaTime;
                if (time >= completeTime)
                {
                    time = completeTime;
                    succeed = true;
                    if (bar)
                    {
                         Destroy(bar.gameObject); 
                    }
                   
                    gameObject.SendMessage("ParkOK", center.target.gameObject, SendMessageOptions.DontRequireReceiver);
                    NotificationCenter.DefaultCenter.PostNotification(this, ParkCompleteSendMessge);
                }
                bar.SetBar(progress);
            }
            else
            {
                // Any broken condition starts the countdown over.
                time = 0;
            }
            // progress is updated after SetBar, so the bar shows the previous frame's value.
            progress = time / completeTime;
        }
        else if (bar)
        {
             Destroy(bar.gameObject); 
        }
	}
}
