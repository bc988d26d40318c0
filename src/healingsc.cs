/*
 * Heals a movementsc standing in the trigger by one point, at most once per healtime seconds, and
 * only while its health is below maxhealth. OnTriggerStay2D starts the cooldown and Update counts
 * it down, clearing ishealing.
 */
using UnityEngine;

public class healingsc : MonoBehaviour
{
    public float healtime = 2f;
    private bool ishealing;
    private float healcool;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (ishealing)
        {
            healcool -= Time.deltaTime;
            if (healcool < 0)
            {
                ishealing = false;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();
        if (player != null && player.currenthealth < player.maxhealth)
        {
            // Returns while cooling down so later stay events do nothing.
            if(ishealing == true)
            {
                return;
            }

            ishealing = true;
            healcool = healtime;

            player.changehealth(1);
        }
    }
}
