/*
 * Moves the player from the Movaction vector, feeds that vector to the animator, and holds health
 * that other components change through changehealth. Every accepted changehealth call starts an
 * invincibility window that Update counts down, and calls during it are ignored, whether they heal
 * or damage. Each accepted change also pushes the health fraction to the UI singleton.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class movementsc : MonoBehaviour
{
    public int currenthealth;
    public int maxhealth = 100;
    public float timeinvincible = 2f;
    bool isinvincible = false;
    float dmgcool;
    
    public InputAction Movaction;

    public float speed = 5;
    private Rigidbody2D rb;
    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        currenthealth = maxhealth;
        Movaction.Enable();
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
        
        Vector2 move = Movaction.ReadValue<Vector2>();

        // Sets the body position directly, moving 6 units per second at full input.
        rb.position = rb.position + 6f * move * Time.deltaTime;
       
        

        if (move.y >= 0.5 || move.y <= 0.5)
        {
            animator.SetFloat("move Y", move.y);
        }

        if(move.x >= 0.5 || move.x <= 0.5)
        {
            animator.SetFloat("move X", move.x);
        }
        
        if (isinvincible)
        {
           
            dmgcool -= Time.deltaTime;
            if (dmgcool < 0)
            {
                isinvincible = false;
            }
        }
    }

    public void changehealth(int amount)
    {
        if (isinvincible)
        {
            return;
        }

        isinvincible = true;
        dmgcool = timeinvincible;
        
           
        
        currenthealth = Mathf.Clamp(currenthealth + amount, 0, maxhealth);
        // Casting to float makes 50/100 give 0.5 rather than integer division's 0.
        UIsc.Instance.SetHealthValue(currenthealth / (float)maxhealth);
        Debug.Log(currenthealth + "/" + maxhealth);



    }
    
}
