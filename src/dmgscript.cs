using UnityEngine;

public class dmgscript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Hurts the player on every physics step of overlap; the player's invincibility window spaces
    /// the hits apart.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();

        if (player != null)
        {
            if (player.currenthealth > 0)
            {
                player.changehealth(-1);
            }
        }
    }
}
