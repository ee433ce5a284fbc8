/*
 * A pickup: when the Player-tagged object enters its trigger, it puts a slot button into the first
 * free inventory slot, records its itemName in Storage and plays the pickup clip, then destroys
 * itself. Start finds the player and the player's audio source by tag.
 */
using UnityEngine;

public class Ingredient : MonoBehaviour
{
    private GameObject player;
    private GameObject playerSource;

    public string itemName;
    public AudioClip pickUpClip;
    public AudioSource pickUpSound;
    
    private Inventory inventory;
    public GameObject slotButton;

    
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerSource = GameObject.FindGameObjectWithTag("PlayerAudioSource");
        inventory = player.GetComponent<Inventory>();

        pickUpSound = playerSource.GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Scans the first eight slots, so isFool and slots need at least eight entries; the
            // first free slot found is claimed and marked as taken.
            for (int i = 0; i < 8; i++)
            {
                if (inventory.isFool[i] == false)
                {
                    inventory.isFool[i] = true;
                    Instantiate(slotButton, inventory.slots[i].transform);
                    Storage.Instance.collectedItems.Add(itemName);

                    pickUpSound.PlayOneShot(pickUpClip);
                    
                    break;
                }
            }

            // This runs even when every slot is full, in which case the item disappears without
            // being recorded.
            Destroy(gameObject);
        }
    }
}
