using UnityEngine;

public class healthsc : MonoBehaviour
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
    /// One-shot pickup that is consumed only when the player is below max health; otherwise it
    /// stays for later.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        movementsc player = collision.GetComponent<movementsc>();
        if (player != null && player.currenthealth < player.maxhealth)
        {
            player.changehealth(1);
            Destroy(gameObject);
        }
    }
}
