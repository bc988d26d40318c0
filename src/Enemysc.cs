/*
 * Patrols back and forth along one axis and damages a movementsc that stays inside its trigger.
 * Update counts the timer down and flips direction each time it drops below zero; FixedUpdate
 * reads that direction to move the body.
 */
using UnityEngine;

public class Enemysc : MonoBehaviour
{
    private Rigidbody2D rigid;
    public int speed = 3;
    private float timer = 3;
    private int direction = 1;
    public float changetime = 3f;
    public bool vertical;
    
    
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        // Forces horizontal patrol at startup, overriding any inspector setting.
        vertical = false;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if(timer < 0)
        {
            direction = -direction;
            timer = changetime;
            
        }
    
    }

    private void FixedUpdate()
    {
        Vector2 position = rigid.position;
        if (vertical)
        {

            position.y += speed * Time.deltaTime * direction;

        }
        else
        {
            position.x += speed * Time.deltaTime * direction;
        }
        
        rigid.MovePosition(position);
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();

        if (player != null)
        {
            // Runs every physics step while touching; changehealth's invincibility window limits
            // how often a hit actually lands.
            if(player.currenthealth > 0)
            {
                player.changehealth(-1);
            }
        }
    }

}
